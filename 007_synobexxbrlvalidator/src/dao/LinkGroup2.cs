/*
 * Groups the arcs, locators and items of one link group under an id, a name, a title and an order.
 * The constructor creates the three lists and sets id and name to "", while title stays null and
 * order stays 0. Locators, Arcs and Items hand out those live lists and have no setter, so content
 * is added through them.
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
	[SourceFile(null)]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public class LinkGroup2 : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private string id;

		private string name;

		private ArrayList arcs;

		private ArrayList locators;

		private int order;

		private string title;

		private List items;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinkGroup2()
		{
			arcs = new ArrayList();
			locators = new ArrayList();
			items = new ArrayList();
			id = "";
			name = "";
		}

		public virtual string Id()
		{
			return id;
		}

		public virtual void Id(string id)
		{
			this.id = id;
		}

		public virtual string Name()
		{
			return name;
		}

		public virtual void Name(string name)
		{
			this.name = name;
		}

		public virtual ArrayList Locators
		{
			get { return locators; }
		}

		public virtual ArrayList Arcs
		{
			get { return arcs; }
		}

		public virtual string Title
		{
			get { return title; }
			set { this.title = value; }
		}


		// Combines name, arcs and locators with the usual multiply-by-31 scheme; id, title, order
		// and items do not affect the result. For a new group, name "" hashes to 0 and each empty
		// list to 1. That gives 31*1+0 = 31, then 31*31+1 = 962, then 31*962+1 = 29823.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int num = 1;
			num = 31 * num + ((name != null) ? java.lang.String.instancehelper_hashCode(name) : 0);
			num = 31 * num + ((arcs != null) ? arcs.hashCode() : 0);
			return 31 * num + ((locators != null) ? locators.hashCode() : 0);
		}

		public virtual int Order
		{
			get { return order; }
			set { this.order = value; }
		}


		public virtual List Items
		{
			get { return items; }
		}

		public static implicit operator Serializable(LinkGroup2 group)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = group;
			return result;
		}

		// Serialization writes through the runtime's Java serialization helper, and the protected
		// constructor below restores the fields.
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
		protected LinkGroup2(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
