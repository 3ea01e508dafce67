namespace synobex.xbrl.validator.dao.LinkbaseParts
{
	/// <summary>
	/// A resource that takes the filter options of FilterMode: k the aspect model, b the
	/// implicit filtering flag.
	/// </summary>
	public interface ArcOptionsTarget
	{
		void k(string aspectModel);

		void b(bool implicitFiltering);
	}
}
