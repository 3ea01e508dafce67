// Part of the java.lang stand-in: how Java turns values into text, compares them and hashes them
// (String.valueOf, Object.equals/hashCode of boxed values, Double.toString), shared by the
// java.lang and java.util stand-ins.
using System.Globalization;

namespace java.lang
{
	internal static class JavaText
	{
		public static string ToJava(object obj)
		{
			if (obj == null)
			{
				return "null";
			}
			if (obj is string)
			{
				return (string)obj;
			}
			if (obj is bool)
			{
				return (bool)obj ? "true" : "false";
			}
			if (obj is double)
			{
				return DoubleToString((double)obj);
			}
			if (obj is float)
			{
				return FloatToString((float)obj);
			}
			if (obj is char[])
			{
				return new string((char[])obj);
			}
			if (obj is global::System.IFormattable)
			{
				return ((global::System.IFormattable)obj).ToString(null, CultureInfo.InvariantCulture);
			}
			return obj.ToString();
		}

		public static bool JavaEquals(object a, object b)
		{
			if (a == null)
			{
				return b == null;
			}
			return a.Equals(b);
		}

		public static int JavaHash(object obj)
		{
			if (obj == null)
			{
				return 0;
			}
			string s = obj as string;
			if (s != null)
			{
				return StringHash(s);
			}
			if (obj is int)
			{
				return (int)obj;
			}
			if (obj is bool)
			{
				return (bool)obj ? 1231 : 1237;
			}
			if (obj is char)
			{
				return (char)obj;
			}
			if (obj is long)
			{
				long l = (long)obj;
				return (int)(l ^ (long)((ulong)l >> 32));
			}
			if (obj is double)
			{
				// NaNs keep their own bit patterns here, while Java's Double.hashCode first
				// collapses every NaN to one canonical value, so differing NaNs may hash
				// differently.
				long bits = global::System.BitConverter.DoubleToInt64Bits((double)obj);
				return (int)(bits ^ (long)((ulong)bits >> 32));
			}
			return obj.GetHashCode();
		}

		public static int StringHash(string s)
		{
			int h = 0;
			for (int i = 0; i < s.Length; i++)
			{
				h = unchecked(31 * h + s[i]);
			}
			return h;
		}

		/// <summary>Java's Double.toString: at least one fractional digit, scientific form outside [1e-3, 1e7).</summary>
		public static string DoubleToString(double d)
		{
			if (double.IsNaN(d))
			{
				return "NaN";
			}
			if (double.IsPositiveInfinity(d))
			{
				return "Infinity";
			}
			if (double.IsNegativeInfinity(d))
			{
				return "-Infinity";
			}
			if (d == 0.0)
			{
				return (1.0 / d < 0) ? "-0.0" : "0.0";
			}
			return Format(d.ToString("R", CultureInfo.InvariantCulture), global::System.Math.Abs(d));
		}

		public static string FloatToString(float f)
		{
			if (float.IsNaN(f) || float.IsInfinity(f) || f == 0f)
			{
				return DoubleToString(f);
			}
			return Format(f.ToString("R", CultureInfo.InvariantCulture), global::System.Math.Abs(f));
		}

		private static string Format(string r, double abs)
		{
			bool negative = r.StartsWith("-");
			if (negative)
			{
				r = r.Substring(1);
			}
			// digits and decimal exponent of the shortest round-trip form
			int e = r.IndexOfAny(new char[] { 'E', 'e' });
			int exponent = 0;
			string mantissa = r;
			if (e >= 0)
			{
				exponent = int.Parse(r.Substring(e + 1), CultureInfo.InvariantCulture);
				mantissa = r.Substring(0, e);
			}
			int dot = mantissa.IndexOf('.');
			string digits = dot < 0 ? mantissa : mantissa.Remove(dot, 1);
			int pointPos = (dot < 0 ? mantissa.Length : dot) + exponent;
			int lead = 0;
			while (lead < digits.Length - 1 && digits[lead] == '0')
			{
				lead++;
				pointPos--;
			}
			digits = digits.Substring(lead).TrimEnd('0');
			if (digits.Length == 0)
			{
				digits = "0";
			}
			string result;
			if (abs >= 1e-3 && abs < 1e7)
			{
				if (pointPos <= 0)
				{
					result = "0." + new string('0', -pointPos) + digits;
				}
				else if (pointPos >= digits.Length)
				{
					result = digits + new string('0', pointPos - digits.Length) + ".0";
				}
				else
				{
					result = digits.Substring(0, pointPos) + "." + digits.Substring(pointPos);
				}
			}
			else
			{
				result = digits.Substring(0, 1) + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + (pointPos - 1).ToString(CultureInfo.InvariantCulture);
			}
			return negative ? "-" + result : result;
		}

		/// <summary>Java regular expressions are close enough to .NET's; possessive quantifiers and \p{javaX} are not used by the callers.</summary>
		public static global::System.Text.RegularExpressions.Regex Regex(string pattern)
		{
			return new global::System.Text.RegularExpressions.Regex(pattern, global::System.Text.RegularExpressions.RegexOptions.CultureInvariant);
		}
	}
}
