/*
 * Holds the attributes read from one link:arcroleRef element (arcrole URI, href, role and type)
 * plus the source line. Each value has a getter and a setter that share one name. No constructor
 * defaults are set, so the string fields start null and line starts at 0.
 */
using System;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class ArcroleRef : java.lang.Object
	{
		private string arcRoleUri;

		private string href;

		private string role;

		private string type;

		private int line;

		public virtual string ArcRoleUri()
		{
			return arcRoleUri;
		}

		public virtual string Href()
		{
			return href;
		}

		public virtual string Role()
		{
			return role;
		}

		public virtual string Type()
		{
			return type;
		}

		public virtual int Line()
		{
			return line;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ArcroleRef()
		{
		}

		public virtual void ArcRoleUri(string arcRoleUri)
		{
			this.arcRoleUri = arcRoleUri;
		}

		public virtual void Href(string href)
		{
			this.href = href;
		}

		public virtual void Role(string role)
		{
			this.role = role;
		}

		public virtual void Type(string type)
		{
			this.type = type;
		}

		public virtual void Line(int line)
		{
			this.line = line;
		}

		/// <summary>
		/// Builds a one-line description for messages; an unset string field shows up as "null",
		/// because Java's StringBuilder appends a null string that way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new java.lang.StringBuilder("link:arcroleRef - type: ").append(Type()).append(" - href: ").append(Href()).append(" - role: ").append(Role()).append(" - arcRoleURI: ").append(ArcRoleUri()).append(" - Line: ").append(Line()).toString();
		}
	}
}
