// Stand-in for IKVM's java.lang.String helpers (the instancehelper_* statics IKVM calls on
// System.String values), the ghost type java.lang.CharSequence, and java.lang.StringBuilder /
// StringBuffer, with Java semantics (ordinal comparison, Java hashCode, "null" for null appends).
// Every instancehelper_* dereferences its receiver s, so a call on null throws NullReferenceException
// as a Java call on null does under IKVM.
using System.Globalization;


namespace java.lang
{
	public static class String
	{
		public static string newhelper()
		{
			return "";
		}

		public static string valueOf(object obj)
		{
			return JavaText.ToJava(obj);
		}

		public static string valueOf(int i)
		{
			return i.ToString(CultureInfo.InvariantCulture);
		}

		public static bool instancehelper_equals(string s, object obj)
		{
			return s.Equals(obj as string);
		}

		public static bool instancehelper_equalsIgnoreCase(string s, string other)
		{
			if (other?.Length != s.Length)
			{
				return false;
			}
			for (int i = 0; i < s.Length; i++)
			{
				char a = s[i];
				char b = other[i];
				if (a != b && char.ToUpperInvariant(a) != char.ToUpperInvariant(b) && char.ToLowerInvariant(a) != char.ToLowerInvariant(b))
				{
					return false;
				}
			}
			return true;
		}

		public static int instancehelper_compareToIgnoreCase(string s, string other)
		{
			int n = global::System.Math.Min(s.Length, other.Length);
			for (int i = 0; i < n; i++)
			{
				char a = char.ToLowerInvariant(char.ToUpperInvariant(s[i]));
				char b = char.ToLowerInvariant(char.ToUpperInvariant(other[i]));
				if (a != b)
				{
					return a - b;
				}
			}
			return s.Length - other.Length;
		}

		public static bool instancehelper_contains(string s, CharSequence seq)
		{
			return s.IndexOf(seq.toString(), global::System.StringComparison.Ordinal) >= 0;
		}

		public static string instancehelper_substring(string s, int begin)
		{
			if (begin < 0 || begin > s.Length)
			{
				throw new StringIndexOutOfBoundsException(begin);
			}
			return s.Substring(begin);
		}

		public static string instancehelper_substring(string s, int begin, int end)
		{
			if (begin < 0 || end > s.Length || begin > end)
			{
				throw new StringIndexOutOfBoundsException(end - begin);
			}
			return s.Substring(begin, end - begin);
		}

		public static int instancehelper_indexOf(string s, string str)
		{
			return s.IndexOf(str, global::System.StringComparison.Ordinal);
		}

		public static int instancehelper_indexOf(string s, int ch)
		{
			// The cast keeps only the low 16 bits, so a supplementary code point above 0xFFFF is
			// not found as a surrogate pair, as Java's indexOf(int) finds it.
			return s.IndexOf((char)ch);
		}

		public static int instancehelper_indexOf(string s, string str, int from)
		{
			if (from < 0)
			{
				from = 0;
			}
			if (from > s.Length)
			{
				return str.Length == 0 ? s.Length : -1;
			}
			return s.IndexOf(str, from, global::System.StringComparison.Ordinal);
		}

		public static int instancehelper_lastIndexOf(string s, string str)
		{
			return str.Length == 0 ? s.Length : s.LastIndexOf(str, global::System.StringComparison.Ordinal);
		}

		public static int instancehelper_lastIndexOf(string s, int ch)
		{
			// As with indexOf(int), code points above 0xFFFF are truncated to one char here
			// instead of being searched for as a surrogate pair.
			return s.LastIndexOf((char)ch);
		}

		public static bool instancehelper_startsWith(string s, string prefix)
		{
			return s.StartsWith(prefix, global::System.StringComparison.Ordinal);
		}

		public static bool instancehelper_endsWith(string s, string suffix)
		{
			return s.EndsWith(suffix, global::System.StringComparison.Ordinal);
		}

		public static int instancehelper_hashCode(string s)
		{
			return JavaText.StringHash(s);
		}

