/*
 * Compares and matches strings by Unicode code point, with no locale or case folding. A single
 * shared instance is created in the static constructor and returned by getInstance. compareCS
 * decodes surrogate pairs so that characters outside the Basic Multilingual Plane order by their
 * code point. The substring operations use plain String searches, and serialization goes through
 * the runtime's writeObject and readObject helpers.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
namespace net.sf.saxon.sort
{
	[System.Serializable]
	public class CodepointCollator : global::java.lang.Object, global::java.io.Serializable.__Interface, System.Runtime.Serialization.ISerializable, StringCollator, SubstringMatcher
	{
		/// <summary>
		/// Shared instance created by the static constructor; getInstance always returns this
		/// object.
		/// </summary>
		private static CodepointCollator theInstance;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeStatics()
		{
		}
		
		public static CodepointCollator getInstance()
		{
			return theInstance;
		}
		
		[LineNumberTable(new byte[]
			{
				159, 
				133, 
				182, 
				117, 
				117, 
				99, 
				131, 
				105, 
				105, 
				130, 
				162, 
				105, 
				194, 
				127, 
				2, 
				120, 
				159, 
				29, 
				127, 
				2, 
				120, 
				159, 
				29, 
				103, 
				103, 
				131
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int compareCS(global::java.lang.CharSequence a, global::java.lang.CharSequence b)
		{
			int alen = a.length();
			int blen = b.length();
			int i = 0;
			int j = 0;
			while (true)
			{
				if (i == alen)
				{
					return (j == blen) ? 0 : (-1);
				}
				if (j == blen)
				{
					return 1;
				}
				int nexta = a.charAt(i++);
				// A high surrogate is combined with the following unit into one code point.
				// Example: U+FFFF against the pair D800 DC00 gives 65535 against (0*1024 + 0 +
				// 65536) = 65536, so c = -1. A plain UTF-16 unit comparison would have put the
				// pair first.
				if (nexta >= 55296 && nexta <= 56319)
				{
					nexta = (nexta - 55296) * 1024 + (a.charAt(i++) - 56320) + 65536;
				}
				int nextb = b.charAt(j++);
				if (nextb >= 55296 && nextb <= 56319)
				{
					nextb = (nextb - 55296) * 1024 + (b.charAt(j++) - 56320) + 65536;
				}
				int c = nexta - nextb;
				if (c != 0)
				{
					return c;
				}
			}
		}
		
		[LineNumberTable(28)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int compareStrings(string a, string b)
		{
			return compareCS(global::java.lang.CharSequence.Cast(a), global::java.lang.CharSequence.Cast(b));
		}
		
		[LineNumberTable(83)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool comparesEqual(string s1, string s2)
		{
			// Equality is exact string equality, which for code-point comparison is the same as
			// compareStrings returning 0.
			return global::java.lang.String.instancehelper_equals(s1, s2);
		}
		
		[LineNumberTable(96)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool contains(string s1, string s2)
		{
			return global::java.lang.String.instancehelper_indexOf(s1, s2) >= 0;
		}
		
		[LineNumberTable(109)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool endsWith(string s1, string s2)
		{
			return global::java.lang.String.instancehelper_endsWith(s1, s2);
		}
		
		[LineNumberTable(122)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool startsWith(string s1, string s2)
		{
			return global::java.lang.String.instancehelper_startsWith(s1, s2);
		}
		
		[LineNumberTable(new byte[]
			{
				85, 
				104, 
				103, 
				134
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string substringAfter(string s1, string s2)
		{
			// If s2 does not occur, the result is "" and not null. Otherwise it is the text after
			// the first occurrence: "abcabc" after "b" gives "cabc".
			int num = global::java.lang.String.instancehelper_indexOf(s1, s2);
			if (num < 0)
			{
				return "";
			}
			return global::java.lang.String.instancehelper_substring(s1, num + global::java.lang.String.instancehelper_length(s2));
		}
		
		[LineNumberTable(new byte[]
			{
				102, 
				104, 
				103, 
				134
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string substringBefore(string s1, string s2)
		{
			// If s2 does not occur, the result is ""; otherwise it is the text before the first
			// occurrence, so "abcabc" before "c" gives "ab".
			int num = global::java.lang.String.instancehelper_indexOf(s1, s2);
			if (num < 0)
			{
				return "";
			}
			return global::java.lang.String.instancehelper_substring(s1, 0, num);
		}
		
		public virtual object getCollationKey(string s)
		{
			// The string itself serves as its collation key.
			return s;
		}
		
		[LineNumberTable(12)]
		static CodepointCollator()
		{
			theInstance = new CodepointCollator();
		}
		
		[LineNumberTable(10)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CodepointCollator()
		{
		}
		
		public static implicit operator global::java.io.Serializable(CodepointCollator A_0)
		{
			return global::java.io.Serializable.Cast(A_0);
		}
		
		[HideFromJava]
		protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}
		
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo p0, System.Runtime.Serialization.StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}
		
		[HideFromJava]
		protected CodepointCollator(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
