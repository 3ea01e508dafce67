/*
 * Holds a count, a namespace URI, a prefix and a qualified name set through four plain setters.
 * Nothing is derived or checked: count stays 0 and the other fields stay null until they are set.
 */
using System;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.dao.Linkbase
{
	public class SchemaImport : java.lang.Object
	{
		private int count;

		private string namespaceUri;

		private string prefix;

		private javax.xml.@namespace.QName qualifiedName;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SchemaImport()
		{
		}

		public virtual void Count(int value)
		{
			this.count = value;
		}

		public virtual void NamespaceUri(string value)
		{
			this.namespaceUri = value;
		}

		public virtual void Prefix(string value)
		{
			this.prefix = value;
		}

		public virtual void QualifiedName(javax.xml.@namespace.QName value)
		{
			this.qualifiedName = value;
		}
	}
}
