/*
 * Holds a label, role and href that are written through setters. There are no getters, so code in
 * the same assembly reads the internal fields directly.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class LinkReference : java.lang.Object
	{
		internal string label;

		internal string role;

		internal string href;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinkReference()
		{
		}

		public virtual void SetLabel(string label)
		{
			this.label = label;
		}

		public virtual void SetRole(string role)
		{
			this.role = role;
		}

		public virtual void SetHref(string href)
		{
			this.href = href;
		}
	}
}
