/*
 * Exercises loading a logo, dragging a box for it, adding text, changing transparency, the prompts
 * shown when nothing is chosen, and clearing. Assertions read the Module1 fields the form writes,
 * and they sample preview pixels with Ui.Blended, which is given the colour and alpha expected at
 * that point. An alpha of 0 means the point is expected to show no blend.
 */
using System.Drawing;
using Xunit;

namespace WindowsApplication5.Tests
{
	public class WatermarkTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so these initialisers build a fresh photo
		/// and logo every time.
		/// </summary>
		string photo = Ui.Picture("photo.bmp", 800, 600, Color.SteelBlue, Color.Khaki, 0);
		string logo = Ui.Picture("logo.bmp", 400, 200, Color.Red, Color.Red, 20);

		[Fact]
		public void Get_Watermark_Image_shows_the_logo_shrunk_and_resets_the_drag_box()
		{
			string other = Ui.Picture("other.jpg", 200, 100, Color.Green, Color.Green, 0);
			Ui.Run(new string[] { photo }, form =>
			{
				Module1.rect2 = new RectangleF(10, 10, 50, 50);
				Ui.Pick = logo;
				form.Button2.PerformClick();
				// The 400 x 200 logo is scaled by 0.77 to 308 x 154, which keeps its 2:1 shape.
				Assert.Equal(new Size(308, 154), form.PictureBox2.Image.Size);
				Assert.Equal(logo, Module1.txtflename);
				// Choosing a new logo must empty rect2 even though it was set just before.
				Assert.Equal(RectangleF.Empty, Module1.rect2);
			}, form =>
			{
				Ui.Pick = other;
				Ui.Toolbar(form, "Get Watermark Image");
				Assert.Equal(new Size(200, 100), form.PictureBox2.Image.Size);
				Assert.Equal(other, Module1.txtflename);
			});
		}

		[Fact]
		public void Dragging_on_the_preview_draws_the_logo_into_the_box_and_stores_it_in_percent()
		{
			Ui.Run(new string[] { photo }, form =>
			{
				Ui.Pick = logo;
				form.Button2.PerformClick();
				Ui.Raise(form.PictureBox1, "OnMouseDown", Ui.Left(76, 57));
				Ui.Raise(form.PictureBox1, "OnMouseMove", Ui.Left(152, 114));
				// rect1 holds the dragged box in preview pixels as an origin plus a size, so (76,
				// 57) to (152, 114) gives a width of 76 and a height of 57.
				Assert.Equal(new Rectangle(76, 57, 76, 57), Module1.rect1);
				Ui.Raise(form.PictureBox1, "OnMouseUp", Ui.Left(152, 114));
				Ui.Blended(Color.Red, 128, form, 114, 85);
				// A point just inside the box corner and a point outside the box are both expected
				// to show no blend.
				Ui.Blended(Color.White, 0, form, 78, 59);
				Ui.Blended(Color.White, 0, form, 200, 150);
				// 76 / 304 and 57 / 228 are both 25 percent, so all four stored values read 25.
				Assert.Equal(new short[] { 25, 25, 25, 25 }, new short[] { Module1.imgx1, Module1.imgx2, Module1.imgy1, Module1.imgy2 });
				Assert.Equal(1, Module1.img);
			});
		}

		[Fact]
		public void Add_Text_draws_the_text_in_its_colour_and_stores_it()
		{
			Ui.Run(new string[] { photo }, form =>
			{
				form.TextBox2.Text = "HHHH";
				form.ComboBox1.SelectedItem = KnownColor.Red;
				form.ComboBox3.SelectedIndex = 39;
				form.Button3.PerformClick();
				Ui.Blended(Color.Red, 128, form, 8, 30);
				Assert.Equal(1, Module1.txt);
				Assert.Equal("Red", Module1.txtColor);
				Assert.Equal("HHHH", Module1.txtWater);
				// Index 39 selects size 40, which is stored as a fraction of the 228-pixel preview
				// height, about 0.175439.
				Assert.Equal(40m / 228, Module1.ifsize, 6);
			});
		}

		[Fact]
		public void Transparency_shows_the_slider_value_stores_it_and_redraws_with_that_alpha()
		{
			Ui.Run(new string[] { photo }, form =>
			{
				Ui.Pick = logo;
				form.Button2.PerformClick();
			}, form =>
			{
				Module1.rect2 = new RectangleF(76, 57, 76, 57);
				form.TrackBar1.Value = 200;
				Ui.Raise(form.TrackBar1, "OnScroll", System.EventArgs.Empty);
				Assert.Equal("200", form.TextBox1.Text);
				Assert.Equal(200, Module1.trans);
				// Scrolling only updates the number shown and the trans field. The red box at
				// alpha 200 appears after the slider's mouse-up.
				Ui.Blended(Color.White, 0, form, 114, 85);
				Ui.Raise(form.TrackBar1, "OnMouseUp", Ui.Left(0, 0));
				Ui.Blended(Color.Red, 200, form, 114, 85);
			});
		}

		[Fact]
		public void Mistakes_without_a_logo_or_text_are_told_and_draw_nothing()
		{
			Ui.Run(new string[] { photo }, form =>
			{
				Ui.Raise(form.PictureBox1, "OnMouseDown", Ui.Left(76, 57));
				Ui.Raise(form.PictureBox1, "OnMouseUp", Ui.Left(152, 114));
				// The mouse-up without a logo gives the prompt and leaves img at 0.
				Assert.Equal("Please select a Watermark image to add", Ui.Message);
				Assert.Equal(0, Module1.img);
				Ui.Raise(form.TrackBar1, "OnMouseUp", Ui.Left(0, 0));
				Assert.Equal("Please select a Watermark image or text to add", Ui.Message);
				Ui.Blended(Color.White, 0, form, 8, 30);
			});
		}

		[Fact]
		public void Clear_and_Clear_Settings_bring_back_the_colour_base_and_forget_the_settings()
		{
			Ui.Run(new string[] { photo }, form =>
			{
				Ui.Pick = logo;
				form.Button2.PerformClick();
			}, form =>
			{
				form.TextBox2.Text = "HHHH";
				form.ComboBox3.SelectedIndex = 39;
				form.Button3.PerformClick();
				form.Button4.PerformClick();
				Ui.Blended(Color.White, 0, form, 8, 30);
				// After Button4, the logo name is empty and both drawing flags are 0.
				Assert.Equal(new object[] { "", (short) 0, (short) 0 }, new object[] { Module1.txtflename, Module1.txt, Module1.img });
				form.CheckBox1.Checked = true;
				Ui.Toolbar(form, "Clear Settings");
				// Clear Settings shows the colour base even though black and white was switched on
				// just before.
				Ui.Blended(Color.White, 0, form, 8, 30);
				Assert.Equal(0, Module1.bw);
			});
		}
	}
}
