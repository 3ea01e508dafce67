// Stand-in for the java.io classes 007 uses: File, the byte streams (InputStream, FileInputStream,
// PushbackInputStream, FileOutputStream, PrintStream), the character streams (Reader,
// InputStreamReader, FileReader, BufferedReader, StringReader, Writer, FileWriter, BufferedWriter)
// and the IOException family, over System.IO.
using java.lang;

namespace java.io
{
	public class IOException : Exception
	{
		public IOException(string message) : base(message) { }
		public IOException(string message, System.Exception cause) : base(message, cause) { }
		internal static IOException From(System.Exception e)
		{
			if (e is System.IO.FileNotFoundException || e is System.IO.DirectoryNotFoundException)
			{
				return new FileNotFoundException(e.Message);
			}
			return e as IOException ?? new IOException(e.Message, e);
		}
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}

	public class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException(string message) : base(message) { }
	}

	public class File : Object
	{
		public static readonly string separator = System.IO.Path.DirectorySeparatorChar.ToString();

		public static readonly string pathSeparator = System.IO.Path.PathSeparator.ToString();

		private readonly string path;

		public File(string pathname)
		{
			if (pathname == null)
			{
				throw new NullPointerException();
			}
			path = pathname;
		}

		public File(File parent, string child)
		{
			path = parent == null ? child : System.IO.Path.Combine(parent.path, child);
		}

		internal string getPath()
		{
			return path;
		}

		public string getName()
		{
			// The name is cut after the last slash or backslash on every platform, unlike Java's
			// File, which splits only on its own separator character, so "a\\b" gives "b" here
			// even on Unix, where Java gives "a\\b".
			int index = System.Math.Max(path.LastIndexOf('/'), path.LastIndexOf('\\'));
			return path.Substring(index + 1);
		}

		public string getAbsolutePath()
		{
			return System.IO.Path.GetFullPath(path.Length == 0 ? "." : path);
		}

		public bool exists()
		{
			return System.IO.File.Exists(path) || System.IO.Directory.Exists(path);
		}

		public bool isDirectory()
		{
			return System.IO.Directory.Exists(path);
		}

		public bool renameTo(File dest)
		{
			try
			{
				if (isDirectory())
				{
					System.IO.Directory.Move(path, dest.path);
				}
				else
				{
					System.IO.File.Move(path, dest.path);
				}
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		public bool createNewFile()
		{
			if (exists())
			{
				return false;
			}
			try
			{
				using (new System.IO.FileStream(path, System.IO.FileMode.CreateNew))
				{
				}
				return true;
			}
			catch (System.Exception e)
			{
				throw IOException.From(e);
			}
		}

		/// <summary>The entries of this directory, or null when it is not a directory.</summary>
		public File[] listFiles()
		{
			if (!isDirectory())
			{
				return null;
			}
			try
			{
				string[] entries = System.IO.Directory.GetFileSystemEntries(path);
				File[] files = new File[entries.Length];
				for (int i = 0; i < entries.Length; i++)
				{
					files[i] = new File(entries[i]);
				}
				return files;
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		public override bool equals(object obj)
		{
			// Paths are compared case-sensitively on every platform, whereas Java's File compares
			// them ignoring case on Windows.
			return obj is File && ((File)obj).path == path;
		}

		public override int hashCode()
		{
			// Java's File on Windows hashes the lower-cased path; this stub hashes the path as
			// given.
			return JavaText.StringHash(path) ^ 1234321;
		}

		public override string toString()
		{
			return path;
		}
	}

	/// <summary>java.io.InputStream; subclasses give read(), the rest is built on it as in the JDK.</summary>
	public abstract class InputStream : Object
	{
		public abstract int read();

		public virtual int read(byte[] b)
		{
			return read(b, 0, b.Length);
		}

		public virtual int read(byte[] b, int off, int len)
		{
			if (len == 0)
			{
				return 0;
			}
			int c = read();
			if (c == -1)
			{
				return -1;
			}
			b[off] = (byte)c;
			int i = 1;
			for (; i < len; i++)
			{
				c = read();
				if (c == -1)
				{
					break;
				}
				b[off + i] = (byte)c;
			}
			return i;
		}

		public virtual long skip(long n)
		{
			long skipped = 0;
			while (skipped < n && read() != -1)
			{
				skipped++;
			}
			return skipped;
		}

		public virtual int available()
		{
			return 0;
		}

		public virtual void close()
		{
		}

		public virtual void mark(int readlimit)
		{
		}

		public virtual void reset()
		{
			throw new IOException("mark/reset not supported");
		}

		public virtual bool markSupported()
		{
			return false;
		}

		/// <summary>This stream as a System.IO.Stream, for the XML and reader stand-ins.</summary>
		internal virtual System.IO.Stream ToStream()
		{
			return new InputStreamAdapter(this);
		}

		private sealed class InputStreamAdapter : System.IO.Stream
		{
			private readonly InputStream input;

			public InputStreamAdapter(InputStream input)
			{
				this.input = input;
			}

			public override bool CanRead { get { return true; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return false; } }
			public override long Length { get { throw new System.NotSupportedException(); } }
			public override long Position { get { throw new System.NotSupportedException(); } set { throw new System.NotSupportedException(); } }

			public override int Read(byte[] buffer, int offset, int count)
			{
				int n = input.read(buffer, offset, count);
				return n < 0 ? 0 : n;
			}

			public override void Flush() { }
			public override long Seek(long offset, System.IO.SeekOrigin origin) { throw new System.NotSupportedException(); }
			public override void SetLength(long value) { throw new System.NotSupportedException(); }
			public override void Write(byte[] buffer, int offset, int count) { throw new System.NotSupportedException(); }

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					input.close();
				}
				base.Dispose(disposing);
			}
		}
	}

	public class FileInputStream : InputStream
	{
		/// <summary>Java opens files without locking them against other readers, writers or deletion.</summary>
		internal const System.IO.FileShare Share = System.IO.FileShare.ReadWrite | System.IO.FileShare.Delete;

		private readonly System.IO.FileStream stream;

		public FileInputStream(string name)
		{
			try
			{
				stream = new System.IO.FileStream(name, System.IO.FileMode.Open, System.IO.FileAccess.Read, Share);
			}
			catch (System.Exception e)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")");
			}
		}

		public override int read()
		{
			return stream.ReadByte();
		}

		public override int read(byte[] b, int off, int len)
		{
			if (len == 0)
			{
				return 0;
			}
			int n = stream.Read(b, off, len);
			return n == 0 ? -1 : n;
		}

		public override long skip(long n)
		{
			long before = stream.Position;
			// The new position is clamped to the file's length and a negative n counts as 0,
			// unlike Java's FileInputStream, which may skip past the end of the file and skips
			// backwards for a negative n.
			stream.Position = System.Math.Min(stream.Length, before + System.Math.Max(0, n));
			return stream.Position - before;
		}

		public override int available()
		{
			return (int)System.Math.Min(int.MaxValue, stream.Length - stream.Position);
		}

		public override void close()
		{
			stream.Dispose();
		}

		internal override System.IO.Stream ToStream()
		{
			return stream;
		}
	}

	/// <summary>java.io.PushbackInputStream: bytes unread go back into a buffer read first.</summary>
	public class PushbackInputStream : InputStream
	{
		private readonly InputStream input;

		private readonly byte[] buf;

		private int pos;

		public PushbackInputStream(InputStream input, int size)
		{
			if (size <= 0)
			{
				throw new IllegalArgumentException("size <= 0");
			}
			this.input = input;
			buf = new byte[size];
			pos = size;
		}

		public override int read()
		{
			if (pos < buf.Length)
			{
				return buf[pos++] & 0xff;
			}
			return input.read();
		}

		public override int read(byte[] b, int off, int len)
		{
			if (len == 0)
			{
				return 0;
			}
			int avail = buf.Length - pos;
			if (avail > 0)
			{
				if (len < avail)
				{
					avail = len;
				}
				System.Array.Copy(buf, pos, b, off, avail);
				pos += avail;
				off += avail;
				len -= avail;
			}
			if (len > 0)
			{
				len = input.read(b, off, len);
				if (len == -1)
				{
					return avail == 0 ? -1 : avail;
				}
				return avail + len;
			}
			return avail;
		}

		public void unread(byte[] b, int off, int len)
		{
			if (len > pos)
			{
				throw new IOException("Push back buffer is full");
			}
			pos -= len;
			System.Array.Copy(b, off, buf, pos, len);
		}

		public override long skip(long n)
		{
			if (n <= 0)
			{
				return 0;
			}
			long pskip = System.Math.Min(buf.Length - pos, n);
			pos += (int)pskip;
			if (pskip < n)
			{
				pskip += input.skip(n - pskip);
			}
			return pskip;
		}

		public override int available()
		{
			return (buf.Length - pos) + input.available();
		}

		public override void close()
		{
			input.close();
		}

		public override void mark(int readlimit)
		{
		}

		public override void reset()
		{
			throw new IOException("mark/reset not supported");
		}

		public override bool markSupported()
		{
			return false;
		}
	}

	public class FileOutputStream : Object
	{
		private readonly System.IO.FileStream stream;

		public FileOutputStream(string name, bool append)
		{
			try
			{
				stream = new System.IO.FileStream(name, append ? System.IO.FileMode.Append : System.IO.FileMode.Create, System.IO.FileAccess.Write, FileInputStream.Share);
			}
			catch (System.Exception e)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")");
			}
		}

		public FileOutputStream(File file) : this(file.getPath(), false)
		{
		}

		public FileOutputStream(File file, bool append) : this(file.getPath(), append)
		{
		}

		public void write(byte[] b)
		{
			stream.Write(b, 0, b.Length);
		}

		public void write(int b)
		{
			stream.WriteByte((byte)b);
		}

		public void flush()
		{
			stream.Flush();
		}

		public void close()
		{
			stream.Dispose();
		}
	}

	public class PrintStream : Object
	{
		private readonly System.IO.TextWriter writer;

		public PrintStream(System.IO.Stream stream)
		{
			System.IO.StreamWriter w = new System.IO.StreamWriter(stream);
			w.AutoFlush = true;
			writer = System.IO.TextWriter.Synchronized(w);
		}

		public void println(string s)
		{
			writer.WriteLine(s ?? "null");
		}

		public void println(long l)
		{
			writer.WriteLine(l.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public void print(string s)
		{
			writer.Write(s ?? "null");
		}

		public void flush()
		{
			writer.Flush();
		}
	}

	/// <summary>java.io.Reader over a System.IO.TextReader.</summary>
	public abstract class Reader : Object
	{
		internal readonly System.IO.TextReader reader;

		internal Reader(System.IO.TextReader reader)
		{
			this.reader = reader;
		}

		public virtual void close()
		{
			reader.Dispose();
		}

		/// <summary>The underlying .NET reader, for the XML stand-ins.</summary>
		public System.IO.TextReader ToTextReader()
		{
			return reader;
		}
	}

	public class InputStreamReader : Reader
	{
		public InputStreamReader(InputStream input, string charsetName) : base(new System.IO.StreamReader(input.ToStream(), Charset(charsetName), false))
		{
		}

		private static System.Text.Encoding Charset(string name)
		{
			try
			{
				return name.Equals("UTF-8", System.StringComparison.OrdinalIgnoreCase) ? new System.Text.UTF8Encoding(false) : System.Text.Encoding.GetEncoding(name);
			}
			catch (System.ArgumentException)
			{
				throw new UnsupportedEncodingException(name);
			}
		}
	}

	public class FileReader : Reader
	{
		public FileReader(string fileName) : base(Open(fileName))
		{
		}

		private static System.IO.TextReader Open(string fileName)
		{
			try
			{
				// This always decodes as UTF-8, not the platform charset Java's FileReader uses.
				// This StreamReader constructor also detects byte order marks, so a leading BOM is
				// skipped, or switches decoding to UTF-16 or UTF-32, where Java would read the BOM
				// as a character.
				return new System.IO.StreamReader(new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileInputStream.Share), System.Text.Encoding.UTF8);
			}
			catch (System.Exception e)
			{
				throw new FileNotFoundException(fileName + " (" + e.Message + ")");
			}
		}
	}

	public class StringReader : Reader
	{
		public StringReader(string s) : base(new System.IO.StringReader(s))
		{
		}
	}

	public class BufferedReader : Reader
	{
		public BufferedReader(Reader input) : base(input.reader)
		{
		}

		public string readLine()
		{
			return reader.ReadLine();
		}
	}

	/// <summary>java.io.Writer over a System.IO.TextWriter.</summary>
	public abstract class Writer : Object
	{
		internal readonly System.IO.TextWriter writer;

		internal Writer(System.IO.TextWriter writer)
		{
			this.writer = writer;
		}

		public virtual void write(string s)
		{
			// TextWriter.Write writes nothing for a null string, whereas Java's
			// Writer.write(String) throws NullPointerException.
			writer.Write(s);
		}

		public virtual void flush()
		{
			writer.Flush();
		}

		public virtual void close()
		{
			writer.Dispose();
		}
	}

	public class FileWriter : Writer
	{
		public FileWriter(string fileName) : this(fileName, false)
		{
		}

		public FileWriter(string fileName, bool append) : base(Open(fileName, append))
		{
		}

		private static System.IO.TextWriter Open(string fileName, bool append)
		{
			try
			{
				// Text is always written as UTF-8 without a BOM, whatever the platform charset
				// Java's FileWriter would use.
				return new System.IO.StreamWriter(new System.IO.FileStream(fileName, append ? System.IO.FileMode.Append : System.IO.FileMode.Create, System.IO.FileAccess.Write, FileInputStream.Share), new System.Text.UTF8Encoding(false));
			}
			catch (System.Exception e)
			{
				throw new FileNotFoundException(fileName + " (" + e.Message + ")");
			}
		}
	}

	public class BufferedWriter : Writer
	{
		public BufferedWriter(Writer output) : base(output.writer)
		{
		}
	}
}
