/*
 * Title resource on LinkResource with a lang string, a visible flag, and its own prefix,
 * schemaLocation, id, value and text fields. SetSequence and NamespaceUri write inherited fields.
 * None of the strings has a default, so each getter returns null until it is set.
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
	public class TitleResource : LinkResource, global::synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink
	{
		private string lang;

		private bool visible;

		private string prefix;

		private string schemaLocation;

		private string id;

		private string value;

		private string textValue;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TitleResource()
		{
		}

		public virtual void SetLang(string str)
		{
			lang = str;
		}

		// State maps to 1 or 0 and back, so visible equals state; it stays false until this is
		// called.
		public virtual void SetVisible(bool state)
		{
			int num = (!state) ? 0 : 1;
			visible = ((num != 0) ? true : false);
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

		// Uses its own id field, so the role field in LinkResource is left alone.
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

		// TextValue is separate from the inherited text field that NamespaceUri reads.
		public override string Text()
		{
			return textValue;
		}

		public override void Text(string str)
		{
			textValue = str;
		}

		// SetSequence(2) makes Line() return 2, since both use the inherited sequence field.
		public virtual void SetSequence(int number)
		{
			sequence = number;
		}

		// Behaves the same as the base override, reading the inherited text field.
		public override string NamespaceUri()
		{
			return text;
		}

		public override void NamespaceUri(string str)
		{
			text = str;
		}

		[global::IKVM.Attributes.HideFromJava]
		protected TitleResource(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
		{
		}
	}
}
