/*
 * Records one link element as string attributes plus a source line, filled through setters. The
 * constructor sets kind, group, span, owner, fallback and mode to "" and leaves the other strings
 * null. Outside hashCode, only role, label, id, span, owner, fallback and line can be read back.
 * hashCode mixes 21 of the string fields, and serialization goes through IKVM's Serialization
 * helper as in the other serializable classes here.
 */
using System;
using System.Runtime.Serialization;
using ikvm.@internal;
using ikvm.runtime;
using ikvm.lang;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	[SourceFile(null)]
	public class LinkElement : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		public virtual void SetHref(string str)
		{
			this.href = str;
		}

		public virtual string GetRole()
		{
			return this.role;
		}

		public virtual void SetRole(string str)
		{
			this.role = str;
		}

		public virtual void SetArcRole(string str)
		{
			this.arcRole = str;
		}

		public virtual string GetLabel()
		{
			return this.label;
		}

		public virtual void SetLabel(string str)
		{
			this.label = str;
		}

		public virtual void SetLang(string str)
		{
			this.lang = str;
		}

		public virtual void SetValue(string str)
		{
			this.value = str;
		}

		public virtual void SetType(string str)
		{
			this.type = str;
		}

		public virtual void SetShow(string str)
		{
			this.show = str;
		}

		public virtual void SetActuate(string str)
		{
			this.actuate = str;
		}

		public virtual void SetFrom(string str)
		{
			this.from = str;
		}

		public virtual void SetTo(string str)
		{
			this.to = str;
		}

		public virtual void SetOrder(string str)
		{
			this.order = str;
		}

		public virtual void SetPriority(string str)
		{
			this.priority = str;
		}

		public virtual void SetName(string str)
		{
			this.name = str;
		}

		public virtual void SetPrefix(string str)
		{
			this.prefix = str;
		}

		public virtual void SetNamespaceUri(string str)
		{
			this.namespaceUri = str;
		}

		public virtual void SetSchema(string str)
		{
			this.schema = str;
		}

		public virtual void SetTarget(string str)
		{
			this.target = str;
		}

		public virtual string GetId()
		{
			return this.id;
		}

		// Because id feeds hashCode, changing it while the element sits in a HashMap or HashSet
		// leaves it filed under its old hash.
		public virtual void SetId(string str)
		{
			this.id = str;
		}

		public virtual void SetTitle(string str)
		{
			this.title = str;
		}

		// Only these six start as empty strings, and hashCode reads none of them. Every other
		// string field starts null, so GetRole, GetLabel and GetId return null until their setters
		// run.
		public LinkElement()
		{
			this.kind = "";
			this.group = "";
			this.span = "";
			this.owner = "";
			this.fallback = "";
			this.mode = "";
		}

		public virtual void SetKind(string str)
		{
			this.kind = str;
		}

		public virtual void SetGroup(string str)
		{
			this.group = str;
		}

		public virtual string GetSpan()
		{
			return this.span;
		}

		public virtual void SetSpan(string str)
		{
			this.span = str;
		}

		public virtual string GetOwner()
		{
			return this.owner;
		}

		public virtual void SetOwner(string str)
		{
			this.owner = str;
		}

		public virtual string GetFallback()
		{
			return this.fallback;
		}

		public virtual void SetFallback(string str)
		{
			this.fallback = str;
		}

		public virtual void SetMode(string str)
		{
			this.mode = str;
		}

		public virtual int GetLine()
		{
			return this.line;
		}

		public virtual void SetLine(int i)
		{
			this.line = i;
		}

		// Folds 21 fields in this fixed order with multiplier 31, and a null field adds 0; with
		// all of them null the result is 31 to the 21st power wrapped to int. Id is the 20th term,
		// so setting only id to "a" (hash 97) adds 97 times 31 to that value. Kind, group, span,
		// owner, fallback, mode and line are left out, and moving a line changes every hash.
		public override int hashCode()
		{
			int num = 1;
			num = 31 * num + ((this.name == null) ? 0 : java.lang.String.instancehelper_hashCode(this.name));
			num = 31 * num + ((this.value == null) ? 0 : java.lang.String.instancehelper_hashCode(this.value));
			num = 31 * num + ((this.lang == null) ? 0 : java.lang.String.instancehelper_hashCode(this.lang));
			num = 31 * num + ((this.order == null) ? 0 : java.lang.String.instancehelper_hashCode(this.order));
			num = 31 * num + ((this.use == null) ? 0 : java.lang.String.instancehelper_hashCode(this.use));
			num = 31 * num + ((this.namespaceUri == null) ? 0 : java.lang.String.instancehelper_hashCode(this.namespaceUri));
			num = 31 * num + ((this.schema == null) ? 0 : java.lang.String.instancehelper_hashCode(this.schema));
			num = 31 * num + ((this.label == null) ? 0 : java.lang.String.instancehelper_hashCode(this.label));
			num = 31 * num + ((this.role == null) ? 0 : java.lang.String.instancehelper_hashCode(this.role));
			num = 31 * num + ((this.type == null) ? 0 : java.lang.String.instancehelper_hashCode(this.type));
			num = 31 * num + ((this.arcRole == null) ? 0 : java.lang.String.instancehelper_hashCode(this.arcRole));
			num = 31 * num + ((this.prefix == null) ? 0 : java.lang.String.instancehelper_hashCode(this.prefix));
			num = 31 * num + ((this.from == null) ? 0 : java.lang.String.instancehelper_hashCode(this.from));
			num = 31 * num + ((this.href == null) ? 0 : java.lang.String.instancehelper_hashCode(this.href));
			num = 31 * num + ((this.show == null) ? 0 : java.lang.String.instancehelper_hashCode(this.show));
			num = 31 * num + ((this.target == null) ? 0 : java.lang.String.instancehelper_hashCode(this.target));
			num = 31 * num + ((this.priority == null) ? 0 : java.lang.String.instancehelper_hashCode(this.priority));
			num = 31 * num + ((this.to == null) ? 0 : java.lang.String.instancehelper_hashCode(this.to));
			num = 31 * num + ((this.actuate == null) ? 0 : java.lang.String.instancehelper_hashCode(this.actuate));
			num = 31 * num + ((this.id == null) ? 0 : java.lang.String.instancehelper_hashCode(this.id));
			return 31 * num + ((this.title == null) ? 0 : java.lang.String.instancehelper_hashCode(this.title));
		}

		// Wraps this instance in IKVM's java.io.Serializable value so it can be passed to code
		// typed against that interface.
		public static implicit operator java.io.Serializable(LinkElement val)
		{
			java.io.Serializable serializable;
			serializable.__n419d09ce27d40ccf8a2fb2a7 = val;
			return serializable;
		}

		// Serialization.writeObject writes the Java serialized form into the SerializationInfo.
		// Override this in a subclass rather than the explicit interface member below, which only
		// forwards here.
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo context, StreamingContext st)
		{
			Serialization.writeObject(this, context);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		// Deserialization constructor: the six "" defaults of the public constructor are not
		// applied, so fields hold only what readObject restores.
		[HideFromJava]
		protected LinkElement(SerializationInfo context, StreamingContext st)
		{
			Serialization.readObject(this, context);
		}

		private string id;

		private string title;

		private string kind;

		private string group;

		private string span;

		private string owner;

		private string fallback;

		private string mode;

		// Source line, read and written only through GetLine and SetLine; it does not affect
		// hashCode.
		private int line;

		private string href;

		private string role;

		private string arcRole;

		private string label;

		private string lang;

		private string value;

		private string type;

		private string show;

		private string actuate;

		private string from;

		private string to;

		private string order;

		private string priority;

		private string name;

		private string use;

		private string prefix;

		private string namespaceUri;

		private string schema;

		private string target;
	}
}
