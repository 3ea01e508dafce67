/*
 * Describes a list with an enabled flag that starts true, a size, an item-type QName that starts
 * null, and an item list created empty in the constructor. Items returns that same list, so
 * callers fill it in place. The size field is set separately and is not tied to the list's length.
 */
using System;
using System.Runtime.CompilerServices;
using java.util;

namespace synobex.xbrl.validator.dao.Linkbase
{
	public class ListDescriptor : java.lang.Object
	{
		private bool enabled;

		private int size;

		private javax.xml.@namespace.QName itemType;

		private List items;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ListDescriptor()
		{
			this.enabled = true;
			this.itemType = null;
			this.items = new ArrayList();
		}

		public virtual void Size(int value)
		{
			this.size = value;
		}

		public virtual List Items()
		{
			return this.items;
		}

		public virtual void Enabled(bool value)
		{
			int num = value ? 1 : 0;
			this.enabled = (num != 0);
		}

		public virtual void ItemType(javax.xml.@namespace.QName value)
		{
			this.itemType = value;
		}
	}
}
