/*
 * Defines a Java-style enum, built on java.lang.Enum, with thirteen constants named "type",
 * "from", "to", "arcrole", "use", "order", "targetRole", "show", "actuate", "complement", "cover",
 * "name" and "priority". The static constructor creates every constant once, passing its name and
 * ordinal to the base class. It then fills the private `all` array in the same order. values()
 * hands out a copy of that array, and valueOf resolves a name to the shared constant through
 * java.lang.Enum. The nested __Enum gives .NET callers an integer enum in the same order.
 */
using System;

namespace synobex.xbrl.validator.dao.LinkbaseParts
{
	/// <summary>
	/// Each constant exists as a single instance, so two ArcAttribute references denote the same
	/// constant only when they are the same object. Ordering comparisons inherited from
	/// java.lang.Enum follow the ordinals.
	/// </summary>
	[global::System.Serializable]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::IKVM.Attributes.SourceFile(null)]
	public sealed class ArcAttribute : global::java.lang.Enum
	{
		/// <summary>
		/// The public constant fields are null until the static constructor assigns them. C# runs
		/// that constructor before any static member of the class is read, so callers outside the
		/// class always see them set.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute Type;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute From;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute To;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute Arcrole;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute Use;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute Order;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute TargetRole;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute Show;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute Actuate;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute Complement;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute Cover;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute Name;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute Priority;

		/// <summary>
		/// Backing array for values(), holding the constants in ordinal order; it is private so
		/// callers cannot reorder or replace its entries.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute[] all;

		/// <summary>
		/// This .NET enum lists the members in the same order as the ordinals below, so each
		/// entry's integer value equals the ordinal of its Java constant.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			Type,
			From,
			To,
			Arcrole,
			Use,
			Order,
			TargetRole,
			Show,
			Actuate,
			Complement,
			Cover,
			Name,
			Priority
		}

		/// <summary>
		/// The body is empty, so a call does nothing except make sure the static constructor has
		/// run, which C# guarantees before any static method of the class executes.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void MarkInitialized()
		{
		}

		/// <summary>
		/// Passes the constant's name and ordinal to java.lang.Enum, which keeps them for name(),
		/// toString() and ordinal(); the only code that calls this private constructor is the
		/// static constructor, once per constant.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ArcAttribute(string text, int value) : base(text, value)
		{
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Ordinals run 0 to 12 in declaration order. Adding or reordering a constant shifts every
		/// later ordinal and also changes the order of values().
		/// </summary>
		static ArcAttribute()
		{
			// Constant names match the attribute spelling, such as "targetRole" and "arcrole",
			// which is the text that valueOf accepts.
			Type = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("type", 0);
			From = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("from", 1);
			To = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("to", 2);
			Arcrole = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("arcrole", 3);
			Use = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("use", 4);
			Order = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("order", 5);
			// Example: valueOf("targetRole") returns this constant, while valueOf("TargetRole")
			// fails because names must match exactly.
			TargetRole = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("targetRole", 6);
			Show = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("show", 7);
			Actuate = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("actuate", 8);
			Complement = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("complement", 9);
			Cover = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("cover", 10);
			Name = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("name", 11);
			// Priority gets ordinal 12, the highest, so values() returns an array of length 13.
			Priority = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute("priority", 12);
			// The array order must follow the ordinals, so that values()[i].ordinal() == i.
			all = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute[]
			{
				Type,
				From,
				To,
				Arcrole,
				Use,
				Order,
				TargetRole,
				Show,
				Actuate,
				Complement,
				Cover,
				Name,
				Priority
			};
		}

		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute[] values()
		{
			// Clone makes a new shallow copy on each call, so a caller can sort or overwrite the
			// returned array without changing `all`. The elements are still the shared constants.
			global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute[] array = (global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute[])all.Clone();
			return array;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute valueOf(string text)
		{
			// java.lang.Enum.valueOf compares the text exactly and case-sensitively with each
			// constant's name; an unknown name throws IllegalArgumentException and a null name
			// throws NullPointerException.
			return (global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.dao.LinkbaseParts.ArcAttribute>.Value, text);
		}
	}
}
