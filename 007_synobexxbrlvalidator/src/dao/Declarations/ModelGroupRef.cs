/*
 * Holds a reference made of a namespace URI, a local name, a type name, an optional QNameBinding
 * and documentation text. Every member shown is a plain setter, and the fields are read directly
 * by code in the same assembly or by subclasses. No setter checks its argument, so null is stored
 * as given.
 */
using System;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.dao.Declarations
{
	public class ModelGroupRef : java.lang.Object
	{
		protected internal string namespaceUri;

		protected internal string localName;

		protected internal string typeName;

		internal QNameBinding binding;

		protected internal string documentation;

		private bool reservedFlag;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModelGroupRef()
		{
			this.reservedFlag = false;
		}

		public virtual void Documentation(string value)
		{
			this.documentation = value;
		}

		public virtual void NamespaceUri(string value)
		{
			this.namespaceUri = value;
		}

		public virtual void LocalName(string value)
		{
			this.localName = value;
		}

		public virtual void TypeName(string value)
		{
			this.typeName = value;
		}

		public virtual void Binding(QNameBinding value)
		{
			this.binding = value;
		}
	}
}
