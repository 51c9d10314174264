namespace WindowsApplication5
{
	// Settings shared by the form, kept from one photo to the next, and the start of the program.
	internal static class Module1
	{
		public static System.Drawing.Rectangle rect1;
		public static System.Drawing.RectangleF rect2;
		public static System.Drawing.RectangleF recttext;
		public static System.Drawing.Image displayimage2;
		public static string txtWaterfile;
		public static string txtWater;
		public static string txtColor;
		public static string txtflename;
		public static short trans;
		public static short img;
		public static short txt;
		public static short bw;
		public static short imgx1;
		public static short imgx2;
		public static short imgy1;
		public static short imgy2;
		public static decimal ifsize;

		// Opens the form on each photo named on the command line in turn.
		[System.STAThread]
		public static void Main(string[] args)
		{
			foreach (string txtfile in args)
			{
				txtWaterfile = txtfile;
				System.Windows.Forms.Application.Run(new Watermark());
			}
		}
	}
}
