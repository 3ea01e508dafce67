// Stand-in for the IKVM runtime pieces the converted code still names: the IKVM.Attributes
// metadata attributes (kept only as metadata), ikvm.internal.ClassLiteral/CallerID/Serialization,
// ikvm.runtime.Util and IKVM.Runtime.ByteCodeHelper, and the ghost type java.io.Serializable.
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers : ushort
	{
		Public = 0x0001,
		Private = 0x0002,
		Static = 0x0008,
		Final = 0x0010,
		Super = 0x0020,
		Synthetic = 0x1000,
		Enum = 0x4000
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromJavaAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(ushort lineNumber)
		{
		}

		public LineNumberTableAttribute(byte[] table)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate)]
	public sealed class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(params string[] classes)
		{
		}
	}
}

namespace ikvm.@internal
{
	/// <summary>The Java class literal X.class of a .NET type.</summary>
	public static class ClassLiteral<T>
	{
		public static java.lang.Class Value
		{
			get { return java.lang.Class.forType(typeof(T)); }
		}
	}

	/// <summary>Identifies the caller of a caller-sensitive method; the stand-ins ignore it.</summary>
	public abstract class CallerID
	{
		protected CallerID()
		{
		}
	}

	/// <summary>
	/// Java serialization through .NET's: every instance field of the object and its bases is
	/// written to or read from the SerializationInfo under "DeclaringType.field".
	/// </summary>
	public static class Serialization
	{
		private static System.Collections.Generic.IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(object) && t != typeof(java.lang.Object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!field.IsNotSerialized)
					{
						yield return field;
					}
				}
			}
		}

		public static void writeObject(object obj, SerializationInfo info)
		{
			foreach (FieldInfo field in Fields(obj.GetType()))
			{
				info.AddValue(field.DeclaringType.FullName + "." + field.Name, field.GetValue(obj), field.FieldType);
			}
		}

		public static void readObject(object obj, SerializationInfo info)
		{
			foreach (FieldInfo field in Fields(obj.GetType()))
			{
				field.SetValue(obj, info.GetValue(field.DeclaringType.FullName + "." + field.Name, field.FieldType));
			}
		}
	}
}

namespace ikvm.runtime
{
	public static class Util
	{
		/// <summary>
		/// IKVM's exception mapping: .NET runtime exceptions become the Java exceptions they
		/// stand for, Java exceptions are returned as they are, others are wrapped as a Throwable.
		/// </summary>
		public static java.lang.Throwable mapException(System.Exception x)
		{
			if (x is java.lang.Throwable)
			{
				return (java.lang.Throwable)x;
			}
			if (x is NullReferenceException)
			{
				return new java.lang.NullPointerException(null);
			}
			if (x is InvalidCastException)
			{
				return new java.lang.ClassCastException(x.Message);
			}
			if (x is IndexOutOfRangeException || x is ArgumentOutOfRangeException)
			{
				return new java.lang.IndexOutOfBoundsException(x.Message);
			}
			if (x is DivideByZeroException)
			{
				return new java.lang.ArithmeticException("/ by zero");
			}
			if (x is OverflowException)
			{
				return new java.lang.ArithmeticException(x.Message);
			}
			if (x is OutOfMemoryException)
			{
				return new java.lang.OutOfMemoryError(x.Message);
			}
			if (x is System.Threading.ThreadInterruptedException)
			{
				return new java.lang.InterruptedException(x.Message);
			}
			return new ClrException(x);
		}

		/// <summary>Any other .NET exception, seen from Java as a Throwable that is neither an Exception nor an Error (as IKVM shows cli.System.* exceptions).</summary>
		private sealed class ClrException : java.lang.Throwable
		{
			private readonly System.Exception exception;

			public ClrException(System.Exception exception) : base(exception.Message, exception)
			{
				this.exception = exception;
			}

			public override string toString()
			{
				return "cli." + exception.GetType().FullName + ": " + exception.Message;
			}
		}

		public static java.lang.Class getClassFromTypeHandle(RuntimeTypeHandle handle)
		{
			return java.lang.Class.forType(Type.GetTypeFromHandle(handle));
		}
	}
}

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		/// <summary>Java's double to int conversion: NaN gives 0, out-of-range values saturate.</summary>
		public static int d2i(double d)
		{
			if (double.IsNaN(d))
			{
				return 0;
			}
			if (d >= int.MaxValue)
			{
				return int.MaxValue;
			}
			if (d <= int.MinValue)
			{
				return int.MinValue;
			}
			return (int)d;
		}

		public static void arraycopy_fast(Array src, int srcPos, Array dest, int destPos, int length)
		{
			Array.Copy(src, srcPos, dest, destPos, length);
		}

		public static java.lang.Class getClassFromTypeHandle(RuntimeTypeHandle handle)
		{
			return java.lang.Class.forType(Type.GetTypeFromHandle(handle));
		}
	}
}

namespace java.io
{
	/// <summary>IKVM's ghost form of java.io.Serializable: a struct holding the object, plus the interface classes implement.</summary>
	public struct Serializable
	{
		public object __n419d09ce27d40ccf8a2fb2a7;

		public interface __Interface
		{
		}

		public static Serializable Cast(object obj)
		{
			if (obj != null && !(obj is __Interface) && !(obj is string) && !obj.GetType().IsArray && !(obj is java.lang.Number) && !(obj is java.lang.Enum))
			{
				throw new java.lang.ClassCastException(obj.GetType().FullName + " cannot be cast to java.io.Serializable");
			}
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = obj;
			return result;
		}
	}
}
