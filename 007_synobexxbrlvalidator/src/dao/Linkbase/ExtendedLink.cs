/*
 * Stores one extended link's label, QName name, href, order and title through simple setters. A
 * children list is created at construction and handed out by reference through GetChildren.
 * Because the children field is internal, code in the same assembly can reach the list without the
 * getter.
 */
using System;

namespace synobex.xbrl.validator.dao.Linkbase
{
	[global::IKVM.Attributes.SourceFile(null)]
	public class ExtendedLink : global::java.lang.Object
	{
		internal global::java.util.List children;

		private string href;

		private int order;

		private string label;

		private string title;

		private global::javax.xml.@namespace.QName name;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExtendedLink()
		{
			children = new global::java.util.ArrayList();
		}

		public virtual void SetLabel(string str)
		{
			label = str;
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

		public virtual global::java.util.List GetChildren()
		{
			return children;
		}

		public virtual void SetTitle(string str)
		{
			title = str;
		}
	}
}
