/*
 * Holds the attributes of one arc-like linkbase element as a ConceptRef subclass, with no
 * validation anywhere. Plain setters and paired get/set overrides store strings, a QName target, a
 * complement flag, a line number and a list of items. The class also acts as an ElementValueSink
 * and an ArcOptionsTarget. Its two ArcOptionsTarget calls are routed to SetPriority and
 * SetComplement, so calls through the interface and direct calls write the same fields.
 */
using System;
using System.Runtime.Serialization;

namespace synobex.xbrl.validator.dao.Linkbase
{
	[global::System.Serializable]
	[global::IKVM.Attributes.SourceFile(null)]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink",
		"synobex.xbrl.validator.dao.LinkbaseParts.ArcOptionsTarget"
	})]
	public class ArcElement : ConceptRef, global::synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink, global::synobex.xbrl.validator.dao.LinkbaseParts.ArcOptionsTarget
	{
		private string priority;

		private bool complement;

		private string name;

		private string cover;

		private string show;

		private global::javax.xml.@namespace.QName target;

		private string prefix;

		private string schemaLocation;

		private string id;

		private string text;

		private string value;

		private string href;

		private int line;

		private global::java.util.List items;

		// Prefix, schemaLocation, id, text and value start as empty strings, so their getters
		// return "" rather than null until a setter runs. Href stays null and line stays 0 until
		// they are set.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ArcElement()
		{
			items = new global::java.util.ArrayList();
			prefix = "";
			schemaLocation = "";
			id = "";
			text = "";
			value = "";
		}

		public virtual void SetPriority(string str)
		{
			priority = str;
		}

		// AspectModel goes through the virtual SetPriority, so an override of SetPriority also
		// sees calls made through ArcOptionsTarget.
		void global::synobex.xbrl.validator.dao.LinkbaseParts.ArcOptionsTarget.AspectModel(string str)
		{
			SetPriority(str);
		}

		// ImplicitFiltering and SetComplement write the same complement field.
		void global::synobex.xbrl.validator.dao.LinkbaseParts.ArcOptionsTarget.ImplicitFiltering(bool state)
		{
			SetComplement(state);
		}

		public virtual void SetComplement(bool state)
		{
			// True maps to 1 and false to 0, then back to a bool, so complement ends up equal to
			// state.
			int num = (!state) ? 0 : 1;
			complement = ((num != 0) ? true : false);
		}

		public virtual void SetName(string str)
		{
			name = str;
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

		public override string Id()
		{
			return id;
		}

		public override void Id(string str)
		{
			id = str;
		}

		public override string Text()
		{
			return text;
		}

		public override void Text(string str)
		{
			text = str;
		}

		public override string Value()
		{
			return value;
		}

		public override void Value(string str)
		{
			value = str;
		}

		public virtual void SetCover(string str)
		{
			cover = str;
		}

		public virtual void SetShow(string str)
		{
			show = str;
		}

		public virtual void SetTarget(global::javax.xml.@namespace.QName qName)
		{
			target = qName;
		}

		public override int Line()
		{
			return line;
		}

		public override void Line(int number)
		{
			line = number;
		}

		// Returns the list itself, not a copy, so a caller's changes are seen by every other
		// holder. The list is never null, because the constructor creates it.
		public virtual global::java.util.List GetItems()
		{
			return items;
		}

		public override void Href(string str)
		{
			href = str;
		}

		public override string Href()
		{
			return href;
		}

		// The serialization constructor only passes its arguments to the base; its body restores
		// none of this class's fields.
		[global::IKVM.Attributes.HideFromJava]
		protected ArcElement(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
		{
		}
	}
}
