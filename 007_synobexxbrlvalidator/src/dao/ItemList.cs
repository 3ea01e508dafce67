/*
 * Holds a name and a list of items. The constructor sets the name to "" and the list to an empty
 * ArrayList, and the getter hands back that same list, so items added through it are kept in the
 * object.
 */
using IKVM.Attributes;
using java.io;
using java.util;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace synobex.xbrl.validator.dao
{
	[Serializable]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[SourceFile(null)]
	public class ItemList : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private string name;

		private List items;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemList()
		{
			name = "";
			items = new ArrayList();
		}

		public virtual List Items()
		{
			return items;
		}

		// Replaces the stored reference instead of copying entries, so the caller and this object
		// then share one list; passing null makes Items() return null.
		public virtual void Items(List items)
		{
			this.items = items;
		}

		public static implicit operator Serializable(ItemList list)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = list;
			return result;
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[HideFromJava]
		protected ItemList(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
