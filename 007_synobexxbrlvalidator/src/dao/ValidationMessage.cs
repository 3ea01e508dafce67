/*
 * Carries one validation result: its text, an integer level, a code string and a dismissed flag.
 * The constructor sets two more flags to false and the code to null, while the level stays 0 and
 * the text stays null until they are set.
 */
using System;
namespace synobex.xbrl.validator.dao
{
	
	[Serializable]
	public class ValidationMessage
	{
		private System.String AbstractionType_Value;
		private int AbstractionType_Code;
		private bool IsFilingTypeProhibited;
		private bool IsFilingTypeWarning;
		private System.String AllowedContextDecendents;
		private bool equivalenceCheckFlag;
		public ValidationMessage()
		{
			IsFilingTypeProhibited = false;
			IsFilingTypeWarning = false;
			AllowedContextDecendents = null;
			equivalenceCheckFlag = false;
		}
		
		public virtual System.String GetText()
		{
			return AbstractionType_Value;
		}
		
		public virtual void SetText(System.String str)
		{
			AbstractionType_Value = str;
		}
		
		public virtual int GetLevel()
		{
			return AbstractionType_Code;
		}
		
		public virtual void SetLevel(int i)
		{
			AbstractionType_Code = i;
		}
		public virtual void SetCode(System.String str)
		{
			AllowedContextDecendents = str;
		}
		
		public virtual void SetDismissed(bool b)
		{
			equivalenceCheckFlag = b;
		}
	}
}
