/*
 * Resolves a type name to the type it ultimately derives from by looking it up in the ComplexTypes
 * lists of every schema document the LocalDao holds. A match is an entry whose GetConcept equals
 * the name with its prefix removed, and that entry's GetContextRef is the next type in the chain.
 * CheckType follows the chain recursively until a reference contains "xbrli:" or no entry matches,
 * and it carries a visited set so that a cycle ends. CheckTypeDomain checks one level for a wider
 * set of prefixes and then falls back to CheckType. Every method is static and logs through the
 * single logger set up by the static constructor.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using synobex.xbrl.validator.dao;
using org.apache.log4j;
namespace synobex.xbrl.validator.ElementValidators
{
	[SourceFile(null)]
	public class TypeResolver : global::java.lang.Object
	{
		// The names the validators resolve types by: ResolveType, ResolveBaseType and
		// CheckXsdTypeExistAndReturnRequiredNS follow the chain to an xbrli: type (CheckType);
		// CheckDerivedElementType also stops at nonnum:, num: and us-types: types (CheckTypeDomain).

		public static string ResolveType(string str, LocalDao dao) { return CheckType(str, dao); }

		public static string ResolveBaseType(string str, LocalDao dao) { return CheckType(str, dao); }

		public static string CheckXsdTypeExistAndReturnRequiredNS(string str, LocalDao dao) { return CheckType(str, dao); }

		public static string CheckDerivedElementType(string str, LocalDao dao) { return CheckTypeDomain(str, dao); }

		/// <summary>
		/// Set once in the static constructor, so it is ready before any static method runs;
		/// InitializeLogger does nothing.
		/// </summary>
		private static Logger logger;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeLogger()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CheckType(string str, LocalDao VELDALIXPrtQDimDaoObj)
		{
			// Each public call starts with an empty visited set, so separate resolutions do not
			// affect one another.
			return CheckType(str, VELDALIXPrtQDimDaoObj, new java.util.HashSet());
		}
		
		/// <summary>
		/// Recursive step of the chain walk. Example: "abc:MyType" strips to "MyType"; an entry
		/// with concept "MyType" and context ref "abc:Base" leads to a call for "abc:Base"; if
		/// "Base" maps to "xbrli:stringItemType", that string is returned. The first matching entry
		/// in document order wins.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string CheckType(string str, LocalDao VELDALIXPrtQDimDaoObj, java.util.Set visited)
		{
			logger.log(Level.INFO, "Entering chkType method of CommonElementValidator");
			// The set stores the full prefixed string, so a name seen earlier in this walk ends it
			// at once and is returned as it stands. "a:T" and "b:T" count as different keys.
			if (!visited.add(str))
			{
				logger.log(Level.INFO, "Exiting chkType method of CommonElementValidator");
				return str;
			}
			string name;
			// Only the text after the first ':' is compared with concepts; a name with no ':' is
			// compared whole.
			if (global::java.lang.String.instancehelper_contains(str, global::java.lang.CharSequence.Cast(":")))
			{
				name = global::java.lang.String.instancehelper_substring(str, global::java.lang.String.instancehelper_indexOf(str, 58) + 1);
			}
			else
			{
				name = str;
			}
			// SchemaDocuments() is called again on every pass of the loop and for each entry read,
			// so documents are scanned in list order.
			for (int i = 0; i < VELDALIXPrtQDimDaoObj.SchemaDocuments().size(); i++)
			{
				java.util.List list = ((Document)VELDALIXPrtQDimDaoObj.SchemaDocuments().get(i)).ComplexTypes;
				for (int j = 0; j < list.size(); j++)
				{
					if (global::java.lang.String.instancehelper_equals(name, ((FactEntry)list.get(j)).GetConcept()))
					{
						// str is overwritten before the checks below, so if they fail it is the
						// matched reference, not the input, that a later fall-through returns.
						str = ((FactEntry)list.get(j)).GetContextRef();
						try
						{
							if (global::java.lang.String.instancehelper_contains(((FactEntry)list.get(j)).GetContextRef(), global::java.lang.CharSequence.Cast("xbrli:")))
							{
								logger.log(Level.INFO, "Exiting chkType method of CommonElementValidator");
								return ((FactEntry)list.get(j)).GetContextRef();
							}
						}
						catch (global::java.lang.Exception ex)
						{
							// If inspecting the entry throws, the error is logged and the scan
							// moves on to later entries with str already changed.
							logger.log(Level.ERROR, "Error in chkType method of CommonElementValidator:", ex);
							continue;
						}
						try
						{
							logger.log(Level.INFO, "Exiting chkType method of CommonElementValidator");
							// Any non-xbrli reference is resolved further, sharing the same
							// visited set; if that call throws, the scan continues.
							return synobex.xbrl.validator.ElementValidators.TypeResolver.CheckType(str, VELDALIXPrtQDimDaoObj, visited);
						}
						catch (global::java.lang.Exception ex2)
						{
							logger.log(Level.ERROR, "Error in chkType method of CommonElementValidator:", ex2);
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkType method of CommonElementValidator");
			// Reached when no entry matches (or after a caught failure); an unknown name comes
			// back unchanged, including when there are no schema documents.
			return str;
		}
		
		/// <summary>
		/// Looks up the first entry whose concept matches the unprefixed name. If its reference
		/// contains any of the listed prefixes, that reference is returned as it stands. Otherwise
		/// the reference goes to CheckType for full resolution. No match returns the input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CheckTypeDomain(string str, LocalDao VELDALIXPrtQDimDaoObj)
		{
			logger.log(Level.INFO, "Entering chkTypeDomain method of CommonElementValidator");
			string name;
			if (global::java.lang.String.instancehelper_contains(str, global::java.lang.CharSequence.Cast(":")))
			{
				name = global::java.lang.String.instancehelper_substring(str, global::java.lang.String.instancehelper_indexOf(str, 58) + 1);
			}
			else
			{
				name = str;
			}
			for (int i = 0; i < VELDALIXPrtQDimDaoObj.SchemaDocuments().size(); i++)
			{
				java.util.List list = ((Document)VELDALIXPrtQDimDaoObj.SchemaDocuments().get(i)).ComplexTypes;
				for (int j = 0; j < list.size(); j++)
				{
					if (global::java.lang.String.instancehelper_equals(name, ((FactEntry)list.get(j)).GetConcept()))
					{
						str = ((FactEntry)list.get(j)).GetContextRef();

						bool flag=false;
						bool flag2=false;
						bool flag3=false;

						// "nonnum:" is tested before "num:", and a reference containing "nonnum:"
						// also contains "num:"; every flag leads to the same return, so the order
						// does not change the result.
						if (global::java.lang.String.instancehelper_contains(((FactEntry)list.get(j)).GetContextRef(), global::java.lang.CharSequence.Cast("xbrli:")))
						{
							flag=true;
						}
						else if( global::java.lang.String.instancehelper_contains(((FactEntry)list.get(j)).GetContextRef(), global::java.lang.CharSequence.Cast("nonnum:")))
						{
							flag2=true;
						}
						else if(global::java.lang.String.instancehelper_contains(((FactEntry)list.get(j)).GetContextRef(), global::java.lang.CharSequence.Cast("num:")))
						{
							flag=true;
						}
						else if( global::java.lang.String.instancehelper_contains(((FactEntry)list.get(j)).GetContextRef(), global::java.lang.CharSequence.Cast("us-types:")))
						{
							flag3=true;
						}

						if (flag || flag2 || flag3)
						{
							logger.log(Level.INFO, "Exiting chkTypeDomain method of CommonElementValidator");
							return ((FactEntry)list.get(j)).GetContextRef();
						}
						logger.log(Level.INFO, "Exiting chkTypeDomain method of CommonElementValidator");
						// Only the first matching entry is used; unlike CheckType, this method
						// returns here instead of scanning on. Exceptions are not caught in this
						// method.
						return synobex.xbrl.validator.ElementValidators.TypeResolver.CheckType(str, VELDALIXPrtQDimDaoObj);
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkTypeDomain method of CommonElementValidator");
			return str;
		}
		
		static TypeResolver()
		{
			// Static initialisation binds the logger to this class.
			logger = Logger.getLogger(global::ikvm.@internal.ClassLiteral<TypeResolver>.Value);
		}
		
		internal TypeResolver()
		{
		}
	}
}
