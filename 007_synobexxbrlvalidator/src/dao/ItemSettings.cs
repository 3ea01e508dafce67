/*
 * Stores per-item strings: a name and value pair, plus two strings set as a preferred label and a
 * sort key; each ConceptItem constructor creates one of these.
 */
using System;
namespace synobex.xbrl.validator.dao
{
	public class ItemSettings
	{
		// The last unrecognised attribute of an element declaration.
		private System.String name;

		private System.String value;

		public virtual void SetName(System.String str) { this.name = str; }

		public virtual void SetValue(System.String str) { this.value = str; }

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
