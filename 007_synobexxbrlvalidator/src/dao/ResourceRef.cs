/*
 * Holds href, role and arcRole, all null until set; the fields are internal, so code in the same
 * assembly can also write them directly. hashCode depends only on href: it is 31 when href is null
 * and 31 plus its string hash otherwise.
 */
using System;
using ikvm.@internal;
using ikvm.runtime;
using ikvm.lang;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class ResourceRef : java.lang.Object
	{
		public ResourceRef()
		{
		}

		public override int hashCode()
		{
			int num = 1;
			return 31 * num + ((this.href == null) ? 0 : java.lang.String.instancehelper_hashCode(this.href));
		}

		public virtual string GetHref()
		{
			return this.href;
		}

		public virtual void SetHref(string str)
		{
			this.href = str;
		}

		public virtual void SetRole(string str)
		{
			this.role = str;
		}

		public virtual string GetArcRole()
		{
			return this.arcRole;
		}

		public virtual void SetArcRole(string str)
		{
			this.arcRole = str;
		}

		internal string href;

		internal string role;

		internal string arcRole;
	}
}
