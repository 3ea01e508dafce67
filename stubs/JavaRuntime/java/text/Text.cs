// Stand-in for java.text.DateFormat/SimpleDateFormat (parse only, lenient as Java is by default, or strict after setLenient(false)),
// DecimalFormat (format with a simple #,##0.0# pattern, HALF_EVEN) and ParseException.
using System.Globalization;
using java.lang;

namespace java.text
{
	public class ParseException : Exception
	{
		/// <summary>
		/// The error offset is dropped in this stub, unlike Java, where getErrorOffset returns it.
		/// </summary>
		public ParseException(string message, int errorOffset) : base(message)
		{
		}
	}

	public abstract class DateFormat : Object
	{
		protected bool lenient = true;

		public abstract java.util.Date parse(string source);

		public virtual void setLenient(bool lenient)
		{
			this.lenient = lenient;
		}
	}

	/// <summary>
	/// Parses with a Java date pattern (letters y M d H h m s S, quoted or other literals). As in
	/// Java, numeric fields directly followed by another numeric field take exactly their pattern
	/// width, parsing stops after the pattern (trailing text is ignored), and out-of-range values
	/// roll over (month 13 is January of the next year), unless lenient is off: then they throw.
	/// </summary>
	public class SimpleDateFormat : DateFormat
	{
		private readonly string pattern;

		public SimpleDateFormat(string pattern)
		{
			if (pattern == null)
			{
				throw new NullPointerException();
			}
			this.pattern = pattern;
		}

		public override java.util.Date parse(string source)
		{
			int year = 1970, month = 1, day = 1, hour = 0, minute = 0, second = 0, milli = 0;
			int pos = 0;
			int i = 0;
			while (i < pattern.Length)
			{
				char p = pattern[i];
				if ((p >= 'a' && p <= 'z') || (p >= 'A' && p <= 'Z'))
				{
					int count = 1;
					while (i + count < pattern.Length && pattern[i + count] == p)
					{
						count++;
					}
					i += count;
					bool abutting = i < pattern.Length && "yMdHhmsS".IndexOf(pattern[i]) >= 0;
					int start = pos;
					bool negative = false;
					if (pos < source.Length && source[pos] == '-' && !abutting)
					{
						negative = true;
						pos++;
					}
					int digitsStart = pos;
					int limit = abutting ? System.Math.Min(source.Length, pos + count) : source.Length;
					while (pos < limit && source[pos] >= '0' && source[pos] <= '9')
					{
						pos++;
					}
					// Any other pattern letter, such as a, E or z, which Java accepts, throws
					// here.
					if (pos == digitsStart || "yMdHhmsS".IndexOf(p) < 0)
					{
						throw new ParseException("Unparseable date: \"" + source + "\"", start);
					}
					int value = int.Parse(source.Substring(digitsStart, pos - digitsStart), CultureInfo.InvariantCulture);
					if (negative)
					{
						value = -value;
					}
					switch (p)
					{
						// A year is kept as written, so "yy" with "09" gives year 9, unlike Java,
						// which places a two-digit year within a century around the present.
						case 'y': year = value; break;
						case 'M': month = value; break;
						case 'd': day = value; break;
						// 'h' is kept as given, so 12 gives noon, whereas Java reads hour 12 of
						// 'h' as 0 when no AM/PM field is present.
						case 'H': case 'h': hour = value; break;
						case 'm': minute = value; break;
						case 's': second = value; break;
						case 'S': milli = value; break;
					}
				}
				else
				{
					string literal;
					if (p == '\'')
					{
						int end = pattern.IndexOf('\'', i + 1);
						literal = end < 0 ? pattern.Substring(i + 1) : pattern.Substring(i + 1, end - i - 1);
						i = end < 0 ? pattern.Length : end + 1;
					}
					else
					{
						literal = p.ToString();
						i++;
					}
					if (string.CompareOrdinal(source, pos, literal, 0, literal.Length) != 0 || pos + literal.Length > source.Length)
					{
						throw new ParseException("Unparseable date: \"" + source + "\"", pos);
					}
					pos += literal.Length;
				}
			}
			try
			{
				System.DateTime date = new System.DateTime(System.Math.Max(1, System.Math.Min(9999, year)), 1, 1)
					.AddMonths(month - 1).AddDays(day - 1).AddHours(hour).AddMinutes(minute).AddSeconds(second).AddMilliseconds(milli);
				if (!lenient && (date.Year != year || date.Month != month || date.Day != day || date.Hour != hour || date.Minute != minute || date.Second != second || date.Millisecond != milli))
				{
					throw new ParseException("Unparseable date: \"" + source + "\"", 0);
				}
				return java.util.Date.FromLocal(date);
			}
			catch (System.ArgumentOutOfRangeException)
			{
				throw new ParseException("Unparseable date: \"" + source + "\"", 0);
			}
		}
	}

