using java.io;

namespace synobex.xbrl.validator.util
{
	/// <summary>
	/// Opens a text file for the XQuery loaders. A byte-order mark at the start of the file is
	/// skipped (see BomInputStream), so the parser never sees it as content.
	/// </summary>
	public class FileReaderUtil : java.lang.Object
	{
		public static InputStreamReader getReader(string fileName)
		{
			BomInputStream stream = new BomInputStream(new FileInputStream(fileName));
			return new InputStreamReader(stream.SkipBom(), "UTF-8");
		}

	}
}
