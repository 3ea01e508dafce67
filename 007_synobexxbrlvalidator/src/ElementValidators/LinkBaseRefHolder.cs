/*
 * Keeps the LocalDao passed to its constructor in a private field, next to a log4j logger that is
 * created once and shared by every instance of the class.
 */
using System.Runtime.CompilerServices;
using synobex.xbrl.validator.dao;
using ikvm.@internal;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public class LinkBaseRefHolder : java.lang.Object
	{
		private LocalDao dataAccess;

		private static Logger logger = Logger.getLogger(ClassLiteral<LinkBaseRefHolder>.Value);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeClass()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinkBaseRefHolder(LocalDao avalidationdao)
		{
			this.dataAccess = avalidationdao;
		}
	}
}
