/*
 * Defines a Java-style enum on java.lang.Enum with four constants named "arc", "variableArc",
 * "variableFilterArc" and "variableSetFilterArc". The static constructor builds them with ordinals
 * 0 to 3 and stores them in the private `all` array. values() returns a copy of that array on each
 * call, and valueOf maps an exact name back to the single shared constant.
 */
using System;

namespace synobex.xbrl.validator.dao.LinkbaseParts
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::IKVM.Attributes.SourceFile(null)]
	public sealed class ArcKind : global::java.lang.Enum
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind Arc;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind VariableArc;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind VariableFilterArc;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind VariableSetFilterArc;

		/// <summary>
		/// Holds the four constants in ordinal order for values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind[] all;

		/// <summary>
		/// Integer enum for .NET callers: Arc is 0 and VariableSetFilterArc is 3, the same numbers
		/// as the ordinals of the matching constants, as long as both lists keep the same order.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			Arc,
			VariableArc,
			VariableFilterArc,
			VariableSetFilterArc
		}

		/// <summary>
		/// Does nothing itself; calling it only guarantees that the static constructor, and so all
		/// four constants, have been set up.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void MarkInitialized()
		{
		}

		/// <summary>
		/// Stores the name and ordinal in java.lang.Enum; only the static constructor calls this,
		/// once per constant.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ArcKind(string text, int value) : base(text, value)
		{
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Ordinals run from 0 for "arc" to 3 for "variableSetFilterArc", and `all` lists the
		/// constants in that same order.
		/// </summary>
		static ArcKind()
		{
			Arc = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind("arc", 0);
			VariableArc = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind("variableArc", 1);
			VariableFilterArc = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind("variableFilterArc", 2);
			VariableSetFilterArc = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind("variableSetFilterArc", 3);
			all = new global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind[]
			{
				Arc,
				VariableArc,
				VariableFilterArc,
				VariableSetFilterArc
			};
		}

		/// <summary>
		/// Returns a fresh copy of `all`, so changes to the returned array do not affect later
		/// calls.
		/// </summary>
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind[] values()
		{
			global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind[] array = (global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind[])all.Clone();
			return array;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind valueOf(string text)
		{
			// Lookup is exact: valueOf("variableArc") returns VariableArc, but "VariableArc" or
			// "variablearc" throws IllegalArgumentException, and null throws NullPointerException.
			return (global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.dao.LinkbaseParts.ArcKind>.Value, text);
		}
	}
}
