// Stand-in for zlib.net's zlib.ZOutputStream (zlib.net isn't served): the zlib stream written to it (2-byte
// header, deflate data, Adler-32) is inflated into the wrapped stream, with the framework's DeflateStream, when
// it is closed; closing it closes the wrapped stream.
using System.IO;
using System.IO.Compression;

namespace zlib
{
	public class ZOutputStream : Stream
	{
		private readonly Stream output;

		private readonly MemoryStream packed = new MemoryStream();

		public ZOutputStream(Stream output)
		{
			this.output = output;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			this.packed.Write(buffer, offset, count);
		}

		public override void Flush()
		{
			this.output.Flush();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.output.CanWrite)
			{
				if (this.packed.Length > 2)
				{
					this.packed.Position = 2;
					using (DeflateStream inflater = new DeflateStream(this.packed, CompressionMode.Decompress))
					{
						inflater.CopyTo(this.output);
					}
				}
				this.output.Close();
			}
			base.Dispose(disposing);
		}

		public override bool CanRead => false;

		public override bool CanSeek => false;

		public override bool CanWrite => true;

		public override long Length => this.packed.Length;

		public override long Position
		{
			get => this.packed.Length;
			set => throw new System.NotSupportedException();
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			throw new System.NotSupportedException();
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new System.NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new System.NotSupportedException();
		}
	}
}
