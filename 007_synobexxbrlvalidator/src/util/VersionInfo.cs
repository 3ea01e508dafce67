namespace synobex.xbrl.validator.util
{
	/// <summary>
	/// Version and release date shown in the banner of Validator.getVersionInfo().
	/// </summary>
	public class VersionInfo : java.lang.Object
	{
		private const string Version = "1.0";

		private const string ReleaseDate = "";

		public static string GetVersion()
		{
			return Version;
		}

		public static string GetReleaseDate()
		{
			return ReleaseDate;
		}
	}
}
