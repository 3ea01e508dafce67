// Stand-in for java.lang.Object, java.lang.Class and java.lang.ClassLoader as IKVM exposes them:
// a base class whose toString/equals/hashCode are virtual and also drive .NET's
// ToString/Equals/GetHashCode, so BCL and java.util collections follow Java equality.
using System.Runtime.CompilerServices;

namespace java.lang
{
	public class Object
	{
		public virtual string toString()
		{
			return getClass().getName() + "@" + Integer.toHexString(hashCode());
		}

		public virtual bool equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public virtual int hashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		public virtual Class getClass()
		{
			return Class.forType(GetType());
		}

		public override string ToString()
		{
			return toString();
		}

		public override bool Equals(object obj)
		{
			return equals(obj);
		}

		public override int GetHashCode()
		{
			return hashCode();
		}

		public static string instancehelper_toString(object obj)
		{
			return JavaText.ToJava(obj);
		}
	}

	/// <summary>java.lang.Class over a .NET type.</summary>
	public sealed class Class : Object
	{
		private static readonly global::System.Collections.Generic.Dictionary<global::System.Type, Class> classes = new global::System.Collections.Generic.Dictionary<global::System.Type, Class>();

		internal readonly global::System.Type type;

		private Class(global::System.Type type)
		{
			this.type = type;
		}

		internal static Class forType(global::System.Type type)
		{
			lock (classes)
			{
				Class result;
				if (!classes.TryGetValue(type, out result))
				{
					result = new Class(type);
					classes[type] = result;
				}
				return result;
			}
		}

		/// <summary>As IKVM lets a System.Type stand where a Class is expected.</summary>
		public static implicit operator Class(global::System.Type type)
		{
			return type == null ? null : forType(type);
		}

		public string getName()
		{
			return type.FullName;
		}

		/// <summary>Java assertions are off unless the VM is started with -ea, which this runtime never is.</summary>
		public bool desiredAssertionStatus()
		{
			return false;
		}

		public override string toString()
		{
			return (type.IsInterface ? "interface " : "class ") + getName();
		}

		public ClassLoader getClassLoader()
		{
			return ClassLoader.getSystemClassLoader();
		}

		public ClassLoader getClassLoader(ikvm.@internal.CallerID callerID)
		{
			return ClassLoader.getSystemClassLoader();
		}

		/// <summary>Opens a resource by name; see <see cref="ClassLoader.getResource"/>.</summary>
		public java.io.InputStream getResourceAsStream(string name)
		{
			if (name == null)
			{
				return null;
			}
			java.net.URL url = ClassLoader.getSystemClassLoader().getResource(name.StartsWith("/") ? name.Substring(1) : name);
			if (url == null && global::System.IO.File.Exists(name))
			{
				return new java.io.FileInputStream(name);
			}
			return url == null ? null : url.openStream();
		}

		internal global::System.Type ToType()
		{
			return type;
		}
	}

	/// <summary>
	/// java.lang.ClassLoader: resources are looked up as files, first under the directory of the
	/// running program, then under the current directory, then as a path of their own.
	/// </summary>
	public class ClassLoader : Object
	{
		private static readonly ClassLoader system = new ClassLoader();

		internal static ClassLoader getSystemClassLoader()
		{
			return system;
		}

		public virtual java.net.URL getResource(string name)
		{
			if (name == null)
			{
				return null;
			}
			string relative = name.Replace('/', global::System.IO.Path.DirectorySeparatorChar);
			string[] roots =
			{
				global::System.AppDomain.CurrentDomain.BaseDirectory,
				global::System.IO.Directory.GetCurrentDirectory()
			};
			foreach (string root in roots)
			{
				string path = global::System.IO.Path.Combine(root, relative);
				if (global::System.IO.File.Exists(path))
				{
					return new java.net.URL(new global::System.Uri(global::System.IO.Path.GetFullPath(path)).AbsoluteUri);
				}
			}
			if (global::System.IO.Path.IsPathRooted(relative) && global::System.IO.File.Exists(relative))
			{
				return new java.net.URL(new global::System.Uri(relative).AbsoluteUri);
			}
			return null;
		}

	}

	public interface Runnable
	{
		void run();
	}
}
