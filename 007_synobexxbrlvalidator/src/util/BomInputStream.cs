/*
 * Wraps an input stream so that a leading byte order mark can be detected and optionally skipped.
 * The constructor reads up to four bytes, matches them against the ByteOrderMark patterns, and
 * pushes them all back, so the stream still begins at its first byte. A caller that wants the
 * content without the mark calls SkipBom once before reading. Every other read, skip, mark and
 * close call goes straight to the pushback stream.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
namespace synobex.xbrl.validator.util
{
	[SourceFile(null)]
	public class BomInputStream : java.io.InputStream
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private java.io.PushbackInputStream pushbackStream;
		
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private ByteOrderMark byteOrderMark;
		
		/// <summary>
		/// Guards SkipBom so the mark is skipped at most once per stream.
		/// </summary>
		private bool bomSkipped;
		
		[ThrowsAttribute(new string[]
			{
				"java.lang.NullPointerException", 
				"java.io.IOException"
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BomInputStream(java.io.InputStream @is)
		{
			bomSkipped = false;
			if (@is == null)
			{
				throw new global::java.lang.NullPointerException("invalid input stream: null is not allowed");
			}
			// The pushback buffer holds four bytes, exactly enough for the longest mark read below
			// to be unread.
			this.pushbackStream = new java.io.PushbackInputStream(@is, 4);
			byte[] array = new byte[4];
			int count = pushbackStream.read(array);
			// The four-byte UTF-32 patterns are tested first because the UTF-32 little-endian mark
			// begins with the same two bytes as the UTF-16 little-endian one; testing in the
			// reverse order would report FF FE 00 00 as UTF-16. Shorter marks accept a count of 3
			// or 4, or 2 to 4.
			if (count == 4 && array[0] == 255 && array[1] == 254 && array[2] == 0 && array[3] == 0)
			{
				byteOrderMark = ByteOrderMark.Utf32Le;
			}
			else if (count == 4 && array[0] == 0 && array[1] == 0 && array[2] == 254 && array[3] == 255)
			{
				byteOrderMark = ByteOrderMark.Utf32Be;
			}
			else if (count >= 3 && count <= 4 && array[0] == 239 && array[1] == 187 && array[2] == 191)
			{
				byteOrderMark = ByteOrderMark.Utf8;
			}
			else if (count >= 2 && count <= 4 && array[0] == 255 && array[1] == 254)
			{
				byteOrderMark = ByteOrderMark.Utf16Le;
			}
			else if (count >= 2 && count <= 4 && array[0] == 254 && array[1] == 255)
			{
				byteOrderMark = ByteOrderMark.Utf16Be;
			}
			else
			{
				byteOrderMark = ByteOrderMark.None;
			}
			// When the stream is empty, read returns -1, so nothing is unread and the mark is
			// None.
			if (count > 0)
			{
				this.pushbackStream.unread(array, 0, count);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
			{
				"java.io.IOException"
			})]
		public BomInputStream SkipBom()
		{
			if (!bomSkipped)
			{
				// Skips exactly the length of the detected mark (0 for None), so the next read
				// starts at the content.
				pushbackStream.skip((long)byteOrderMark.Bytes.Length);
				bomSkipped = true;
			}
			return this;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
			{
				"java.io.IOException"
			})]
		public override int read()
		{
			return pushbackStream.read();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
			{
				"java.io.IOException", 
				"java.lang.NullPointerException"
			})]
		public override int read(byte[] barr)
		{
			return pushbackStream.read(barr, 0, barr.Length);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
			{
				"java.io.IOException", 
				"java.lang.NullPointerException"
			})]
		public override int read(byte[] barr, int i1, int i2)
		{
			return pushbackStream.read(barr, i1, i2);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
			{
				"java.io.IOException"
			})]
		public override long skip(long l)
		{
			return pushbackStream.skip(l);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
			{
				"java.io.IOException"
			})]
		public override int available()
		{
			return pushbackStream.available();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
			{
				"java.io.IOException"
			})]
		public override void close()
		{
			pushbackStream.close();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public override void mark(int i)
		{
			pushbackStream.mark(i);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
			{
				"java.io.IOException"
			})]
		public override void reset()
		{
			pushbackStream.reset();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool markSupported()
		{
			return pushbackStream.markSupported();
		}
	}
}
