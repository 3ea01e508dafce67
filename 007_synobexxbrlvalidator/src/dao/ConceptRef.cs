/*
 * Carries one concept reference as a serializable value object: namespace, prefix, schema
 * location, id, value, unit, text, key, href, a nil flag and the source line. Each field is read
 * and written through overloaded methods that share its name. Equality depends on id, value and
 * key alone, so two references from different lines or namespaces can still compare equal.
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
	public class ConceptRef : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private string namespaceUri;

		private string prefix;

		private string schemaLocation;

		private string id;

		private string text;

		private string value;

		private string unit;

		private string key;

		private int line;

		private Locator locator;

		private string href;

		private bool isNil;

		public virtual string Id()
		{
			return id;
		}

		public virtual string Value()
		{
			return value;
		}

		public virtual string Key()
		{
			return key;
		}

		// Sets every string field except href to "", so getters on a default instance return empty
		// text rather than null; href stays null.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConceptRef()
		{
			locator = null;
			isNil = false;
			namespaceUri = "";
			prefix = "";
			schemaLocation = "";
			id = "";
			value = "";
			unit = "";
			text = "";
			key = "";
		}

		// Copies the id into value as well; the other string fields, including key, stay null
		// here, unlike in the parameterless constructor. Two instances built from the same id are
		// therefore equal, since id, value and key (null on both) all match.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConceptRef(string id)
		{
			locator = null;
			isNil = false;
			this.id = id;
			value = id;
		}

		public virtual string NamespaceUri()
		{
			return namespaceUri;
		}

		public virtual void NamespaceUri(string namespaceUri)
		{
			this.namespaceUri = namespaceUri;
		}

		public virtual string Prefix()
		{
			return prefix;
		}

		public virtual void Prefix(string prefix)
		{
			this.prefix = prefix;
		}

		public virtual string SchemaLocation()
		{
			return schemaLocation;
		}

		public virtual void SchemaLocation(string schemaLocation)
		{
			this.schemaLocation = schemaLocation;
		}

		public virtual void Id(string id)
		{
			this.id = id;
		}

		public virtual void Value(string value)
		{
			this.value = value;
		}

		public virtual string Unit()
		{
			return unit;
		}

		public virtual void Unit(string unit)
		{
			this.unit = unit;
		}

		public virtual string Text()
		{
			return text;
		}

		public virtual void Text(string text)
		{
			this.text = text;
		}

		public virtual void Key(string key)
		{
			this.key = key;
		}

		public virtual int Line()
		{
			return line;
		}

		public virtual void Line(int line)
		{
			this.line = line;
		}

		// Any argument that is not a ConceptRef, including null, gives false. Unit, text,
		// namespace, prefix, href, line and the nil flag play no part in the result.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			if (obj is ConceptRef)
			{
				ConceptRef other = (ConceptRef)obj;
				// A null id, value or key matches only another null in the same field.
				if (string.Equals(other.Id(), Id()) && string.Equals(other.Value(), Value()) && string.Equals(other.Key(), Key()))
				{
					return true;
				}
				return false;
			}
			return false;
		}

		public virtual string Href()
		{
			return href;
		}

		public virtual void Href(string href)
		{
			this.href = href;
		}

		public virtual bool IsNil
		{
			get { return isNil; }
			set { int num = value ? 1 : 0;
			isNil = num != 0; }
		}


		// Wraps the instance in the java.io.Serializable value so it can be passed where that Java
		// interface type is expected.
		public static implicit operator java.io.Serializable(ConceptRef conceptRef)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = conceptRef;
			return result;
		}

		// Hands the whole object to the runtime's Java serialization writer; the protected
		// constructor below reads it back the same way.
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
		protected ConceptRef(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
