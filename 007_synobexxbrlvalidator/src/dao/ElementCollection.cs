/*
 * Stores two parallel ArrayLists and a source line, and exposes them under two pairs of names.
 * GetAttributeNames and GetNodes return the same live list, as do GetAttributeValues and GetLinks.
 * Entries are matched by position, so every add or remove must touch both lists at the same index.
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
	public class ElementCollection : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		// The root attributes: names in GetNodes, values at the same index in GetLinks.
		public virtual java.util.ArrayList GetAttributeNames() { return GetNodes(); }

		public virtual java.util.ArrayList GetAttributeValues() { return GetLinks(); }

		// Both lists start empty and non-null, so callers can add to them without checking.
		public ElementCollection()
		{
			this.nodes = new java.util.ArrayList();
			this.links = new java.util.ArrayList();
		}

		public virtual java.util.ArrayList GetNodes()
		{
			return this.nodes;
		}

		public virtual java.util.ArrayList GetLinks()
		{
			return this.links;
		}

		public virtual int GetLine()
		{
			return this.line;
		}

		public virtual void SetLine(int i)
		{
			this.line = i;
		}

		public static implicit operator java.io.Serializable(ElementCollection val)
		{
			java.io.Serializable serializable;
			serializable.__n419d09ce27d40ccf8a2fb2a7 = val;
			return serializable;
		}

		// Serialization.writeObject writes the Java serialized form into the SerializationInfo;
		// the protected constructor below reads it back through readObject.
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo context, StreamingContext st)
		{
			Serialization.writeObject(this, context);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected ElementCollection(SerializationInfo context, StreamingContext st)
		{
			Serialization.readObject(this, context);
		}

		private java.util.ArrayList nodes;

		private java.util.ArrayList links;

		private int line;
	}
}
