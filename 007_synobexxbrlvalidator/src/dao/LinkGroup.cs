/*
 * Pairs a label with a list of items. hashCode uses only the label, giving 31 when it is null and
 * 31 plus the label's hash otherwise, so "a" (hash 97) yields 128. SetItems keeps the caller's
 * list itself rather than a copy, so later changes to that list show here.
 */
using System;
using ikvm.@internal;
using ikvm.runtime;
using ikvm.lang;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class LinkGroup : java.lang.Object
	{
		public LinkGroup()
		{
			this.label = null;
			this.items = new java.util.ArrayList();
		}

		public virtual void SetItems(java.util.@List items)
		{
			this.items = items;
		}

		public virtual java.util.@List GetItems()
		{
			return this.items;
		}

		public virtual void SetLabel(string str)
		{
			this.label = str;
		}

		public override int hashCode()
		{
			int num = 1;
			return 31 * num + ((this.label == null) ? 0 : java.lang.String.instancehelper_hashCode(this.label));
		}

		private string label;

		private java.util.@List items;
	}
}
