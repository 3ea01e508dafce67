/*
 * Holds a model group declaration: namespace, local name, documentation and annotation strings,
 * plus the shared RecordBase fields and the string fields behind the overridden getters. Setters
 * fill the fields and overwrite them with no checks. The class-specific fields have no getters, so
 * readers use the fields directly. NamespaceUri7 and the overridden NamespaceUri write different
 * fields, so a value set through either one is not seen through the other.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using synobex.xbrl.validator.dao.LinkbaseParts;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao.Declarations
{
	/// <summary>
	/// Group declaration with name parts, documentation and annotation text.
	/// </summary>
	[Serializable]
	[Implements(new string[]
	{
		"synobex.xbrl.validator.dao.LinkbaseParts.BaseModel",
		"synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink"
	})]
	public class GroupDeclaration : RecordBase, ElementValueSink, BaseModel
	{
		protected internal string namespaceUri;

		protected internal string localName;

		// Documentation and annotation are kept as separate strings, and setting one leaves the
		// other as it was.
		protected internal string documentation;

		protected internal string annotation;

		private bool reservedFlag;

		private bool reservedFlag2;

		private string declaredPrefix;

		private string schemaLocation;

		private string id;

		private string value;

		private string text;

		private bool reservedFlag3;

		private string reservedText;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GroupDeclaration()
		{
			this.reservedFlag = false;
			this.reservedFlag2 = false;
			this.reservedFlag3 = false;
			this.reservedText = null;
		}

		// Sets namespaceUri. NamespaceUri(string) writes the inherited prefix field instead.
		public virtual void NamespaceUri7(string value)
		{
			this.namespaceUri = value;
		}

		public virtual void LocalName(string value)
		{
			this.localName = value;
		}

		public virtual void Documentation(string value)
		{
			this.documentation = value;
		}

		public virtual void Annotation(string value)
		{
			this.annotation = value;
		}

		public virtual void Ordinal(int value)
		{
			// The ordinal takes any int and does not enter the inherited hash.
			this.ordinal = value;
		}

		// Returns the inherited prefix field.
		public override string NamespaceUri()
		{
			return this.prefix;
		}

		public override void NamespaceUri(string value)
		{
			this.prefix = value;
		}

		public virtual void Identifier(string value)
		{
			// Sets the identifier that alone drives RecordBase.hashCode; a null identifier hashes
			// to 31.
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

		// Only forwards to RecordBase; this constructor assigns none of the group's own fields.
		[HideFromJava]
		protected GroupDeclaration(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