		/// <summary>
		/// Java's split: the pieces between matches of the regex (groups are not returned), no leading
		/// empty piece for a zero-width match at the start, trailing empty pieces removed.
		/// </summary>
		public static string[] instancehelper_split(string s, string regex)
		{
			global::System.Collections.Generic.List<string> parts = new global::System.Collections.Generic.List<string>();
			int index = 0;
			foreach (global::System.Text.RegularExpressions.Match m in JavaText.Regex(regex).Matches(s.ToString()))
			{
				if (m.Index == 0 && m.Length == 0)
				{
					continue;
				}
				parts.Add(s.Substring(index, m.Index - index));
				index = m.Index + m.Length;
			}
			if (parts.Count == 0)
			{
				return new string[] { s };
			}
			parts.Add(s.Substring(index));
			int n = parts.Count;
			while (n > 0 && parts[n - 1].Length == 0)
			{
				n--;
			}
			return parts.GetRange(0, n).ToArray();
		}

		public static string instancehelper_trim(string s)
		{
			int begin = 0;
			int end = s.Length;
			while (begin < end && s[begin] <= ' ')
			{
				begin++;
			}
			while (end > begin && s[end - 1] <= ' ')
			{
				end--;
			}
			return s.Substring(begin, end - begin);
		}

		public static int instancehelper_length(string s)
		{
			return s.Length;
		}

		public static char instancehelper_charAt(string s, int index)
		{
			if (index < 0 || index >= s.Length)
			{
				throw new StringIndexOutOfBoundsException(index);
			}
			return s[index];
		}

		public static bool instancehelper_isEmpty(string s)
		{
			return s.Length == 0;
		}

		public static string instancehelper_replace(string s, CharSequence target, CharSequence replacement)
		{
			string t = target.toString();
			string r = replacement.toString();
			if (t.Length == 0)
			{
				global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder(r);
				foreach (char c in s)
				{
					sb.Append(c).Append(r);
				}
				return sb.ToString();
			}
			return s.Replace(t, r);
		}

		public static string instancehelper_replace(string s, char oldChar, char newChar)
		{
			return s.Replace(oldChar, newChar);
		}

		public static bool instancehelper_matches(string s, string regex)
		{
			return JavaText.Regex("^(?:" + regex + ")\\z").IsMatch(s.ToString());
		}

		public static string instancehelper_toLowerCase(string s)
		{
			// The invariant culture is used, whereas Java's toLowerCase() follows the default
			// locale, so results differ under a locale such as Turkish.
			return s.ToLowerInvariant();
		}

		public static byte[] instancehelper_getBytes(string s)
		{
			// Always UTF-8, not the platform default charset. An unpaired surrogate becomes the
			// bytes of U+FFFD here, where Java's encoder writes '?'.
			return global::System.Text.Encoding.UTF8.GetBytes(s.ToCharArray());
		}

		public static byte[] instancehelper_getBytes(string s, string charsetName)
		{
			try
			{
				// A null charsetName makes GetEncoding throw ArgumentNullException, an
				// ArgumentException, so it surfaces as UnsupportedEncodingException; Java throws
				// NullPointerException instead.
				return global::System.Text.Encoding.GetEncoding(charsetName).GetBytes(s.ToCharArray());
			}
			catch (global::System.ArgumentException)
			{
				throw new java.io.UnsupportedEncodingException(charsetName);
			}
		}

		public static char[] instancehelper_toCharArray(string s)
		{
			return s.ToCharArray();
		}

		public static int instancehelper_codePointAt(string s, int index)
		{
			if (index < 0 || index >= s.Length)
			{
				throw new StringIndexOutOfBoundsException(index);
			}
			return char.IsHighSurrogate(s[index]) && index + 1 < s.Length && char.IsLowSurrogate(s[index + 1]) ? char.ConvertToUtf32(s[index], s[index + 1]) : s[index];
		}

		public static string instancehelper_toString(string s)
		{
			return s.ToString();
		}
	}

