/*
 * An OptionBase subclass whose SetFlag override keeps the value in its own private field. Its
 * protected constructor hands serialization data on to OptionBase.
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
	public class RadiusOption : OptionBase, java.io.Serializable.__Interface
	{
		private bool flag;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RadiusOption()
		{
		}

		public override void SetFlag(bool flag)
		{
			this.flag = flag;
		}

		[HideFromJava]
		protected RadiusOption(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
