/*
 * Holds a schema choice: a binding, a live list of alternatives and a nillable flag, on top of the
 * shared RecordBase fields and the string fields behind the overridden getters. Callers fill it
 * through setters, and they add alternatives straight into the list that Choices returns, since
 * there is no add method. NamespaceUri and NamespaceUri6 write different fields: the first writes
 * the inherited prefix and the second the private namespaceUri.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using synobex.xbrl.validator.dao.LinkbaseParts;
using IKVM.Attributes;
using java.util;

namespace synobex.xbrl.validator.dao.Declarations
{
	/// <summary>
	/// Choice declaration with a binding, a list of alternatives and a nillable flag.
	/// </summary>
	[Serializable]
	[Implements(new string[]
	{
		"synobex.xbrl.validator.dao.LinkbaseParts.BaseModel",
		"synobex.xbrl.validator.dao.LinkbaseParts.ElementValueSink"
	})]
	public class ChoiceDeclaration : RecordBase, ElementValueSink, BaseModel
	{
		internal QNameBinding binding;

		// Created in the constructor and never replaced. Choices() returns this live list, not a
		// copy.
		protected internal List choices;

		// Private here, unlike the protected namespaceUri of the sibling classes. It is written
		// only by NamespaceUri6.
		private string namespaceUri;

		private bool reservedFlag;

		private bool isNillable;

		private bool reservedFlag2;

		private string declaredPrefix;

		private string schemaLocation;

		private string id;

		private string value;

		private string text;

		private bool reservedFlag3;

		private string reservedText;

		public virtual bool Nillable
		{
			// Write-only: true maps to 1 and back to true, and false maps to 0 and back to false,
			// so the stored flag always equals the value given.
			set { int num = value ? 1 : 0;
			this.isNillable = (num != 0); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChoiceDeclaration()
		{
			this.namespaceUri = null;
			// This is java.util.ArrayList, so it keeps insertion order and accepts both duplicates
			// and null entries.
			this.choices = new ArrayList();
			this.reservedFlag = false;
			this.isNillable = false;
			this.reservedFlag2 = false;
			this.reservedFlag3 = false;
			this.reservedText = null;
		}

		public virtual void Binding(QNameBinding value)
		{
			// Stores the caller's binding object itself, so later changes to that object show
			// through this declaration.
			this.binding = value;
		}

		public virtual List Choices
		{
			get { return this.choices; }
		}

		public virtual void Ordinal(int value)
		{
			this.ordinal = value;
		}

		// Returns RecordBase.prefix, not the private namespaceUri.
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

		public virtual void NamespaceUri6(string value)
		{
			this.namespaceUri = value;
		}

		// Does no field setup of its own, so the choices list is created only by the public
		// constructor.
		[HideFromJava]
		protected ChoiceDeclaration(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