	/// <summary>java.text.DecimalFormat.format for patterns such as "#.###" or "#,##0.00": the shortest decimal form of the number, rounded HALF_EVEN to the maximum fraction digits.</summary>
	public class DecimalFormat : Object
	{
		private readonly int minInt;

		private readonly int minFrac;

		private readonly int maxFrac;

		private readonly int grouping;

		public DecimalFormat(string pattern)
		{
			// Only the digit counts of the positive subpattern are read; prefixes, suffixes, '%'
			// and a negative subpattern are ignored, where Java applies them.
			string positive = pattern.Split(';')[0];
			int dot = positive.IndexOf('.');
			string integer = dot < 0 ? positive : positive.Substring(0, dot);
			string fraction = dot < 0 ? "" : positive.Substring(dot + 1);
			foreach (char c in integer)
			{
				if (c == '0') minInt++;
			}
			int comma = integer.LastIndexOf(',');
			grouping = comma < 0 ? 0 : integer.Length - comma - 1;
			foreach (char c in fraction)
			{
				if (c == '0') { minFrac++; maxFrac++; }
				else if (c == '#') maxFrac++;
			}
		}

		public string format(double number)
		{
			if (double.IsNaN(number))
			{
				return "\uFFFD";
			}
			if (double.IsInfinity(number))
			{
				return (number < 0 ? "-" : "") + "\u221E";
			}
			return Format(java.math.BigDecimal.valueOf(number), number < 0 || (number == 0 && 1 / number < 0));
		}

		public string format(object number)
		{
			if (number is java.math.BigDecimal)
			{
				java.math.BigDecimal d = (java.math.BigDecimal)number;
				return Format(d, d.compareTo(new java.math.BigDecimal(0)) < 0);
			}
			if (number is Number)
			{
				return format(((Number)number).doubleValue());
			}
			return format(System.Convert.ToDouble(number, CultureInfo.InvariantCulture));
		}

		private string Format(java.math.BigDecimal value, bool negative)
		{
			string plain = value.setScale(maxFrac, java.math.RoundingMode.HALF_EVEN).toPlainString().TrimStart('-');
			int dot = plain.IndexOf('.');
			string integer = dot < 0 ? plain : plain.Substring(0, dot);
			string fraction = dot < 0 ? "" : plain.Substring(dot + 1);
			while (fraction.Length > minFrac && fraction.EndsWith("0"))
			{
				fraction = fraction.Substring(0, fraction.Length - 1);
			}
			integer = integer.TrimStart('0');
			if (integer.Length < minInt)
			{
				integer = new string('0', minInt - integer.Length) + integer;
			}
			if (grouping > 0)
			{
				for (int i = integer.Length - grouping; i > 0; i -= grouping)
				{
					integer = integer.Insert(i, ",");
				}
			}
			if (integer.Length == 0 && fraction.Length == 0)
			{
				integer = "0";
			}
			bool zero = integer.Trim('0', ',').Length == 0 && fraction.Trim('0').Length == 0;
			// The separators are always '.' and ',', where Java uses those of the default locale.
			return (negative && !zero ? "-" : "") + integer + (fraction.Length > 0 ? "." + fraction : "");
		}
	}
}
