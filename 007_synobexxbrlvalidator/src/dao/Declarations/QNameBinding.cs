/*
 * Pairs a javax.xml QName with a string value; both fields start null and change only through the
 * two setters, which store their arguments unchecked.
 */
using System;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.dao.Declarations
{
	public class QNameBinding : java.lang.Object
	{
		protected internal javax.xml.@namespace.QName qualifiedName;

		protected internal string value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QNameBinding()
		{
		}

		public virtual void QualifiedName(javax.xml.@namespace.QName value)
		{
			this.qualifiedName = value;
		}

		public virtual void Value(string value)
		{
			this.value = value;
		}
	}
}
