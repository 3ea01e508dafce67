/*
 * Checks every element declared in the schema documents of the current filing for internal
 * consistency and records each broken rule as an error code. Documents come from
 * document.SchemaDocuments(), and linkbase documents from document.LinkbaseDocuments() serve as
 * the lookup set for reference, label, presentation and calculation checks. Each schema document
 * gets its own error map from ErrorModel.AddFile keyed into hm, and every check for that
 * document's elements writes into that map. Checks run in a fixed order per element and never stop
 * early, so one element can collect many codes.
 */
using System;
using java.util;
using org.apache.commons.lang;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class XsdElementValidator
	{
		/// <summary>
		/// Returns nothing; all findings end up in hm through the per-document maps that
		/// ErrorModel.AddFile hands back, so the caller reads results from the map it passed in.
		/// </summary>
		public virtual void ValidateInconsistencies(HashMap hm)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering validateXsdElementForInconsistency method of XsdElementValidator.");
			// list holds schema documents and is walked below; it is also passed whole to
			// CheckTypedDomainRefValue so that a typed domain reference can be looked up across
			// all schemas, not just the current one.
			List list = document.SchemaDocuments();
			// conceptList holds the linkbase documents and is only read here, as the search space
			// for every label, reference, presentation and calculation helper.
			List conceptList = document.LinkbaseDocuments();
			for (int i = 0; i < list.size(); i++)
			{
				// Documents flagged by IsImported are skipped unless the standard collection is
				// itself being validated. Only the documents being filed are checked by default.
				if (((Document)list.get(i)).IsImported() && !document.IsImport())
				{
					continue;
				}
				// The document key is HTML-escaped before it becomes the file entry, and the
				// returned treeMap is where every error for this document is stored, including
				// errors that helpers such as CheckStandardLabelOfHypercubeItem add directly.
				TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)list.get(i)).Key()), hm);
				// The prefix text is computed once per document and reused in the
				// code-equals-prefix_name check further down; it also receives treeMap, so it can
				// record its own errors.
				string text = GetNamespacePrefix((Document)list.get(i), treeMap);
				// Every check below re-fetches and casts the same element; all of them refer to
				// Elements().get(j) of the current document.
				for (int j = 0; j < ((Document)list.get(i)).Elements().size(); j++)
				{
					// The message prints GetPeriodType after the words substitutionGroup, so that
					// getter supplies what is shown as the substitution group here; the part after
					// "!!" is always GetOrder.
					if (CheckSubstitutionGroup((ConceptItem)((Document)list.get(i)).Elements().get(j)) == 1)
					{
						ErrorModel.AddErrorCode("inconsistency_100-0005", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + " substitutionGroup : " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetPeriodType() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// The limit is strict: a 200-character name passes, a 201-character name is
					// reported.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().Length > 200)
					{
						ErrorModel.AddErrorCode("inconsistency_100-0021", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + " name : " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// These two helpers signal a problem with the value 2, unlike the other
					// helpers in this method, which signal with 1.
					if (CheckDimensionItemGroup((ConceptItem)((Document)list.get(i)).Elements().get(j)) == 2)
					{
						ErrorModel.AddErrorCode("inconsistency_100-0011", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					if (CheckTableEnding((ConceptItem)((Document)list.get(i)).Elements().get(j)) == 2)
					{
						ErrorModel.AddErrorCode("inconsistency_100-0012", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// standardRoleType is a reused scratch result; it is overwritten by each later
					// helper call, so its value only matters right after the call that set it.
					int standardRoleType = CheckReferenceForConcept(((ConceptItem)((Document)list.get(i)).Elements().get(j)), ((Document)list.get(i)).Key(), conceptList);
					if (standardRoleType == 1)
					{
						ErrorModel.AddErrorCode("inconsistency_300-0001", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// GetNamespaceUri carries a "true"/"false" string in this code (later messages
					// print it after "Abstract ="); only elements where it is exactly "true" get
					// the two extra lookups below.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("true"))
					{
						standardRoleType = CheckReferenceForAbstractConcept((ConceptItem)((Document)list.get(i)).Elements().get(j), ((Document)list.get(i)).Key(), conceptList);
						if (standardRoleType == 1)
						{
							ErrorModel.AddErrorCode("inconsistency_100-0025", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
						}
						standardRoleType = CheckAbstractLabelExists((ConceptItem)((Document)list.get(i)).Elements().get(j), conceptList);
						if (standardRoleType == 1)
						{
							ErrorModel.AddErrorCode("inconsistency_100-0009", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
						}
					}
					// Code 400-0001 needs both results to be 1; because of the short-circuit,
					// CheckTypedDomainRefValue runs only when the presentation lookup already
					// returned 1.
					standardRoleType = CheckElementPresenceInPresentation(((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode(), conceptList);
					if (standardRoleType == 1 && CheckTypedDomainRefValue(((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode(), ((Document)list.get(i)).Key(), list) == 1)
					{
						ErrorModel.AddErrorCode("inconsistency_400-0001", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// This comparison ignores case, while the later textBlockItemType test uses a
					// case-sensitive Contains, so the two checks can pick different elements.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("nonnum:textBlockItemType", StringComparison.OrdinalIgnoreCase))
					{
						// The helper gets the whole document and hm as well as treeMap, so it is
						// not limited to writing into this document's map.
						ValidateNonNumericTextBlockLabel(document, (ConceptItem)((Document)list.get(i)).Elements().get(j), treeMap, hm);
					}
					// A null or empty code and a code that does not match prefix_name both produce
					// 100-0003.
					if ((((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() ?? "") == "")
					{
						ErrorModel.AddErrorCode("inconsistency_100-0003", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					else
					{
						// Example: with prefix "abc" and name "Sales" the expected code is
						// "abc_Sales"; a code of "abc-Sales" or "Sales" is reported.
						string text2 = text + "_" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName();
						if (!text2.Equals(((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode()))
						{
							ErrorModel.AddErrorCode("inconsistency_100-0003", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
						}
					}
					// Same condition as inconsistency_addition_7 further down except that this one
					// tests GetCode instead of GetName; an element failing both is reported twice.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("nonnum:domainItemType") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode().EndsWith("Member"))
					{
						ErrorModel.AddErrorCode("inconsistency_100-0018", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("nonnum:domainItemType") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("true"))
					{
						ErrorModel.AddErrorCode("inconsistency_100-0022", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// This and the next check together require GetBalance to be "true" whether
					// GetNamespaceUri is "true", "false" or empty; only the error code differs.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("true") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetBalance().Equals("true"))
					{
						ErrorModel.AddErrorCode("inconsistency_100-0023", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// The "false" comparison runs before the empty test, so the ?? fallback is
					// reached only after that call has succeeded.
					if ((((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("false") || (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri() ?? "") == "") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetBalance().Equals("true"))
					{
						ErrorModel.AddErrorCode("inconsistency_100-0024", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("nonnum:escapedItemType") && CheckLabelForEscapedItemType(((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode(), conceptList) == 1)
					{
						ErrorModel.AddErrorCode("inconsistency_200-0007", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// Matched by substring on GetPeriodType; the helper writes its own errors into
					// treeMap and returns nothing.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetPeriodType().Contains("hypercubeItem"))
					{
						CheckStandardLabelOfHypercubeItem((ConceptItem)((Document)list.get(i)).Elements().get(j), conceptList, treeMap);
					}
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetPeriodType().Contains("dimension"))
					{
						CheckStdLabelOfDimensionItem((ConceptItem)((Document)list.get(i)).Elements().get(j), conceptList, treeMap);
					}
					// Reported unless the element is both xbrli:stringItemType and "duration".
					// Example: a hypercubeItem with stringItemType and "instant" is reported, and
					// so is one with any other type and "duration".
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetPeriodType().Contains("hypercubeItem") && (!((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("xbrli:stringItemType") || !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetLabel().Equals("duration")))
					{
						ErrorModel.AddErrorCode("inconsistency_100-0008", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// Only monetary items whose GetLabel is exactly "instant" are checked against
					// the calculation linkbase; a result of 1 adds 100-0020, and the helper also
					// receives treeMap for its own entries.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("xbrli:monetaryItemType") && ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetLabel().Equals("instant"))
					{
						standardRoleType = CheckMonetaryConceptInCalculation((ConceptItem)((Document)list.get(i)).Elements().get(j), conceptList, treeMap);
						if (standardRoleType == 1)
						{
							ErrorModel.AddErrorCode("inconsistency_100-0020", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
						}
					}
					// Same condition as inconsistency_addition_5 below; a date item that is not
					// "instant" receives both codes.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("xbrli:dateItemType") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetLabel().Equals("instant"))
					{
						ErrorModel.AddErrorCode("inconsistency_100-0026", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// For "true" elements the type must contain stringItemType or domainItemType,
					// and the name must end in one of five suffixes. Example: a "true" element
					// named "SalesHeading" gets 100-0006.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("true"))
					{
						string elementType = ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup();
						// Contains rather than Equals, so any type text that includes one of these
						// strings is accepted.
						if (!elementType.Contains("xbrli:stringItemType") && !elementType.Contains("nonnum:domainItemType"))
						{
							ErrorModel.AddErrorCode("inconsistency_100-0001", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
						}
						if (!((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("LineItems") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Abstract") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Table") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Member") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Axis"))
						{
							ErrorModel.AddErrorCode("inconsistency_100-0006", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
						}
					}
					// The reverse direction of the domainItemType checks: a name ending in Member
					// must have a domain item type, otherwise 100-0019.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Member"))
					{
						string elementType = ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup();
						if (!elementType.Contains("nonnum:domainItemType"))
						{
							ErrorModel.AddErrorCode("inconsistency_100-0019", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
						}
					}
					// Contains "xbrli:string" matches any type text with that prefix, and "true"
					// is compared without case here, unlike the other case-sensitive "true" tests.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Contains("xbrli:string") && ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("true", StringComparison.OrdinalIgnoreCase))
					{
						// The local name periodType reflects how GetLabel is used: it holds
						// "instant" or "duration" in these checks.
						string periodType = ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetLabel();
						if (!periodType.Contains("duration"))
						{
							ErrorModel.AddErrorCode("inconsistency_100-0002", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
						}
					}
					string elementType2 = ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup();
					// Text blocks must carry "duration"; the code recorded here is
					// "inconsistency_8".
					if (elementType2.Contains("nonnum:textBlockItemType"))
					{
						string periodType = ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetLabel();
						if (!periodType.Contains("duration"))
						{
							ErrorModel.AddErrorCode("inconsistency_8", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
						}
					}
					// Reports a monetary item unless the value is "false" in any case; a monetary
					// item with "true" is also caught by inconsistency_addition_4 below, so it
					// gets both codes.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("xbrli:monetaryItemType") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("false", StringComparison.OrdinalIgnoreCase))
					{
						ErrorModel.AddErrorCode("inconsistency_addition_1", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + " Abstract = " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// Narrower than 100-0001: only "true" elements named ...Abstract, and they
					// must be exactly xbrli:stringItemType; the message includes the actual type.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("true") && ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Abstract") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("xbrli:stringItemType"))
					{
						ErrorModel.AddErrorCode("inconsistency_addition_2", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + " itemType = " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// Converse of the suffix rule: any name ending in Abstract whose value is not
					// exactly "true" is reported, so "TRUE" or empty also fail.
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Abstract") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("true"))
					{
						ErrorModel.AddErrorCode("inconsistency_addition_3", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + " Abstract = " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("xbrli:monetaryItemType") && ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("true"))
					{
						ErrorModel.AddErrorCode("inconsistency_addition_4", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + " Abstract = " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("xbrli:dateItemType") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetLabel().Equals("instant"))
					{
						ErrorModel.AddErrorCode("inconsistency_addition_5", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + " itemType = " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup() + " periodType = " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetLabel() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					// Mirrors the 100-0006 check in the other direction: a name with any of the
					// five suffixes must have "true", otherwise addition_6 is recorded.
					if ((((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("LineItems") || ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Abstract") || ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Table") || ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Member") || ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Axis")) && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri().Equals("true"))
					{
						ErrorModel.AddErrorCode("inconsistency_addition_6", treeMap, ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode() + " Abstract = " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetNamespaceUri() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
					if (((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup().Equals("nonnum:domainItemType") && !((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName().EndsWith("Member"))
					{
						// Unlike the other messages, this one starts with the element name instead
						// of its code.
						ErrorModel.AddErrorCode("inconsistency_addition_7", treeMap, "Element Name : " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetName() + " itemType = " + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetSubstitutionGroup() + "!!" + ((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder());
					}
				}
			}
			// Logged after every document has been processed; an exception from any check skips
			// this line.
			logger.log(org.apache.log4j.Level.INFO, "Exiting validateXsdElementForInconsistency method of XsdElementValidator.");
		}
	}
}
