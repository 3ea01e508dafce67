/*
 * Holds one arc between a from label and a to label, with its arcrole, order and the item lists on
 * each side; the labels and the order are the only values this class reads back.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using java.util;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class Arc : java.lang.Object
	{
		private string fromLabel;

		private string toLabel;

		private bool processed;

		private string arcRole;

		private ArrayList fromItems;

		private ArrayList toItems;

		private int order;

		private bool resolved;

		/// <summary>
		/// fromLabel is left null and order at 0, so GetFromLabel returns null and GetOrder returns
		/// 0, while toLabel and arcRole start as empty strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Arc()
		{
			toLabel = "";
			processed = false;
			arcRole = "";
			fromItems = new ArrayList();
			toItems = new ArrayList();
			resolved = false;
		}

		public virtual string GetFromLabel()
		{
			return fromLabel;
		}

		public virtual int GetOrder()
		{
			return order;
		}

		public virtual string GetToLabel()
		{
			return toLabel;
		}
	}
}
