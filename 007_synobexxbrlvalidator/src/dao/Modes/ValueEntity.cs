/*
 * Mirrors ReferenceEntity, except that the string routed from ArcOptionsTarget.AspectModel is
 * stored as hint through Hint, while ImplicitFiltering still goes to Required. The key is
 * write-only through Key4, key and hint start null, and an implicit conversion lets the entity
 * pass as java.io.Serializable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using synobex.xbrl.validator.dao.LinkbaseParts;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao.Modes
{
	[Serializable]
	[Implements(new string[]
	{
		"synobex.xbrl.validator.dao.LinkbaseParts.ArcOptionsTarget",
		"java.io.Serializable"
	})]
	public class ValueEntity : EntityBase, java.io.Serializable.__Interface, ArcOptionsTarget
	{
		private string key;

		private string hint;

		private bool required;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValueEntity()
		{
			this.key = null;
			this.hint = null;
		}

		public virtual string Key4
		{
			set { this.key = value; }
		}

		public virtual void Hint(string value)
		{
			this.hint = value;
		}

		void ArcOptionsTarget.AspectModel(string value)
		{
			Hint(value);
		}

		// Reached only through an ArcOptionsTarget reference; the virtual Required call lets a
		// subclass override see it.
		void ArcOptionsTarget.ImplicitFiltering(bool value)
		{
			Required(value);
		}

		public virtual void Required(bool value)
		{
			int num = value ? 1 : 0;
			this.required = (num != 0);
		}

		public static implicit operator java.io.Serializable(ValueEntity entity)
		{
			java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = entity;
			return result;
		}

		[HideFromJava]
		protected ValueEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
