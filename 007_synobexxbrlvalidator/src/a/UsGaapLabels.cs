namespace synobex.xbrl.validator.a
{
	/// <summary>
	/// Which US GAAP label linkbase belongs to which taxonomy schema. A key is the schema file
	/// name with every '-' removed (for example "usgaap20090131.xsd"); the value is the label
	/// file to load for it (for example "us-gaap-lab-2009-01-31.xml").
	/// </summary>
	public class UsGaapLabels : java.lang.Object
	{
		private static readonly string[] labelFiles = new string[]
		{
			"us-gaap-lab-2009-01-31.xml",
			"us-gaap-lab-2011-01-31.xml",
			"dei-lab-2011-01-31.xml",
			"country-lab-2011-01-31.xml",
			"currency-lab-2011-01-31.xml",
			"stpr-lab-2011-01-31.xml",
			"invest-lab-2011-01-31.xml",
			"exch-lab-2011-01-31.xml",
			"naics-lab-2011-01-31.xml",
			"sic-lab-2011-01-31.xml",
			"country-lab-2012-01-31.xml",
			"currency-lab-2012-01-31.xml",
			"dei-lab-2012-01-31.xml",
			"exch-lab-2012-01-31.xml",
			"invest-lab-2012-01-31.xml",
			"rr-lab-2012-01-31.xml",
			"us-gaap-lab-2012-01-31.xml"
		};

		public static readonly LabelBundle Bundle = new LabelBundle();

		public class LabelBundle
		{
			private readonly java.util.HashMap entries = new java.util.HashMap();

			internal LabelBundle()
			{
				foreach (string labelFile in labelFiles)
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
