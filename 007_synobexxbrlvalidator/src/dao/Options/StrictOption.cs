/*
 * An OptionBase subclass with its own flag and a note string, both written through setters and
 * with no getters here. Its protected constructor hands serialization data on to OptionBase.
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
	public class StrictOption : OptionBase, java.io.Serializable.__Interface
	{
		private bool flag;

		private string note;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StrictOption()
		{
		}

		public override void SetFlag(bool flag)
		{
			this.flag = flag;
		}

		public virtual void SetNote(string note)
		{
			this.note = note;
		}

		[HideFromJava]
		protected StrictOption(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
