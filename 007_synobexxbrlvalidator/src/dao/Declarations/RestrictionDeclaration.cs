/*
 * Holds a schema restriction as the shared RecordBase fields plus the string fields behind the
 * overridden getters of the sink and model interfaces. Each setter overwrites one field with the
 * reference given and makes no checks, so null is kept and the last call wins.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using synobex.xbrl.validator.dao.LinkbaseParts;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao.Declarations
{
	/// <summary>
	/// Restriction declaration. It adds no fields of its own beyond the shared sink fields.
	/// </summary>
	[Serializable]
	[Implements(new string[]
	{
		"synobex.xbrl.validator.dao.LinkbaseParts.BaseModel",
		"synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink"
	})]
	public class RestrictionDeclaration : RecordBase, ElementValueSink, BaseModel
	{
		private bool reservedFlag;

		private bool reservedFlag2;

		private bool reservedFlag3;

		private string declaredPrefix;

		private string schemaLocation;

		// id is kept apart from the inherited identifier. Id(string) does not change the hash, but
		// Identifier(string) does.
		private string id;

		private string value;

		private string text;

		// The three flags start false, the same as their default, and no string field is set here,
		// so every getter returns null until a setter runs.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RestrictionDeclaration()
		{
			this.reservedFlag = false;
			this.reservedFlag2 = false;
			this.reservedFlag3 = false;
		}

		public virtual void Ordinal(int value)
		{
			this.ordinal = value;
		}

		// Returns the inherited prefix field as the namespace.
		public override string NamespaceUri()
		{
			return this.prefix;
		}

		// Writes RecordBase.prefix, which differs from declaredPrefix.
		public override void NamespaceUri(string value)
		{
			this.prefix = value;
		}

		public virtual void Identifier(string value)
		{
			// With identifier "a" the inherited hashCode is 31 + 97 = 128, and with null it is 31.
			this.identifier = value;
		}

		public override string Prefix()
		{
			return this.declaredPrefix;
		}

		public override void Prefix(string value)
		{
			this.declaredPrefix = value;
		}

		public override string SchemaLocation()
		{
			return this.schemaLocation;
		}

		public override void SchemaLocation(string value)
		{
			this.schemaLocation = value;
		}

		public override string Id()
		{
			return this.id;
		}

		public override void Id(string value)
		{
			this.id = value;
		}

		public override string Value()
		{
			return this.value;
		}

		public override void Value(string value)
		{
			this.value = value;
		}

		public override string Text()
		{
			return this.text;
		}

		public override void Text(string value)
		{
			this.text = value;
		}

		[HideFromJava]
		protected RestrictionDeclaration(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
