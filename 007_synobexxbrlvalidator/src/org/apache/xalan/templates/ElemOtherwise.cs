/*
 * Identifies an element in the template tree by node name "otherwise" and a fixed numeric token;
 * everything else comes from ElemTemplateElement.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace org.apache.xalan.templates
{
	[Serializable]
	public class ElemOtherwise : ElemTemplateElement
	{
		[LineNumberTable(31)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ElemOtherwise()
		{
		}

		public override int getXSLToken()
		{
			return 39;
		}

		public override string getNodeName()
		{
			return "otherwise";
		}
	}
}
