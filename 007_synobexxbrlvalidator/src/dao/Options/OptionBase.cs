using System;
using System.Runtime.Serialization;

namespace synobex.xbrl.validator.dao.Options
{
	/// <summary>
	/// Base of the option classes: a formula arc (variable arc, variable-filter arc, ...) that
	/// LinkBaseModel reads like any Arc2; a subclass that keeps a flag overrides SetFlag.
	/// </summary>
	[Serializable]
	public class OptionBase : Arc2
	{
		public OptionBase()
		{
		}

		protected OptionBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public virtual void SetFlag(bool flag)
		{
		}
	}
}
