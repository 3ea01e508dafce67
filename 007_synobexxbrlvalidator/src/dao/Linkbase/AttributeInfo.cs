/*
 * Holds schema details for one attribute: its namespace URI, local name, qualified name, type name
 * as a QName, and an ordinal. It is built only through setters and is kept by
 * TypeDescriptor.SchemaInfo. Values are stored without checks, and ordinal stays 0 until it is
 * set.
 */
using System;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.dao.Linkbase
{
	public class AttributeInfo : java.lang.Object
	{
		private string namespaceUri;

		private int ordinal;

		private javax.xml.@namespace.QName qualifiedName;

		private string localName;

		private javax.xml.@namespace.QName typeName;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AttributeInfo()
		{
		}

		public virtual void QualifiedName(javax.xml.@namespace.QName value)
		{
			this.qualifiedName = value;
		}

		public virtual void LocalName(string value)
		{
			this.localName = value;
		}

		public virtual void TypeName(javax.xml.@namespace.QName value)
		{
			this.typeName = value;
		}

		public virtual void NamespaceUri(string value)
		{
			this.namespaceUri = value;
		}

		public virtual void Ordinal(int value)
		{
			this.ordinal = value;
		}
	}
}
