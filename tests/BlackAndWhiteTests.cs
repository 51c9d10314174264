/*
 * Checks the black-and-white checkbox. Answering No to the slow-process prompt leaves the preview
 * and Module1.bw unchanged and writes no bw.bmp. Answering Yes greys every preview pixel, sets bw
 * to 1 and writes bw.bmp as the grey form of watermark.bmp. Unchecking brings back the colour read
 * at the start.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace WindowsApplication5.Tests
{
	public class BlackAndWhiteTests
	{
		[Fact]
		public void Convert_to_BW_greys_every_pixel_on_yes_keeps_colour_on_no_and_unchecking_restores_colour()
		{
			string photo = Ui.Picture("photo.jpg", 800, 600, Color.Orange, Color.Blue, 0);
			// Declared outside the callbacks so that the second callback can compare against the
			// corner colour read in the first.
			Color corner = Color.Empty;
			Ui.Run(new string[] { photo }, form =>
			{
				corner = Ui.Pixel(form, 0, 0);
				Ui.Answer = "No";
				form.CheckBox1.Checked = true;
				Assert.Equal(corner, Ui.Pixel(form, 0, 0));
				Assert.Equal(0, Module1.bw);
				Assert.False(File.Exists(Ui.Startup("bw.bmp")));
				form.CheckBox1.Checked = false;
			}, form =>
			{
				form.TextBox2.Text = "HHHH";
				form.ComboBox1.SelectedItem = KnownColor.Black;
				form.Button3.PerformClick();
				Ui.Answer = "Yes";
				form.CheckBox1.Checked = true;
				Assert.Equal("This is a slow process do you wish to apply this setting", Ui.Message);
				Bitmap image = (Bitmap) form.PictureBox1.Image;
				for (int y = 0; y < image.Height; y++)
				{
					for (int x = 0; x < image.Width; x++)
					{
						Color pixel = image.GetPixel(x, y);
						Assert.True(pixel.R == pixel.G && pixel.G == pixel.B, "colour left at " + x + "," + y);
					}
				}
				Assert.Equal(1, Module1.bw);
				using (Bitmap clean = new Bitmap(Ui.Startup("watermark.bmp")))
				using (Bitmap grey = new Bitmap(Ui.Startup("bw.bmp")))
				{
					for (int y = 0; y < clean.Height; y++)
					{
						for (int x = 0; x < clean.Width; x++)
						{
							Color under = clean.GetPixel(x, y);
							// The grey level is the rounded mean of the three channels. For orange
							// (255, 165, 0), integer division gives (420 + 1) / 3 = 140.
							Assert.True((under.R + under.G + under.B + 1) / 3 == grey.GetPixel(x, y).R, "bw.bmp is not the grey base at " + x + "," + y);
						}
					}
				}
				form.CheckBox1.Checked = false;
				Assert.Equal(corner, Ui.Pixel(form, 0, 0));
				Assert.Equal(0, Module1.bw);
			});
		}
	}
}
