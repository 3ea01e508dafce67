/*
 * Defines a Java-style enum of three assertion kinds. The static constructor creates each instance
 * once, with a camel-case name and ordinal 0, 1 or 2. values returns a copy of the shared array so
 * callers cannot change its order, and valueOf looks up by that constructor name, not by the C#
 * field name.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

namespace synobex.xbrl.validator.dao.Modes
{
	[Serializable]
	[SourceFile(null)]
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Enum | Modifiers.Super)]
	public sealed class AssertionKind : java.lang.Enum
	{
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static AssertionKind ValueAssertion;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static AssertionKind ExistenceAssertion;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static AssertionKind ConsistencyAssertion;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static AssertionKind[] allValues;

		/// <summary>
		/// The body is empty, but calling it still runs the static constructor first, which creates
		/// the three instances.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private AssertionKind(string name, int ordinal)
			: base(name, ordinal)
		{
		}

		static AssertionKind()
		{
			ValueAssertion = new AssertionKind("valueAssertion", 0);
			ExistenceAssertion = new AssertionKind("existenceAssertion", 1);
			ConsistencyAssertion = new AssertionKind("consistencyAssertion", 2);
			allValues = new AssertionKind[] { ValueAssertion, ExistenceAssertion, ConsistencyAssertion };
		}

		public static AssertionKind[] values()
		{
			return (AssertionKind[])allValues.Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AssertionKind valueOf(string name)
		{
			return (AssertionKind)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<AssertionKind>.Value, name);
		}
	}
}
