// Stand-in for java.lang.Enum as IKVM compiles Java enums: a class whose constants are built
// with (name, ordinal); valueOf finds the constant by name among the enum's static fields.
namespace java.lang
{
	[global::System.Serializable]
	public abstract class Enum : Object
	{
		private readonly string enumName;

		private readonly int enumOrdinal;

		protected Enum(string name, int ordinal)
		{
			enumName = name;
			enumOrdinal = ordinal;
		}

		public int ordinal()
		{
			return enumOrdinal;
		}

		public override string toString()
		{
			return enumName;
		}

		public sealed override bool equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public sealed override int hashCode()
		{
			return base.hashCode();
		}

		public static Enum valueOf(Class enumType, string name)
		{
			if (name == null)
			{
				throw new NullPointerException("Name is null");
			}
			global::System.Type type = enumType.ToType();
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			foreach (global::System.Reflection.FieldInfo field in type.GetFields(global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic))
			{
				if (field.FieldType == type)
				{
					Enum constant = (Enum)field.GetValue(null);
					if (constant != null && constant.enumName == name)
					{
						return constant;
					}
				}
			}
			throw new IllegalArgumentException("No enum constant " + enumType.getName() + "." + name);
		}
	}
}
