/*
 * Pairs a string key with a ContextAnalyzer value, and bases its hash and equality on the key
 * alone so that bindings can serve as lookup keys in Java hash collections.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class Binding : java.lang.Object
	{
		private ContextAnalyzer dataType;

		private string key;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Binding()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// This is the usual one-field formula, 31 * 1 + the key's hash, so a null key hashes
			// to 31 and stays consistent with equals, which treats two null keys as equal.
			int num = 1;
			return 31 * num + ((this.key != null) ? java.lang.String.instancehelper_hashCode(this.key) : 0);
		}

		// Two bindings are equal when their keys are, which is how a contextRef finds its context.
		public override bool equals(object obj)
		{
			Binding other = obj as Binding;
			return other != null && (this.key == null ? other.key == null : java.lang.String.instancehelper_equals(this.key, other.key));
		}

		public virtual void SetKey(string key)
		{
			this.key = key;
		}

		public virtual ContextAnalyzer GetDataType()
		{
			return dataType;
		}

		public virtual void SetDataType(ContextAnalyzer dataType)
		{
			this.dataType = dataType;
		}
	}
}
