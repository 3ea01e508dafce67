/*
 * Defines a Java-style enum of four tolerance modes, each created once in the static constructor
 * with ordinals 0 to 3. Lookups by name use the strings passed to the constructor, which differ
 * from the C# field names. For example, AbsoluteRadius is named "absoluteAcceptanceRadius". values
 * hands out a copy of the shared array.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

namespace synobex.xbrl.validator.dao.Modes
{
	[Serializable]
	[SourceFile(null)]
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Enum | Modifiers.Super)]
	public sealed class ToleranceMode : java.lang.Enum
	{
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ToleranceMode Test;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ToleranceMode Strict;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ToleranceMode AbsoluteRadius;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ToleranceMode ProportionalRadius;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static ToleranceMode[] allValues;

		/// <summary>
		/// The body is empty, but calling it forces the static constructor to run and create the
		/// four instances.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ToleranceMode(string name, int ordinal)
			: base(name, ordinal)
		{
		}

		/// <summary>
		/// allValues lists the modes in ordinal order, so values()[i].ordinal() equals i.
		/// </summary>
		static ToleranceMode()
		{
			Test = new ToleranceMode("test", 0);
			Strict = new ToleranceMode("strict", 1);
			AbsoluteRadius = new ToleranceMode("absoluteAcceptanceRadius", 2);
			ProportionalRadius = new ToleranceMode("proportionalAcceptanceRadius", 3);
			allValues = new ToleranceMode[] { Test, Strict, AbsoluteRadius, ProportionalRadius };
		}

		public static ToleranceMode[] values()
		{
			return (ToleranceMode[])allValues.Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ToleranceMode valueOf(string name)
		{
			return (ToleranceMode)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<ToleranceMode>.Value, name);
		}
	}
}
