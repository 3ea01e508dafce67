namespace synobex.xbrl.validator.dao.LinkbaseParts
{
	/// <summary>
	/// A model object that takes the common attribute values of a linkbase element (prefix, id,
	/// text, value, schema location); Id() gives back its id, by which arcs find it.
	/// </summary>
	public interface ElementValueSink
	{
		void Prefix(string value);

		void Id(string value);

		void Text(string value);

		void Value(string value);

		void SchemaLocation(string value);

		string Id();
	}
}
