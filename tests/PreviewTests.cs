/*
 * Builds real theme files in memory and checks the preview panel. A PTF whose preview section
 * holds a zlib-packed GIM is turned into a PNG by the GIM2PNG.EXE copied next to the tests, then
 * stored in the preview folder and shown. A malformed file gets the dont picture and a message.
 * Gim builds a 4x2 image, Ptf wraps it, and Themes writes the named files into the working folder
 * before the form starts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using プレコピPSP;
using プレコピPSP.My.Resources;
using Xunit;

namespace Tests
{
	public class PreviewTests
	{
		/// <summary>
		/// Row 0 holds the first four colours and row 1 the rest; the test reads pixel i back at (i
		/// % 4, i / 4).
		/// </summary>
		private static readonly Color[] Pixels = { Color.Red, Color.Lime, Color.Blue, Color.White, Color.Black, Color.Yellow, Color.Cyan, Color.Magenta };

		// A GIM block: id, size, offset to the first child (or the end), offset to the data.
		private static byte[] Block(ushort id, byte[] data, bool children)
		{
			int size = 16 + data.Length;
			// The layout is a ushort id, two padding bytes, the int size, the int child offset and
			// a data offset of 16. With children false the child offset equals size, so GIM2PNG's
			// FindBlocks (child < size) does not descend into it.
			return BitConverter.GetBytes(id).Concat(new byte[2]).Concat(BitConverter.GetBytes(size))
				.Concat(BitConverter.GetBytes(children ? 16 : size)).Concat(BitConverter.GetBytes(16)).Concat(data).ToArray();
		}

		// A 4x2 RGBA8888 GIM of Pixels, in normal order.
		private static byte[] Gim()
		{
			byte[] image = new byte[0x40 + 32];
			// Decode reads the format at +4 (3, RGBA8888), faster at +6 (0), width 4 at +8, height
			// 2 at +10 and alignment 16 at +14. So pitch = ((4 × 32 + 7) / 8 + 15) / 16 × 16 = 16,
			// and pixel (x,y) is at 0x40 + y × 16 + x × 4.
			ushort[] info = { 0x30, 0, 3, 0, 4, 2, 32, 16, 8 };
			// 18 bytes is the nine ushorts, copied in the machine's little-endian order.
			Buffer.BlockCopy(info, 0, image, 0, 18);
			BitConverter.GetBytes(0x40).CopyTo(image, 0x1C);
			BitConverter.GetBytes(image.Length).CopyTo(image, 0x20);
			for (int i = 0; i < 8; i++)
			{
				// The bytes are R, G, B, A, matching Colour's default case, which takes alpha from
				// offset + 3.
				new byte[] { Pixels[i].R, Pixels[i].G, Pixels[i].B, 255 }.CopyTo(image, 0x40 + i * 4);
			}
			// The first 11 bytes are the text GIM2PNG checks; FindBlocks starts after the 16-byte
			// header.
			byte[] header = { (byte)'M', (byte)'I', (byte)'G', (byte)'.', (byte)'0', (byte)'0', (byte)'.', (byte)'1', (byte)'P', (byte)'S', (byte)'P', 0, 0, 0, 0, 0 };
			// Blocks nest 2 → 3 → 4; FindBlocks descends through the first two and records id 4 as
			// the image, whose data starts 16 bytes into it.
			return header.Concat(Block(2, Block(3, Block(4, image, false), true), true)).ToArray();
		}

		// A theme whose preview section says "GIM" (5) packed with zlib (2), its data padded with zeros.
		private static byte[] Ptf(ushort kind, ushort packing)
		{
			byte[] gim = Gim();
			MemoryStream packed = new MemoryStream();
			// This is a two-byte zlib header, because DeflateStream writes only raw deflate;
			// leaveOpen true keeps packed usable after the deflate stream is disposed.
			packed.Write(new byte[] { 0x78, 0x9C }, 0, 2);
			using (DeflateStream deflate = new DeflateStream(packed, CompressionMode.Compress, true))
			{
				deflate.Write(gim, 0, gim.Length);
			}
			// Computes the Adler-32 sum of the unpacked bytes (both halves mod 65521) and appends
			// it big-endian, which is why the little-endian bytes are reversed.
			uint a = 1;
			uint b = 0;
			foreach (byte x in gim)
			{
				a = (a + x) % 65521;
				b = (b + a) % 65521;
			}
			packed.Write(Enumerable.Reverse(BitConverter.GetBytes(b << 16 | a)).ToArray(), 0, 4);
			packed.Write(new byte[5], 0, 5);
			// The head stays zero except for the magic at 0, the 7 at 328, the 1 at 359, kind at
			// 363, packing at 365, the packed length at 367 and the unpacked length at 371; the
			// packed data follows at 391.
			byte[] ptf = new byte[320 + 32 + 7 + 32];
			new byte[] { 0, (byte)'P', (byte)'T', (byte)'F' }.CopyTo(ptf, 0);
			BitConverter.GetBytes(7).CopyTo(ptf, 320 + 8);
			BitConverter.GetBytes(1).CopyTo(ptf, 359);
			BitConverter.GetBytes(kind).CopyTo(ptf, 359 + 4);
			BitConverter.GetBytes(packing).CopyTo(ptf, 359 + 6);
			BitConverter.GetBytes((int)packed.Length).CopyTo(ptf, 359 + 8);
			BitConverter.GetBytes(gim.Length).CopyTo(ptf, 359 + 12);
			return ptf.Concat(packed.ToArray()).ToArray();
		}

		private static App Themes(params string[] names)
		{
			App app = new App();
			// GIM2PNG.EXE is copied from the test output folder into the working folder.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GIM2PNG.EXE"), "GIM2PNG.EXE");
			foreach (string name in names)
			{
				// Bad is 400 zero bytes with no PTF magic, Jpeg has kind 4, Rlz has packing 1, and
				// any other name is a valid GIM theme.
				File.WriteAllBytes(name + ".ptf", name == "Bad" ? new byte[400] : Ptf((ushort)(name == "Jpeg" ? 4 : 5), (ushort)(name == "Rlz" ? 1 : 2)));
			}
			return app;
		}

		[Fact]
		public void A_preview_is_made_from_the_theme_and_shown_when_it_is_picked()
		{
			using (App app = Themes("Blue", "Green"))
			{
				File.Copy("Blue.ptf", app.Stick("PSP", "THEME", "Blue.ptf"));
				string png = Path.Combine(app.Dir, "preview_data", "Blue.png");
				Form1 form = app.Start();
				form.Button2.PerformClick();
				App.Select(form.ListView1, "Blue");
				// Before any preview exists, picking a theme shows bgtx2.
				Assert.Equal(App.Colour(Resources.bgtx2), App.Colour(form.PictureBox1.Image));
				// Button6 first gets the folder dialog, answered with the working folder. The next
				// step is dequeued only once the PNG exists or 30 s have passed, and the empty
				// queue then closes the message with OK. So PerformClick returns only after the
				// conversion.
				app.Answers.Enqueue(App.PickFolder(form, app.Dir));
				DateTime until = DateTime.Now.AddSeconds(30);
				app.Answers.Enqueue(dialog => File.Exists(png) || DateTime.Now > until);
				form.Button6.PerformClick();
				Assert.Equal(new string[] { "終了しました。" }, app.Messages);
				// The intermediate .gim is expected to be deleted after conversion.
				Assert.False(File.Exists(Path.ChangeExtension(png, ".gim")));
				using (Bitmap made = new Bitmap(png))
				{
					Assert.Equal(Pixels.Select(c => c.ToArgb()), Enumerable.Range(0, 8).Select(i => made.GetPixel(i % 4, i / 4).ToArgb()));
				}
				Assert.Equal(Color.Red.ToArgb(), ((Bitmap)form.PictureBox1.Image).GetPixel(0, 0).ToArgb());
				DateTime made1 = File.GetLastWriteTimeUtc(png);
				// A second run with the PNG already present must show no message and must not
				// rewrite the file.
				form.Button6.PerformClick();
				Assert.Single(app.Messages);
				Assert.Equal(made1, File.GetLastWriteTimeUtc(png));
				App.Select(form.ListView1, "Green");
				Assert.Equal(App.Colour(Resources.bgtx2), App.Colour(form.PictureBox1.Image));
				// Blue is also on the PSP, so picking it in ListView2 shows the same preview.
				App.Select(form.ListView2, "Blue");
				Assert.Equal(Color.Red.ToArgb(), ((Bitmap)form.PictureBox1.Image).GetPixel(0, 0).ToArgb());
				string other = Directory.CreateDirectory(Path.Combine(app.Dir, "other")).FullName;
				// The preview is looked up by theme name in the chosen folder, so a Green.png
				// placed there is shown without any conversion.
				Resources.psp_ok.Save(Path.Combine(other, "Green.png"), ImageFormat.Png);
				app.Answers.Enqueue(App.PickFolder(form, other));
				App.Raise(form.GroupBox2.Controls["Label2"], "OnClick", EventArgs.Empty);
				App.Select(form.ListView1, "Green");
				Assert.Equal(App.Colour(Resources.psp_ok), App.Colour(form.PictureBox1.Image));
			}
		}

		[Fact]
		public void A_file_that_is_no_GIM_theme_says_why_and_gets_the_dont_picture()
		{
			using (App app = Themes("Bad", "Jpeg", "Rlz"))
			{
				Directory.CreateDirectory("preview_data");
				Form1 form = app.Start();
				form.Button2.PerformClick();
				foreach (string name in new string[] { "Bad", "Jpeg", "Rlz" })
				{
					App.Select(form.ListView1, name);
					// Double-clicking a theme makes its preview on its own; each failure shows
					// dont and also saves it as that theme's PNG.
					App.Raise(form.ListView1, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
					Assert.Equal(App.Colour(Resources.dont), App.Colour(form.PictureBox1.Image));
					using (Bitmap saved = new Bitmap(Path.Combine("preview_data", name + ".png")))
					{
						Assert.Equal(App.Colour(Resources.dont), App.Colour(saved));
					}
				}
				// The messages are expected in the order of the names: no PTF magic, kind not GIM,
				// RLZ packing.
				Assert.Equal(new string[] { "PSPテーマファイル(.ptf)ではありません。", "GIM画像ではないようです。", "RLZ圧縮されたデータは展開できません。" }, app.Messages);
			}
		}
	}
}
