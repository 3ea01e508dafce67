// Stand-in for java.lang.System, Runtime, Thread, Math and the boxed types Integer, Long,
// Double, Float, Boolean and Character, as far as 007 calls them, over the .NET runtime.
using System.Globalization;

namespace java.lang
{
	public static class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.OpenStandardOutput());

		public static readonly java.io.PrintStream err = new java.io.PrintStream(global::System.Console.OpenStandardError());

		private static readonly global::System.DateTime epoch = new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc);

		public static long currentTimeMillis()
		{
			return (long)(global::System.DateTime.UtcNow - epoch).TotalMilliseconds;
		}

		public static void gc()
		{
			global::System.GC.Collect();
		}

		/// <summary>The Java system properties the callers read, taken from the .NET environment.</summary>
		public static string getProperty(string key)
		{
			switch (key)
			{
				case "user.dir":
					return global::System.IO.Directory.GetCurrentDirectory();
				case "user.home":
					return global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.UserProfile);
				case "java.io.tmpdir":
					return global::System.IO.Path.GetTempPath();
				case "line.separator":
					return global::System.Environment.NewLine;
				case "file.separator":
					return global::System.IO.Path.DirectorySeparatorChar.ToString();
				case "path.separator":
					return global::System.IO.Path.PathSeparator.ToString();
				case "os.name":
					// Gives the .NET PlatformID name, such as Win32NT or Unix, not the operating
					// system name that Java reports.
					return global::System.Environment.OSVersion.Platform.ToString();
				default:
					// Any other key reads the environment variable of that name, whereas Java
					// returns null for a property that was never set.
					return global::System.Environment.GetEnvironmentVariable(key);
			}
		}

		public static void exit(int status)
		{
			@out.flush();
			err.flush();
			global::System.Environment.Exit(status);
		}
	}

	public sealed class Runtime : Object
	{
		private static readonly Runtime runtime = new Runtime();

		public static Runtime getRuntime()
		{
			return runtime;
		}

		public long maxMemory()
		{
			// This is a fixed value here, whereas Java reports the JVM's heap limit.
			return long.MaxValue;
		}

		public long totalMemory()
		{
			// Reports the working set of the process rather than the current heap size that Java's
			// totalMemory gives.
			return global::System.Diagnostics.Process.GetCurrentProcess().WorkingSet64;
		}

		public long freeMemory()
		{
			long free = totalMemory() - global::System.GC.GetTotalMemory(false);
			return free < 0 ? 0 : free;
		}
	}

	public class Thread : Object, Runnable
	{
		private readonly Runnable target;

		private readonly global::System.Threading.Thread thread;

		public Thread(Runnable target)
		{
			this.target = target;
			thread = new global::System.Threading.Thread(run);
		}

		public virtual void run()
		{
			if (target != null)
			{
				target.run();
			}
		}

		public void start()
		{
			thread.Start();
		}

		public void join()
		{
			thread.Join();
		}
	}

	public static class Math
	{
		public static double pow(double a, double b)
		{
			return global::System.Math.Pow(a, b);
		}

		public static int abs(int a)
		{
			return a < 0 ? -a : a;
		}

		public static long round(double a)
		{
			return (long)global::System.Math.Floor(a + 0.5);
		}

		public static int min(int a, int b)
		{
			return a < b ? a : b;
		}
	}

	public abstract class Number : Object
	{
		public abstract int intValue();

		public abstract long longValue();

		public abstract double doubleValue();
	}

	public sealed class Integer : Number
	{
		private readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public static int parseInt(string s)
		{
			int result;
			if (s == null || !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result) || s.StartsWith("+") && s.Length == 1)
			{
				throw NumberFormatException.forInputString(s);
			}
			return result;
		}

		public static Integer valueOf(int i)
		{
			// Always allocates a new object, whereas Java returns cached instances for -128 to
			// 127, so reference comparisons can differ.
			return new Integer(i);
		}

		public static string toString(int i)
		{
			return i.ToString(CultureInfo.InvariantCulture);
		}

		internal static string toHexString(int i)
		{
			return i.ToString("x", CultureInfo.InvariantCulture);
		}

		public override int intValue()
		{
			return value;
		}

		public override long longValue()
		{
			return value;
		}

		public override double doubleValue()
		{
			return value;
		}

		public override bool equals(object obj)
		{
			return obj is Integer && ((Integer)obj).value == value;
		}

		public override int hashCode()
		{
			return value;
		}

		public override string toString()
		{
			return toString(value);
		}
	}

	public sealed class Long : Number
	{
		private readonly long value;

		public Long(long value)
		{
			this.value = value;
		}

		public static long parseLong(string s)
		{
			long result;
			if (s == null || !long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result))
			{
				throw NumberFormatException.forInputString(s);
			}
			return result;
		}

		public static Long valueOf(long l)
		{
			return new Long(l);
		}

		public static string toString(long l)
		{
			return l.ToString(CultureInfo.InvariantCulture);
		}

		public override int intValue()
		{
			return (int)value;
		}

		public override long longValue()
		{
			return value;
		}

		public override double doubleValue()
		{
			return value;
		}

		public override bool equals(object obj)
		{
			return obj is Long && ((Long)obj).value == value;
		}

		public override int hashCode()
		{
			return (int)(value ^ (long)((ulong)value >> 32));
		}

		public override string toString()
		{
			return toString(value);
		}
	}

	public sealed class Double : Number
	{
		private readonly double value;

		public Double(double value)
		{
			this.value = value;
		}

		/// <summary>Java's parseDouble: trims, accepts a trailing d/D/f/F, rejects everything else.</summary>
		public static double parseDouble(string s)
		{
			if (s == null)
			{
				throw new NullPointerException();
			}
			string t = String.instancehelper_trim(s);
			if (t.Length > 0 && "dDfF".IndexOf(t[t.Length - 1]) >= 0)
			{
				t = t.Substring(0, t.Length - 1);
			}
			if (t == "NaN" || t == "+NaN" || t == "-NaN")
			{
				return double.NaN;
			}
			if (t == "Infinity" || t == "+Infinity")
			{
				return double.PositiveInfinity;
			}
			if (t == "-Infinity")
			{
				return double.NegativeInfinity;
			}
			double result;
			// Hexadecimal forms such as 0x1p3, which Java accepts, fail here.
			if (t.Length == 0 || !double.TryParse(t, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out result))
			{
				throw NumberFormatException.forInputString(s);
			}
			return result;
		}

		public static Double valueOf(double d)
		{
			return new Double(d);
		}

		public static string toString(double d)
		{
			return JavaText.DoubleToString(d);
		}

		public override int intValue()
		{
			return (int)value;
		}

		public override long longValue()
		{
			return (long)value;
		}

		public override double doubleValue()
		{
			return value;
		}

		public override bool equals(object obj)
		{
			// Compares raw bits, so NaNs with different payloads are unequal, whereas Java's
			// equals collapses every NaN to one bit pattern first.
			return obj is Double && global::System.BitConverter.DoubleToInt64Bits(((Double)obj).value) == global::System.BitConverter.DoubleToInt64Bits(value);
		}

		public override int hashCode()
		{
			return JavaText.JavaHash(value);
		}

		public override string toString()
		{
			return toString(value);
		}
	}

	public static class Float
	{
		public static float parseFloat(string s)
		{
			// Parsing to double and then narrowing to float rounds twice, so rare inputs can come
			// out one step away from Java's directly parsed float.
			return (float)Double.parseDouble(s);
		}
	}

	public sealed class Boolean : Object
	{
		private static readonly Boolean TRUE = new Boolean(true);

		private static readonly Boolean FALSE = new Boolean(false);

		private readonly bool value;

		public Boolean(bool value)
		{
			this.value = value;
		}

		public static Boolean valueOf(bool b)
		{
			return b ? TRUE : FALSE;
		}

		public bool booleanValue()
		{
			return value;
		}

		public override bool equals(object obj)
		{
			return obj is Boolean && ((Boolean)obj).value == value;
		}

		public override int hashCode()
		{
			return value ? 1231 : 1237;
		}

		public override string toString()
		{
			return value ? "true" : "false";
		}
	}

	public sealed class Character : Object
	{
		private readonly char value;

		public Character(char value)
		{
			this.value = value;
		}

		public static Character valueOf(char c)
		{
			return new Character(c);
		}

		public static bool isUpperCase(char c)
		{
			return char.IsUpper(c);
		}

		public static bool isLowerCase(char c)
		{
			return char.IsLower(c);
		}

		public static bool isDigit(char c)
		{
			return char.IsDigit(c);
		}

		public override bool equals(object obj)
		{
			return obj is Character && ((Character)obj).value == value;
		}

		public override int hashCode()
		{
			return value;
		}

		public override string toString()
		{
			return value.ToString();
		}
	}
}
