/*
 * Defines a two-constant Java-style enum on java.lang.Enum, with the names "aspectModel" and
 * "implicitFiltering" and the ordinals 0 and 1. The static constructor creates both constants and
 * records them in the private `all` array. values() returns a copy of that array, and valueOf
 * turns an exact name back into the shared constant.
 */
using System;

namespace synobex.xbrl.validator.dao.LinkbaseParts
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::IKVM.Attributes.SourceFile(null)]
	public sealed class FilterMode : global::java.lang.Enum
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode AspectModel;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode ImplicitFiltering;

		/// <summary>
		/// Private, so that only values() exposes it, and only as a copy.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode[] all;

		/// <summary>
		/// AspectModel is 0 and ImplicitFiltering is 1, equal to the Java ordinals, so converting
		/// an ordinal to this enum gives the matching member.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			AspectModel,
			ImplicitFiltering
		}

		/// <summary>
		/// An empty method; its only effect is that calling it forces the static constructor to run
		/// first.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void MarkInitialized()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private FilterMode(string text, int value) : base(text, value)
		{
			// This only keeps the instance reachable until the end of the constructor.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Constants are built in declaration order with ordinals 0 and 1. The order in `all` must
		/// match those ordinals, since values() returns that array.
		/// </summary>
		static FilterMode()
		{
			// These lowercase names are the names that valueOf matches, not the C# field names.
			AspectModel = new global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode("aspectModel", 0);
			// ImplicitFiltering gets ordinal 1, so it compares as greater than AspectModel under
			// java.lang.Enum ordering.
			ImplicitFiltering = new global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode("implicitFiltering", 1);
			all = new global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode[]
			{
				AspectModel,
				ImplicitFiltering
			};
		}

		/// <summary>
		/// Each call allocates a new two-element array, so callers may change it without affecting
		/// `all`.
		/// </summary>
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode[] values()
		{
			global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode[] array = (global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode[])all.Clone();
			return array;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode valueOf(string text)
		{
			// Matching is by exact name: "implicitFiltering" succeeds, "ImplicitFiltering" throws
			// IllegalArgumentException, and a null name throws NullPointerException.
			return (global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.dao.LinkbaseParts.FilterMode>.Value, text);
		}
	}
}
