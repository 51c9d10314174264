/*
 * Previews a watermark on a picture. The form loads the image named by Module1.txtWaterfile,
 * shrinks it to fit the left preview box, and draws a chosen logo and a line of text over it, both
 * using the alpha set by the slider. The unmarked preview is saved in the startup folder as
 * watermark.bmp, and a grey copy as bw.bmp. Every redraw reloads one of these (bw.bmp while
 * Module1.bw is 1) and paints the marks again, so marks never pile up. Dragging in the preview
 * sets Module1.rect2, the box the logo is stretched into. The text, colour, relative font size,
 * alpha, logo path and the txt, img and bw flags are kept in Module1, and Load reads them back to
 * rebuild the marks.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

namespace WindowsApplication5
{
	/// <summary>
	/// Holds the controls, the images being worked on and one FileStream that every reload reuses.
	/// The images are the full loaded picture, the shrunk preview and the working copy that marks
	/// are drawn onto. The drawing settings are kept in Module1, not here.
	/// </summary>
	public class Watermark : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox _PictureBox1;
		private System.Windows.Forms.Button _Button2;
		private System.Windows.Forms.TextBox _TextBox1;
		private System.Windows.Forms.Button _Button3;
		private System.Windows.Forms.Button _Button4;
		private System.Windows.Forms.OpenFileDialog _ofd1;
		private System.Windows.Forms.PictureBox _PictureBox2;
		private System.Windows.Forms.Panel _Panel1;
		private System.Windows.Forms.ToolBar _ToolBar1;
		private System.Windows.Forms.Label _Label1;
		private System.Windows.Forms.Label _Label2;
		private System.Windows.Forms.TrackBar _TrackBar1;
		private System.Windows.Forms.Label _Label3;
		private System.Windows.Forms.TextBox _TextBox2;
		private System.Windows.Forms.ComboBox _ComboBox1;
		private System.Windows.Forms.ComboBox _ComboBox3;
		private System.Windows.Forms.Label _Label4;
		private System.Windows.Forms.Label _Label6;
		private System.Windows.Forms.Label _Label7;
		private System.Windows.Forms.CheckBox _CheckBox1;
		private System.Windows.Forms.ImageList _ImageList1;
		private System.Windows.Forms.ToolBarButton _ToolBarButton1;
		private System.Windows.Forms.ToolBarButton _ToolBarButton2;
		private System.Windows.Forms.ToolBarButton _ToolBarButton3;
		private System.Windows.Forms.ToolBarButton _ToolBarButton4;
		private System.Windows.Forms.ToolBarButton _ToolBarButton5;

		/// <summary>
		/// Each left-button drag step appends the current rect1 to this path. The Paint handler
		/// draws from rect1, not from this path.
		/// </summary>
		private GraphicsPath mousePath = new GraphicsPath();
		
		/// <summary>
		/// Each method that reads a file opens it into this stream and closes it right after
		/// reading. Watermark_Closing closes it once more when the form closes.
		/// </summary>
		private System.IO.FileStream stream;
		/// <summary>
		/// The shrunk preview. Load saves it as watermark.bmp before any mark is drawn and sizes
		/// Module1.recttext to it.
		/// </summary>
		private System.Drawing.Image displayimage6;
		/// <summary>
		/// The image being marked. Each redraw points it at the freshly reloaded base and draws the
		/// logo and text into it through a Graphics object.
		/// </summary>
		private System.Drawing.Image oimage;
		/// <summary>
		/// Percentage used by the shrink loop in Load. When the loop stops, it is one below the
		/// last percentage tried.
		/// </summary>
		private short iper;
		
		/// <summary>
		/// The full-size picture as first loaded, before shrinking. Button1_Click shrinks it again
		/// from this copy.
		/// </summary>
		private System.Drawing.Image oimage2;
		private int myAlpha = 100;
		private Color myUserColor;
		/// <summary>
		/// Pen width, in pixels, of the blue drag outline drawn in PictureBox1_Paint.
		/// </summary>
		private float myPenWidth = 2;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Load and Closing are hooked before InitializeComponent runs. The file reading in
		/// Form1_Load therefore happens when the form is first shown, once every control exists.
		/// </summary>
		public Watermark()
		{
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Watermark_Closing);
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// The components container, which owns ImageList1, is released only when disposing is
			// true. The base call runs in both cases.
			if (disposing)
			{
				if (!(components == null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region " Windows Form Designer generated code "
		
		internal virtual System.Windows.Forms.PictureBox PictureBox1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _PictureBox1;
			}
			// Assigning a control through this property moves the five mouse and paint handlers
			// off the old control and onto the new one. The assignments in InitializeComponent are
			// therefore what wire the preview box's events. The other wrapper properties follow
			// the same pattern, and those with empty blocks wire nothing.
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._PictureBox1 != null)
				{
					this._PictureBox1.Click -= new System.EventHandler(this.PictureBox1_Click);
					this._PictureBox1.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseUp);
					this._PictureBox1.Paint -= new System.Windows.Forms.PaintEventHandler(this.PictureBox1_Paint);
					this._PictureBox1.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseMove);
					this._PictureBox1.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseDown);
				}
				this._PictureBox1 = value;
				if (this._PictureBox1 != null)
				{
					this._PictureBox1.Click += new System.EventHandler(this.PictureBox1_Click);
					this._PictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseUp);
					this._PictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox1_Paint);
					this._PictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseMove);
					this._PictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseDown);
				}
			}
		}
		
		internal virtual System.Windows.Forms.Button Button2
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _Button2;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._Button2 != null)
				{
					this._Button2.Click -= new System.EventHandler(this.Button2_Click);
				}
				this._Button2 = value;
				if (this._Button2 != null)
				{
					this._Button2.Click += new System.EventHandler(this.Button2_Click);
				}
			}
		}
		
		internal virtual System.Windows.Forms.TextBox TextBox1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _TextBox1;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._TextBox1 != null)
				{
				}
				this._TextBox1 = value;
				if (this._TextBox1 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Button Button3
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _Button3;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._Button3 != null)
				{
					this._Button3.Click -= new System.EventHandler(this.Button3_Click);
				}
				this._Button3 = value;
				if (this._Button3 != null)
				{
					this._Button3.Click += new System.EventHandler(this.Button3_Click);
				}
			}
		}
		
		internal virtual System.Windows.Forms.Button Button4
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _Button4;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._Button4 != null)
				{
					this._Button4.Click -= new System.EventHandler(this.Button4_Click);
				}
				this._Button4 = value;
				if (this._Button4 != null)
				{
					this._Button4.Click += new System.EventHandler(this.Button4_Click);
				}
			}
		}
		
		internal virtual System.Windows.Forms.OpenFileDialog ofd1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _ofd1;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._ofd1 != null)
				{
				}
				this._ofd1 = value;
				if (this._ofd1 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.PictureBox PictureBox2
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _PictureBox2;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._PictureBox2 != null)
				{
					this._PictureBox2.Click -= new System.EventHandler(this.PictureBox2_Click_1);
				}
				this._PictureBox2 = value;
				if (this._PictureBox2 != null)
				{
					this._PictureBox2.Click += new System.EventHandler(this.PictureBox2_Click_1);
				}
			}
		}
		
		internal virtual System.Windows.Forms.Panel Panel1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _Panel1;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._Panel1 != null)
				{
				}
				this._Panel1 = value;
				if (this._Panel1 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ToolBar ToolBar1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _ToolBar1;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._ToolBar1 != null)
				{
					this._ToolBar1.ButtonClick -= new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolBar1_ButtonClick);
				}
				this._ToolBar1 = value;
				if (this._ToolBar1 != null)
				{
					this._ToolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolBar1_ButtonClick);
				}
			}
		}
		
		internal virtual System.Windows.Forms.Label Label1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _Label1;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._Label1 != null)
				{
				}
				this._Label1 = value;
				if (this._Label1 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Label Label2
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _Label2;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._Label2 != null)
				{
				}
				this._Label2 = value;
				if (this._Label2 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.TrackBar TrackBar1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _TrackBar1;
			}
			// Both events are wired. Scroll updates the number and reloads the clean base while
			// the slider moves. MouseUp draws the marks again once the slider is let go.
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._TrackBar1 != null)
				{
					this._TrackBar1.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.TrackBar1_MouseUp);
					this._TrackBar1.Scroll -= new System.EventHandler(this.TrackBar1_Scroll);
				}
				this._TrackBar1 = value;
				if (this._TrackBar1 != null)
				{
					this._TrackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrackBar1_MouseUp);
					this._TrackBar1.Scroll += new System.EventHandler(this.TrackBar1_Scroll);
				}
			}
		}
		
		internal virtual System.Windows.Forms.Label Label3
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _Label3;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._Label3 != null)
				{
					this._Label3.Click -= new System.EventHandler(this.Label3_Click);
				}
				this._Label3 = value;
				if (this._Label3 != null)
				{
					this._Label3.Click += new System.EventHandler(this.Label3_Click);
				}
			}
		}
		
		internal virtual System.Windows.Forms.TextBox TextBox2
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _TextBox2;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._TextBox2 != null)
				{
					this._TextBox2.TextChanged -= new System.EventHandler(this.TextBox2_TextChanged);
				}
				this._TextBox2 = value;
				if (this._TextBox2 != null)
				{
					this._TextBox2.TextChanged += new System.EventHandler(this.TextBox2_TextChanged);
				}
			}
		}
		
		internal virtual System.Windows.Forms.ComboBox ComboBox1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _ComboBox1;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._ComboBox1 != null)
				{
				}
				this._ComboBox1 = value;
				if (this._ComboBox1 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ComboBox ComboBox3
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _ComboBox3;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._ComboBox3 != null)
				{
				}
				this._ComboBox3 = value;
				if (this._ComboBox3 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Label Label4
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _Label4;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._Label4 != null)
				{
				}
				this._Label4 = value;
				if (this._Label4 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Label Label6
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _Label6;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._Label6 != null)
				{
				}
				this._Label6 = value;
				if (this._Label6 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Label Label7
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _Label7;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._Label7 != null)
				{
				}
				this._Label7 = value;
				if (this._Label7 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.CheckBox CheckBox1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _CheckBox1;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._CheckBox1 != null)
				{
					this._CheckBox1.CheckedChanged -= new System.EventHandler(this.CheckBox1_CheckedChanged);
				}
				this._CheckBox1 = value;
				if (this._CheckBox1 != null)
				{
					this._CheckBox1.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);
				}
			}
		}
		
		internal virtual System.Windows.Forms.ImageList ImageList1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _ImageList1;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._ImageList1 != null)
				{
				}
				this._ImageList1 = value;
				if (this._ImageList1 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ToolBarButton ToolBarButton1
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _ToolBarButton1;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._ToolBarButton1 != null)
				{
				}
				this._ToolBarButton1 = value;
				if (this._ToolBarButton1 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ToolBarButton ToolBarButton2
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _ToolBarButton2;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._ToolBarButton2 != null)
				{
				}
				this._ToolBarButton2 = value;
				if (this._ToolBarButton2 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ToolBarButton ToolBarButton3
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _ToolBarButton3;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._ToolBarButton3 != null)
				{
				}
				this._ToolBarButton3 = value;
				if (this._ToolBarButton3 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ToolBarButton ToolBarButton4
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _ToolBarButton4;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._ToolBarButton4 != null)
				{
				}
				this._ToolBarButton4 = value;
				if (this._ToolBarButton4 != null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ToolBarButton ToolBarButton5
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return _ToolBarButton5;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				if (this._ToolBarButton5 != null)
				{
				}
				this._ToolBarButton5 = value;
				if (this._ToolBarButton5 != null)
				{
				}
			}
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Watermark));
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.Button2 = new System.Windows.Forms.Button();
			this.TextBox1 = new System.Windows.Forms.TextBox();
			this.Button3 = new System.Windows.Forms.Button();
			this.Button4 = new System.Windows.Forms.Button();
			this.ofd1 = new System.Windows.Forms.OpenFileDialog();
			this.PictureBox2 = new System.Windows.Forms.PictureBox();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.ToolBar1 = new System.Windows.Forms.ToolBar();
			this.ToolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.TrackBar1 = new System.Windows.Forms.TrackBar();
			this.Label3 = new System.Windows.Forms.Label();
			this.TextBox2 = new System.Windows.Forms.TextBox();
			this.ComboBox1 = new System.Windows.Forms.ComboBox();
			this.ComboBox3 = new System.Windows.Forms.ComboBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.CheckBox1 = new System.Windows.Forms.CheckBox();
			this.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.TrackBar1)).BeginInit();
			this.SuspendLayout();

			//
			//PictureBox1
			//
			this.PictureBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte) (224)), ((System.Byte) (224)), ((System.Byte) (224)));
			this.PictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PictureBox1.Location = new System.Drawing.Point(32, 112);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(312, 288);
			this.PictureBox1.TabIndex = 2;
			this.PictureBox1.TabStop = false;

			//
			//Button2
			//
			this.Button2.BackColor = System.Drawing.Color.FromArgb(((System.Byte) (212)), ((System.Byte) (212)), ((System.Byte) (212)));
			this.Button2.Location = new System.Drawing.Point(392, 416);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(112, 32);
			this.Button2.TabIndex = 4;
			this.Button2.Text = "Get Watermark Image";

			//
			//TextBox1
			//
			this.TextBox1.Enabled = false;
			this.TextBox1.Location = new System.Drawing.Point(80, 456);
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.Size = new System.Drawing.Size(48, 20);
			this.TextBox1.TabIndex = 6;
			this.TextBox1.Text = "128";

			//
			//Button3
			//
			this.Button3.BackColor = System.Drawing.Color.FromArgb(((System.Byte) (212)), ((System.Byte) (212)), ((System.Byte) (212)));
			this.Button3.Location = new System.Drawing.Point(632, 504);
			this.Button3.Name = "Button3";
			this.Button3.Size = new System.Drawing.Size(64, 24);
			this.Button3.TabIndex = 7;
			this.Button3.Text = "Add Text";

			//
			//Button4
			//
			this.Button4.BackColor = System.Drawing.Color.FromArgb(((System.Byte) (212)), ((System.Byte) (212)), ((System.Byte) (212)));
			this.Button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.Button4.ForeColor = System.Drawing.Color.Red;
			this.Button4.Location = new System.Drawing.Point(544, 416);
			this.Button4.Name = "Button4";
			this.Button4.Size = new System.Drawing.Size(112, 32);
			this.Button4.TabIndex = 8;
			this.Button4.Text = "Clear";

			//
			//PictureBox2
			//
			this.PictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PictureBox2.Location = new System.Drawing.Point(384, 112);
			this.PictureBox2.Name = "PictureBox2";
			this.PictureBox2.Size = new System.Drawing.Size(312, 288);
			this.PictureBox2.TabIndex = 10;
			this.PictureBox2.TabStop = false;

			//
			//Panel1
			//
			this.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Panel1.Controls.Add(this.ToolBar1);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(712, 72);
			this.Panel1.TabIndex = 11;

			//
			//ToolBar1
			//
			this.ToolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.ToolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[]{this.ToolBarButton1, this.ToolBarButton2, this.ToolBarButton3, this.ToolBarButton5, this.ToolBarButton4});
			this.ToolBar1.DropDownArrows = true;
			this.ToolBar1.ImageList = this.ImageList1;
			this.ToolBar1.Location = new System.Drawing.Point(0, 0);
			this.ToolBar1.Name = "ToolBar1";
			this.ToolBar1.ShowToolTips = true;
			this.ToolBar1.Size = new System.Drawing.Size(712, 74);
			this.ToolBar1.TabIndex = 0;

			//
			//ToolBarButton1
			//
			this.ToolBarButton1.ImageIndex = 3;
			this.ToolBarButton1.Text = "Save Settings";

			//
			//ToolBarButton2
			//
			this.ToolBarButton2.ImageIndex = 0;
			this.ToolBarButton2.Text = "Clear Settings";

			//
			//ToolBarButton3
			//
			this.ToolBarButton3.ImageIndex = 2;
			this.ToolBarButton3.Text = "Get Watermark Image";

			//
			//ToolBarButton5
			//
			this.ToolBarButton5.ImageIndex = 4;
			this.ToolBarButton5.Text = "Help";

			//
			//ToolBarButton4
			//
			this.ToolBarButton4.ImageIndex = 1;
			this.ToolBarButton4.Text = "Close";

			//
			//ImageList1
			//
			this.ImageList1.ImageSize = new System.Drawing.Size(48, 48);
			this.ImageList1.ImageStream = (System.Windows.Forms.ImageListStreamer) (resources.GetObject("ImageList1.ImageStream"));
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;

			//
			//Label1
			//
			this.Label1.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.Label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (128)), ((System.Byte) (128)), ((System.Byte) (255)));
			this.Label1.Location = new System.Drawing.Point(32, 88);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(176, 24);
			this.Label1.TabIndex = 12;
			this.Label1.Text = "Preview Image";

			//
			//Label2
			//
			this.Label2.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.Label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (128)), ((System.Byte) (128)), ((System.Byte) (255)));
			this.Label2.Location = new System.Drawing.Point(384, 88);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(264, 24);
			this.Label2.TabIndex = 13;
			this.Label2.Text = "WaterMark Image";

			//
			//TrackBar1
			//
			this.TrackBar1.LargeChange = 30;
			this.TrackBar1.Location = new System.Drawing.Point(24, 424);
			this.TrackBar1.Maximum = 255;
			this.TrackBar1.Name = "TrackBar1";
			this.TrackBar1.Size = new System.Drawing.Size(168, 45);
			this.TrackBar1.SmallChange = 5;
			this.TrackBar1.TabIndex = 14;
			this.TrackBar1.Value = 128;

			//
			//Label3
			//
			this.Label3.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.Label3.Location = new System.Drawing.Point(24, 408);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(168, 24);
			this.Label3.TabIndex = 15;
			this.Label3.Text = "Transparancy Setting";

			//
			//TextBox2
			//
			this.TextBox2.Location = new System.Drawing.Point(32, 504);
			this.TextBox2.Name = "TextBox2";
			this.TextBox2.Size = new System.Drawing.Size(312, 20);
			this.TextBox2.TabIndex = 16;
			this.TextBox2.Text = "";

			//
			//ComboBox1
			//
			this.ComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox1.Location = new System.Drawing.Point(360, 504);
			this.ComboBox1.Name = "ComboBox1";
			this.ComboBox1.Size = new System.Drawing.Size(168, 21);
			this.ComboBox1.TabIndex = 17;

			//
			//ComboBox3
			//
			this.ComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox3.Location = new System.Drawing.Point(544, 504);
			this.ComboBox3.Name = "ComboBox3";
			this.ComboBox3.Size = new System.Drawing.Size(72, 21);
			this.ComboBox3.TabIndex = 19;

			//
			//Label4
			//
			this.Label4.Location = new System.Drawing.Point(544, 488);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(72, 16);
			this.Label4.TabIndex = 20;
			this.Label4.Text = "Font Size";

			//
			//Label6
			//
			this.Label6.Location = new System.Drawing.Point(360, 488);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(160, 16);
			this.Label6.TabIndex = 22;
			this.Label6.Text = "Color";

			//
			//Label7
			//
			this.Label7.Location = new System.Drawing.Point(32, 488);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(128, 16);
			this.Label7.TabIndex = 23;
			this.Label7.Text = "Text To Add";

			//
			//CheckBox1
			//
			this.CheckBox1.Location = new System.Drawing.Point(224, 432);
			this.CheckBox1.Name = "CheckBox1";
			this.CheckBox1.Size = new System.Drawing.Size(112, 16);
			this.CheckBox1.TabIndex = 25;
			this.CheckBox1.Text = "Convert to B/W";

			//
			//Watermark
			//
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte) (224)), ((System.Byte) (224)), ((System.Byte) (224)));
			this.ClientSize = new System.Drawing.Size(712, 542);
			this.Controls.Add(this.CheckBox1);
			this.Controls.Add(this.Label7);
			this.Controls.Add(this.Label6);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.ComboBox3);
			this.Controls.Add(this.ComboBox1);
			this.Controls.Add(this.TextBox2);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.Panel1);
			this.Controls.Add(this.PictureBox2);
			this.Controls.Add(this.Button4);
			this.Controls.Add(this.Button3);
			this.Controls.Add(this.TextBox1);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.PictureBox1);
			this.Controls.Add(this.TrackBar1);
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (128)), ((System.Byte) (128)), ((System.Byte) (255)));
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Watermark";
			this.Text = "Watermark and Features";
			this.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.TrackBar1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
		#region " picturebox mouse events "
		/// <summary>
		/// A left press starts a new box at the cursor. Both rect1 (the outline shown while
		/// dragging) and rect2 (the box the logo is drawn into) get the press point and a size of
		/// zero.
		/// </summary>
		private void PictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				mousePath.StartFigure();

				Module1.rect1.X = e.X;
				Module1.rect1.Y = e.Y;

				Module1.rect2.X = e.X;
				Module1.rect2.Y = e.Y;
				Module1.rect1.Width = 0;
				Module1.rect1.Height = 0;
				Module1.rect2.Width = 0;
				Module1.rect2.Height = 0;
			}
		}

		private void PictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				try
				{
					// Sizes are measured from the press point, so dragging left or up gives
					// negative values. rect2 takes the same values as rect1.
					Module1.rect1.Width = (e.X - Module1.rect1.X);
				
					Module1.rect1.Height = (e.Y - Module1.rect1.Y);

					Module1.rect2.Width = (e.X - Module1.rect1.X);
					
					Module1.rect2.Height = (e.Y - Module1.rect1.Y);
					mousePath.AddRectangle (Module1.rect1);

				}
				catch (System.Exception)
				{
					Interaction.MsgBox("No way, Hose!");
				}
			}

			// Invalidate runs on every move, with or without a button pressed, so Paint redraws
			// the outline each time.
			PictureBox1.Invalidate();
		}

		/// <summary>
		/// Draws only the current rect1 outline, in blue, on top of the picture box image. The logo
		/// and text are pixels in that image, not drawing done by this handler.
		/// </summary>
		private void PictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				
				myUserColor = Color.Black;
				myAlpha = 255;
				System.Drawing.Pen p = new Pen(Color.Blue, myPenWidth);

				e.Graphics.DrawRectangle (p, Module1.rect1);
				p.Dispose();

			}
			catch (System.Exception)
			{
                return;
			}
		}
		#endregion

		#region " form load event "
		/// <summary>
		/// Set-up runs in a fixed order. It reads the source picture, fills the colour and size
		/// lists, shrinks the picture and saves the clean base. It then restores or defaults the
		/// settings and draws any restored logo and text. The lists must be filled before the
		/// SelectedIndex and Text assignments below, which index into them.
		/// </summary>
		private void Form1_Load(System.Object sender, System.EventArgs e)
		{
			Module1.bw = 0;
			this.Top = 0;
			this.Left = 0;

			// FileMode.Open throws if Module1.txtWaterfile names no existing file, and nothing
			// here catches it.
			stream = System.IO.File.Open(Module1.txtWaterfile, System.IO.FileMode.Open);

			// The picture is copied into a new Bitmap so the stream can be closed on the next
			// line. An Image made by FromStream alone needs its stream kept open.
			PictureBox1.Image = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(stream));
			stream.Close();
			// Adds each KnownColor from AliceBlue through YellowGreen in enum order. The list
			// shows their names, which Color.FromName turns back into colours when text is drawn.
			KnownColor itemColor = KnownColor.AliceBlue;
			do 
			{
				this.ComboBox1.Items.Add(itemColor);
				itemColor = itemColor + 1;
			}
			while (! (itemColor > KnownColor.YellowGreen));

			// Fills the font size list with 1 through 300, so each entry's index is its size minus
			// one.
			short i = 0;
			do 
			{
				this.ComboBox3.Items.Add(++i);
			}
			while (! (i == 300));

			oimage2 = PictureBox1.Image;
			oimage = PictureBox1.Image;

			// Convert.ToInt16 throws OverflowException when a side is larger than 32767 pixels.
			short width = System.Convert.ToInt16(oimage.Width);
			short height = System.Convert.ToInt16(oimage.Height);
			iper = 300;
			short rws = System.Convert.ToInt16(oimage.Width);
			short cls = System.Convert.ToInt16(oimage.Height);

			// Tries the original size first, then 300%, 299% and so on down, until both sides are
			// under 312 by 288, the size of the preview box. For a 1000 by 800 picture, p percent
			// gives 10p by 8p, and p = 31 is the first to fit, giving 310 by 248. A picture
			// already under the limit keeps its size. The loop also ends when iper reaches 1, so
			// the smallest scale tried is 2%.
			while (!((width<312 && height<288) || iper==1))
			{
				width = (short) System.Math.Round(rws/100d*iper);
				height = (short) System.Math.Round(cls/100d*iper);
				iper = (short) (iper-1);
			}
			// new Bitmap(image, w, h) makes a resized copy, so oimage2 still holds the full-size
			// original.
			displayimage6 = new Bitmap(oimage, width, height);

			// Text is laid out in a box covering the whole preview. DrawString starts at its
			// top-left corner and wraps at its right edge.
			Module1.recttext.X = 0;
			Module1.recttext.Y = 0;
			Module1.recttext.Width = displayimage6.Width;
			Module1.recttext.Height = displayimage6.Height;

			PictureBox1.Image = displayimage6;

			// The preview is saved before anything is drawn on it. watermark.bmp therefore stays
			// the unmarked base that later redraws reload.
			displayimage6.Save(System.Windows.Forms.Application.StartupPath + "\\watermark.bmp", System.Drawing.Imaging.ImageFormat.Bmp);

			// txt == 1 means text was applied before, so the text, alpha, size and colour are put
			// back into the controls.
			if (Module1.txt == 1)
			{
				TextBox2.Text = Module1.txtWater;
				TrackBar1.Value = Module1.trans;
				TextBox1.Text = Module1.trans.ToString();
				// ifsize stores the font size as a fraction of the preview height, so multiplying
				// back gives the point size. SelectedIndex is that size minus one, because the
				// list holds 1 to 300. A restored size above 300 selects 300, the last entry.
				ComboBox3.SelectedIndex = System.Math.Min(System.Convert.ToInt32(Module1.ifsize * displayimage6.Height), ComboBox3.Items.Count)-1;
				ComboBox1.Text = Module1.txtColor;
			}
			else
			{
				Module1.trans = Convert.ToInt16(TrackBar1.Value);
				// The default font size is the entry at index 19, which is 20. The default colour
				// is the first entry, AliceBlue.
				ComboBox3.SelectedIndex=19;
				ComboBox1.SelectedIndex=0;
			}

			// When either mark was applied before, the slider shows the stored alpha. Otherwise
			// the slider's starting value, 128 from the designer, becomes the stored alpha.
			if (Module1.img == 1 || Module1.txt == 1)
			{
				TrackBar1.Value = Module1.trans;
				TextBox1.Text = Module1.trans.ToString();
			}
			else
			{
			Module1.trans = Convert.ToInt16(TrackBar1.Value);
			}

			// The logo is read at its file size. DrawImage below stretches it into rect2 anyway,
			// so its size here only changes how PictureBox2 shows it.
			if (Module1.img == 1)
			{
				PictureBox2.Image = Image.FromFile(Module1.txtflename);
			}

			oimage = PictureBox1.Image;
			// Drawing goes straight into the preview bitmap. watermark.bmp already holds a clean
			// copy of it.
			System.Drawing.Graphics graph = Graphics.FromImage(oimage);

			// Information.IsNothing is a null test, so this branch runs only when PictureBox2
			// holds a logo.
			if (! (Microsoft.VisualBasic.Information.IsNothing(PictureBox2.Image)))
			{
				Bitmap myBitmap = new Bitmap(PictureBox2.Image);

				// Each pixel of a copy of the logo gets Module1.trans as its alpha and keeps its
				// RGB. With trans 128 the logo is drawn about half see-through, and with 0 it
				// vanishes.
				for (int y = 0; y <= myBitmap.Height - 1; y++)
				{
					for (int x = 0; x <= myBitmap.Width - 1; x++)
					{
						System.Drawing.Color oldPixel = myBitmap.GetPixel(x, y);
						myBitmap.SetPixel(x, y, Color.FromArgb(Module1.trans, oldPixel.R, oldPixel.G, oldPixel.B));
					}
				}
				// The colour now at (0,0), alpha included, becomes fully transparent wherever it
				// appears. This removes a plain background that matches the corner.
				myBitmap.MakeTransparent(myBitmap.GetPixel(0, 0));
				// DrawImage scales the logo to fill rect2, the box last dragged in the preview.
				graph.DrawImage(myBitmap, Module1.rect2);
				Module1.img = 1;
			}


			if (TextBox2.Text != "")
			{

				// Convert.ToInt16 throws FormatException if ComboBox3 holds no number.
				short size = System.Convert.ToInt16(ComboBox3.Text);

				// The size used comes from ifsize times the preview height. For example, ifsize
				// 0.08 on a 250-pixel preview gives 20 points.
				size = (short) System.Convert.ToInt32(Module1.ifsize * displayimage6.Height);

				// Color.FromName gives zero RGB for a name it does not know, so the text would
				// then be drawn black at the chosen alpha.
				Color color = Color.FromName(Module1.txtColor);
				Module1.txt = 1;
				// The brush takes its alpha from trans, so the text fades together with the logo.
				graph.DrawString(Module1.txtWater, new Font("Verdana", size), new SolidBrush(Color.FromArgb(Module1.trans, color.R, color.G, color.B)), Module1.recttext);
			}

			PictureBox1.Image = oimage;
		}
		#endregion 

		#region " picturebox mouseup event "
		/// <summary>
		/// When a left-button drag is released, the marks are drawn again on a freshly loaded base
		/// with the logo in the new rect2. rect2 is then stored as percentages. Without a logo, a
		/// message is shown and nothing is drawn or stored.
		/// </summary>
		private void PictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if (! (Microsoft.VisualBasic.Information.IsNothing(PictureBox2.Image)))
				{
					Module1.txtWater = TextBox2.Text;

					// bw == 1 selects the grey base, so the marks land on bw.bmp instead of the
					// colour base.
					if (Module1.bw == 1)
					{
						stream = System.IO.File.Open(System.Windows.Forms.Application.StartupPath + "\\bw.bmp", System.IO.FileMode.Open);
					}
					else
					{
						stream = System.IO.File.Open(System.Windows.Forms.Application.StartupPath + "\\watermark.bmp", System.IO.FileMode.Open);
					}
					PictureBox1.Image = System.Drawing.Image.FromStream(stream);
					stream.Close();
				}
				else
				{
					MessageBox.Show("Please select a Watermark image to add");
					return;
				}

				oimage = PictureBox1.Image;
				System.Drawing.Graphics graph = Graphics.FromImage(oimage);

				// Text is drawn first on this path, so the logo drawn after it covers the text
				// where they overlap.
				if (TextBox2.Text != "")
				{
					Module1.txt = 1;
					short size = System.Convert.ToInt16(ComboBox3.Text);
					// Font size is stored relative to the preview height. 20 points on a 248-pixel
					// preview stores about 0.0806, and Load multiplies it back by the height.
					Module1.ifsize = new decimal((double) size / oimage.Height);

					Color color = Color.FromName(ComboBox1.Text);
					Module1.txtColor = ComboBox1.Text;
					Module1.txtWater = TextBox2.Text;
					graph.DrawString(TextBox2.Text, new Font("Verdana", size), new SolidBrush(Color.FromArgb(Module1.trans, color.R, color.G, color.B)), Module1.recttext);
				}

				System.Drawing.Bitmap myBitmap = new Bitmap(PictureBox2.Image);

				for (int y = 0; y <= myBitmap.Height - 1; y++)
				{
					for (int x = 0; x <= myBitmap.Width - 1; x++)
					{
						System.Drawing.Color oldPixel = myBitmap.GetPixel(x, y);
						myBitmap.SetPixel(x, y, Color.FromArgb(Module1.trans, oldPixel.R, oldPixel.G, oldPixel.B));
					}
				}
				// Same corner-colour transparency as in Load, applied after the alpha pass.
				myBitmap.MakeTransparent(myBitmap.GetPixel(0, 0));
				graph.DrawImage(myBitmap, Module1.rect2);

				PictureBox1.Image = oimage;

				// Each side of rect2 is stored as a whole percentage of the preview. On a 310-wide
				// preview, X = 62 gives 62 / 3.1 = 20, and a width of 155 gives 50. The zero tests
				// give the same 0 the formula would.
				if (Module1.rect2.X == 0)
				{
					Module1.imgx1 = 0;
				}
				else
				{
					Module1.imgx1 = (short) System.Math.Round(Module1.rect2.X/(oimage.Width/100d));
				}

				if (Module1.rect2.Width == 0)
				{
					Module1.imgx2 = 0;
				}
				else
				{
					Module1.imgx2 = (short) System.Math.Round(Module1.rect2.Width/(oimage.Width/100d));
				}

				if (Module1.rect2.Y == 0)
				{
					Module1.imgy1 = 0;
				}
				else
				{
					Module1.imgy1 = (short) System.Math.Round(Module1.rect2.Y/(oimage.Height/100d));
				}

				if (Module1.rect2.Height == 0)
				{
					Module1.imgy2 = 0;
				}
				else
				{
					Module1.imgy2 = (short) System.Math.Round(Module1.rect2.Height/(oimage.Height/100d));
				}

				Module1.img = 1;
			}
		}
		
		/// <summary>
		/// Puts the full-size original back and shrinks it with the same loop as Load, but with
		/// limits of 320 by 472. The result goes to Module1.displayimage2.
		/// </summary>
		private void Button1_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			PictureBox1.Image = oimage2;

			short width,height,iper,rws,cls;
		
			width = System.Convert.ToInt16(oimage2.Width);
			height = System.Convert.ToInt16(oimage2.Height);
			iper = 300;
			rws = System.Convert.ToInt16(oimage2.Width);
			cls = System.Convert.ToInt16(oimage2.Height);

			while (!((width<320 && height<472) || iper==1))
			{
				width = (short) System.Math.Round(rws/100d*iper);
				height = (short) System.Math.Round(cls/100d*iper);
				iper = (short) (iper-1);
			}
			Module1.displayimage2 = new Bitmap(oimage2, width, height);

			PictureBox1.Image = Module1.displayimage2;
		}

		/// <summary>
		/// Rebuilds the preview from the clean or grey base and draws the logo if there is one. It
		/// then draws the text over the logo and saves the font size, colour and txt flag for later
		/// redraws.
		/// </summary>
		private void Button3_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			Module1.txtWater = TextBox2.Text;

			if (Module1.bw == 1)
			{
				stream = System.IO.File.Open(System.Windows.Forms.Application.StartupPath + "\\bw.bmp", System.IO.FileMode.Open);
			}
			else
			{
				stream = System.IO.File.Open(System.Windows.Forms.Application.StartupPath + "\\watermark.bmp", System.IO.FileMode.Open);
			}
			PictureBox1.Image = System.Drawing.Image.FromStream(stream);
			stream.Close();

			oimage = PictureBox1.Image;
			System.Drawing.Graphics graph = Graphics.FromImage(oimage);

			if (! (Microsoft.VisualBasic.Information.IsNothing(PictureBox2.Image)))
			{
				Bitmap myBitmap = new Bitmap(PictureBox2.Image);

				for (int y = 0; y <= myBitmap.Height - 1; y++)
				{
					for (int x = 0; x <= myBitmap.Width - 1; x++)
					{
						System.Drawing.Color oldPixel = myBitmap.GetPixel(x, y);
						myBitmap.SetPixel(x, y, Color.FromArgb(Module1.trans, oldPixel.R, oldPixel.G, oldPixel.B));
					}
				}
				myBitmap.MakeTransparent(myBitmap.GetPixel(0, 0));
				graph.DrawImage(myBitmap, Module1.rect2);
				Module1.img = 1;
			}

			// This path always draws text, even when the text box is empty. ComboBox3 must hold a
			// number, because Convert.ToInt16 throws on anything else.
			short size = System.Convert.ToInt16(ComboBox3.Text);
			Module1.ifsize = new decimal((double) size / oimage.Height);

			Color color = Color.FromName(ComboBox1.Text);
			Module1.txt = 1;
			Module1.txtColor = ComboBox1.Text;
			graph.DrawString(Module1.txtWater, new Font("Verdana", size), new SolidBrush(Color.FromArgb(Module1.trans, color.R, color.G, color.B)), Module1.recttext);

			PictureBox1.Image = oimage;
			
		}

		/// <summary>
		/// The Clear button and the Clear Settings tool button both use btnClear.
		/// </summary>
		private void Button4_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			btnClear();

		}

		private void PictureBox2_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
		}

		/// <summary>
		/// The button and the Get Watermark Image tool button both use GetWaterImg.
		/// </summary>
		private void Button2_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			GetWaterImg();
		}

		/// <summary>
		/// While the slider moves, this shows its value, reloads the unmarked base and stores the
		/// new alpha. The marks stay off until TrackBar1_MouseUp draws them again.
		/// </summary>
		private void TrackBar1_Scroll(System.Object eventSender, System.EventArgs eventArgs)
		{
			TextBox1.Text = TrackBar1.Value.ToString();
			if (Module1.bw == 1)
			{
				stream = System.IO.File.Open(System.Windows.Forms.Application.StartupPath + "\\bw.bmp", System.IO.FileMode.Open);
			}
			else
			{
				stream = System.IO.File.Open(System.Windows.Forms.Application.StartupPath + "\\watermark.bmp", System.IO.FileMode.Open);
			}
			PictureBox1.Image = System.Drawing.Image.FromStream(stream);

			// The slider's 0 to 255 range matches the alpha range that Color.FromArgb accepts.
			Module1.trans = (short) TrackBar1.Value;
			stream.Close();
		}

		/// <summary>
		/// Runs when the slider is released, and CheckBox1 also calls it directly with a null
		/// argument. Neither argument is read here or in TrackBar1_Scroll, so the direct call
		/// works.
		/// </summary>
		private void TrackBar1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			// With neither a logo nor text there is nothing to draw, so it stops before reloading
			// the base.
			if (Microsoft.VisualBasic.Information.IsNothing(PictureBox2.Image) && TextBox2.Text == "")
			{
				MessageBox.Show("Please select a Watermark image or text to add");
				return;
			}

			Module1.txtWater = TextBox2.Text;

			// Scroll reloads the clean base, also when a click on the slider moved nothing, and the
			// marks are drawn onto it.
			TrackBar1_Scroll(sender, e);
			oimage = PictureBox1.Image;
			System.Drawing.Graphics graph = Graphics.FromImage(oimage);

			if (! (Microsoft.VisualBasic.Information.IsNothing(PictureBox2.Image)))
			{
				// Same alpha pass as in Load, using the value the slider just stored.
				Bitmap myBitmap = new Bitmap(PictureBox2.Image);

				for (int y = 0; y <= myBitmap.Height - 1; y++)
				{
					for (int x = 0; x <= myBitmap.Width - 1; x++)
					{
						System.Drawing.Color oldPixel = myBitmap.GetPixel(x, y);
						myBitmap.SetPixel(x, y, Color.FromArgb(Module1.trans, oldPixel.R, oldPixel.G, oldPixel.B));
					}
				}
				myBitmap.MakeTransparent(myBitmap.GetPixel(0, 0));
				graph.DrawImage(myBitmap, Module1.rect2);
				Module1.img = 1;
			}

			if (TextBox2.Text != "")
			{
				Module1.txt = 1;

				short size = System.Convert.ToInt16(ComboBox3.Text);
				// The font size ratio is stored again, so a later Load restores the current size.
				Module1.ifsize = new decimal((double) size / oimage.Height);

				Color color = Color.FromName(ComboBox1.Text);
				graph.DrawString(Module1.txtWater, new Font("Verdana", size), new SolidBrush(Color.FromArgb(Module1.trans, color.R, color.G, color.B)), Module1.recttext);
			}
			PictureBox1.Image = oimage;
		}

		private void PictureBox1_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
		}

		private void PictureBox2_Click_1(System.Object eventSender, System.EventArgs eventArgs)
		{
		}
		#endregion


		#region " Black and White image "


		/// <summary>
		/// After a yes/no prompt, grey-scales whatever the preview shows now, marks included. It
		/// saves the result as bw.bmp and sets bw to 1.
		/// </summary>
		private void Button1_Click_1(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (MessageBox.Show("This is a slow process do you wish to apply this setting", "Black and White", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				Bitmap iimage = new Bitmap(PictureBox1.Image);
				Module1.bw = 1;
				int rr = 0;

				// Grey-scale uses the plain mean of R, G and B, so (30,60,90) becomes (60,60,60).
				for (int j = 0; j <= (iimage.Height - 1); j++)
				{
					for (int i = 0; i <= (iimage.Width - 1); i++)
					{
						Color Color2 = iimage.GetPixel(i, j);
						//             get the pixels color value, rr cannot be a colour  
						rr = (int) System.Math.Round((Color2.R + Color2.G + Color2.B) / 3d);
						iimage.SetPixel(i, j, Color.FromArgb(rr, rr, rr));
						//             convert to 8-bit grey-scale  
					}
				}

				PictureBox1.Image = iimage;
				iimage.Save(System.Windows.Forms.Application.StartupPath + "\\bw.bmp", System.Drawing.Imaging.ImageFormat.Bmp);
			}
		}
		#endregion

		/// <summary>
		/// The catch absorbs any failure from Close, for example when stream is still null because
		/// no file was ever opened.
		/// </summary>
		private void Watermark_Closing(object sender, CancelEventArgs e)
		{
			try
			{
				stream.Close();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Answering No at the prompt leaves the box ticked but keeps bw and the preview as they
		/// were.
		/// </summary>
		private void CheckBox1_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (CheckBox1.Checked == true)
			{
				// The clean base is turned grey and saved as bw.bmp, and the redraws use it as
				// their base while bw is 1. The marks are then drawn again over it.
				if (MessageBox.Show("This is a slow process do you wish to apply this setting", "Black and White", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
				stream = System.IO.File.Open(System.Windows.Forms.Application.StartupPath + "\\watermark.bmp", System.IO.FileMode.Open);
				// The grey pass starts from watermark.bmp, not from the preview on screen, so no
				// marks end up in bw.bmp.
				Bitmap iiimage = new Bitmap(System.Drawing.Image.FromStream(stream));
				stream.Close();

         Module1.bw = 1;
				int rr = 0;


				for (int j = 0; j <= (iiimage.Height - 1); j++)
				{
					for (int i = 0; i <= (iiimage.Width - 1); i++)
					{
						Color Color2 = iiimage.GetPixel(i, j);
						//             get the pixels color value, rr cannot be a colour  
						rr = (int) System.Math.Round((Color2.R + Color2.G + Color2.B) / 3d);
						iiimage.SetPixel(i, j, Color.FromArgb(rr, rr, rr));
						//             convert to 8-bit grey-scale  
					}
				}

				PictureBox1.Image = iiimage;
				iiimage.Save(System.Windows.Forms.Application.StartupPath + "\\bw.bmp", System.Drawing.Imaging.ImageFormat.Bmp);
				// Marks are drawn again over the grey base only if there is a logo or text.
				// TrackBar1_MouseUp reloads bw.bmp, because bw is now 1.
				if (! (Microsoft.VisualBasic.Information.IsNothing(PictureBox2.Image)) || TextBox2.Text != "")
				{
					TrackBar1_MouseUp(TrackBar1, null);
				}
			}
			}
			else
			{
        // bw is cleared first, so the branch below always loads watermark.bmp.
        Module1.bw = 0;
				
				if (Module1.bw == 1)
				{
					stream = System.IO.File.Open(System.Windows.Forms.Application.StartupPath + "\\bw.bmp", System.IO.FileMode.Open);
				}
				else
				{
					stream = System.IO.File.Open(System.Windows.Forms.Application.StartupPath + "\\watermark.bmp", System.IO.FileMode.Open);
				}
				PictureBox1.Image = System.Drawing.Image.FromStream(stream);

				stream.Close();

				Module1.txtWater = TextBox2.Text;
			
				// Same redraw as on mouse release: logo first, then text, each with the stored
				// alpha.
				oimage = PictureBox1.Image;
				System.Drawing.Graphics graph = Graphics.FromImage(oimage);

				if (! (Microsoft.VisualBasic.Information.IsNothing(PictureBox2.Image)))
				{
					Bitmap myBitmap = new Bitmap(PictureBox2.Image);

					for (int y = 0; y <= myBitmap.Height - 1; y++)
					{
						for (int x = 0; x <= myBitmap.Width - 1; x++)
						{
							System.Drawing.Color oldPixel = myBitmap.GetPixel(x, y);
							myBitmap.SetPixel(x, y, Color.FromArgb(Module1.trans, oldPixel.R, oldPixel.G, oldPixel.B));
						}
					}
					myBitmap.MakeTransparent(myBitmap.GetPixel(0, 0));
					graph.DrawImage(myBitmap, Module1.rect2);
					Module1.img = 1;
				}

				if (TextBox2.Text != "")
				{
					Module1.txt = 1;

					short size = System.Convert.ToInt16(ComboBox3.Text);
					Module1.ifsize = new decimal((double) size / oimage.Height);

					Color color = Color.FromName(ComboBox1.Text);
					Module1.txtColor = ComboBox1.Text;
					graph.DrawString(Module1.txtWater, new Font("Verdana", size), new SolidBrush(Color.FromArgb(Module1.trans, color.R, color.G, color.B)), Module1.recttext);
				}

				PictureBox1.Image = oimage;


			}
		}

		private void Label3_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
		
		}

		private void TextBox2_TextChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
		
		}

		private void ComboBox2_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
		
		}


		
		/// <summary>
		/// Dispatch is on the button's Text, so renaming a button in the designer cuts it off from
		/// its action. Save Settings has no case and does nothing here.
		/// </summary>
		private void ToolBar1_ButtonClick(System.Object eventSender, System.Windows.Forms.ToolBarButtonClickEventArgs eventArgs)
		{
			string strInput = eventArgs.Button.Text;
			switch(strInput) {
			case "Get Watermark Image":
				GetWaterImg();
				break;
			case "Clear Settings":
				btnClear();
				break;
			case "Close":
				Close();
				break;
			case "Help":
				// Opens the help file from the startup folder with the program associated with its
				// type. Process.Start throws if the file is missing.
				System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\imageresizer.chm");
				break;
			}

		}

		/// <summary>
		/// Shows the unmarked colour base again and resets the filename and the txt, img and bw
		/// flags. The logo in PictureBox2, the text box and the check box keep their contents. A
		/// later redraw that tests them will draw those marks again.
		/// </summary>
		public void btnClear()
		{
			stream = System.IO.File.Open(System.Windows.Forms.Application.StartupPath + "\\watermark.bmp", System.IO.FileMode.Open);
			PictureBox1.Image = System.Drawing.Image.FromStream(stream);

			stream.Close();

			Module1.txtflename = "";
			Module1.txt = 0;
			Module1.img = 0;
			Module1.bw = 0;
		}

		/// <summary>
		/// Lets the user pick a .jpg or .bmp logo and shows a shrunk copy in PictureBox2. It
		/// records the path in Module1.txtflename and zeroes rect2, so a new box has to be dragged.
		/// </summary>
		public void GetWaterImg()
		{
			ofd1.Filter = "Supported files (*.jpg;*.bmp)|*.jpg;*.bmp";
			if (ofd1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}


			// Stops when FileName is empty. Cancel has returned above, so the logo shown and its
			// drag box stay as they were.
			if (ofd1.FileName != "")
			{
				// Image.FromFile keeps the file locked until the image is disposed. gimage.Dispose
				// below releases it once the shrunk copy exists.
				PictureBox2.Image = System.Drawing.Image.FromFile(ofd1.FileName);
				Module1.txtflename = ofd1.FileName;
				System.Drawing.Image gimage = PictureBox2.Image;

				short width,height,iper,rws,cls;
		
				width = System.Convert.ToInt16(gimage.Width);
				height = System.Convert.ToInt16(gimage.Height);
				iper = 300;
				rws = System.Convert.ToInt16(gimage.Width);
				cls = System.Convert.ToInt16(gimage.Height);

				// Same shrink loop as Load, applied to the logo so it fits under 312 by 288.
				while (!((width<312 && height<288) || iper==1))
				{
					width = (short) System.Math.Round(rws/100d*iper);
					height = (short) System.Math.Round(cls/100d*iper);
					iper = (short) (iper-1);
				}
				System.Drawing.Image displayimage = new Bitmap(gimage, width, height);

				PictureBox2.Image = displayimage;
				gimage.Dispose();
				Module1.rect2.X = 0;
				Module1.rect2.Y = 0;
				Module1.rect2.Width = 0;
				Module1.rect2.Height = 0;

			}
		}
	}
}
