/*
 * Holds one element declaration from a schema: namespace, local name, type name, QName, default
 * value and nillable flag, plus the shared string fields behind the overridden getters. Each part
 * has its own setter and none is derived from another, so setting the local name or namespace
 * leaves qualifiedName as it was. There are two namespace fields: NamespaceUri2 fills this class's
 * namespaceUri, while the overridden NamespaceUri pair uses the inherited prefix.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using synobex.xbrl.validator.dao.LinkbaseParts;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao.Declarations
{
	/// <summary>
	/// Element declaration from a taxonomy schema.
	/// </summary>
	[Serializable]
	[Implements(new string[]
	{
		"synobex.xbrl.validator.dao.LinkbaseParts.BaseModel",
		"synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink"
	})]
	public class ElementDeclaration : RecordBase, ElementValueSink, BaseModel
	{
		// Set through NamespaceUri2, not through the NamespaceUri override.
		protected internal string namespaceUri;

		protected internal string localName;

		// Kept as a plain string; nothing here resolves it against a schema or turns it into a
		// QName.
		protected internal string typeName;

		// Set apart from namespaceUri and localName, and the class does not keep the three in
		// step.
		protected internal javax.xml.@namespace.QName qualifiedName;

		protected internal string defaultValue;

		protected internal bool isNillable;

		private bool reservedFlag;

		private string declaredPrefix;

		private string schemaLocation;

		private string id;

		private string value;

		private string text;

		private bool reservedFlag2;

		private string reservedText;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ElementDeclaration()
		{
			// Elements are not nillable unless a caller changes isNillable.
			this.isNillable = false;
			this.reservedFlag = false;
			this.reservedFlag2 = false;
			this.reservedText = null;
		}

		public virtual void NamespaceUri2(string value)
		{
			this.namespaceUri = value;
		}

		public virtual void LocalName(string value)
		{
			this.localName = value;
		}

		public virtual void TypeName(string value)
		{
			this.typeName = value;
		}

		public virtual void QualifiedName(javax.xml.@namespace.QName value)
		{
			this.qualifiedName = value;
		}

		public virtual void Ordinal(int value)
		{
			this.ordinal = value;
		}

		// Reads the inherited prefix field, not namespaceUri. The two namespace setters therefore
		// store to different fields.
		public override string NamespaceUri()
		{
			return this.prefix;
		}

		// Writes RecordBase.prefix; the declared prefix lives in declaredPrefix.
		public override void NamespaceUri(string value)
		{
			this.prefix = value;
		}

		public virtual void Identifier(string value)
		{
			// identifier is the only input to the inherited hashCode. A null identifier gives 31,
			// and "a" gives 31 + 97 = 128 from Java's string hash. Change it only before the
			// object goes into a hash-based collection.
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

		public virtual void DefaultValue(string value)
		{
			// Stored as the raw string, and it is not checked against typeName.
			this.defaultValue = value;
		}

		[HideFromJava]
		protected ElementDeclaration(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
