namespace synobex.xbrl.validator.dao.LinkbaseParts
{
	/// <summary>
	/// An arc as LinkBaseModel files it: h the arc element name, k the key it is filed under.
	/// </summary>
	public interface ArcDefinition
	{
		string h();

		string k();
	}
}
