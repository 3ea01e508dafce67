// Stand-in for java.lang.Throwable and the java.lang exception/error classes 007 throws or
// catches. As in IKVM they derive from System.Exception; the instancehelper_* statics let the
// callers treat any System.Exception as a Throwable.
namespace java.lang
{
	public class Throwable : global::System.Exception
	{
		private readonly string detailMessage;

		public Throwable()
		{
		}

		public Throwable(string message) : base(message)
		{
			detailMessage = message;
		}

		public Throwable(string message, global::System.Exception cause) : base(message, cause)
		{
			detailMessage = message;
		}

		public Throwable(global::System.Exception cause) : base(cause == null ? null : JavaToString(cause), cause)
		{
			detailMessage = cause == null ? null : JavaToString(cause);
		}

		public virtual string getMessage()
		{
			return detailMessage;
		}

		public virtual string getLocalizedMessage()
		{
			return getMessage();
		}

		public virtual void printStackTrace()
		{
			instancehelper_printStackTrace(this);
		}

		public virtual string toString()
		{
			return JavaToString(this);
		}

		public override string ToString()
		{
			return toString();
		}

		internal static string JavaToString(global::System.Exception e)
		{
			string message = e is Throwable ? ((Throwable)e).getLocalizedMessage() : e.Message;
			// Nested types show a '+' in the .NET full name where Java's class name has '$'.
			string name = e.GetType().FullName;
			return message == null ? name : name + ": " + message;
		}

		public static void instancehelper_printStackTrace(global::System.Exception e)
		{
			instancehelper_printStackTrace(e, System.err);
		}

		public static void instancehelper_printStackTrace(global::System.Exception e, java.io.PrintStream s)
		{
			s.println(Trace(e));
		}

		private static string Trace(global::System.Exception e)
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			string prefix = "";
			for (global::System.Exception x = e; x != null; x = x.InnerException)
			{
				sb.Append(prefix).Append(JavaToString(x));
				// .NET fills StackTrace only once the exception is thrown, so a Throwable printed
				// before any throw shows no frames, unlike Java, which records them at
				// construction. Any frames that do appear are in .NET's format.
				if (x.StackTrace != null)
				{
					foreach (string line in x.StackTrace.Split('\n'))
					{
						sb.Append(global::System.Environment.NewLine).Append('\t').Append(line.Trim());
					}
				}
				// Each cause lists its full trace, whereas Java shortens frames shared with the
				// enclosing trace to "... n more".
				prefix = global::System.Environment.NewLine + "Caused by: ";
			}
			return sb.ToString();
		}

		public static string instancehelper_getMessage(global::System.Exception e)
		{
			return e is Throwable ? ((Throwable)e).getMessage() : e.Message;
		}

		public static string instancehelper_toString(global::System.Exception e)
		{
			return JavaToString(e);
		}
	}

	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(string message, global::System.Exception cause) : base(message, cause) { }
		public Exception(global::System.Exception cause) : base(cause) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }
		public IllegalArgumentException(string message) : base(message) { }
	}

	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException() { }
		public NumberFormatException(string message) : base(message) { }

		internal static NumberFormatException forInputString(string s)
		{
			return new NumberFormatException("For input string: \"" + s + "\"");
		}
	}

	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
	}

	public class ClassCastException : RuntimeException
	{
		public ClassCastException(string message) : base(message) { }
	}

	public class ArithmeticException : RuntimeException
	{
		public ArithmeticException(string message) : base(message) { }
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException(string message) : base(message) { }
	}

	public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public StringIndexOutOfBoundsException(int index) : base("String index out of range: " + index) { }
	}

	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
		public UnsupportedOperationException(string message) : base(message) { }
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message) { }
	}

	public class InterruptedException : Exception
	{
		public InterruptedException(string message) : base(message) { }
	}

	public class Error : Throwable
	{
		public Error() { }
		public Error(string message) : base(message) { }
		public Error(string message, global::System.Exception cause) : base(message, cause) { }
	}

	public class AssertionError : Error
	{
		public AssertionError(object detail) : base(JavaText.ToJava(detail), detail as global::System.Exception) { }
	}

	public class NoSuchFieldError : Error
	{
	}

	public class OutOfMemoryError : Error
	{
		public OutOfMemoryError(string message) : base(message) { }
	}
}

namespace ikvm.extensions
{
	/// <summary>Stand-in for IKVM's ikvm.extensions.ExtensionMethods: Throwable members on any System.Exception, Java String members on System.String.</summary>
	public static class ExtensionMethods
	{
		public static void printStackTrace(this global::System.Exception e)
		{
			java.lang.Throwable.instancehelper_printStackTrace(e);
		}

		public static string getMessage(this global::System.Exception e)
		{
			return java.lang.Throwable.instancehelper_getMessage(e);
		}

		public static string trim(this string s)
		{
			return java.lang.String.instancehelper_trim(s);
		}
	}
}
