/*
 * Holds one schema annotation as plain fields on a RecordBase, filled by setters and read back
 * through the overridden getters of the sink and model interfaces. Each setter overwrites its
 * field with the reference given and makes no checks, so null is stored as is and the last call
 * wins; no call order is needed. The namespace pair reads and writes the inherited prefix field,
 * while Prefix keeps its own declaredPrefix, so the two never mirror each other.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using synobex.xbrl.validator.dao.LinkbaseParts;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao.Declarations
{
	/// <summary>
	/// Annotation declaration holding appInfo text and a mixed flag, which starts false.
	/// </summary>
	[Serializable]
	[Implements(new string[]
	{
		"synobex.xbrl.validator.dao.LinkbaseParts.BaseModel",
		"synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink"
	})]
	public class AnnotationDeclaration : RecordBase, ElementValueSink, BaseModel
	{
		// Written only by AppInfo and no getter returns it, so subclasses or code in the same
		// assembly read the field directly.
		protected internal string appInfo;

		protected internal bool isMixed;

		private bool reservedFlag;

		private string declaredPrefix;

		private string schemaLocation;

		private string id;

		private string value;

		private string text;

		private bool reservedFlag2;

		private string reservedText;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AnnotationDeclaration()
		{
			this.isMixed = false;
			this.reservedFlag = false;
			this.reservedFlag2 = false;
			this.reservedText = null;
		}

		public virtual void AppInfo(string value)
		{
			this.appInfo = value;
		}

		public virtual void Ordinal(int value)
		{
			this.ordinal = value;
		}

		// Returns the inherited prefix field.
		public override string NamespaceUri()
		{
			return this.prefix;
		}

		// Stores into RecordBase.prefix, which is a different field from declaredPrefix.
		public override void NamespaceUri(string value)
		{
			this.prefix = value;
		}

		public virtual void Identifier(string value)
		{
			// identifier is the only input to the inherited hashCode, so changing it changes the
			// hash; a null identifier gives 31.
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
		protected AnnotationDeclaration(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
