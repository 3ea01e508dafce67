using System;
namespace synobex.xbrl.validator.dao
{
	/// <summary>
	/// Holds a preferred label and a sort key for a concept; both start null.
	/// </summary>
	public class ItemSettings
	{
		private System.String AxisXML_Data;
		private System.String XML_DataV;

		public ItemSettings()
		{
			AxisXML_Data = null;
			XML_DataV = null;
		}
		
		public virtual void SetPreferredLabel(System.String str)
		{
			AxisXML_Data = str;
		}
		
		public virtual void SetSortKey(System.String str)
		{
			XML_DataV = str;
		}
	}
}
