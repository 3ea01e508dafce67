/*
 * Validates the arcroleType definitions held by each schema Document that LocalDao supplies, and
 * records findings as error codes through ErrorModel. Each of the three public entry points walks
 * the schema documents. It skips imported ones unless the DAO is in import mode, opens a per-file
 * TreeMap in the caller's HashMap under the HTML-escaped document key, and runs private checks on
 * every LinkGroup2 in the document's ArcroleTypes. Most checks return an int, where 1 means report
 * it and 0 means it passes. The text stored with each error is a value and the arcrole's Order
 * joined by "!!".
 */
using ikvm.@internal;
using System;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.process;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public class ArcRoleTypeValidator
	{
		// The static fields are set by the static constructor, which runs before this call.
		public static void InitializeClass()
		{
		}

		private static Logger logger;

		/// <summary>
		/// Supplies the schema documents and the import, FRTA and XBRL mode flags; every Validate
		/// method reads it first.
		/// </summary>
		private LocalDao localDao;

		static ArcRoleTypeValidator()
		{
			logger = Logger.getLogger(ClassLiteral<ArcRoleTypeValidator>.Value);
		}

		public ArcRoleTypeValidator(LocalDao localDao)
		{
			logger.log(Level.INFO, "Entering constructor method of ArcRoleTypeValidator");
			this.localDao = localDao;
			logger.log(Level.INFO, "Exiting constructor method of ArcRoleTypeValidator");
		}

		/// <summary>
		/// Leaves localDao null, so the Validate methods need the other constructor.
		/// </summary>
		public ArcRoleTypeValidator()
		{
		}

		/// <summary>
		/// Returns 1 when Name() is empty or equals the literal text "NULL"; any other name gives
		/// 0.
		/// </summary>
		private int ChkArcRoleUri(LinkGroup2 arcRoleType)
		{
			logger.log(Level.INFO, "Entering chkArcRoleURI, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
			if (arcRoleType.Name().Equals("NULL") || arcRoleType.Name().Equals(""))
			{
				logger.log(Level.INFO, "Exiting chkArcRoleURI, with an ArcRoleType parameter, from if condition of ArcRoleTypeValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkArcRoleURI, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
			return 0;
		}

		/// <summary>
		/// Compares every pair of Locators entries as usedOn strings of the form prefix:local.
		/// Returns 2 for an xlink case, 1 for a duplicate usedOn and 0 otherwise; the first hit
		/// ends the whole scan.
		/// </summary>
		private int ChkUsedOn(LinkGroup2 arcRoleType, Document document)
		{
			logger.log(Level.INFO, "Entering chkUsedOn, of ArcRoleTypeValidator.");
			if (arcRoleType.Locators.size() > 1)
			{
				// Pairs are (first, second) with second > first, so n entries give n(n-1)/2
				// comparisons, e.g. 3 entries give 3.
				for (int first = 0; first < arcRoleType.Locators.size() - 1; first++)
				{
					for (int second = first + 1; second < arcRoleType.Locators.size(); second++)
					{
						string firstUsedOn = (string)arcRoleType.Locators.@get(first);
						string firstPrefix;
						string firstLocalName;
						// Java split on ':' keeps the text before the first colon as the prefix
						// and the piece after it as the local name; "a:b" gives prefix "a" and
						// local "b".
						if (firstUsedOn.Contains(":"))
						{
							string[] firstParts = java.lang.String.instancehelper_split((string)arcRoleType.Locators.@get(first), ":");
							firstPrefix = firstParts[0];
							firstLocalName = firstParts[1];
						}
						else
						{
							firstPrefix = "";
							firstLocalName = (string)arcRoleType.Locators.@get(first);
						}
						string secondUsedOn = (string)arcRoleType.Locators.@get(second);
						string secondPrefix;
						string secondLocalName;
						if (secondUsedOn.Contains(":"))
						{
							string[] secondParts = java.lang.String.instancehelper_split((string)arcRoleType.Locators.@get(second), ":");
							secondPrefix = secondParts[0];
							secondLocalName = secondParts[1];
						}
						else
						{
							secondPrefix = "";
							secondLocalName = (string)arcRoleType.Locators.@get(second);
						}
						try
						{
							if (firstPrefix.Length != 0 || secondPrefix.Length != 0)
							{
								// Two entries that are both prefixed with xlink return 2 at once,
								// whatever their local names.
								if (firstPrefix.Equals("xlink") && secondPrefix.Equals("xlink"))
								{
									logger.log(Level.INFO, "Exiting chkUsedOn, of ArcRoleTypeValidator.");
									return 2;
								}
								if (!firstLocalName.Equals(secondLocalName))
								{
									continue;
								}
								// Items is read at the same indices as Locators, so the two lists
								// are used as parallel. When Items is non-empty, only equal Items
								// values count as a duplicate, and the namespace lookup below is
								// skipped.
								if (arcRoleType.Items.size() != 0)
								{
									if (((string)arcRoleType.Items.@get(first)).Equals(arcRoleType.Items.@get(second)))
									{
										logger.log(Level.INFO, "Exiting chkUsedOn, of ArcRoleTypeValidator.");
										return 1;
									}
									continue;
								}
								// Looks for namespace declarations on the parent element whose
								// names end in each prefix and compares their URIs. Attribute
								// names and values are read as parallel lists, and j starts at i,
								// so one attribute can match both prefixes.
								for (int i = 0; i < document.Parent.GetAttributeNames().size(); i++)
								{
									for (int j = i; j < document.Parent.GetAttributeNames().size(); j++)
									{
										if (((string)arcRoleType.Locators.@get(first)).Contains(":") && ((string)arcRoleType.Locators.@get(second)).Contains(":"))
										{
											try
											{
												// Index 1 of the split is the part after the first
												// colon, e.g. "xmlns:abc" gives "abc", which is
												// compared with the usedOn prefix.
												if (java.lang.String.instancehelper_split((string)document.Parent.GetAttributeNames().@get(i), ":")[1].Equals(firstPrefix) && java.lang.String.instancehelper_split((string)document.Parent.GetAttributeNames().@get(j), ":")[1].Equals(secondPrefix))
												{
													string firstNamespace = (string)document.Parent.GetAttributeValues().@get(i);
													string secondNamespace = (string)document.Parent.GetAttributeValues().@get(j);
													if (firstNamespace.Equals(secondNamespace))
													{
														logger.log(Level.INFO, "Exiting chkUsedOn, of ArcRoleTypeValidator.");
														return 1;
													}
												}
											}
											catch (global::System.Exception)
											{
											}
										}
										else if (firstLocalName.Equals(secondLocalName))
										{
											// Only one of the two entries is prefixed here, and
											// the local names are already known to be equal. So
											// the pair is reported as soon as the parent has any
											// attribute, and it is not reported if the parent has
											// none.
											logger.log(Level.INFO, "Exiting chkUsedOn, of ArcRoleTypeValidator.");
											return 1;
										}
									}
								}
							}
							else if (firstLocalName.Equals(secondLocalName))
							{
								// Neither entry has a prefix, so equal local names alone make a
								// duplicate.
								logger.log(Level.INFO, "Exiting chkUsedOn, of ArcRoleTypeValidator.");
								return 1;
							}
						}
						catch (global::System.Exception ex)
						{
							// A failure on one pair is logged, and the loops go on to the next
							// pair.
							logger.log(Level.ERROR, "Error in chkUsedOn method of ArcRoleTypeValidator:", ex);
						}
					}
				}
			}
			else if (arcRoleType.Locators.size() == 0)
			{
				// An arcroleType needs at least one usedOn (XBRL 2.1 5.1.4.5).
				logger.log(Level.INFO, "Exiting chkUsedOn, of ArcRoleTypeValidator.");
				return 1;
			}
			else
			{
				// With one Locators entry, only the 'xlink' test applies.
				string usedOn = (string)arcRoleType.Locators.@get(0);
				// The test matches "xlink" anywhere in the string, not only as a prefix, e.g.
				// "myxlinkElement" also returns 2.
				if (usedOn.Contains("xlink"))
				{
					logger.log(Level.INFO, "Exiting chkUsedOn, of ArcRoleTypeValidator.");
					return 2;
				}
			}
			logger.log(Level.INFO, "Exiting chkUsedOn, of ArcRoleTypeValidator.");
			// Also reached when the only duplicate candidates differ, or when a single entry has
			// no "xlink".
			return 0;
		}

		/// <summary>
		/// Counts how many role type identifiers across all documents equal this arcrole's Id();
		/// more than one match returns 1. The arcrole itself is not one of the entries counted.
		/// </summary>
		private int ChkArcRoleType(LinkGroup2 arcRoleType, List documents)
		{
			logger.log(Level.INFO, "Entering chkArcRoleType, with an ArcRoleType and arraylist of SchemaDocument as parameters, of ArcRoleTypeValidator.");
			int count = 0;
			for (int docIndex = 0; docIndex < documents.size(); docIndex++)
			{
				for (int index = 0; index < ((Document)documents.@get(docIndex)).RoleTypes().size(); index++)
				{
					// Every RoleTypes entry is cast to Context, so the list must hold only Context
					// objects or the cast throws into the caller's catch.
					if (arcRoleType.Id().Equals(((Context)((Document)documents.@get(docIndex)).RoleTypes().@get(index)).GetIdentifier()))
					{
						count++;
					}
				}
			}
			if (count > 1)
			{
				logger.log(Level.INFO, "Exiting chkArcRoleType, with an ArcRoleType and arraylist of SchemaDocument as parameters, from if condition of ArcRoleTypeValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkArcRoleType, with an ArcRoleType and arraylist of SchemaDocument as parameters, of ArcRoleTypeValidator.");
			return 0;
		}

		/// <summary>
		/// Detects a duplicate arcrole URI (Name) across all documents. It returns 1 if the
		/// document being validated holds the name twice or more, or if a later match differs from
		/// the earlier one in Title, Arcs or Locators. Identical copies in other documents pass.
		/// </summary>
		private int ChkUsgaapArcRoleType(LinkGroup2 arcRoleType, List documents, Document document)
		{
			logger.log(Level.INFO, "Entering chkUSGAAParcRoleType, of ArcRoleTypeValidator.");
			int matchCount = 0;
			int matchInDocument = 0;
			for (int docIndex = 0; docIndex < documents.size(); docIndex++)
			{
				Document other = (Document)documents.@get(docIndex);
				for (int index = 0; index < other.ArcroleTypes.size(); index++)
				{
					LinkGroup2 otherType = (LinkGroup2)other.ArcroleTypes.@get(index);
					if (otherType.Name() != null && arcRoleType.Name().Equals(otherType.Name()))
					{
						matchCount++;
						matchInDocument++;
						// matchInDocument counts matches only within the current document.
						// Document keys are compared ignoring case, so a second match inside the
						// validated file returns 1 at once.
						if (matchInDocument > 1 & other.Key().Equals(document.Key(), StringComparison.OrdinalIgnoreCase))
						{
							return 1;
						}
						// The arcrole being checked also counts as a match, so matchCount reaches
						// 2 only when a second copy is seen. For example, with copy A in another
						// file and the current one B, the compare at B checks B against itself and
						// passes, so only differing fields in a third copy or in a later A would
						// report.
						if (matchCount > 1)
						{
							if (!arcRoleType.Title.Equals(otherType.Title) || !arcRoleType.Arcs.equals(otherType.Arcs) || !arcRoleType.Locators.equals(otherType.Locators))
							{
								return 1;
							}
						}
					}
				}
				// Resets the per-document count before the next document is scanned.
				matchInDocument = 0;
			}
			logger.log(Level.INFO, "Exiting chkUSGAAParcRoleType, of ArcRoleTypeValidator.");
			return 0;
		}

		/// <summary>
		/// Returns true when uriText is not usable as a URL. java.net.URI throws URISyntaxException
		/// on bad syntax, and toURL throws IllegalArgumentException for a relative URI such as
		/// "abc/def" and MalformedURLException for a scheme with no URL handler. A parseable
		/// absolute URI with a known protocol returns false.
		/// </summary>
		private bool ChkUriFormat(string uriText)
		{
			logger.log(Level.INFO, "Entering chkURIFormat, of ArcRoleTypeValidator.");
			try
			{
				java.net.URI uri = new java.net.URI(uriText);
				try
				{
					uri.toURL();
				}
				catch (java.lang.IllegalArgumentException)
				{
					logger.log(Level.INFO, "Exiting chkURIFormat, of ArcRoleTypeValidator.");
					return true;
				}
				logger.log(Level.INFO, "Exiting chkURIFormat, of ArcRoleTypeValidator.");
				return false;
			}
			catch (java.net.URISyntaxException)
			{
				logger.log(Level.INFO, "Exiting chkURIFormat, of ArcRoleTypeValidator.");
				return true;
			}
			catch (java.net.MalformedURLException)
			{
				logger.log(Level.INFO, "Exiting chkURIFormat, of ArcRoleTypeValidator.");
				return true;
			}
		}

		/// <summary>
		/// Looks only at the first non-empty Arcs entry: it returns 1 if that entry parses as an
		/// int, float or double, and 0 otherwise. For example, ["", "12"] gives 1, and ["text",
		/// "12"] gives 0 because the scan stops at "text".
		/// </summary>
		private int ChkDefinition(LinkGroup2 arcRoleType)
		{
			logger.log(Level.INFO, "Entering chkDefinition, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
			for (int index = 0; index < arcRoleType.Arcs.size(); index++)
			{
				string definition = (string)arcRoleType.Arcs.@get(index);
				if (!definition.Equals(""))
				{
					try
					{
						java.lang.Integer.parseInt(definition);
						logger.log(Level.INFO, "Exiting chkDefinition, with an ArcRoleType parameter, from try block of ArcRoleTypeValidator.");
						return 1;
					}
					catch (java.lang.NumberFormatException)
					{
					}
					// Reached only after int parsing fails, so decimals such as "1.5" are caught
					// here.
					try
					{
						java.lang.Float.parseFloat(definition);
						logger.log(Level.INFO, "Exiting chkDefinition, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
						return 1;
					}
					catch (java.lang.NumberFormatException)
					{
					}
					try
					{
						java.lang.Double.parseDouble(definition);
						logger.log(Level.INFO, "Exiting chkDefinition, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
						return 1;
					}
					catch (java.lang.NumberFormatException)
					{
					}
					logger.log(Level.INFO, "Exiting chkDefinition, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
					return 0;
				}
			}
			logger.log(Level.INFO, "Exiting chkDefinition, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
			return 0;
		}

		/// <summary>
		/// Requires the arcrole URI to equal the targetNamespace with its last path segment
		/// replaced by "/arcrole/" plus the last segment of the arcrole name. Returns 0 on a match
		/// and 1 otherwise.
		/// </summary>
		private int ChkUsgaapArcRoleUri(LinkGroup2 arcRoleType, Document document)
		{
			logger.log(Level.INFO, "Entering chkUSGAAParcroleURI, of ArcRoleTypeValidator.");
			ArrayList attributeNames = document.Parent.GetAttributeNames();
			// Requires a targetNamespace attribute containing '/'; without one the arcrole URI
			// is reported as not matching the expected form.
			int index = attributeNames.indexOf("targetNamespace");
			// Attribute names and values are parallel lists, so the value sits at the index where
			// "targetNamespace" was found.
			string targetNamespace = index < 0 ? "" : (string)document.Parent.GetAttributeValues().@get(index);
			if (targetNamespace == null || targetNamespace.LastIndexOf('/') < 0)
			{
				logger.log(Level.INFO, "Exiting chkUSGAAParcroleURI, of ArcRoleTypeValidator.");
				return 1;
			}
			// Example: targetNamespace "ns/v1/core" gives "ns/v1", and name "ns/v1/arcrole/x"
			// gives "ns/v1/arcrole/x", which matches and returns 0. A name "ns/v2/arcrole/x" would
			// give the same expected value, differ from it, and return 1.
			string expectedUri = targetNamespace.Substring(0, targetNamespace.LastIndexOf('/'));
			expectedUri = expectedUri + "/arcrole/" + arcRoleType.Name().Substring(arcRoleType.Name().LastIndexOf('/') + 1);
			if (arcRoleType.Name().Equals(expectedUri))
			{
				logger.log(Level.INFO, "Exiting chkUSGAAParcroleURI, of ArcRoleTypeValidator.");
				return 0;
			}
			logger.log(Level.INFO, "Exiting chkUSGAAParcroleURI, of ArcRoleTypeValidator.");
			return 1;
		}

		/// <summary>
		/// Counts arcrole types with the same Name() across all documents. The arcrole itself is
		/// included, so the count is at least 1 when it is in the list, and 2 or more means another
		/// copy exists.
		/// </summary>
		private int ChkUsgaapArcRoleType(LinkGroup2 arcRoleType, List documents)
		{
			logger.log(Level.INFO, "Entering chkUSGAAParcRoleType, of ArcRoleTypeValidator.");
			int count = 0;
			for (int docIndex = 0; docIndex < documents.size(); docIndex++)
			{
				for (int index = 0; index < ((Document)documents.@get(docIndex)).ArcroleTypes.size(); index++)
				{
					LinkGroup2 otherType = (LinkGroup2)((Document)documents.@get(docIndex)).ArcroleTypes.@get(index);
					if (otherType.Name() != null && arcRoleType.Name().Equals(otherType.Name()))
					{
						count++;
					}
				}
			}
			if (count > 1)
			{
				logger.log(Level.INFO, "Exiting chkUSGAAParcRoleType, of ArcRoleTypeValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkUSGAAParcRoleType, of ArcRoleTypeValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 when there is no Arcs entry at all, or when any entry is blank after trimming,
		/// e.g. "   ".
		/// </summary>
		private int ChkUsgaapArcRoleTypeDefinition(LinkGroup2 arcRoleType)
		{
			logger.log(Level.INFO, "Entering chkUSGAAParcroletypedefinition, of ArcRoleTypeValidator.");
			if (arcRoleType.Arcs.size() == 0)
			{
				logger.log(Level.INFO, "Exiting chkUSGAAParcroletypedefinition, of ArcRoleTypeValidator.");
				return 1;
			}
			for (int index = 0; index < arcRoleType.Arcs.size(); index++)
			{
				if (java.lang.String.instancehelper_trim((string)arcRoleType.Arcs.@get(index)).Length == 0)
				{
					logger.log(Level.INFO, "Exiting chkUSGAAParcroletypedefinition, of ArcRoleTypeValidator.");
					return 1;
				}
			}
			logger.log(Level.INFO, "Exiting chkUSGAAParcroletypedefinition, of ArcRoleTypeValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 when the Id() breaks the leading-character test below or contains any of the
		/// listed characters; otherwise 0.
		/// </summary>
		private int ChkNcName(LinkGroup2 arcRoleType)
		{
			logger.log(Level.INFO, "Entering chkNcname, of ArcRoleTypeValidator.");
			// Characters that may not appear anywhere in the id, each boxed as java.lang.Character
			// so that contains compares by value.
			ArrayList forbiddenChars = new ArrayList();
			forbiddenChars.add(java.lang.Character.valueOf(':'));
			forbiddenChars.add(java.lang.Character.valueOf('@'));
			forbiddenChars.add(java.lang.Character.valueOf('$'));
			forbiddenChars.add(java.lang.Character.valueOf('%'));
			forbiddenChars.add(java.lang.Character.valueOf('&'));
			forbiddenChars.add(java.lang.Character.valueOf('/'));
			forbiddenChars.add(java.lang.Character.valueOf('+'));
			forbiddenChars.add(java.lang.Character.valueOf(','));
			forbiddenChars.add(java.lang.Character.valueOf(';'));
			forbiddenChars.add(java.lang.Character.valueOf('\t'));
			forbiddenChars.add(java.lang.Character.valueOf('\u000C'));
			forbiddenChars.add(java.lang.Character.valueOf('\r'));
			forbiddenChars.add(java.lang.Character.valueOf('('));
			forbiddenChars.add(java.lang.Character.valueOf(')'));
			forbiddenChars.add(java.lang.Character.valueOf(' '));
			forbiddenChars.add(java.lang.Character.valueOf('{'));
			forbiddenChars.add(java.lang.Character.valueOf('\n'));
			forbiddenChars.add(java.lang.Character.valueOf('}'));
			forbiddenChars.add(java.lang.Character.valueOf('['));
			forbiddenChars.add(java.lang.Character.valueOf(']'));
			// An empty id makes Substring throw; the catch logs the error and the method returns
			// 0.
			string id = arcRoleType.Id();
			try
			{
				if (id.Substring(0, 1).Equals("_") || java.lang.String.instancehelper_codePointAt(id, 0) >= 65 || java.lang.String.instancehelper_codePointAt(id, 0) > 122)
				{
					for (int i = 0; i < id.Length; i++)
					{
						// Scans every character of the id and stops at the first one found in the
						// list.
						if (forbiddenChars.contains(java.lang.Character.valueOf(id[i])))
						{
							logger.log(Level.INFO, "Exiting chkNcname, of ArcRoleTypeValidator.");
							return 1;
						}
					}
				}
				else
				{
					logger.log(Level.INFO, "Exiting chkNcname, of ArcRoleTypeValidator.");
					return 1;
				}
			}
			catch (global::System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in chkNcname method of ArcRoleTypeValidator:", ex);
			}
			logger.log(Level.INFO, "Exiting chkNcname, of ArcRoleTypeValidator.");
			return 0;
		}

		/// <summary>
		/// Runs the Id uniqueness check over all documents. Findings go to hm1 as FRTA errors when
		/// FRTA mode is on, and to hm2 as XBRL errors when XBRL mode is on. Any exception ends the
		/// whole run after logging.
		/// </summary>
		public virtual void ValidateArcRoleTypeForCommonValidator(HashMap hm1, HashMap hm2)
		{
			logger.log(Level.INFO, "Entering validateArcRoleTypeForCommonValidator method of ArcRoleTypeValidator");
			try
			{
				List documents = localDao.SchemaDocuments();
				for (int docIndex = 0; docIndex < documents.size(); docIndex++)
				{
					Document document = (Document)documents.@get(docIndex);
					// Imported schemas are validated only when the DAO's import flag is set.
					if (document.IsImported() && !localDao.IsImport())
					{
						continue;
					}
					// A file entry is opened in both maps for each validated document, even when
					// no error follows.
					TreeMap frtaErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Key()), hm1);
					TreeMap xbrlErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Key()), hm2);
					List arcRoleTypes = document.ArcroleTypes;
					for (int index = 0; index < arcRoleTypes.size(); index++)
					{
						// The full document list, including skipped imported ones, is passed, so
						// ids in imported schemas still count as matches.
						if (ChkArcRoleType((LinkGroup2)arcRoleTypes.@get(index), documents) == 1)
						{
							if (localDao.IsFrta())
							{
								// RoleTypes is read at the ArcroleTypes index, so both lists are
								// assumed parallel; if RoleTypes is shorter, get throws and the
								// catch below ends the run.
								ErrorModel.AddErrorCode("frta_arcroletype_1", frtaErrors, ((Context)document.RoleTypes().@get(index)).GetIdentifier() + "!!" + ((Context)document.RoleTypes().@get(index)).GetLine());
							}
							if (localDao.IsXbrl())
							{
								// The XBRL entry reports the arcrole's own Id and Order, while the
								// FRTA entry reports a role type's identifier and line.
								ErrorModel.AddErrorCode("xbrl_arcroletype_1", xbrlErrors, ((LinkGroup2)arcRoleTypes.@get(index)).Id() + "!!" + ((LinkGroup2)arcRoleTypes.@get(index)).Order);
							}
						}
					}
				}
			}
			catch (global::System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in validateArcRoleTypeForCommonValidator method of ArcRoleTypeValidator:", ex);
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateArcRoleTypeForCommonValidator method of ArcRoleTypeValidator");
		}

		/// <summary>
		/// Runs the XBRL checks on every arcrole type in each validated document, and each failing
		/// check adds its own error code. One exception anywhere stops all remaining documents.
		/// </summary>
		public virtual void ValidateArcRoleTypeForXbrl(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateArcRoleTypeForXBRL method of ArcRoleTypeValidator");
			try
			{
				for (int docIndex = 0; docIndex < localDao.SchemaDocuments().size(); docIndex++)
				{
					Document document = (Document)localDao.SchemaDocuments().@get(docIndex);
					if (document.IsImported() && !localDao.IsImport())
					{
						continue;
					}
					List arcRoleTypes = document.ArcroleTypes;
					TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Key()), hm);
					for (int index = 0; index < arcRoleTypes.size(); index++)
					{
						LinkGroup2 arcRoleType = (LinkGroup2)arcRoleTypes.@get(index);
						// Duplicates are searched in all schema documents, imported ones included,
						// while only validated documents are checked.
						if (ChkUsgaapArcRoleType(arcRoleType, localDao.SchemaDocuments(), document) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_arcroletype_duplicate", errors, arcRoleType.Id() + "!!" + arcRoleType.Order);
						}
						if (ChkArcRoleUri(arcRoleType) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_arcroletype_2", errors, arcRoleType.Id() + "!!" + arcRoleType.Order);
						}
						// Only the value 1 is reported here; the value 2 that ChkUsedOn returns
						// for xlink usedOn entries adds no error.
						if (ChkUsedOn(arcRoleType, document) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_arcroletype_3", errors, arcRoleType.Id() + "!!" + arcRoleType.Order);
						}
						if (ChkDefinition(arcRoleType) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_arcroletype_4", errors, arcRoleType.Id() + "!!" + arcRoleType.Order);
						}
						if (ChkNcName(arcRoleType) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_arcroletype_6", errors, arcRoleType.Id() + "!!" + arcRoleType.Order);
						}
						// Title must be any, undirected or none, ignoring case; any other value,
						// the empty string included, is reported with the title itself as the
						// text.
						if (!arcRoleType.Title.Equals("any", StringComparison.OrdinalIgnoreCase) && !arcRoleType.Title.Equals("undirected", StringComparison.OrdinalIgnoreCase) && !arcRoleType.Title.Equals("none", StringComparison.OrdinalIgnoreCase))
						{
							ErrorModel.AddErrorCode("xbrl_arcroletype_8", errors, arcRoleType.Title + "!!" + arcRoleType.Order);
						}
						// An empty Name() is skipped here because ChkArcRoleUri already reports
						// it.
						if (arcRoleType.Name().Length != 0 && ChkUriFormat(arcRoleType.Name()))
						{
							ErrorModel.AddErrorCode("xbrl_arcroletype_9", errors, arcRoleType.Name() + "!!" + arcRoleType.Order);
						}
					}
				}
			}
			catch (global::System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in validateArcRoleTypeForXBRL method of ArcRoleTypeValidator..." + java.lang.Throwable.instancehelper_toString(ex));
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateArcRoleTypeForXBRL method of ArcRoleTypeValidator");
		}

		/// <summary>
		/// Runs the US GAAP checks on each arcrole type, adding numeric error codes to the per-file
		/// map. Any exception ends the run after logging.
		/// </summary>
		public virtual void ValidateArcRoleTypeForUsgaap(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateArcRoleTypeForUSGAAP method of ArcRoleTypeValidator");
			try
			{
				for (int docIndex = 0; docIndex < localDao.SchemaDocuments().size(); docIndex++)
				{
					Document document = (Document)localDao.SchemaDocuments().@get(docIndex);
					if (document.IsImported() && !localDao.IsImport())
					{
						continue;
					}
					List arcRoleTypes = document.ArcroleTypes;
					TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Key()), hm);
					for (int index = 0; index < arcRoleTypes.size(); index++)
					{
						LinkGroup2 arcRoleType = (LinkGroup2)arcRoleTypes.@get(index);
						// A document without a usable targetNamespace makes every arcrole in it
						// fail this check.
						if (ChkUsgaapArcRoleUri(arcRoleType, document) == 1)
						{
							ErrorModel.AddErrorCode("60713", errors, arcRoleType.Id() + "!!" + arcRoleType.Order);
						}
						if (ChkUsgaapArcRoleTypeDefinition(arcRoleType) == 1)
						{
							ErrorModel.AddErrorCode("60715", errors, arcRoleType.Id() + "!!" + arcRoleType.Order);
						}
						// The null guard keeps ChkUsgaapArcRoleType from throwing, and this error
						// reports the Name rather than the Id.
						if (arcRoleType.Name() != null && ChkUsgaapArcRoleType(arcRoleType, localDao.SchemaDocuments()) == 1)
						{
							ErrorModel.AddErrorCode("60714", errors, arcRoleType.Name() + "!!" + arcRoleType.Order);
						}
						// Every non-empty Arcs entry is scanned for non-ASCII characters. Each
						// offending entry adds one error, and each error's text is the whole Arcs
						// list converted to a string.
						for (int defIndex = 0; defIndex < arcRoleType.Arcs.size(); defIndex++)
						{
							if (!((string)arcRoleType.Arcs.@get(defIndex)).Equals(""))
							{
								HashSet nonAsciiChars = CommonValidator.FindNonAsciiChars((string)arcRoleType.Arcs.@get(defIndex));
								if (nonAsciiChars.size() > 0)
								{
									ErrorModel.AddErrorCode("5020101", errors, arcRoleType.Arcs + "!!" + arcRoleType.Order);
								}
							}
						}
					}
				}
			}
			catch (global::System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in validateArcRoleTypeForUSGAAP method of ArcRoleTypeValidator..." + java.lang.Throwable.instancehelper_toString(ex));
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateArcRoleTypeForUSGAAP method of ArcRoleTypeValidator");
		}
	}
}
