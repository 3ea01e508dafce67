namespace synobex.xbrl.validator.dao.LinkbaseParts
{
	/// <summary>
	/// A resource that takes the filter options of FilterMode: the aspect model and the
	/// implicit filtering flag.
	/// </summary>
	public interface ArcOptionsTarget
	{
		void AspectModel(string aspectModel);

		void ImplicitFiltering(bool implicitFiltering);
	}
}
