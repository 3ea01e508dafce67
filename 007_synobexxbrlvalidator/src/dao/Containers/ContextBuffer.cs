/*
 * Groups four list slots and three string slots. The constructor gives each list its own empty
 * ArrayList, so no two of them start as the same list, and leaves all three strings null.
 */
using System;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.dao.Containers
{
	[SourceFile(null)]
	public class ContextBuffer : java.lang.Object
	{
		private java.util.List firstList;

		private java.util.List secondList;

		private java.util.List thirdList;

		private java.util.List fourthList;

		private string firstValue;

		private string secondValue;

		private string thirdValue;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContextBuffer()
		{
			firstList = new java.util.ArrayList();
			secondList = new java.util.ArrayList();
			thirdList = new java.util.ArrayList();
			fourthList = new java.util.ArrayList();
			firstValue = null;
			secondValue = null;
			thirdValue = null;
		}
	}
}
