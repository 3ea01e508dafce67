/*
 * Abstract base for the entity classes in this namespace that implements the ConceptRef accessor
 * pairs over private fields. These cover prefix, schema location, id, text, value, line, namespace
 * URI and href. It also marks the type as an ElementValueSink. Subclasses add only their own key
 * and flag fields and inherit this storage.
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
		"synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink"
	})]
	public abstract class EntityBase : ConceptRef, ElementValueSink
	{
		private string href;

		private string namespaceUri;

		private int line;

		private string prefix;

		private string schemaLocation;

		private string id;

		private string text;

		private string value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EntityBase()
		{
			// Five text fields start as empty strings so their getters return "" instead of null
			// before any setter runs. Href and namespaceUri are left null and line stays 0, so
			// callers must handle null for those two.
			this.prefix = "";
			this.schemaLocation = "";
			this.id = "";
			this.text = "";
			this.value = "";
		}

		public override string Prefix()
		{
			return this.prefix;
		}

		public override void Prefix(string value)
		{
			this.prefix = value;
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

		public override string Text()
		{
			return this.text;
		}

		public override void Text(string value)
		{
			this.text = value;
		}

		public override string Value()
		{
			return this.value;
		}

		public override void Value(string value)
		{
			this.value = value;
		}

		public override void Line(int value)
		{
			this.line = value;
		}

		public override int Line()
		{
			return this.line;
		}

		public override void NamespaceUri(string value)
		{
			this.namespaceUri = value;
		}

		public override string NamespaceUri()
		{
			return this.namespaceUri;
		}

		public override void Href(string value)
		{
			this.href = value;
		}

		public override string Href()
		{
			return this.href;
		}

		[HideFromJava]
		protected EntityBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
