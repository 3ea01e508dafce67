/*
 * Label resource built on LinkResource that adds a QName name, an xml:lang string and an items
 * list. It keeps its own prefix, schemaLocation, id, value and text fields for the get/set
 * overrides. SetSequence and the NamespaceUri pair write the inherited sequence and text fields,
 * so they share storage with LinkResource's Line and NamespaceUri.
 */
using System;
using System.Runtime.Serialization;

namespace synobex.xbrl.validator.dao.LinkbaseResources
{
	[global::System.Serializable]
	[global::IKVM.Attributes.SourceFile(null)]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink"
	})]
	public class LabelResource : LinkResource, global::synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink
	{
		// Because the field is protected internal, subclasses and code in the same assembly can
		// change the list without calling GetItems.
		protected internal global::java.util.List items;

		private global::javax.xml.@namespace.QName name;

		private string xmlLang;

		private string prefix;

		private string schemaLocation;

		private string id;

		private string value;

		private string textValue;

		// Only items is created here; every string and the name start null.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LabelResource()
		{
			items = new global::java.util.ArrayList();
		}

		public virtual void SetName(global::javax.xml.@namespace.QName qName)
		{
			name = qName;
		}

		public virtual void SetXmlLang(string str)
		{
			xmlLang = str;
		}

		// Returns the list itself, so changes made by a caller are visible through this object.
		public virtual global::java.util.List GetItems()
		{
			return items;
		}

		public override string Prefix()
		{
			return prefix;
		}

		public override void Prefix(string str)
		{
			prefix = str;
		}

		public override string SchemaLocation()
		{
			return schemaLocation;
		}

		public override void SchemaLocation(string str)
		{
			schemaLocation = str;
		}

		// Uses its own id field in place of the base mapping of Id onto role.
		public override string Id()
		{
			return id;
		}

		public override void Id(string str)
		{
			id = str;
		}

		public override string Value()
		{
			return value;
		}

		public override void Value(string str)
		{
			value = str;
		}

		// TextValue is distinct from the inherited text field that NamespaceUri holds.
		public override string Text()
		{
			return textValue;
		}

		public override void Text(string str)
		{
			textValue = str;
		}

		public virtual void SetSequence(int number)
		{
			sequence = number;
		}

		public override string NamespaceUri()
		{
			return text;
		}

		public override void NamespaceUri(string str)
		{
			text = str;
		}

		[global::IKVM.Attributes.HideFromJava]
		protected LabelResource(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
		{
		}
	}
}
