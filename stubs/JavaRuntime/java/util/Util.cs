// Stand-in for java.util.Date, ResourceBundle (properties files found like class-path resources),
// StringTokenizer and java.util.regex.Pattern/Matcher (over System.Text.RegularExpressions).
using java.lang;

namespace java.util
{
	public class Date : Object
	{
		private static readonly System.DateTime epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

		private readonly long time;

		private Date(long time)
		{
			this.time = time;
		}

		internal static Date FromLocal(System.DateTime local)
		{
			return new Date((long)(System.DateTime.SpecifyKind(local, System.DateTimeKind.Local).ToUniversalTime() - epoch).TotalMilliseconds);
		}

		public long getTime()
		{
			return time;
		}

		public override bool equals(object obj)
		{
			return obj is Date && ((Date)obj).time == time;
		}

		public override int hashCode()
		{
			return (int)time ^ (int)(time >> 32);
		}

		public override string toString()
		{
			// Java's Date.toString also prints the time zone before the year, which this form
			// omits.
			return epoch.AddMilliseconds(time).ToLocalTime().ToString("ddd MMM dd HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public class MissingResourceException : RuntimeException
	{
		public MissingResourceException(string message) : base(message) { }
	}

	/// <summary>
	/// java.util.ResourceBundle for properties bundles: getBundle(name) reads name.properties (or
	/// name_language.properties for the current culture) where the class loader finds resources.
	/// </summary>
	public class ResourceBundle : Object
	{
		private readonly System.Collections.Generic.Dictionary<string, string> entries;

		private readonly ResourceBundle parent;

		private ResourceBundle(System.Collections.Generic.Dictionary<string, string> entries, ResourceBundle parent)
		{
			this.entries = entries;
			this.parent = parent;
		}

		public static ResourceBundle getBundle(string baseName)
		{
			string path = baseName.Replace('.', '/');
			ResourceBundle bundle = Load(path + ".properties", null);
			string language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
			// Only the language suffix is tried, whereas Java also looks for country and variant
			// suffixes.
			ResourceBundle localized = Load(path + "_" + language + ".properties", bundle);
			if (localized != null)
			{
				bundle = localized;
			}
			if (bundle == null)
			{
				throw new MissingResourceException("Can't find bundle for base name " + baseName + ", locale " + System.Globalization.CultureInfo.CurrentCulture.Name);
			}
			return bundle;
		}

		private static ResourceBundle Load(string name, ResourceBundle parent)
		{
			java.net.URL url = ClassLoader.getSystemClassLoader().getResource(name);
			if (url == null)
			{
				return null;
			}
			// The resource must resolve to a local file path, whereas Java also loads bundles from
			// entries inside jar files.
			string text = System.IO.File.ReadAllText(url.LocalPath(), System.Text.Encoding.GetEncoding("ISO-8859-1"));
			return new ResourceBundle(Properties.Parse(text), parent);
		}

		public string getString(string key)
		{
			if (key == null)
			{
				throw new NullPointerException();
			}
			for (ResourceBundle b = this; b != null; b = b.parent)
			{
				string value;
				if (b.entries.TryGetValue(key, out value))
				{
					return value;
				}
			}
			throw new MissingResourceException("Can't find resource for bundle java.util.PropertyResourceBundle, key " + key);
		}
	}

	internal static class Properties
	{
		/// <summary>Parses the java.util.Properties text format: comments, key/value separators, continuations and escapes.</summary>
		public static System.Collections.Generic.Dictionary<string, string> Parse(string text)
		{
			System.Collections.Generic.Dictionary<string, string> result = new System.Collections.Generic.Dictionary<string, string>();
			string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].TrimStart(' ', '\t', '\f');
				if (line.Length == 0 || line[0] == '#' || line[0] == '!')
				{
					continue;
				}
				while (EndsWithContinuation(line) && i + 1 < lines.Length)
				{
					line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
				}
				int k = 0;
				while (k < line.Length && line[k] != '=' && line[k] != ':' && line[k] != ' ' && line[k] != '\t' && line[k] != '\f')
				{
					k += line[k] == '\\' ? 2 : 1;
				}
				k = System.Math.Min(k, line.Length);
				string key = line.Substring(0, k);
				int v = k;
				while (v < line.Length && (line[v] == ' ' || line[v] == '\t' || line[v] == '\f'))
				{
					v++;
				}
				if (v < line.Length && (line[v] == '=' || line[v] == ':'))
				{
					v++;
				}
				while (v < line.Length && (line[v] == ' ' || line[v] == '\t' || line[v] == '\f'))
				{
					v++;
				}
				result[Unescape(key)] = Unescape(line.Substring(v));
			}
			return result;
		}

		private static bool EndsWithContinuation(string line)
		{
			int slashes = 0;
			for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--)
			{
				slashes++;
			}
			return slashes % 2 == 1;
		}

