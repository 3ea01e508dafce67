/*
 * Holds a name, a value and an integer depth, which the public constructor leaves at null or 0 and
 * the setters fill in. toString returns the value itself, and the type serializes through IKVM's
 * Serialization helper.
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
	public class LinkReference2 : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		public virtual string GetValue()
		{
			return this.value;
		}

		public LinkReference2()
		{
		}

		public virtual string GetName()
		{
			return this.name;
		}

		public virtual void SetName(string str)
		{
			this.name = str;
		}

		public virtual void SetValue(string str)
		{
			this.value = str;
		}

		public virtual int GetDepth()
		{
			return this.depth;
		}

		public virtual void SetDepth(int i)
		{
			this.depth = i;
		}

		// Returns the value unchanged, so before SetValue runs it returns null rather than text.
		public override string toString()
		{
			return this.GetValue();
		}

		// Same wrapper conversion as the other serializable classes here: stores this instance in
		// IKVM's java.io.Serializable value.
		public static implicit operator java.io.Serializable(LinkReference2 val)
		{
			java.io.Serializable serializable;
			serializable.__n419d09ce27d40ccf8a2fb2a7 = val;
			return serializable;
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo context, StreamingContext st)
		{
			Serialization.writeObject(this, context);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		// Deserialization constructor: name, value and depth come only from what readObject
		// restores.
		[HideFromJava]
		protected LinkReference2(SerializationInfo context, StreamingContext st)
		{
			Serialization.readObject(this, context);
		}

		private string name;

		private string value;

		private int depth;
	}
}
