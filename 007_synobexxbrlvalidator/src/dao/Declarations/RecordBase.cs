/*
 * Base record that adds an identifier, an ordinal and a prefix string to ConceptRef and hashes on
 * the identifier alone.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao.Declarations
{
	[Serializable]
	public class RecordBase : ConceptRef
	{
		protected internal string identifier;

		protected internal int ordinal;

		protected internal string prefix;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RecordBase()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// This is a Java-style hash over one field: 31 * 1 + hash(identifier). A null
			// identifier gives 31, and two records with equal identifiers hash alike whatever
			// their ordinal or prefix.
			int num = 1;
			num = 31 * num + ((this.identifier != null) ? java.lang.String.instancehelper_hashCode(this.identifier) : 0);
			return num;
		}

		[HideFromJava]
		protected RecordBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
