/*
 * Binds a variable lazily: setSelect creates an XUnresolvedVariableSimple that wraps this element,
 * and execute stores that object in local variable slot m_index without evaluating the select
 * expression.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using org.apache.xalan.transformer;
using org.apache.xpath;

namespace org.apache.xalan.templates
{
	[Serializable]
	public class ElemVariablePsuedo : ElemVariable
	{
		internal XUnresolvedVariableSimple m_lazyVar;

		[LineNumberTable(26)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ElemVariablePsuedo()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 184, 103, 108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setSelect(XPath v)
		{
			base.setSelect(v);
			// m_lazyVar is assigned only here, so setSelect must run before execute.
			this.m_lazyVar = new XUnresolvedVariableSimple(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			13, 124
		})]
		[Throws(new string[]
		{
			"javax.xml.transform.TransformerException"
		})]
		public override void execute(TransformerImpl transformer)
		{
			transformer.getXPathContext().getVarStack().setLocalVariable(this.m_index, this.m_lazyVar);
		}
	}
}
