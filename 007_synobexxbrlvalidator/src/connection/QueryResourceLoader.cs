namespace synobex.xbrl.validator.connection
{
	/// <summary>
	/// Anchor class for resources of the connection package: its class loader finds the XQuery
	/// library module com/brarozo/xbrl/validator/connection/XQuery18.xquery.
	/// </summary>
	public class QueryResourceLoader : java.lang.Object
	{
	}
}
