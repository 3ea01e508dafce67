namespace synobex.xbrl.validator.dao.LinkbaseParts
{
	/// <summary>
	/// An arc as LinkBaseModel files it: the arc element name, and the from label it is filed under.
	/// </summary>
	public interface ArcDefinition
	{
		string GetName();

		string GetFrom();
	}
}
