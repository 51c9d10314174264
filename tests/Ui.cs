using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsApplication5.Tests
{
	// Starts the program as Module1 does and works its forms as a person would: each step runs on
	// the open Watermark form in turn, and a second timer answers the message boxes and the file
	// dialog that a step opens.
	internal static class Ui
	{
		public static string Folder = Path.Combine(Path.GetTempPath(), "watermark-tests");
		public static string Answer;
		public static string Pick;
		public static string Message;

		// The files that the form writes beside the program.
		public static string Startup(string name)
		{
			return System.Windows.Forms.Application.StartupPath + "\\" + name;
		}

		// A photo or logo: a colour gradient from left to right, with an optional plain background.
		public static string Picture(string name, int width, int height, Color left, Color right)
		{
			Directory.CreateDirectory(Folder);
			string path = Path.Combine(Folder, name);
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				using (Graphics graph = Graphics.FromImage(bitmap))
				{
					graph.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, width, height), left, right, 0f), 0, 0, width, height);
				}
				bitmap.Save(path, path.EndsWith(".jpg") ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Bmp);
			}
			return path;
		}

		// Raises a control's event through its protected On... method, as the control does itself.
		public static void Raise(Control control, string name, EventArgs e)
		{
			control.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		public static MouseEventArgs Left(int x, int y)
		{
			return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
		}

		public static void Toolbar(Watermark form, string text)
		{
			foreach (ToolBarButton button in form.ToolBar1.Buttons)
			{
				if (button.Text == text)
				{
					Raise(form.ToolBar1, "OnButtonClick", new ToolBarButtonClickEventArgs(button));
				}
			}
		}

		public static Color Pixel(Watermark form, int x, int y)
		{
			return ((Bitmap) form.PictureBox1.Image).GetPixel(x, y);
		}

		public static void Run(string[] photos, params Action<Watermark>[] steps)
		{
			foreach (FieldInfo field in typeof(Module1).GetFields())
			{
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			}
			File.Delete(Startup("watermark.bmp"));
			File.Delete(Startup("bw.bmp"));
			Answer = "Yes";
			Pick = null;
			Message = null;
			Exception error = null;
			System.Threading.Thread thread = new System.Threading.Thread(() =>
			{
				int next = 0;
				Timer stepper = new Timer();
				Timer answerer = new Timer();
				stepper.Interval = 50;
				answerer.Interval = 50;
				stepper.Tick += (sender, e) =>
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form is Watermark)
						{
							if (next < steps.Length)
							{
								steps[next++]((Watermark) form);
							}
							else
							{
								form.Close();
							}
							return;
						}
					}
				};
				answerer.Tick += (sender, e) =>
				{
					foreach (Form form in Application.OpenForms)
					{
						if (!(form is Watermark))
						{
							Answer2(form);
							return;
						}
					}
				};
				stepper.Start();
				answerer.Start();
				try
				{
					Module1.Main(photos);
				}
				catch (Exception exc)
				{
					error = exc;
				}
				stepper.Dispose();
				answerer.Dispose();
			});
			thread.SetApartmentState(System.Threading.ApartmentState.STA);
			thread.Start();
			if (!thread.Join(120000))
			{
				throw new TimeoutException("The form did not close");
			}
			if (error != null)
			{
				throw new TargetInvocationException(error);
			}
		}

		// A message box is answered with Answer and its text kept; the file dialog opens Pick.
		static void Answer2(Form form)
		{
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			string press = Answer;
			if (text != null)
			{
				Message = (string) text.GetValue(form);
			}
			else
			{
				press = "Open";
				foreach (Control control in form.Controls)
				{
					if (control.GetType() == typeof(ComboBox) && ((ComboBox) control).DropDownStyle == ComboBoxStyle.DropDown)
					{
						control.Text = Pick;
					}
				}
			}
			foreach (Control control in form.Controls)
			{
				if (control is Button && (control.Text == press || control.Text == "OK"))
				{
					((Button) control).PerformClick();
				}
			}
		}
	}
}
