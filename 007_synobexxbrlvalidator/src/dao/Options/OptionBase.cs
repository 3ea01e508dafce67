using System;
using System.Runtime.Serialization;
using ikvm.@internal;

namespace synobex.xbrl.validator.dao.Options
{
	/// <summary>
	/// Base of the option classes; a subclass that keeps a flag overrides SetFlag.
	/// </summary>
	[Serializable]
	public class OptionBase : java.lang.Object
	{
		public OptionBase()
		{
		}

		protected OptionBase(SerializationInfo info, StreamingContext context)
		{
			Serialization.readObject(this, info);
		}

		public virtual void SetFlag(bool flag)
		{
		}
	}
}
