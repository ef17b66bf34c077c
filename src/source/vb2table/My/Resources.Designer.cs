using System.Drawing;
using System.Globalization;
using System.Resources;

namespace プレコピPSP.My.Resources
{
	// VB's My.Resources: the bitmaps of My/Resources.resx (blank placeholders: the art is missing). Each call
	// gives a new Bitmap, so a caller may dispose the one it shows.
	internal static class Resources
	{
		private static readonly ResourceManager resourceMan = new ResourceManager("プレコピPSP.My.Resources", typeof(Resources).Assembly);

		private static Bitmap Get(string name)
		{
			return (Bitmap)Resources.resourceMan.GetObject(name, CultureInfo.CurrentUICulture);
		}

		internal static Bitmap bgtx2 => Resources.Get("bgtx2");

		internal static Bitmap dont => Resources.Get("dont");

		internal static Bitmap music3 => Resources.Get("music3");

		internal static Bitmap photo2 => Resources.Get("photo2");

		internal static Bitmap psp_no => Resources.Get("psp_no");

		internal static Bitmap psp_ok => Resources.Get("psp_ok");

		internal static Bitmap theme2 => Resources.Get("theme2");

		internal static Bitmap video3 => Resources.Get("video3");
	}
}