		private static string Unescape(string s)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c != '\\' || i + 1 >= s.Length)
				{
					sb.Append(c);
					continue;
				}
				c = s[++i];
				switch (c)
				{
					case 't': sb.Append('\t'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 'f': sb.Append('\f'); break;
					case 'u':
						if (i + 4 < s.Length)
						{
							sb.Append((char)System.Convert.ToInt32(s.Substring(i + 1, 4), 16));
							i += 4;
						}
						break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}
	}

	public class StringTokenizer : Object
	{
		private readonly string str;

		private readonly string delimiters;

		private int position;

		public StringTokenizer(string str) : this(str, " \t\n\r\f")
		{
		}

		public StringTokenizer(string str, string delim)
		{
			this.str = str;
			delimiters = delim;
		}

		private void SkipDelimiters()
		{
			while (position < str.Length && delimiters.IndexOf(str[position]) >= 0)
			{
				position++;
			}
		}

		public bool hasMoreTokens()
		{
			SkipDelimiters();
			return position < str.Length;
		}

		public string nextToken()
		{
			SkipDelimiters();
			if (position >= str.Length)
			{
				throw new NoSuchElementException();
			}
			int start = position;
			while (position < str.Length && delimiters.IndexOf(str[position]) < 0)
			{
				position++;
			}
			return str.Substring(start, position - start);
		}

		public bool hasMoreElements()
		{
			return hasMoreTokens();
		}

		public object nextElement()
		{
			return nextToken();
		}
	}
}

namespace java.util.regex
{
	public sealed class Pattern : java.lang.Object
	{
		private readonly string source;

		internal readonly System.Text.RegularExpressions.Regex regex;

		private Pattern(string pattern)
		{
			source = pattern;
			regex = java.lang.JavaText.Regex(pattern);
		}

		public static Pattern compile(string regex)
		{
			return new Pattern(regex);
		}

		public static bool matches(string regex, java.lang.CharSequence input)
		{
			return compile(regex).matcher(input).matches();
		}

		/// <summary>Java's split: trailing empty strings removed, no leading empty string for a zero-width match at 0.</summary>
		public string[] split(java.lang.CharSequence input)
		{
			return java.lang.String.instancehelper_split(input.toString(), source);
		}

		public Matcher matcher(java.lang.CharSequence input)
		{
			return new Matcher(this, input.toString());
		}

		public string pattern()
		{
			return source;
		}

		public override string toString()
		{
			return source;
		}
	}

	public sealed class Matcher : java.lang.Object
	{
		private readonly Pattern pattern;

		private readonly string input;

		private System.Text.RegularExpressions.Match match;

		private int from;

		internal Matcher(Pattern pattern, string input)
		{
			this.pattern = pattern;
			this.input = input;
		}

		public bool matches()
		{
			System.Text.RegularExpressions.Match m = new System.Text.RegularExpressions.Regex("\\A(?:" + pattern.pattern() + ")\\z", pattern.regex.Options).Match(input);
			match = m.Success ? m : null;
			return m.Success;
		}

		public bool find()
		{
			if (from > input.Length)
			{
				match = null;
				return false;
			}
			System.Text.RegularExpressions.Match m = pattern.regex.Match(input, from);
			if (!m.Success)
			{
				match = null;
				from = input.Length + 1;
				return false;
			}
			match = m;
			from = m.Length == 0 ? m.Index + 1 : m.Index + m.Length;
			return true;
		}

		public Matcher reset()
		{
			match = null;
			from = 0;
			return this;
		}

		public string group(int group)
		{
			if (match == null)
			{
				throw new java.lang.IllegalStateException("No match found");
			}
			if (group < 0 || group >= match.Groups.Count)
			{
				throw new java.lang.IndexOutOfBoundsException("No group " + group);
			}
			System.Text.RegularExpressions.Group g = match.Groups[group];
			return g.Success ? g.Value : null;
		}
	}
}
