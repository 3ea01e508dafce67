/*
 * Handles a template element that is not otherwise recognized: when executed it writes nothing
 * itself and only runs the fallback children it has. hasFallbackChildren scans the direct children
 * for one whose token is 57. executeFallbacks walks the same child list, casts each such child to
 * ElemFallback and runs it while it is pushed on the transformer's element stack. execute wraps
 * this with optional trace start and end events, and hands a TransformerException to the error
 * listener as a fatal error.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using javax.xml.transform;
using org.apache.xalan.transformer;

namespace org.apache.xalan.templates
{
	[Serializable]
	public class ElemUnknown : ElemLiteralResult
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			35, 172, 109, 226, 61, 39, 227, 71
		})]
		private bool hasFallbackChildren()
		{
			for (ElemTemplateElement elemTemplateElement = base.m_firstChild; elemTemplateElement != null; elemTemplateElement = elemTemplateElement.m_nextSibling)
			{
				if (elemTemplateElement.getXSLToken() == 57)
				{
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			9, 172, 205, 103, 223, 32, 237, 53,
			39, 227, 81
		})]
		[Throws(new string[]
		{
			"javax.xml.transform.TransformerException"
		})]
		private void executeFallbacks(TransformerImpl transformer)
		{
			ElemTemplateElement elemTemplateElement = base.m_firstChild;
			while (elemTemplateElement != null)
			{
				if (elemTemplateElement.getXSLToken() == 57)
				{
					try
					{
						transformer.pushElemTemplateElement(elemTemplateElement);
						((ElemFallback)elemTemplateElement).executeFallback(transformer);
					}
					finally
					{
						// The pop is in finally so the element stack stays balanced even when a
						// fallback throws.
						transformer.popElemTemplateElement();
					}
				}
				elemTemplateElement = elemTemplateElement.m_nextSibling;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(32)]
		public ElemUnknown()
		{
		}

		public override int getXSLToken()
		{
			return -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			61, 106, 204, 107, 127, 6, 230, 69,
			140, 106, 108
		})]
		[Throws(new string[]
		{
			"javax.xml.transform.TransformerException"
		})]
		public override void execute(TransformerImpl transformer)
		{
			if (TransformerImpl.S_DEBUG)
			{
				transformer.getTraceManager().fireTraceEvent(this);
			}
			try
			{
				// With no fallback children the element produces no output at all.
				if (this.hasFallbackChildren())
				{
					this.executeFallbacks(transformer);
				}
			}
			catch (TransformerException ex)
			{
				// A fallback failure goes to fatalError instead of propagating, so if the listener
				// returns, the trace end event below still fires.
				transformer.getErrorListener().fatalError(ex);
			}
			if (TransformerImpl.S_DEBUG)
			{
				transformer.getTraceManager().fireTraceEndEvent(this);
			}
		}
	}
}
