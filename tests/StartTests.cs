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
			string photo = Ui.Picture("photo.jpg", 800, 600, Color.Orange, Color.Blue);
			Ui.Run(new string[] { photo }, form =>
			{
				Assert.Equal("Watermark and Features", form.Text);
				Assert.Equal(new Size(304, 228), form.PictureBox1.Image.Size);
				Assert.Equal(KnownColor.AliceBlue, form.ComboBox1.SelectedItem);
				Assert.Equal(KnownColor.YellowGreen, form.ComboBox1.Items[form.ComboBox1.Items.Count - 1]);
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
	}
}
