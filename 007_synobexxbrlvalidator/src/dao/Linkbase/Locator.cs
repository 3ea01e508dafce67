/*
 * Holds one locator's href, order, title, role, label and QName name, each set through a plain
 * setter with no checks.
 */
using System;

namespace synobex.xbrl.validator.dao.Linkbase
{
	[global::IKVM.Attributes.SourceFile(null)]
	public class Locator : global::java.lang.Object
	{
		private string href;

		private int order;

		private string title;

		private string role;

		private string label;

		private global::javax.xml.@namespace.QName name;

		/// <summary>
		/// Title, role and label start as empty strings. Href and name stay null, and order stays
		/// 0, until their setters run.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Locator()
		{
			title = "";
			name = null;
			role = "";
			label = "";
		}

		public virtual void SetName(global::javax.xml.@namespace.QName qName)
		{
			name = qName;
		}

		public virtual void SetHref(string str)
		{
			href = str;
		}

		public virtual void SetOrder(int number)
		{
			order = number;
		}

		public virtual void SetTitle(string str)
		{
			title = str;
		}

		public virtual void SetRole(string str)
		{
			role = str;
		}

		public virtual void SetLabel(string str)
		{
			label = str;
		}
	}
}
