using System.IO;

namespace ZipWriting.Streams
{
	/// <summary>
	/// Passes every call on to the base stream, except Close: closing this stream leaves the base
	/// stream open, so a compressor wrapped around it can be closed to flush its last block.
	/// </summary>
	internal class ForwardingStream : Stream
	{
		private readonly Stream baseStream;

		public ForwardingStream(Stream baseStream)
		{
			this.baseStream = baseStream;
		}

		public override bool CanRead { get { return baseStream.CanRead; } }
		public override bool CanSeek { get { return baseStream.CanSeek; } }
		public override bool CanWrite { get { return baseStream.CanWrite; } }
		public override long Length { get { return baseStream.Length; } }

		/// <summary>
		/// The bytes written through this stream.
		/// </summary>
		public long Written { get; private set; }

		public override long Position
		{
			get { return baseStream.Position; }
			set { baseStream.Position = value; }
		}

		public override void Flush()
		{
			baseStream.Flush();
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return baseStream.Read(buffer, offset, count);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return baseStream.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			baseStream.SetLength(value);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			baseStream.Write(buffer, offset, count);
			Written += count;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				baseStream.Flush();
			}
			base.Dispose(disposing);
		}
	}
}
