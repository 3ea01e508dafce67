/*
 * Checks the roleType definitions stored on each schema document of localDao and adds error codes
 * to a per-file map that ErrorModel.AddFile creates under the HTML-escaped document key. The three
 * public methods each walk the documents in order, skip imported documents unless
 * localDao.IsImport() is true, and run a different set of private Chk methods on every roleType.
 * Each Chk method returns 1 for a failed rule and 0 otherwise, and callers add an error only on 1.
 * An exception is logged and swallowed, so errors added before it stay in the maps.
 */
using ikvm.@internal;
using System;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	/// <summary>
	/// Checks the roleType definitions of the DTS schemas. SchemaModel keeps each roleType of a
	/// schema as a Context in Document.RoleTypes: identifier = id, scheme = roleURI, period =
	/// definition, segments = usedOn values, entries = usedOn namespaces not declared on the
	/// schema root, line = source line. The layout follows ArcRoleTypeValidator.
	/// </summary>
	public class RoleTypeValidator
	{
		private static Logger logger;

		/// <summary>
		/// Supplies the schema documents and the flags that choose which rule sets report. It is
		/// set once in the constructor.
		/// </summary>
		private LocalDao localDao;

		static RoleTypeValidator()
		{
			logger = Logger.getLogger(ClassLiteral<RoleTypeValidator>.Value);
		}

		/// <summary>
		/// The body is empty, but calling it runs the static constructor, which sets the logger.
		/// </summary>
		public static void Initialize()
		{
		}

		public RoleTypeValidator(LocalDao localDao)
		{
			logger.log(Level.INFO, "Entering constructor method of RoleTypeValidator");
			this.localDao = localDao;
			logger.log(Level.INFO, "Exiting constructor method of RoleTypeValidator");
		}

		// 1 when the roleURI is missing.
		private int ChkRoleUri(Context roleType)
		{
			string roleUri = roleType.GetScheme();
			// The literal text "NULL" counts as missing, just like null or "".
			return (roleUri == null || roleUri.Equals("") || roleUri.Equals("NULL")) ? 1 : 0;
		}

		// 1 when the roleURI is not an absolute URI.
		private int ChkUriFormat(Context roleType)
		{
			Uri uri;
			// A relative value such as "role/balance" fails. Callers reach this only after
			// ChkRoleUri returned 0.
			return Uri.TryCreate(roleType.GetScheme(), UriKind.Absolute, out uri) ? 0 : 1;
		}

		// 1 when one usedOn element is named twice in the same roleType.
		private int ChkUsedOn(Context roleType)
		{
			// Compares local names, so "link:presentationLink" and "presentationLink" count as the
			// same element. The first repeated pair returns 1 at once.
			List usedOn = roleType.GetSegments();
			for (int first = 0; first < usedOn.size(); first++)
			{
				for (int second = first + 1; second < usedOn.size(); second++)
				{
					if (LocalName((string)usedOn.get(first)).Equals(LocalName((string)usedOn.get(second))))
					{
						return 1;
					}
				}
			}
			return 0;
		}

		// 1 when a usedOn names a prefix the schema does not declare.
		private int ChkUsedOnNamespace(Context roleType)
		{
			// Any entry at all fails, whatever its content.
			return roleType.GetEntries().size() > 0 ? 1 : 0;
		}

		// 1 when the same roleURI is defined again, in this schema or another one of the DTS,
		// with a different definition or usedOn.
		private int ChkDuplicateRoleUri(Context roleType, Document document, List documents)
		{
			// Every document of the DTS is searched, including imported ones that the callers
			// skip.
			for (int docIndex = 0; docIndex < documents.size(); docIndex++)
			{
				Document other = (Document)documents.get(docIndex);
				for (int index = 0; index < other.RoleTypes().size(); index++)
				{
					Context candidate = (Context)other.RoleTypes().get(index);
					// Reference equality skips the roleType itself, and the static Equals below
					// treats null as "". Entries with another roleURI are ignored.
					if (candidate == roleType || !Equals(candidate.GetScheme(), roleType.GetScheme()))
					{
						continue;
					}
					// In the same document, a repeated roleURI always fails. In another document,
					// it fails only if the definition or the usedOn list differs, and the list
					// comparison is order-sensitive. Example: usedOn [a, b] against [b, a] fails.
					if (other == document || !Equals(candidate.GetPeriod(), roleType.GetPeriod()) || !candidate.GetSegments().equals(roleType.GetSegments()))
					{
						return 1;
					}
				}
			}
			return 0;
		}

		// 1 when the id of the roleType is used by another roleType of the DTS.
		private int ChkRoleTypeId(Context roleType, List documents)
		{
			// The count includes the roleType itself, so 2 or more means another roleType shares
			// its id. Each of the sharing roleTypes is then reported once.
			int count = 0;
			if (roleType.GetIdentifier() == null)
			{
				return 0;
			}
			for (int docIndex = 0; docIndex < documents.size(); docIndex++)
			{
				Document document = (Document)documents.get(docIndex);
				for (int index = 0; index < document.RoleTypes().size(); index++)
				{
					if (roleType.GetIdentifier().Equals(((Context)document.RoleTypes().get(index)).GetIdentifier()))
					{
						count++;
					}
				}
			}
			return count > 1 ? 1 : 0;
		}

		// EFM 6.7.11: a role type of the filing is used on presentation, calculation and
		// definition links.
		private int ChkUsgaapUsedOn(Context roleType)
		{
			// A set of local names, so repeats and prefixes do not matter; all three link types
			// must be present.
			HashSet names = new HashSet();
			for (int index = 0; index < roleType.GetSegments().size(); index++)
			{
				names.add(LocalName((string)roleType.GetSegments().get(index)));
			}
			return (names.contains("presentationLink") && names.contains("calculationLink") && names.contains("definitionLink")) ? 0 : 1;
		}

		// EFM 6.7.12: the definition reads "{SortCode} - {Type} - {Title}".
		private int ChkUsgaapDefinition(Context roleType)
		{
			string definition = roleType.GetPeriod();
			if (definition == null)
			{
				return 1;
			}
			// The pattern is anchored only at the start. Example: "100000 - Statement - Balance
			// Sheet" passes, and "Balance Sheet" or "100000 - Report - X" fails.
			return System.Text.RegularExpressions.Regex.IsMatch(definition, "^\\s*\\S+\\s+-\\s+(Statement|Disclosure|Schedule|Document)\\s+-\\s+\\S") ? 0 : 1;
		}

		private static string LocalName(string qname)
		{
			// A null name becomes "". A name with no colon is kept whole, because IndexOf returns
			// -1.
			string text = (qname ?? "").Trim();
			return text.Substring(text.IndexOf(':') + 1);
		}

		private static bool Equals(string first, string second)
		{
			// Treats null and "" as equal, so a missing value matches an empty one.
			return (first ?? "").Equals(second ?? "");
		}

		public virtual void ValidateRoleTypeForCommonValidator(HashMap hm1, HashMap hm2, HashMap hm3)
		{
			logger.log(Level.INFO, "Entering validateRoleTypeForCommonValidator method of RoleTypeValidator");
			try
			{
				List documents = localDao.SchemaDocuments();
				for (int docIndex = 0; docIndex < documents.size(); docIndex++)
				{
					Document document = (Document)documents.get(docIndex);
					if (document.IsImported() && !localDao.IsImport())
					{
						continue;
					}
					// All three maps are created for every document visited, even when the
					// matching flag is off.
					TreeMap frtaErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Key()), hm1);
					TreeMap xbrlErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Key()), hm2);
					TreeMap usGaapErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Key()), hm3);
					List roleTypes = document.RoleTypes();
					for (int index = 0; index < roleTypes.size(); index++)
					{
						Context roleType = (Context)roleTypes.get(index);
						// The id check runs once and feeds both the FRTA and the XBRL codes, each
						// added only when its flag is set.
						if (ChkRoleTypeId(roleType, documents) == 1)
						{
							if (localDao.IsFrta())
							{
								ErrorModel.AddErrorCode("frta_roletype_1", frtaErrors, roleType.GetIdentifier() + "!!" + roleType.GetLine());
							}
							if (localDao.IsXbrl())
							{
								ErrorModel.AddErrorCode("xbrl_roletype_1", xbrlErrors, roleType.GetIdentifier() + "!!" + roleType.GetLine());
							}
						}
						// Uses the same rule and code as ValidateRoleTypeForUSGAAP, with the
						// result written into hm3.
						if (localDao.IsUsGaap() && ChkUsgaapUsedOn(roleType) == 1)
						{
							ErrorModel.AddErrorCode("60711", usGaapErrors, roleType.GetScheme() + "!!" + roleType.GetLine());
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in validateRoleTypeForCommonValidator method of RoleTypeValidator:", ex);
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateRoleTypeForCommonValidator method of RoleTypeValidator");
		}

		public virtual void ValidateRoleTypeForXBRL(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateRoleTypeForXBRL method of RoleTypeValidator");
			try
			{
				for (int docIndex = 0; docIndex < localDao.SchemaDocuments().size(); docIndex++)
				{
					Document document = (Document)localDao.SchemaDocuments().get(docIndex);
					if (document.IsImported() && !localDao.IsImport())
					{
						continue;
					}
					List roleTypes = document.RoleTypes();
					TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Key()), hm);
					for (int index = 0; index < roleTypes.size(); index++)
					{
						Context roleType = (Context)roleTypes.get(index);
						// A duplicate is reported under the roleURI. Both roleTypes of a clashing
						// pair get the error when each one is visited.
						if (ChkDuplicateRoleUri(roleType, document, localDao.SchemaDocuments()) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_roletype_duplicate", errors, roleType.GetScheme() + "!!" + roleType.GetLine());
						}
						// A missing roleURI is reported under the id, because the scheme is empty.
						// The else-if skips the format check in that case, so one roleType never
						// gets both code 2 and code 9.
						if (ChkRoleUri(roleType) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_roletype_2", errors, roleType.GetIdentifier() + "!!" + roleType.GetLine());
						}
						else if (ChkUriFormat(roleType) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_roletype_9", errors, roleType.GetScheme() + "!!" + roleType.GetLine());
						}
						// Both usedOn checks run whatever the roleURI result was.
						if (ChkUsedOn(roleType) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_roletype_3", errors, roleType.GetScheme() + "!!" + roleType.GetLine());
						}
						if (ChkUsedOnNamespace(roleType) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_roletype_5", errors, roleType.GetScheme() + "!!" + roleType.GetLine());
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in validateRoleTypeForXBRL method of RoleTypeValidator:", ex);
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateRoleTypeForXBRL method of RoleTypeValidator");
		}

		public virtual void ValidateRoleTypeForUSGAAP(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateRoleTypeForUSGAAP method of RoleTypeValidator");
			try
			{
				for (int docIndex = 0; docIndex < localDao.SchemaDocuments().size(); docIndex++)
				{
					Document document = (Document)localDao.SchemaDocuments().get(docIndex);
					if (document.IsImported() && !localDao.IsImport())
					{
						continue;
					}
					List roleTypes = document.RoleTypes();
					TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Key()), hm);
					for (int index = 0; index < roleTypes.size(); index++)
					{
						Context roleType = (Context)roleTypes.get(index);
						// Both US-GAAP rules run on every roleType, so one roleType can get both
						// 60711 and 60712.
						if (ChkUsgaapUsedOn(roleType) == 1)
						{
							ErrorModel.AddErrorCode("60711", errors, roleType.GetScheme() + "!!" + roleType.GetLine());
						}
						if (ChkUsgaapDefinition(roleType) == 1)
						{
							ErrorModel.AddErrorCode("60712", errors, roleType.GetScheme() + "!!" + roleType.GetLine());
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in validateRoleTypeForUSGAAP method of RoleTypeValidator:", ex);
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateRoleTypeForUSGAAP method of RoleTypeValidator");
		}
	}
}
