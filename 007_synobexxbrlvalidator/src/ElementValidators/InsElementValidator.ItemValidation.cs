/*
 * Checks the facts of an XBRL instance and the concepts of its schema documents, and records
 * findings as error codes in the TreeMap that ErrorModel.AddFile returns for an HTML-escaped file
 * name within a caller-supplied HashMap. The item validators read the instance context and its
 * facts from dataAccess and run per-fact checks for duplicates, measures, decimals, nil values and
 * nesting. Most messages join the element name and its line with "!!". The inconsistency check
 * walks the schema concepts instead, and GetXsdElement looks up one concept in one schema
 * document. The first two validators log and swallow exceptions, so a failure partway keeps the
 * errors already recorded.
 */
using java.lang;
using java.util;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.process;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator : global::java.lang.Object
	{
		/// <summary>
		/// The same file name is registered in all three maps. hm1 receives FRIS duplicate errors,
		/// hm3 receives US GAAP duplicate errors plus CheckMeasure's findings for its last map, and
		/// hm2 receives only CheckMeasure's findings. Both taxonomy flags are tested separately, so
		/// one duplicate can be reported in two maps.
		/// </summary>
		public virtual void ValidateItemForCommonValidator(HashMap hm1, HashMap hm2, HashMap hm3)
		{
			logger.log(Level.INFO, "Entering validateItemForCommonValidator method of InsElementValidator");
			try
			{
				QueryContext queryContext = this.dataAccess.Context();
				ArrayList arrayList = new ArrayList();
				arrayList.addAll(queryContext.Facts());
				TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), hm1);
				TreeMap treeMap2 = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), hm2);
				TreeMap treeMap3 = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), hm3);
				for (int i = 0; i < arrayList.size(); i++)
				{
					// Only a result of 1 counts as a duplicate. CheckMeasure still runs for every
					// fact whatever this returns.
					if (CheckDuplicateItem((Element)arrayList.get(i), queryContext) == 1)
					{
						checked
						{
							if (this.dataAccess.IsFris())
							{
								// The message has the form "name value: text!!line".
								ErrorModel.AddErrorCode("fris_2.8.1", treeMap, new StringBuilder().append(((Element)arrayList.get(i)).GetName()).append(" value: ").append(((Element)arrayList.get(i)).GetText()).append("!!")
									.append(((Element)arrayList.get(i)).GetLine())
									.ToString());
							}
							if (this.dataAccess.IsUsGaap())
							{
								ErrorModel.AddErrorCode("60512", treeMap3, new StringBuilder().append(((Element)arrayList.get(i)).GetName()).append(" value: ").append(((Element)arrayList.get(i)).GetText()).append("!!")
									.append(((Element)arrayList.get(i)).GetLine())
									.ToString());
							}
						}
					}
					this.CheckMeasure((Element)arrayList.get(i), queryContext, treeMap2, treeMap3);
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in validateItemForCommonValidator method of InsElementValidator:", ex);
				Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateItemForCommonValidator method of InsElementValidator");
		}

		/// <summary>
		/// Errors go to the single map of hm. Each fact's type comes from the first schema document
		/// that holds its concept, and the numeric, nil and nesting checks are each applied to the
		/// fact independently.
		/// </summary>
		public virtual void ValidateItem(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateItem method of FRISValidator...");
			QueryContext queryContext = this.dataAccess.Context();
			ArrayList arrayList = new ArrayList();
			try
			{
				arrayList.addAll(queryContext.Facts());
				List list = this.dataAccess.SchemaDocuments();
				TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), hm);
				// This is reported once per instance with an empty message, not once per fact.
				if (queryContext.HasInvalidElement())
				{
					ErrorModel.AddErrorCode("fris_item_3", treeMap, "");
				}
				// Declared outside the loop and cleared for each fact, so a fact whose concept is
				// found in no schema has no type.
				string itemType = null;
				ConceptItem conceptItem = new ConceptItem();
				for (int i = 0; i < arrayList.size(); i++)
				{
					itemType = null;
					string text = ((Element)arrayList.get(i)).GetName();
					// The prefix up to the first colon is dropped, so "us-gaap:Assets" becomes
					// "Assets". A name with no colon gives indexOf -1, so the substring starts at
					// 0 and the whole name is kept.
					conceptItem.SetName(String.instancehelper_substring(text, String.instancehelper_indexOf(text, ":") + 1));
					for (int j = 0; j < list.size(); j++)
					{
						// contains and indexOf match through ConceptItem's equality. The break
						// statements stop at the first document that matches.
						if (((Document)list.get(j)).Elements().size() > 0 && ((Document)list.get(j)).Elements().contains(conceptItem))
						{
							int num = ((Document)list.get(j)).Elements().indexOf(conceptItem);
							if (num != -1)
							{
								itemType = ((ConceptItem)((Document)list.get(j)).Elements().get(num)).GetSubstitutionGroup();
								// A substitution group containing "xbrli" is kept as it is. Any
								// other group is resolved through TypeResolver.CheckType.
								if (itemType.Contains("xbrli"))
								{
									break;
								}
								itemType = TypeResolver.CheckType(itemType, this.dataAccess);
								break;
							}
						}
					}
					// Decimals are checked only for numeric item types. A result of 1 gives
					// fris_2.8.11a, 3 gives fris_2.8.11b, and any other value adds nothing.
					if (itemType != null && XbrlValidator.ContainsNumericItemType(itemType))
					{
						int num = this.CheckDecimals2((Element)arrayList.get(i));
						if (num == 1)
						{
							ErrorModel.AddErrorCode("fris_2.8.11a", treeMap, new StringBuilder().append(((Element)arrayList.get(i)).GetName()).append("!!").append(((Element)arrayList.get(i)).GetLine())
								.ToString());
						}
						if (num == 3)
						{
							ErrorModel.AddErrorCode("fris_2.8.11b", treeMap, new StringBuilder().append(((Element)arrayList.get(i)).GetName()).append("!!").append(((Element)arrayList.get(i)).GetLine())
								.ToString());
						}
					}
					if (this.CheckXsiNil(((Element)arrayList.get(i)).GetLabel()) == 1)
					{
						ErrorModel.AddErrorCode("fris_2.8.10", treeMap, new StringBuilder().append(((Element)arrayList.get(i)).GetName()).append("!!").append(((Element)arrayList.get(i)).GetLine())
							.ToString());
					}
					if (((Element)arrayList.get(i)).IsNested())
					{
						ErrorModel.AddErrorCode("fris_invalidAttr", treeMap, new StringBuilder().append(((Element)arrayList.get(i)).GetName()).append("!!").append(((Element)arrayList.get(i)).GetLine())
							.ToString());
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in validateItem method of FRISValidator:", ex);
				Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateItem method of FRISValidator.");
		}

		/// <summary>
		/// There is no try/catch here, so an exception leaves the method before the exit log.
		/// Imported documents are skipped unless dataAccess.IsImport() is true, and each finding is
		/// written as "code!!order".
		/// </summary>
		public virtual void ValidateElementForInconsistency(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateElementForInconsistency method of InsElementValidator.");
			List list = this.dataAccess.SchemaDocuments();
			checked
			{
				for (int i = 0; i < list.size(); i++)
				{
					if (!((Document)list.get(i)).IsImported() || this.dataAccess.IsImport())
					{
						TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)list.get(i)).Key()), hm);
						for (int j = 0; j < ((Document)list.get(i)).Elements().size(); j++)
						{
							if (this.CheckUsGaapPreferredLabel(((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode()) == 1)
							{
								ErrorModel.AddErrorCode("inconsistency_400-0003", treeMap, new StringBuilder().append(((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetCode()).append("!!")
									.append(((ConceptItem)((Document)list.get(i)).Elements().get(j)).GetOrder())
									.ToString());
							}
						}
					}
				}
				logger.log(Level.INFO, "Exiting validateElementForInconsistency method of InsElementValidator.");
			}
		}

		/// <summary>
		/// The probe has both its name and its code set to str, so the lookup works whichever of
		/// the two fields ConceptItem equality compares. The method returns the stored instance
		/// from the list, or null when the document has no elements or no match.
		/// </summary>
		public static ConceptItem GetXsdElement(string str, Document document)
		{
			logger.log(Level.INFO, "Entering getXsdElement method of InsElementValidator.");
			ConceptItem conceptItem = new ConceptItem();
			conceptItem.SetName(str);
			conceptItem.SetCode(str);
			checked
			{
				if (document.Elements().size() > 0 && document.Elements().contains(conceptItem))
				{
					int num = document.Elements().indexOf(conceptItem);
					logger.log(Level.INFO, "Exiting getXsdElement method of InsElementValidator.");
					return (ConceptItem)document.Elements().get(num);
				}
				logger.log(Level.INFO, "Exiting getXsdElement method of InsElementValidator.");
				return null;
			}
		}
	}
}
