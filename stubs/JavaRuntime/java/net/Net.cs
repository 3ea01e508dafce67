// Stand-in for java.net.URL, URI, URLConnection and HttpURLConnection (HEAD/GET checks and
// downloads over System.Net.HttpWebRequest; file: URLs read the local file) and their exceptions.
using java.lang;

namespace java.net
{
	public class MalformedURLException : java.io.IOException
	{
		public MalformedURLException(string message) : base(message) { }
	}

	public class URISyntaxException : Exception
	{
		public URISyntaxException(string input, string reason) : base(reason + ": " + input) { }
	}

	public sealed class URL : Object
	{
		private readonly System.Uri uri;

		private readonly string spec;

		public URL(string spec)
		{
			// Any absolute URI whose scheme has two or more letters is accepted, whereas Java
			// throws MalformedURLException for a protocol without a handler. One-letter schemes,
			// such as a Windows drive letter, are rejected.
			if (spec == null || !System.Uri.TryCreate(spec, System.UriKind.Absolute, out uri) || uri.Scheme.Length < 2)
			{
				throw new MalformedURLException(spec == null ? "null" : "no protocol: " + spec);
			}
			this.spec = spec;
		}

		internal System.Uri ToUri()
		{
			return uri;
		}

		/// <summary>The local file name of a file: URL.</summary>
		internal string LocalPath()
		{
			return uri.LocalPath;
		}

		public URLConnection openConnection()
		{
			if (uri.Scheme == "http" || uri.Scheme == "https")
			{
				return new HttpURLConnection(this);
			}
			return new URLConnection(this);
		}

		internal java.io.InputStream openStream()
		{
			return openConnection().getInputStream();
		}

		public override bool equals(object obj)
		{
			return obj is URL && ((URL)obj).uri.Equals(uri);
		}

		public override int hashCode()
		{
			return JavaText.StringHash(spec);
		}

		public override string toString()
		{
			return spec;
		}
	}

	public sealed class URI : Object
	{
		private readonly string str;

		public URI(string str)
		{
			System.Uri parsed;
			if (str == null)
			{
				throw new NullPointerException();
			}
			if (str.IndexOf(' ') >= 0 || !System.Uri.TryCreate(str, System.UriKind.RelativeOrAbsolute, out parsed))
			{
				throw new URISyntaxException(str, "Illegal character in path");
			}
			this.str = str;
		}

		public URL toURL()
		{
			System.Uri parsed;
			if (!System.Uri.TryCreate(str, System.UriKind.Absolute, out parsed))
			{
				throw new IllegalArgumentException("URI is not absolute");
			}
			return new URL(str);
		}

		public override string toString()
		{
			return str;
		}
	}

	/// <summary>java.net.URLConnection for non-HTTP URLs: the resource is opened through System.Net.WebRequest.</summary>
	public class URLConnection : Object
	{
		protected readonly URL url;

		protected bool connected;

		internal URLConnection(URL url)
		{
			this.url = url;
		}

		public virtual void connect()
		{
			connected = true;
		}

		public virtual java.io.InputStream getInputStream()
		{
			try
			{
				return new StreamInput(System.Net.WebRequest.Create(url.ToUri()).GetResponse().GetResponseStream());
			}
			catch (System.Exception e)
			{
				throw java.io.IOException.From(e);
			}
		}

		internal sealed class StreamInput : java.io.InputStream
		{
			private readonly System.IO.Stream stream;

			public StreamInput(System.IO.Stream stream)
			{
				this.stream = stream;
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

			public override void close()
			{
				stream.Dispose();
			}

			internal override System.IO.Stream ToStream()
			{
				return stream;
			}
		}
	}

	/// <summary>java.net.HttpURLConnection over System.Net.HttpWebRequest.</summary>
	public class HttpURLConnection : URLConnection
	{
		private static bool followRedirects = true;

		private string method = "GET";

		private bool useCaches = true;

		private System.Net.HttpWebResponse response;

		private int responseCode = -1;

		internal HttpURLConnection(URL url) : base(url)
		{
		}

		public static void setFollowRedirects(bool set)
		{
			followRedirects = set;
		}

		public void setRequestMethod(string method)
		{
			if (connected)
			{
				throw new java.net.ProtocolException("Can't reset method: already connected");
			}
			// Any string is accepted, whereas Java throws ProtocolException for a method outside
			// its fixed list.
			this.method = method;
		}

		public string getRequestMethod()
		{
			return method;
		}

		/// <summary>
		/// Both of these setters are ignored here, whereas in Java these flags govern whether the
		/// input and output streams may be opened.
		/// </summary>
		public void setDoInput(bool doInput)
		{
		}

		public void setDoOutput(bool doOutput)
		{
		}

		public void setUseCaches(bool useCaches)
		{
			this.useCaches = useCaches;
		}

		public override void connect()
		{
			if (connected)
			{
				return;
			}
			System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url.ToUri());
			request.Method = method;
			request.AllowAutoRedirect = followRedirects;
			if (!useCaches)
			{
				request.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
			}
			try
			{
				response = (System.Net.HttpWebResponse)request.GetResponse();
			}
			catch (System.Net.WebException e)
			{
				response = e.Response as System.Net.HttpWebResponse;
				if (response == null)
				{
					throw java.io.IOException.From(e);
				}
			}
			responseCode = (int)response.StatusCode;
			connected = true;
		}

		public int getResponseCode()
		{
			connect();
			return responseCode;
		}

		public override java.io.InputStream getInputStream()
		{
			connect();
			// Every status from 400 up gives FileNotFoundException here, whereas Java gives it
			// only for 404 and 410 and an IOException naming the code for the rest.
			if (responseCode >= 400)
			{
				throw new java.io.FileNotFoundException(url.toString());
			}
			return new StreamInput(response.GetResponseStream());
		}

		public void disconnect()
		{
			if (response != null)
			{
				response.Close();
				response = null;
			}
		}
	}

	public class ProtocolException : java.io.IOException
	{
		public ProtocolException(string message) : base(message) { }
	}
}
