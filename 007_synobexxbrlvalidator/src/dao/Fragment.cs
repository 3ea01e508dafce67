/*
 * Groups the arcs, locators and an index map of one fragment with a root arc. The collections are
 * created empty and the getters return them live, so callers fill them in place. Root is null
 * until SetRoot, and the internal fields let code in the same assembly reach them directly.
 */
using System;
using ikvm.@internal;
using ikvm.runtime;
using ikvm.lang;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class Fragment : java.lang.Object
	{
		public Fragment()
		{
			this.arcs = new java.util.ArrayList();
			this.locators = new java.util.ArrayList();
			this.index = new java.util.HashMap();
		}

		public virtual java.util.@List GetLocators()
		{
			return this.locators;
		}

		public virtual java.util.@List GetArcs()
		{
			return this.arcs;
		}

		public virtual java.util.HashMap GetIndex()
		{
			return this.index;
		}

		public virtual Arc2 GetRoot()
		{
			return this.root;
		}

		public virtual void SetRoot(Arc2 arc)
		{
			this.root = arc;
		}

		public virtual void SetName(string str)
		{
			this.name = str;
		}

		internal java.util.@List arcs;

		internal java.util.@List locators;

		internal java.util.HashMap index;

		internal Arc2 root;

		private string name;
	}
}
