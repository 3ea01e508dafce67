/*
 * Records one link:schemaRef element for reporting: href, type, role, label, title, line and
 * column. The constructor sets href and type to "", while role, label and title stay null until
 * they are assigned.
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
	public class SchemaRef : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private string href;

		private string type;

		private string role;

		private string label;

		private string title;

		private int line;

		private int column;

		public virtual string Href()
		{
			return href;
		}

		public virtual string Type()
		{
			return type;
		}

		public virtual int Line()
		{
			return line;
		}

		// Nothing in this class assigns column, so it reads 0 unless deserialization restores a
		// stored value.
		public virtual int Column()
		{
			return column;
		}

		public virtual string Role()
		{
			return role;
		}

		public virtual void Role(string role)
		{
			this.role = role;
		}

		public virtual string Title
		{
			get { return title; }
			set { this.title = value; }
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public SchemaRef()
		{
			href = "";
			type = "";
		}

		public virtual void Href(string href)
		{
			this.href = href;
		}

		public virtual void Type(string type)
		{
			this.type = type;
		}

		public virtual void Line(int line)
		{
			this.line = line;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new java.lang.StringBuilder("link:schemaRef - type: ").append(Type()).append(" - href: ").append(Href()).append(" - Line: ").append(Line()).append(" - Column: ").append(Column()).toString();
		}

		public virtual string Label
		{
			get { return label; }
			set { this.label = value; }
		}


		// Wraps the instance in the java.io.Serializable value so it can be used where that Java
		// interface is required.
		public static implicit operator Serializable(SchemaRef schemaRef)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = schemaRef;
			return result;
		}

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
		protected SchemaRef(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
