/*
 * An OptionBase subclass that adds no state or behaviour; each of its two constructors only defers
 * to OptionBase, the second one during deserialization.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using IKVM.Attributes;

namespace synobex.xbrl.validator.dao.Options
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	[SourceFile(null)]
	public class DefaultOption : OptionBase, java.io.Serializable.__Interface
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultOption()
		{
		}

		[HideFromJava]
		protected DefaultOption(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
