/*
 * Holds one key string set through SetKey; it starts null, and each call replaces the previous
 * key.
 */
using System;

namespace synobex.xbrl.validator.dao.LinkbaseResources
{
	[global::IKVM.Attributes.SourceFile(null)]
	public class ResourceKey : global::java.lang.Object
	{
		private string key;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ResourceKey()
		{
		}

		public virtual void SetKey(string str)
		{
			key = str;
		}
	}
}
