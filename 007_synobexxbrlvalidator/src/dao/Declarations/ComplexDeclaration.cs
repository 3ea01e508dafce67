/*
 * Holds a declaration with a namespace URI, a local name, a content model, a mixed flag and an
 * ordered list of child objects, all filled through setters by the code that builds it. Like
 * AttributeDeclaration it extends RecordBase, so hashing rests only on the inherited identifier
 * set via Identifier. Two namespace values are kept apart: NamespaceUri3 sets this class's own
 * namespaceUri field, while the overridden NamespaceUri accessors use the inherited prefix field.
 * Prefix has its own declaredPrefix field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using synobex.xbrl.validator.dao.LinkbaseParts;
using IKVM.Attributes;
using java.util;

namespace synobex.xbrl.validator.dao.Declarations
{
	[Serializable]
	[Implements(new string[]
	{
		"synobex.xbrl.validator.dao.LinkbaseParts.BaseModel",
		"synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink"
	})]
	public class ComplexDeclaration : RecordBase, ElementValueSink, BaseModel
	{
		internal List children;

		protected internal string namespaceUri;

		protected internal string localName;

		protected internal string contentModel;

		protected internal bool isMixed;

		private string reservedText;

		private bool reservedFlag;

		private bool reservedFlag2;

		private string declaredPrefix;

		private string schemaLocation;

		private string id;

		private string value;

		private string text;

		private bool reservedFlag3;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ComplexDeclaration()
		{
			// The child list is created here so Children never returns null, and the getter hands
			// out this same list, so callers add children to it directly.
			this.children = new ArrayList();
			this.reservedText = null;
			this.reservedFlag = false;
			this.reservedFlag2 = false;
			this.reservedFlag3 = false;
		}

		public virtual void NamespaceUri3(string value)
		{
			this.namespaceUri = value;
		}

		public virtual void LocalName(string value)
		{
			this.localName = value;
		}

		public virtual List Children
		{
			get { return this.children; }
		}

		public virtual void ContentModel(string value)
		{
			this.contentModel = value;
		}

		public virtual void Mixed(bool value)
		{
			int num = value ? 1 : 0;
			// Converting through an int leaves the stored flag equal to the argument.
			this.isMixed = (num != 0);
		}

		public virtual void Ordinal(int value)
		{
			this.ordinal = value;
		}

		public override string NamespaceUri()
		{
			// Returns the inherited prefix field, the same one the setter below writes, and not
			// the namespaceUri field set by NamespaceUri3.
			return this.prefix;
		}

		public override void NamespaceUri(string value)
		{
			this.prefix = value;
		}

		public virtual void Identifier(string value)
		{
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
		protected ComplexDeclaration(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