	/// <summary>IKVM's ghost form of the java.lang.CharSequence interface: a wrapper around a string or builder.</summary>
	public struct CharSequence
	{
		private object __ref;

		public static CharSequence Cast(object obj)
		{
			CharSequence result;
			result.__ref = obj;
			return result;
		}

		public static implicit operator CharSequence(string s)
		{
			return Cast(s);
		}

		public char charAt(int index)
		{
			return toString()[index];
		}

		public int length()
		{
			return toString().Length;
		}

		public string toString()
		{
			return __ref == null ? null : JavaText.ToJava(__ref);
		}

		public override string ToString()
		{
			return toString();
		}
	}

	public sealed class StringBuilder : Object
	{
		internal readonly global::System.Text.StringBuilder sb;

		public StringBuilder()
		{
			sb = new global::System.Text.StringBuilder();
		}

		public StringBuilder(string str)
		{
			// A null str gives an empty builder here, whereas Java's StringBuilder(String) throws
			// NullPointerException. StringBuffer(string) below behaves the same way.
			sb = new global::System.Text.StringBuilder(str);
		}

		public StringBuilder(int capacity)
		{
			sb = new global::System.Text.StringBuilder(capacity);
		}

		public StringBuilder append(string str)
		{
			sb.Append(str ?? "null");
			return this;
		}

		public StringBuilder append(object obj)
		{
			sb.Append(JavaText.ToJava(obj));
			return this;
		}

		public StringBuilder append(char c)
		{
			sb.Append(c);
			return this;
		}

		public StringBuilder append(int i)
		{
			sb.Append(i.ToString(CultureInfo.InvariantCulture));
			return this;
		}

		public StringBuilder append(long l)
		{
			sb.Append(l.ToString(CultureInfo.InvariantCulture));
			return this;
		}

		public StringBuilder append(double d)
		{
			sb.Append(JavaText.DoubleToString(d));
			return this;
		}

		public StringBuilder insert(int offset, string str)
		{
			// An offset outside 0..length throws .NET's ArgumentOutOfRangeException, not Java's
			// StringIndexOutOfBoundsException.
			sb.Insert(offset, str ?? "null");
			return this;
		}

		public override string toString()
		{
			return sb.ToString();
		}
	}

	public sealed class StringBuffer : Object
	{
		private readonly global::System.Text.StringBuilder sb;

		public StringBuffer()
		{
			sb = new global::System.Text.StringBuilder();
		}

		public StringBuffer(string str)
		{
			sb = new global::System.Text.StringBuilder(str);
		}

		public StringBuffer append(string str)
		{
			// Only append takes this lock; the other members of this stub read and change sb
			// without it, unlike Java's StringBuffer, whose methods are all synchronized.
			lock (sb)
			{
				sb.Append(str ?? "null");
			}
			return this;
		}

		public string substring(int start)
		{
			return substring(start, sb.Length);
		}

		public string substring(int start, int end)
		{
			if (start < 0 || end > sb.Length || start > end)
			{
				throw new StringIndexOutOfBoundsException(end - start);
			}
			return sb.ToString(start, end - start);
		}

		public int indexOf(string str)
		{
			return sb.ToString().IndexOf(str, global::System.StringComparison.Ordinal);
		}

		public int indexOf(string str, int from)
		{
			return String.instancehelper_indexOf(sb.ToString(), str, from);
		}

		public char charAt(int index)
		{
			if (index < 0 || index >= sb.Length)
			{
				throw new StringIndexOutOfBoundsException(index);
			}
			return sb[index];
		}

		public void trimToSize()
		{
			sb.Capacity = sb.Length;
		}

		public int length()
		{
			return sb.Length;
		}

		public StringBuffer delete(int start, int end)
		{
			if (end > sb.Length)
			{
				end = sb.Length;
			}
			if (start < 0 || start > end)
			{
				throw new StringIndexOutOfBoundsException(start);
			}
			sb.Remove(start, end - start);
			return this;
		}

		public override string toString()
		{
			return sb.ToString();
		}
	}
}
