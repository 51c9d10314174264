using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsApplication5.Tests
{
	// Starts the program as Module1 does and works its forms as a person would, on pictures made
	// here. Message boxes are answered with Answer (or OK) and their text kept in Message; the file
	// dialog opens Pick.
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

		// A photo or logo: a colour gradient from left to right, inside a white margin.
		public static string Picture(string name, int width, int height, Color left, Color right, int margin)
		{
			Directory.CreateDirectory(Folder);
			string path = Path.Combine(Folder, name);
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				using (Graphics graph = Graphics.FromImage(bitmap))
				{
					graph.Clear(Color.White);
					Rectangle inside = new Rectangle(margin, margin, width - 2 * margin, height - 2 * margin);
					graph.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(inside, left, right, 0f), inside);
				}
				bitmap.Save(path, path.EndsWith(".jpg") ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Bmp);
			}
			return path;
		}

		// What a pixel of the clean base looks like with a colour drawn over it at an alpha.
		public static void Blended(Color over, int alpha, Watermark form, int x, int y)
		{
			Color under;
			using (Bitmap clean = new Bitmap(Startup("watermark.bmp")))
			{
				under = clean.GetPixel(x, y);
			}
			Color pixel = Pixel(form, x, y);
			Xunit.Assert.True(System.Math.Abs(pixel.R - (over.R * alpha + under.R * (255 - alpha)) / 255) <= 3
				&& System.Math.Abs(pixel.G - (over.G * alpha + under.G * (255 - alpha)) / 255) <= 3
				&& System.Math.Abs(pixel.B - (over.B * alpha + under.B * (255 - alpha)) / 255) <= 3,
				over.Name + " at alpha " + alpha + " over " + under + " is not " + pixel + " at " + x + "," + y);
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

		// Runs Module1's start on its own thread, and from this one hands it the steps in turn on
		// the open Watermark form, and the answers to the dialogs that a step opens.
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
				try
				{
					Module1.Main(photos);
				}
				catch (Exception exc)
				{
					error = exc;
				}
			});
			thread.SetApartmentState(System.Threading.ApartmentState.STA);
			thread.Start();
			int next = 0;
			bool stepping = false;
			bool answering = false;
			DateTime end = DateTime.Now.AddMinutes(2);
			while (!thread.Join(50))
			{
				if (DateTime.Now > end)
				{
					throw new TimeoutException("The form did not close");
				}
				Form[] forms = new Form[0];
				try
				{
					forms = new Form[Application.OpenForms.Count];
					((System.Collections.ICollection) Application.OpenForms).CopyTo(forms, 0);
				}
				catch (Exception)
				{
					continue;
				}
				foreach (Form form in forms)
				{
					if (form == null || !form.IsHandleCreated || !form.Visible)
					{
					}
					else if (!(form is Watermark) && !answering)
					{
						// Mono's file dialog hangs if it closes while its thread still reads the
						// folder: a dialog is answered a second after it shows, as a person would.
						answering = true;
						System.Threading.Thread.Sleep(1000);
						form.BeginInvoke((MethodInvoker) delegate { Reply(form); answering = false; });
					}
					else if (form is Watermark && !stepping)
					{
						stepping = true;
						form.BeginInvoke((MethodInvoker) delegate
						{
							try
							{
								if (next < steps.Length)
								{
									steps[next++]((Watermark) form);
								}
								else
								{
									form.Close();
								}
							}
							catch (Exception exc)
							{
								// A failed step ends the run with its own message.
								error = exc;
								next = steps.Length;
								form.Close();
							}
							stepping = false;
						});
					}
				}
			}
			if (error != null)
			{
				throw new TargetInvocationException(error);
			}
			Xunit.Assert.True(next == steps.Length, "The program ended before step " + (next + 1));
		}

		static void Reply(Form form)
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
