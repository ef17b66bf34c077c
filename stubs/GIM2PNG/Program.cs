// Stand-in for GIM2PNG.EXE, the converter of PSP images: its argument is a .gim file, and it writes the PNG
// beside it with the same name. It reads the formats RGBA5650, RGBA5551, RGBA4444, RGBA8888, and INDEX4 and
// INDEX8 with their palette, in normal and "faster" (swizzled) pixel order; for any other it says why and fails.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GIM2PNG
{
	internal static class Program
	{
		private static readonly int[] Bits = { 16, 16, 16, 32, 4, 8 };

		private static int Main(string[] args)
		{
			try
			{
				byte[] gim = File.ReadAllBytes(args[0]);
				if (gim.Length < 16 || System.Text.Encoding.ASCII.GetString(gim, 0, 11) != "MIG.00.1PSP")
				{
					throw new InvalidDataException("not a GIM file");
				}
				int image = -1;
				int palette = -1;
				Program.FindBlocks(gim, 16, gim.Length, ref image, ref palette);
				if (image < 0)
				{
					throw new InvalidDataException("no image block");
				}
				Bitmap bitmap = Program.Decode(gim, image + 16, palette < 0 ? -1 : palette + 16);
				string png = Path.ChangeExtension(args[0], ".png");
				bitmap.Save(png + ".tmp", ImageFormat.Png);
				File.Delete(png);
				File.Move(png + ".tmp", png);
				return 0;
			}
			catch (Exception e) when (e is IOException || e is InvalidDataException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.Error.WriteLine("GIM2PNG: " + (args.Length > 0 ? args[0] : "") + ": " + e.Message);
				return 1;
			}
		}

		// Walks the blocks from start to end and their children: 0x04 is the image, 0x05 its palette.
		private static void FindBlocks(byte[] gim, int start, int end, ref int image, ref int palette)
		{
			while (start + 16 <= end)
			{
				int id = BitConverter.ToUInt16(gim, start);
				int size = BitConverter.ToInt32(gim, start + 4);
				int child = BitConverter.ToInt32(gim, start + 8);
				if (size < 16)
				{
					throw new InvalidDataException("bad block size " + size);
				}
				if (id == 0x04)
				{
					image = start;
				}
				else if (id == 0x05)
				{
					palette = start;
				}
				else if (child < size)
				{
					Program.FindBlocks(gim, start + child, start + size, ref image, ref palette);
				}
				start += size;
			}
		}

		private static Bitmap Decode(byte[] gim, int data, int paletteData)
		{
			int format = BitConverter.ToUInt16(gim, data + 4);
			if (format >= Program.Bits.Length)
			{
				throw new InvalidDataException("unsupported image format " + format);
			}
			bool faster = BitConverter.ToUInt16(gim, data + 6) == 1;
			int width = BitConverter.ToUInt16(gim, data + 8);
			int height = BitConverter.ToUInt16(gim, data + 10);
			int align = Math.Max(1, (int)BitConverter.ToUInt16(gim, data + 14));
			int pixels = data + BitConverter.ToInt32(gim, data + 0x1C);
			int bits = Program.Bits[format];
			int pitch = ((width * bits + 7) / 8 + align - 1) / align * align;
			if (format >= 4 && paletteData < 0)
			{
				throw new InvalidDataException("indexed image without a palette");
			}
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					int offset = x * bits / 8;
					if (faster)
					{
						offset = ((y / 8) * (pitch / 16) + offset / 16) * 128 + (y % 8) * 16 + offset % 16;
					}
					else
					{
						offset += y * pitch;
					}
					offset += pixels;
					Color colour;
					if (format == 4)
					{
						colour = Program.PaletteEntry(gim, paletteData, (x % 2 == 0) ? gim[offset] & 0x0F : gim[offset] >> 4);
					}
					else if (format == 5)
					{
						colour = Program.PaletteEntry(gim, paletteData, gim[offset]);
					}
					else
					{
						colour = Program.Colour(gim, offset, format);
					}
					bitmap.SetPixel(x, y, colour);
				}
			}
			return bitmap;
		}

		private static Color PaletteEntry(byte[] gim, int data, int index)
		{
			int format = BitConverter.ToUInt16(gim, data + 4);
			if (format > 3)
			{
				throw new InvalidDataException("unsupported palette format " + format);
			}
			return Program.Colour(gim, data + BitConverter.ToInt32(gim, data + 0x1C) + index * Program.Bits[format] / 8, format);
		}

		// A colour of format 0 to 3; 16-bit colours keep red in the low bits.
		private static Color Colour(byte[] gim, int offset, int format)
		{
			int v = BitConverter.ToUInt16(gim, offset);
			switch (format)
			{
			case 0:
				return Color.FromArgb(255, (v & 0x1F) * 255 / 31, (v >> 5 & 0x3F) * 255 / 63, (v >> 11 & 0x1F) * 255 / 31);
			case 1:
				return Color.FromArgb((v >> 15) * 255, (v & 0x1F) * 255 / 31, (v >> 5 & 0x1F) * 255 / 31, (v >> 10 & 0x1F) * 255 / 31);
			case 2:
				return Color.FromArgb((v >> 12 & 0x0F) * 17, (v & 0x0F) * 17, (v >> 4 & 0x0F) * 17, (v >> 8 & 0x0F) * 17);
			default:
				return Color.FromArgb(gim[offset + 3], gim[offset], gim[offset + 1], gim[offset + 2]);
			}
		}
	}
}
