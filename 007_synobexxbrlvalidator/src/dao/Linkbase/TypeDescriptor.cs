/*
 * Describes a type by prefix, local name, qualified name, namespace URI and ordinal, and links to
 * an AttributeInfo through SchemaInfo. The required flag starts false, and every field comes from
 * a setter that stores its argument unchanged.
 */
using System;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.dao.Linkbase
{
	public class TypeDescriptor : java.lang.Object
	{
		private javax.xml.@namespace.QName qualifiedName;

		/// <summary>
		/// Holds the AttributeInfo object that was passed in, so later changes made to that object
		/// are seen through this descriptor.
		/// </summary>
		private AttributeInfo schemaInfo;

		private string namespaceUri;

		private int ordinal;

		private string prefix;

		private string localName;

		private bool required;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TypeDescriptor()
		{
			this.required = false;
		}

		public virtual void Prefix(string value)
		{
			this.prefix = value;
		}

		public virtual void LocalName(string value)
		{
			this.localName = value;
		}

		public virtual void QualifiedName(javax.xml.@namespace.QName value)
		{
			this.qualifiedName = value;
		}

		public virtual void SchemaInfo(AttributeInfo value)
		{
			this.schemaInfo = value;
		}

		public virtual void NamespaceUri(string value)
		{
			this.namespaceUri = value;
		}

		public virtual void Ordinal(int value)
		{
			this.ordinal = value;
		}

		public virtual void Required(bool value)
		{
			int num = value ? 1 : 0;
			this.required = (num != 0);
		}
	}
}
