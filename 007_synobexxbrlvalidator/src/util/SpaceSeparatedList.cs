/*
 * Holds a list type whose text form is its elements joined by spaces, an operator-word expander
 * built on it, and the fixed set of byte order marks that BomInputStream detects.
 * ExpandOperatorWords splits its input on whitespace into a SpaceSeparatedList, swaps the tokens
 * eq, lt, le, gt, ge and ne for their symbols in place, and returns the list's text. ByteOrderMark
 * builds its six instances once in its static constructor, and each carries the bytes that
 * BomInputStream compares and skips.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
namespace synobex.xbrl.validator.util
{
	[System.Serializable]
	[Modifiers(Modifiers.Super)]
	[SourceFile(null)]
	internal sealed class SpaceSeparatedList : java.util.ArrayList
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Each element is followed by one space, so the result has a trailing space and an
			// empty list gives "". ["a","=","b"] becomes "a = b ".
			string text = global::java.lang.String.newhelper();
			global::java.util.Iterator it = iterator();
			while (it.hasNext())
			{
				string str = (string)it.next();
				text = new java.lang.StringBuilder(global::java.lang.String.valueOf(text)).append(str).append(" ").toString();
			}
			return text;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SpaceSeparatedList()
		{
		}

		[HideFromJava]
		protected SpaceSeparatedList(System.Runtime.Serialization.SerializationInfo A_0, System.Runtime.Serialization.StreamingContext A_1) : base(A_0, A_1)
		{
		}
	}
	[SourceFile(null)]
	public class OperatorModifier : global::java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ExpandOperatorWords(string str)
		{
			java.util.List list = new SpaceSeparatedList();
			// StringTokenizer with default delimiters splits on runs of whitespace, so repeated
			// spaces vanish and no empty tokens appear.
			for (java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(str); stringTokenizer.hasMoreTokens(); list.add(stringTokenizer.nextToken()))
			{
			}
			for (int i = 0; i < list.size(); i++)
			{
				// Only whole tokens that match exactly in lowercase are replaced, so "EQ" and
				// "eq," are left alone. Example: "x  ge y" becomes "x >= y ".
				if (global::java.lang.String.instancehelper_equals((string)list.get(i), "eq"))
				{
					// Inserting at i and then removing i+1 replaces the token in place, keeping
					// the list size and the loop index valid.
					list.add(i, "=");
					list.remove(i + 1);
				}
				else if (global::java.lang.String.instancehelper_equals((string)list.get(i), "lt"))
				{
					list.add(i, "<");
					list.remove(i + 1);
				}
				else if (global::java.lang.String.instancehelper_equals((string)list.get(i), "le"))
				{
					list.add(i, "<=");
					list.remove(i + 1);
				}
				else if (global::java.lang.String.instancehelper_equals((string)list.get(i), "gt"))
				{
					list.add(i, ">");
					list.remove(i + 1);
				}
				else if (global::java.lang.String.instancehelper_equals((string)list.get(i), "ge"))
				{
					list.add(i, ">=");
					list.remove(i + 1);
				}
				else if (global::java.lang.String.instancehelper_equals((string)list.get(i), "ne"))
				{
					list.add(i, "!=");
					list.remove(i + 1);
				}
			}
			// Dispatches to SpaceSeparatedList.toString, which gives the space-joined form with
			// its trailing space.
			return global::java.lang.Object.instancehelper_toString(list);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void main(string[] strarr)
		{
			// Prints the expansion of a sample with no operator words, so the output is its tokens
			// joined by single spaces.
			java.lang.System.@out.println(synobex.xbrl.validator.util.OperatorModifier.ExpandOperatorWords("sadwv  waer3 serad "));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OperatorModifier()
		{
		}
	}
	[SourceFile(null)]
	public sealed class ByteOrderMark : global::java.lang.Object
	{
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static synobex.xbrl.validator.util.ByteOrderMark None;
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static synobex.xbrl.validator.util.ByteOrderMark Utf8;
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static synobex.xbrl.validator.util.ByteOrderMark Utf16Le;
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static synobex.xbrl.validator.util.ByteOrderMark Utf16Be;
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static synobex.xbrl.validator.util.ByteOrderMark Utf32Le;
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static synobex.xbrl.validator.util.ByteOrderMark Utf32Be;
		
		[Modifiers(Modifiers.Final)]
		internal byte[] Bytes;
		
		[Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		internal static bool AssertionsDisabled;
		
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string description;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeByteOrderMarks()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ByteOrderMark(byte[] bOM, string description)
		{
			if (!AssertionsDisabled && bOM == null)
			{
				throw new global::java.lang.AssertionError((object)"invalid BOM: null is not allowed");
			}
			if (!AssertionsDisabled && description == null)
			{
				throw new global::java.lang.AssertionError((object)"invalid description: null is not allowed");
			}
			if (!AssertionsDisabled && global::java.lang.String.instancehelper_length(description) == 0)
			{
				throw new global::java.lang.AssertionError((object)"invalid description: empty string is not allowed");
			}
			this.Bytes = bOM;
			this.description = description;
		}
		
		static ByteOrderMark()
		{
			// Assigned before any instance is built so the constructor's null and empty checks
			// already follow the assertion status.
			AssertionsDisabled = !global::ikvm.@internal.ClassLiteral<BomInputStream>.Value.desiredAssertionStatus();
			// None has zero bytes, so skipping it moves the stream by nothing.
			None = new ByteOrderMark(new byte[0], "NONE");
			Utf8 = new ByteOrderMark(new byte[] { 239, 187, 191 }, "UTF-8");
			Utf16Le = new ByteOrderMark(new byte[] { 255, 254 }, "UTF-16 little-endian");
			Utf16Be = new ByteOrderMark(new byte[] { 254, 255 }, "UTF-16 big-endian");
			Utf32Le = new ByteOrderMark(new byte[] { 255, 254, 0, 0 }, "UTF-32 little-endian");
			Utf32Be = new ByteOrderMark(new byte[] { 0, 0, 254, 255 }, "UTF-32 big-endian");
		}
		
		public sealed override string toString()
		{
			// Returns the readable name given at construction.
			return this.description;
		}
	}
}
