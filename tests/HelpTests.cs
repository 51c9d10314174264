/*
 * Finds the compiled help file in the folder that holds the program's assembly, and checks that
 * its first four bytes are the ITSF signature that opens a compiled HTML Help file.
 */
using System.IO;
using System.Text;
using Xunit;

namespace WindowsApplication5.Tests
{
	public class HelpTests
	{
		[Fact]
		public void Help_file_lies_compiled_beside_the_program()
		{
			string help = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(Watermark).Assembly.CodeBase).LocalPath), "imageresizer.chm");
			byte[] head = new byte[4];
			using (FileStream file = File.OpenRead(help))
			{
				file.Read(head, 0, 4);
			}
			Assert.Equal("ITSF", Encoding.ASCII.GetString(head));
		}
	}
}
