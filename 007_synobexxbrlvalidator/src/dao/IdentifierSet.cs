/*
 * Keeps a java.util HashSet of items under a string identifier. The set is exposed by reference
 * and drops duplicates according to its members' own equals and hashCode.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using java.util;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class IdentifierSet : java.lang.Object
	{
		private HashSet items;

		private string identifier;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IdentifierSet()
		{
			items = new HashSet();
		}

		/// <summary>
		/// The hash rests on identifier alone: 31 plus its hash, or 31 when identifier is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int num = 1;
			return 31 * num + ((identifier != null) ? java.lang.String.instancehelper_hashCode(identifier) : 0);
		}

		public virtual HashSet GetItems()
		{
			return items;
		}

		public virtual string GetIdentifier()
		{
			return identifier;
		}

		public virtual void SetIdentifier(string uniqueLinkbaseKey)
		{
			identifier = uniqueLinkbaseKey;
		}
	}
}
