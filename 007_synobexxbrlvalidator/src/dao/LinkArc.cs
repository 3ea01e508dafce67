/*
 * Stores the attributes of one link arc (type, href, role, arcrole, label and source line) plus an
 * extra value slot, mostly through get/set pairs that share a name. The constructor sets every
 * string field to "", so getters on a new instance return empty text rather than null, and line
 * starts at 0.
 */
using IKVM.Attributes;
using java.io;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace synobex.xbrl.validator.dao
{
	[Serializable]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[SourceFile(null)]
	public class LinkArc : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private string type;

		private string href;

		private string role;

		private string arcRole;

		private string extraValue;

		private string label;

		private int line;

		public virtual string Href()
		{
			return href;
		}

		public virtual string Role()
		{
			return role;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinkArc()
		{
			type = "";
			href = "";
			role = "";
			arcRole = "";
			extraValue = "";
			label = "";
		}

		public virtual string Type()
		{
			return type;
		}

		public virtual void Type(string type)
		{
			this.type = type;
		}

		public virtual void Href(string href)
		{
			this.href = href;
		}

		public virtual void Role(string role)
		{
			this.role = role;
		}

		public virtual string ArcRole()
		{
			return arcRole;
		}

		public virtual void ArcRole(string arcRole)
		{
			this.arcRole = arcRole;
		}

		public virtual int Line()
		{
			return line;
		}

		public virtual void Line(int line)
		{
			this.line = line;
		}

		// The text form is just the href, so two arcs with the same href print the same way even
		// if their role or arcrole differ. A new arc prints as an empty string.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return Href();
		}

		public virtual string Label
		{
			get { return label; }
			set { this.label = value; }
		}


		public static implicit operator Serializable(LinkArc arc)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = arc;
			return result;
		}

		// Delegates serialization to the runtime's Java serialization writer; the protected
		// constructor below reads the fields back.
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[HideFromJava]
		protected LinkArc(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
