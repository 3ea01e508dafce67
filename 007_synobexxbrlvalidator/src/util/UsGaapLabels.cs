namespace synobex.xbrl.validator.util
{
	/// <summary>
	/// Which US GAAP label linkbase belongs to which taxonomy schema. A key is the schema file
	/// name with every '-' removed (for example "usgaap20090131.xsd"); the value is the label
	/// file to load for it (for example "us-gaap-lab-2009-01-31.xml"), one of the label files PrepareDataModel names.
	/// </summary>
	public class UsGaapLabels : java.lang.Object
	{
		public static readonly LabelBundle Bundle = new LabelBundle();

		public class LabelBundle
		{
			private readonly java.util.HashMap entries = new java.util.HashMap();

			internal LabelBundle()
			{
				foreach (string labelFile in synobex.xbrl.validator.datamodel.PrepareDataModel.files)
				{
					string schema = labelFile.Replace("-lab-", "-").Replace(".xml", ".xsd");
					entries.put(schema.Replace("-", ""), labelFile);
				}
			}

			public virtual bool containsKey(string key)
			{
				return entries.containsKey(key);
			}

			public virtual string getString(string key)
			{
				return (string)entries.get(key);
			}
		}
	}
}
