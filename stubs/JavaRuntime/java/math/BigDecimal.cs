// Stand-in for java.math.BigDecimal and RoundingMode: an exact decimal of an unscaled
// System.Numerics.BigInteger and a scale, with the operations 007 calls.
using System.Globalization;
using System.Numerics;
using java.lang;

namespace java.math
{
	public sealed class RoundingMode : Enum
	{
		public static readonly RoundingMode HALF_EVEN = new RoundingMode("HALF_EVEN", 6);

		private RoundingMode(string name, int ordinal) : base(name, ordinal)
		{
		}
	}

	public class BigDecimal : Number
	{
		private readonly BigInteger unscaled;

		private readonly int scale;

		private BigDecimal(BigInteger unscaled, int scale)
		{
			this.unscaled = unscaled;
			this.scale = scale;
		}

		public BigDecimal(int value) : this(new BigInteger(value), 0)
		{
		}

		/// <summary>Parses Java's BigDecimal string form: optional sign, digits with an optional point, optional exponent.</summary>
		public BigDecimal(string val)
		{
			if (val == null)
			{
				throw new NullPointerException();
			}
			string s = val;
			int exponent = 0;
			int e = s.IndexOfAny(new char[] { 'e', 'E' });
			if (e >= 0)
			{
				if (!int.TryParse(s.Substring(e + 1), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out exponent))
				{
					throw new NumberFormatException();
				}
				s = s.Substring(0, e);
			}
			bool negative = false;
			if (s.Length > 0 && (s[0] == '-' || s[0] == '+'))
			{
				negative = s[0] == '-';
				s = s.Substring(1);
			}
			int dot = s.IndexOf('.');
			string digits = dot < 0 ? s : s.Remove(dot, 1);
			if (digits.Length == 0 || (dot >= 0 && s.IndexOf('.', dot + 1) >= 0))
			{
				throw new NumberFormatException();
			}
			foreach (char c in digits)
			{
				if (c < '0' || c > '9')
				{
					throw new NumberFormatException();
				}
			}
			BigInteger value = BigInteger.Parse(digits, CultureInfo.InvariantCulture);
			unscaled = negative ? -value : value;
			scale = (dot < 0 ? 0 : s.Length - dot - 1) - exponent;
		}

		public static BigDecimal valueOf(double val)
		{
			return new BigDecimal(JavaText.DoubleToString(val));
		}

		private static BigInteger Pow10(int n)
		{
			return BigInteger.Pow(10, n);
		}

		private static void Align(BigDecimal a, BigDecimal b, out BigInteger x, out BigInteger y, out int scale)
		{
			scale = System.Math.Max(a.scale, b.scale);
			x = a.unscaled * Pow10(scale - a.scale);
			y = b.unscaled * Pow10(scale - b.scale);
		}

		public BigDecimal add(BigDecimal augend)
		{
			BigInteger x, y;
			int s;
			Align(this, augend, out x, out y, out s);
			return new BigDecimal(x + y, s);
		}

		public BigDecimal multiply(BigDecimal multiplicand)
		{
			return new BigDecimal(unscaled * multiplicand.unscaled, scale + multiplicand.scale);
		}

		public int compareTo(BigDecimal val)
		{
			BigInteger x, y;
			int s;
			Align(this, val, out x, out y, out s);
			return x.CompareTo(y);
		}

		public BigDecimal setScale(int newScale, RoundingMode roundingMode)
		{
			if (newScale >= scale)
			{
				return new BigDecimal(unscaled * Pow10(newScale - scale), newScale);
			}
			BigInteger divisor = Pow10(scale - newScale);
			BigInteger remainder;
			BigInteger quotient = BigInteger.DivRem(unscaled, divisor, out remainder);
			if (!remainder.IsZero)
			{
				int sign = unscaled.Sign;
				int half = (BigInteger.Abs(remainder) * 2).CompareTo(divisor);
				// HALF_EVEN, the one mode the callers use; null means truncation (intValue/longValue)
				bool up = roundingMode != null && (half > 0 || (half == 0 && !quotient.IsEven));
				if (up)
				{
					quotient += sign;
				}
			}
			return new BigDecimal(quotient, newScale);
		}

		public override double doubleValue()
		{
			return double.Parse(toString(), CultureInfo.InvariantCulture);
		}

		public override int intValue()
		{
			// Converting a BigInteger outside the long range to long throws OverflowException
			// here, whereas Java's intValue and longValue keep the low-order bits.
			return (int)(long)setScale(0, null).unscaled;
		}

		public override long longValue()
		{
			return (long)setScale(0, null).unscaled;
		}

		public override bool equals(object obj)
		{
			BigDecimal other = obj as BigDecimal;
			return other != null && other.scale == scale && other.unscaled == unscaled;
		}

		public override int hashCode()
		{
			// BigInteger.GetHashCode differs from Java's BigInteger.hashCode, so equal numbers
			// hash to different values than in Java.
			return 31 * unscaled.GetHashCode() + scale;
		}

		public string toPlainString()
		{
			string digits = BigInteger.Abs(unscaled).ToString(CultureInfo.InvariantCulture);
			string sign = unscaled.Sign < 0 ? "-" : "";
			if (scale <= 0)
			{
				return sign + digits + (unscaled.IsZero ? "" : new string('0', -scale));
			}
			if (digits.Length <= scale)
			{
				digits = new string('0', scale - digits.Length + 1) + digits;
			}
			return sign + digits.Substring(0, digits.Length - scale) + "." + digits.Substring(digits.Length - scale);
		}

		/// <summary>Java's canonical form: plain unless the adjusted exponent is below -6 or the scale is negative.</summary>
		public override string toString()
		{
			string digits = BigInteger.Abs(unscaled).ToString(CultureInfo.InvariantCulture);
			long adjusted = -(long)scale + (digits.Length - 1);
			if (scale >= 0 && adjusted >= -6)
			{
				return toPlainString();
			}
			string sign = unscaled.Sign < 0 ? "-" : "";
			string mantissa = digits.Length > 1 ? digits.Substring(0, 1) + "." + digits.Substring(1) : digits;
			return sign + mantissa + "E" + (adjusted >= 0 ? "+" : "") + adjusted.ToString(CultureInfo.InvariantCulture);
		}
	}
}
