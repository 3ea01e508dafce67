/*
 * Reference resource on LinkResource that carries required, readOnly and optional flags and a raw
 * value string. It also keeps its own prefix, schemaLocation, id, value and text fields. Its two
 * value setters write different fields: SetValue stores rawValue, while the Value(string) override
 * stores value, which is what Value() returns. SetSequence and NamespaceUri go to the inherited
 * sequence and text fields.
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
	public class ReferenceResource : LinkResource, global::synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink
	{
		private bool required;

		private bool readOnly;

		private string rawValue;

		private bool optional;

		private bool flag;

		private string prefix;

		private string schemaLocation;

		private string id;

		private string value;

		private string textValue;

		// Flag is set to false, the same as a bool's default.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReferenceResource()
		{
			flag = false;
		}

		// Each flag setter maps state to 1 or 0 and back, so the stored flag equals state.
		public virtual void SetRequired(bool state)
		{
			int num = (!state) ? 0 : 1;
			required = ((num != 0) ? true : false);
		}

		public virtual void SetReadOnly(bool state)
		{
			int num = (!state) ? 0 : 1;
			readOnly = ((num != 0) ? true : false);
		}

		// Calling SetValue("a") does not change what Value() returns, because rawValue and value
		// are separate fields.
		public virtual void SetValue(string str)
		{
			rawValue = str;
		}

		public virtual void SetOptional(bool state)
		{
			int num = (!state) ? 0 : 1;
			optional = ((num != 0) ? true : false);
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

		// Uses its own id field in place of LinkResource's use of role.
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

		public override string Text()
		{
			return textValue;
		}

		public override void Text(string str)
		{
			textValue = str;
		}

		// Writes the inherited sequence field, which Line() reads back.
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
		protected ReferenceResource(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
		{
		}
	}
}
