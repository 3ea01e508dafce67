/*
 * Defines a Java-style enum on java.lang.Enum whose five constants are named "type", "label",
 * "title", "role" and "id". The static constructor builds each constant once with its ordinal and
 * then lists them in the private `all` array. values() returns a copy of that array, and valueOf
 * maps an exact name to the matching shared constant. The nested __Enum repeats the same order as
 * a plain .NET enum.
 */
using System;

namespace synobex.xbrl.validator.dao.LinkbaseParts
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::IKVM.Attributes.SourceFile(null)]
	public sealed class ResourceAttribute : global::java.lang.Enum
	{
		/// <summary>
		/// Each constant is built only once, so references can be compared with == or equals to
		/// test for a given attribute.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute Type;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute Label;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute Title;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute Role;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute Id;

		/// <summary>
		/// Holds the five constants from Type to Id; only values() reads it, and only to copy it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute[] all;

		/// <summary>
		/// Type is 0 through Id at 4, so each member's integer equals the ordinal of the constant
		/// with the same name.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			Type,
			Label,
			Title,
			Role,
			Id
		}

		/// <summary>
		/// The body is empty; a call only ensures that the static constructor has run before it
		/// returns.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void MarkInitialized()
		{
		}

		/// <summary>
		/// Hands the name and ordinal to java.lang.Enum, which returns them from name() and
		/// ordinal(); the static constructor is its only caller.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ResourceAttribute(string text, int value) : base(text, value)
		{
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Ordinals run from 0 for "type" to 4 for "id". Code that stores or compares ordinals
		/// depends on this order.
		/// </summary>
		static ResourceAttribute()
		{
			// This constant and ArcAttribute.Type both use the name "type", but they belong to
			// different classes, so they are never equal to each other.
			Type = new global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute("type", 0);
			Label = new global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute("label", 1);
			Title = new global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute("title", 2);
			Role = new global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute("role", 3);
			Id = new global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute("id", 4);
			// The order must stay the same as the ordinals, because values() exposes this array's
			// order.
			all = new global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute[]
			{
				Type,
				Label,
				Title,
				Role,
				Id
			};
		}

		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute[] values()
		{
			// A shallow clone: the array is new on each call, but its elements are the same shared
			// constants.
			global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute[] array = (global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute[])all.Clone();
			return array;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute valueOf(string text)
		{
			// Case-sensitive exact match through java.lang.Enum.valueOf: "label" returns Label,
			// "Label" throws IllegalArgumentException, and null throws NullPointerException.
			return (global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.dao.LinkbaseParts.ResourceAttribute>.Value, text);
		}
	}
}
