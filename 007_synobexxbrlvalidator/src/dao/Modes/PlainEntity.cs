/*
 * Adds a key, a note and a required flag to EntityBase. The key and note are write-only
 * properties, and all three start as null or false.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao.Modes
{
	[Serializable]
	public class PlainEntity : EntityBase
	{
		private string key;

		private string note;

		private bool required;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PlainEntity()
		{
			this.key = null;
			this.note = null;
			this.required = false;
		}

		public virtual string Key3
		{
			set { this.key = value; }
		}

		public virtual void Required(bool value)
		{
			int num = value ? 1 : 0;
			// The int round trip stores the argument unchanged.
			this.required = (num != 0);
		}

		public virtual string Note
		{
			set { this.note = value; }
		}

		[HideFromJava]
		protected PlainEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
