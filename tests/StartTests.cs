/*
 * Covers what the form shows when it starts on a photo, how closing one form moves on to the next
 * path, and how text, colour, transparency, box and logo settings carry over to later photos. Each
 * callback given to Ui.Run receives a form in turn.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace WindowsApplication5.Tests
{
	public class StartTests
	{
		[Fact]
		public void Start_shows_the_photo_shrunk_to_the_preview_and_saves_it_as_the_base()
		{
			string photo = Ui.Picture("photo.jpg", 800, 600, Color.Orange, Color.Blue, 0);
			Ui.Run(new string[] { photo }, form =>
			{
				Assert.Equal("Watermark and Features", form.Text);
				// Both sides of the 800 x 600 photo are scaled by 0.38, giving 304 x 228, and the
				// saved watermark.bmp takes the same size.
				Assert.Equal(new Size(304, 228), form.PictureBox1.Image.Size);
				Assert.Equal(KnownColor.AliceBlue, form.ComboBox1.SelectedItem);
				Assert.Equal(KnownColor.YellowGreen, form.ComboBox1.Items[form.ComboBox1.Items.Count - 1]);
				// The size list runs from 1 to 300 as shorts, so each index is one less than the
				// size it selects.
				Assert.Equal((short) 1, form.ComboBox3.Items[0]);
				Assert.Equal(300, form.ComboBox3.Items.Count);
				Assert.Equal("20", form.ComboBox3.Text);
				Assert.Equal(128, form.TrackBar1.Value);
				using (Bitmap saved = new Bitmap(Ui.Startup("watermark.bmp")))
				{
					Assert.Equal(new Size(304, 228), saved.Size);
				}
			});
		}

		[Fact]
		public void Close_ends_the_form_and_the_start_goes_on_to_the_next_photo()
		{
			string first = Ui.Picture("first.bmp", 800, 600, Color.SteelBlue, Color.Khaki, 0);
			string second = Ui.Picture("second.bmp", 300, 282, Color.Khaki, Color.SteelBlue, 0);
			Watermark closed = null;
			Ui.Run(new string[] { first, second }, form =>
			{
				closed = form;
				Ui.Toolbar(form, "Close");
			}, form =>
			{
				Assert.True(closed.IsDisposed);
				Assert.Equal(second, Module1.txtWaterfile);
				Assert.Equal(new Size(300, 282), form.PictureBox1.Image.Size);
			});
		}

		[Fact]
		public void Settings_made_on_one_photo_are_restored_on_the_next()
		{
			string first = Ui.Picture("first.bmp", 800, 600, Color.SteelBlue, Color.Khaki, 0);
			string second = Ui.Picture("second.bmp", 300, 282, Color.Khaki, Color.SteelBlue, 0);
			string third = Ui.Picture("third.bmp", 300, 287, Color.Khaki, Color.SteelBlue, 0);
			string logo = Ui.Picture("logo.bmp", 400, 200, Color.Red, Color.Red, 20);
			Ui.Run(new string[] { first, second, third }, form =>
			{
				Ui.Pick = logo;
				form.Button2.PerformClick();
			}, form =>
			{
				// Dragging across the middle of the 304 x 228 preview, from (76, 57) to (152,
				// 114), marks a box that starts and spans 25 percent each way.
				Ui.Raise(form.PictureBox1, "OnMouseDown", Ui.Left(76, 57));
				Ui.Raise(form.PictureBox1, "OnMouseMove", Ui.Left(152, 114));
				Ui.Raise(form.PictureBox1, "OnMouseUp", Ui.Left(152, 114));
				form.TextBox2.Text = "HHHH";
				form.ComboBox1.SelectedItem = KnownColor.Red;
				form.TrackBar1.Value = 200;
				Ui.Raise(form.TrackBar1, "OnScroll", System.EventArgs.Empty);
				form.Button3.PerformClick();
				form.Close();
			}, form =>
			{
				Assert.Equal(second, Module1.txtWaterfile);
				Assert.Equal("HHHH", form.TextBox2.Text);
				Assert.Equal("Red", form.ComboBox1.Text);
				Assert.Equal(200, form.TrackBar1.Value);
				Assert.Equal("200", form.TextBox1.Text);
				// The size 20 is kept relative to the 228-pixel preview height. On the 282-pixel
				// second preview it becomes 20 * 282 / 228, about 24.7, which shows as 25.
				Assert.Equal("25", form.ComboBox3.Text);
				Assert.Equal(new Size(400, 200), form.PictureBox2.Image.Size);
				// Taken as 25 percent of the 300 x 282 preview, the box covers about 75 to 150
				// across and 70 to 141 down, so (114, 85) lies inside the red logo.
				Ui.Blended(Color.Red, 200, form, 114, 85);
				Ui.Blended(Color.Red, 200, form, 6, 20);
				form.ComboBox3.SelectedIndex = 299;
				form.Button3.PerformClick();
				form.Close();
			}, form =>
			{
				// Scaled to the 287-pixel third preview, 300 would become about 305, which is past
				// the last entry, and the expected text is that top entry.
				Assert.Equal("300", form.ComboBox3.Text);
			});
		}
	}
}
