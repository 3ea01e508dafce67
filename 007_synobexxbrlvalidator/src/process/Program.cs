namespace synobex.xbrl.validator.process
{
	/// <summary>
	/// Process entry: hands the command line to Validator.main.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			Validator.main(args);
		}
	}
}
