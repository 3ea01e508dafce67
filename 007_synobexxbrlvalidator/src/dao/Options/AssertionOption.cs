/*
 * An OptionBase variant that carries an existence-required flag and its own flag, both written
 * through setters. Its protected constructor passes serialization data on to OptionBase.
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
	public class AssertionOption : OptionBase, java.io.Serializable.__Interface
	{
		private bool existenceRequired;

		private bool flag;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AssertionOption()
		{
		}

		public virtual void SetExistenceRequired(bool flag)
		{
			existenceRequired = flag;
		}

		// Stores the value in this class's own private flag field.
		public override void SetFlag(bool flag)
		{
			this.flag = flag;
		}

		[HideFromJava]
		protected AssertionOption(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
