/*
 * Holds a schema reference's href, role and QName name. Href and role start as empty strings
 * rather than null, name starts null, and each setter simply replaces the stored value.
 */
using System;

namespace synobex.xbrl.validator.dao.Linkbase
{
	[global::IKVM.Attributes.SourceFile(null)]
	public class SchemaRef : global::java.lang.Object
	{
		private string href;

		private string role;

		private global::javax.xml.@namespace.QName name;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SchemaRef()
		{
			href = "";
			role = "";
			name = null;
		}

		public virtual void SetHref(string str)
		{
			href = str;
		}

		public virtual void SetRole(string str)
		{
			role = str;
		}

		public virtual void SetName(global::javax.xml.@namespace.QName qName)
		{
			name = qName;
		}
	}
}
