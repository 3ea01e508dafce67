/*
 * Records a role reference's type, href, role, arcRole and uri together with a source line. Every
 * string field starts as "", so the getters return empty text rather than null until a setter
 * stores something else. toString formats these fields for messages, and serialization uses IKVM's
 * Serialization helper like the other serializable classes here.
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
	public class RoleReference : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		public virtual string GetArcRole()
		{
			return this.arcRole;
		}

		public virtual string GetHref()
		{
			return this.href;
		}

		public virtual string GetRole()
		{
			return this.role;
		}

		// Hides object.GetType with new. toString calls it from inside the class, so it prints the
		// type string, while a call through an object reference still returns the runtime Type.
		public new virtual string GetType()
		{
			return this.type;
		}

		public virtual int GetLine()
		{
			return this.line;
		}

		public RoleReference()
		{
			this.uri = "";
			this.arcRole = "";
			this.href = "";
			this.type = "";
			this.role = "";
		}

		public virtual string GetUri()
		{
			return this.uri;
		}

		public virtual void SetArcRole(string str)
		{
			this.arcRole = str;
		}

		public virtual void SetHref(string str)
		{
			this.href = str;
		}

		public virtual void SetRole(string str)
		{
			this.role = str;
		}

		public virtual void SetType(string str)
		{
			this.type = str;
		}

		public virtual void SetLine(int i)
		{
			this.line = i;
		}

		public override string toString()
		{
			return new java.lang.StringBuilder(128).append("link:roleRef - type: ").append(this.GetType()).append(" - href: ").append(this.GetHref()).append(" - role: ").append(this.GetRole()).append(" - arcRoleURI: ").append(this.GetArcRole()).append(" - Line: ").append(this.GetLine()).toString();
		}

		public static implicit operator java.io.Serializable(RoleReference val)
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

		// Deserialization constructor: the "" defaults are not applied, so fields hold only what
		// readObject restores.
		[HideFromJava]
		protected RoleReference(SerializationInfo context, StreamingContext st)
		{
			Serialization.readObject(this, context);
		}

		private string uri;

		private string arcRole;

		private string href;

		private string role;

		private string type;

		private int line;
	}
}
