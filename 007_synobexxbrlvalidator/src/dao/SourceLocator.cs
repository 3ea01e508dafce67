/*
 * Records where something was found: a path, a file name, a label and a start line, each set
 * through a setter. The strings start null and the line starts at 0.
 */
using System;
namespace synobex.xbrl.validator.dao
{
	
	
	public class SourceLocator
	{
		private System.String structure_RSI;
		private System.String Cell_RSI;
		private System.String XML_ElementV;
		private int startLine;
		
		public SourceLocator()
		{
			structure_RSI = null;
			Cell_RSI = null;
			XML_ElementV = null;
		}
		
		public virtual void SetLineNumber(int i)
		{
			this.startLine = i;
		}
		
		public virtual void SetLabel(System.String str)
		{
			XML_ElementV = str;
		}
		
		public virtual void SetFileName(System.String str)
		{
			Cell_RSI = str;
		}
		
		public virtual void SetPath(System.String str)
		{
			structure_RSI = str;
		}
	}
}
