namespace synobex.xbrl.validator.dao.LinkbaseParts
{
	/// <summary>
	/// A schema declaration model that takes its schema location and text.
	/// </summary>
	public interface BaseModel
	{
		void SchemaLocation(string value);

		void Text(string value);
	}
}
