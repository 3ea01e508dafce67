/*
 * Models one arc as a bag of mutable fields: string attributes such as from, to, order and weight,
 * start and end Locator references, a LinkElement, a FootNote, two ConceptRef values, a source
 * line and a property map. Callers build it with a constructor and then fill it through the
 * setters, and no method here checks or links the values. The no-argument constructor leaves most
 * string attributes empty with order "0". The string constructor leaves them null and sets only
 * href. hashCode mixes a fixed subset of fields, and serialization goes through the IKVM
 * Serialization helper.
 */
using System;
using System.Runtime.Serialization;
using synobex.xbrl.validator.dao.LinkbaseParts;
using ikvm.@internal;
using ikvm.runtime;
using ikvm.lang;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[Implements(new string[]
	{
		"synobex.xbrl.validator.dao.LinkbaseParts.ArcDefinition",
		"java.io.Serializable"
	})]
	[Serializable]
	[SourceFile(null)]
	public class Arc2 : java.lang.Object, java.io.Serializable.__Interface, ISerializable, ArcDefinition
	{
		public virtual string GetLocalName()
		{
			return this.localName;
		}

		public virtual int GetLine()
		{
			return this.line;
		}

		public virtual ConceptRef GetAttributes()
		{
			return this.attributes;
		}

		public virtual void SetAttributes(ConceptRef conceptRef)
		{
			this.attributes = conceptRef;
		}

		public virtual FootNote GetLocator()
		{
			return this.locator;
		}

		public virtual void SetLocator(FootNote footNote)
		{
			this.locator = footNote;
		}

		public virtual LinkElement GetElement()
		{
			return this.element;
		}

		public virtual void SetElement(LinkElement linkElement)
		{
			this.element = linkElement;
		}

		public virtual string GetName()
		{
			return this.name;
		}

		public virtual void SetName(string str)
		{
			this.name = str;
		}

		public virtual void SetText(string str)
		{
			this.text = str;
		}

		public virtual void SetNameValue(string str)
		{
			this.nameValue = str;
		}

		public virtual string GetValue()
		{
			return this.value;
		}

		public virtual void SetValue(string str)
		{
			this.value = str;
		}

		// The first block nulls the string fields and the second overwrites most of them with
		// empty strings, so getters such as GetFrom and GetTo return "" rather than null. Start
		// and end stay null and order is "0". Element, locator, attributes, extraAttributes, text,
		// name, nameValue, anchor and fragment stay null.
		public Arc2()
		{
			this.localName = null;
			this.prefix = null;
			this.type = null;
			this.role = null;
			this.href = null;
			this.label = null;
			this.title = null;
			this.order = "0";
			this.weight = null;
			this.lang = null;
			this.show = null;
			this.actuate = null;
			this.from = null;
			this.to = null;
			this.value = null;
			this.start = null;
			this.end = null;
			this.fragment = null;
			// GetProperties returns this same map, not a copy, so entries a caller adds become
			// part of the arc.
			this.properties = new java.util.HashMap();
			this.anchor = null;
			this.resolved = false;
			this.localName = "";
			this.prefix = "";
			this.type = "";
			this.role = "";
			this.href = "";
			this.label = "";
			this.title = "";
			this.order = "0";
			this.weight = "";
			this.lang = "";
			this.show = "";
			this.actuate = "";
			this.from = "";
			this.to = "";
			this.value = "";
			this.start = null;
			this.end = null;
		}

		public virtual Locator GetEnd()
		{
			return this.end;
		}

		public virtual void SetEnd(Locator locatorValue)
		{
			this.end = locatorValue;
		}

		public virtual Locator GetStart()
		{
			return this.start;
		}

		public virtual void SetStart(Locator locatorValue)
		{
			this.start = locatorValue;
		}

		// Unlike the no-argument constructor, this one leaves the other string attributes null
		// (apart from order, which is "0"), so code reading an arc built from an href must expect
		// null from getters such as GetLocalName or GetFrom.
		public Arc2(string str)
		{
			this.localName = null;
			this.prefix = null;
			this.type = null;
			this.role = null;
			this.href = null;
			this.label = null;
			this.title = null;
			this.order = "0";
			this.weight = null;
			this.lang = null;
			this.show = null;
			this.actuate = null;
			this.from = null;
			this.to = null;
			this.value = null;
			this.start = null;
			this.end = null;
			this.fragment = null;
			this.properties = new java.util.HashMap();
			this.anchor = null;
			this.resolved = false;
			this.href = str;
		}

		public virtual void SetLocalName(string str)
		{
			this.localName = str;
		}

		public virtual string GetPrefix()
		{
			return this.prefix;
		}

		public virtual void SetPrefix(string str)
		{
			this.prefix = str;
		}

		// Declared with new, this hides object.GetType: a call through an Arc2-typed reference
		// returns the type string, while the same call through an object reference returns the
		// runtime Type.
		public new virtual string GetType()
		{
			return this.type;
		}

		public virtual void SetType(string str)
		{
			this.type = str;
		}

		public virtual string GetRole()
		{
			return this.role;
		}

		public virtual void SetRole(string str)
		{
			this.role = str;
		}

		public virtual string GetHref()
		{
			return this.href;
		}

		public virtual void SetHref(string str)
		{
			this.href = str;
		}

		public virtual string GetLabel()
		{
			return this.label;
		}

		public virtual void SetLabel(string str)
		{
			this.label = str;
		}

		public virtual string GetTitle()
		{
			return this.title;
		}

		public virtual void SetTitle(string str)
		{
			this.title = str;
		}

		public virtual string GetOrder()
		{
			return this.order;
		}

		public virtual void SetOrder(string str)
		{
			this.order = str;
		}

		public virtual string GetWeight()
		{
			return this.weight;
		}

		public virtual void SetWeight(string str)
		{
			this.weight = str;
		}

		public virtual string GetLang()
		{
			return this.lang;
		}

		public virtual void SetLang(string str)
		{
			this.lang = str;
		}

		public virtual string GetShow()
		{
			return this.show;
		}

		public virtual void SetShow(string str)
		{
			this.show = str;
		}

		public virtual string GetActuate()
		{
			return this.actuate;
		}

		public virtual void SetActuate(string str)
		{
			this.actuate = str;
		}

		public virtual string GetFrom()
		{
			return this.from;
		}

		public virtual void SetFrom(string str)
		{
			this.from = str;
		}

		public virtual string GetTo()
		{
			return this.to;
		}

		public virtual void SetTo(string str)
		{
			this.to = str;
		}

		public virtual void SetLine(int param0)
		{
			this.line = param0;
		}

		public override string toString()
		{
			return new java.lang.StringBuilder(32).append("Arcs - LocalName: ").append(this.GetLocalName()).append(" - Line: ").append(this.GetLine()).toString();
		}

		// Folds 14 fields in a fixed order with the multiplier 31, and each null field adds 0. The
		// empty string also hashes to 0, so a fresh arc from either constructor hashes to 31 to
		// the 14th power wrapped to int, whatever its href. Href, role, type, title and order take
		// no part, and reordering these lines changes every hash.
		public override int hashCode()
		{
			int num = 1;
			num = 31 * num + ((this.nameValue == null) ? 0 : java.lang.String.instancehelper_hashCode(this.nameValue));
			num = 31 * num + ((this.to == null) ? 0 : java.lang.String.instancehelper_hashCode(this.to));
			num = 31 * num + ((this.from == null) ? 0 : java.lang.String.instancehelper_hashCode(this.from));
			num = 31 * num + ((this.value == null) ? 0 : java.lang.String.instancehelper_hashCode(this.value));
			num = 31 * num + ((this.start == null) ? 0 : this.start.hashCode());
			num = 31 * num + ((this.localName == null) ? 0 : java.lang.String.instancehelper_hashCode(this.localName));
			num = 31 * num + ((this.prefix == null) ? 0 : java.lang.String.instancehelper_hashCode(this.prefix));
			num = 31 * num + ((this.weight == null) ? 0 : java.lang.String.instancehelper_hashCode(this.weight));
			num = 31 * num + ((this.text == null) ? 0 : java.lang.String.instancehelper_hashCode(this.text));
			num = 31 * num + ((this.actuate == null) ? 0 : java.lang.String.instancehelper_hashCode(this.actuate));
			num = 31 * num + ((this.anchor == null) ? 0 : java.lang.String.instancehelper_hashCode(this.anchor));
			num = 31 * num + ((this.label == null) ? 0 : java.lang.String.instancehelper_hashCode(this.label));
			num = 31 * num + ((this.show == null) ? 0 : java.lang.String.instancehelper_hashCode(this.show));
			return 31 * num + ((this.lang == null) ? 0 : java.lang.String.instancehelper_hashCode(this.lang));
		}

		public virtual string GetAnchor()
		{
			return this.anchor;
		}

		public virtual java.util.HashMap GetProperties()
		{
			return this.properties;
		}

		public virtual void SetFragment(string str)
		{
			this.fragment = str;
		}

		public virtual void SetExtraAttributes(ConceptRef conceptRef)
		{
			this.extraAttributes = conceptRef;
		}

		public virtual void SetResolved(bool flag)
		{
		}

		// Lets an Arc2 be passed where IKVM's java.io.Serializable value is expected, by storing
		// this instance as the reference that value wraps.
		public static implicit operator java.io.Serializable(Arc2 val)
		{
			java.io.Serializable serializable;
			serializable.__n419d09ce27d40ccf8a2fb2a7 = val;
			return serializable;
		}

		// .NET serialization hook: Serialization.writeObject writes the object's Java serialized
		// form into the SerializationInfo. It is protected and virtual so a subclass can extend
		// it.
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo context, StreamingContext st)
		{
			Serialization.writeObject(this, context);
		}

		// Explicit interface member that forwards to the virtual method, so a subclass override is
		// the one the formatter reaches.
		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		// Deserialization constructor: none of the defaults from the other constructors run here,
		// so fields hold only what readObject restores.
		[HideFromJava]
		protected Arc2(SerializationInfo context, StreamingContext st)
		{
			Serialization.readObject(this, context);
		}

		private string localName;

		private string prefix;

		private string type;

		private string role;

		private string href;

		private string label;

		private string title;

		private string order;

		private string weight;

		private string lang;

		private string show;

		private string actuate;

		private string from;

		private string to;

		private string value;

		// Both Locators are null after either constructor and change only through SetStart and
		// SetEnd; start feeds hashCode, end does not.
		private Locator start;

		private Locator end;

		private LinkElement element;

		private FootNote locator;

		private ConceptRef attributes;

		private ConceptRef extraAttributes;

		private string fragment;

		private java.util.HashMap properties;

		private bool resolved;

		private string text;

		private string name;

		private int line;

		// Like text, this private field has a setter and no getter, so within the class hashCode
		// is its only reader.
		private string nameValue;

		private string anchor;
	}
}
