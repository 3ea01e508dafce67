/*
 * Runs US GAAP checks over the schemas and linkbases held in the shared document field and records
 * findings as error codes in per-file maps. ValidateXsdElementsForUsGaap first gathers locators
 * from presentation links. It then walks each schema, checking its namespace, name lengths and
 * each element with a series of Check helpers, and writes results either to hm or to the
 * bestPractices map. ValidateArcsForUsGaap walks definition links and passes each locator to
 * CheckStandardLabel. Both methods skip registered linkbases, and the first also skips imported
 * schemas, unless the document itself is an import.
 */
#pragma warning disable 109

using System;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class XsdElementValidator : java.lang.Object
	{
		/// <summary>
		/// Joins a name and its position with "!!", so ("Assets", 3) gives "Assets!!3";
		/// String.valueOf turns a null name into the text "null" instead of throwing.
		/// </summary>
		private static string FormatDetail(object name, object position)
		{
			return new java.lang.StringBuilder(java.lang.String.valueOf(name)).append("!!").append(position).toString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ValidateXsdElementsForUsGaap(java.util.HashMap hm)
		{
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Entering validateXsdElementForUSGAAP method of XsdELementValidator");
			// This new Document is used only as the probe for SchemaDocuments().contains below, so
			// whether it matches depends on how Document defines equals.
			Document usGaapDocument = new Document();
			usGaapDocument.Key("us-gaap-2009-01-31.xsd");
			java.util.ArrayList presentationLocators = new java.util.ArrayList();
			// Presentation locators from every eligible linkbase are collected before any schema
			// is read, so each element is tested for coverage no matter which linkbase presents
			// it.
			for (int i = 0; i < document.LinkbaseDocuments().size(); i++)
			{
				ConceptDefinition definition = (ConceptDefinition)document.LinkbaseDocuments().get(i);
				// Registered linkbases are left out unless the whole document is an import.
				if (definition.IsRegistered() && !document.IsImport())
				{
					continue;
				}
				for (int num = 0; num < definition.GetParents().size(); num++)
				{
					ExtendedLink link = (ExtendedLink)definition.GetParents().get(num);
					string linkName = link.GetLinkName();
					// This is a substring test, so any link name containing "presentationLink",
					// prefixed or not, contributes its locators.
					if (linkName.Contains("presentationLink"))
					{
						presentationLocators.addAll(link.GetLocators());
					}
				}
			}
			try
			{
				for (int i = 0; i < document.SchemaDocuments().size(); i++)
				{
					Document schema = (Document)document.SchemaDocuments().get(i);
					if (schema.IsImported() && !document.IsImport())
					{
						continue;
					}
					// Each schema gets two maps keyed by its HTML-escaped key: treeMap in hm for
					// errors and treeMap2 in bestPractices for best-practice codes.
					java.util.TreeMap treeMap = ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(schema.Key()), hm);
					java.util.TreeMap treeMap2 = ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(schema.Key()), bestPractices);
					if (schema.IsDefault())
					{
						ErrorModel.AddErrorCode("60701", treeMap, "");
					}
					if (schema.HasXmlBase())
					{
						ErrorModel.AddErrorCode("60311", treeMap, "");
					}
					java.util.ArrayList list = schema.Parent.GetAttributeNames();
					// num4 stays -1 when the schema root has no targetNamespace, and it is read
					// again by the version-date checks at the end of the loop.
					int num4 = list.indexOf("targetNamespace");
					if (num4 != -1)
					{
						string text = (string)schema.Parent.GetAttributeValues().get(num4);
						// Length counts UTF-16 characters, so a namespace of 256 or more
						// characters is reported with the namespace itself as detail.
						if (text.Length > 255)
						{
							ErrorModel.AddErrorCode("607030", treeMap, text);
						}
						// The Check helpers signal a finding by returning 1, and some report a
						// second kind of finding by returning 2.
						if (this.IsNamespaceKnown(text) == 1)
						{
							ErrorModel.AddErrorCode("60703", treeMap, text);
						}
					}
					java.util.List list2 = schema.Elements();
					java.util.List list3 = schema.ComplexTypes;
					java.util.List list4 = schema.Refs();
					// Complex types are read as FactEntry, and their names are length-checked with
					// the entry's position as detail.
					if (!list3.isEmpty())
					{
						for (int num5 = 0; num5 < list3.size(); num5++)
						{
							FactEntry fact = (FactEntry)list3.get(num5);
							if (this.CheckByteLengthOfName(fact.GetConcept()) == 1)
							{
								ErrorModel.AddErrorCode("60729", treeMap, FormatDetail(org.apache.commons.lang.StringEscapeUtils.escapeXml(fact.GetConcept()), fact.GetPosition()));
							}
						}
					}
					if (!list4.isEmpty())
					{
						for (int num6 = 0; num6 < list4.size(); num6++)
						{
							ValidationMessage message = (ValidationMessage)list4.get(num6);
							if (this.CheckByteLengthOfName(message.GetText()) == 1)
							{
								ErrorModel.AddErrorCode("60729", treeMap, FormatDetail(org.apache.commons.lang.StringEscapeUtils.escapeXml(message.GetText()), message.GetLevel()));
							}
						}
					}
					// Every check runs independently for each element, so one element can collect
					// several codes; detail is the code and order, except 60716, which uses the
					// name.
					for (int num7 = 0; num7 < list2.size(); num7++)
					{
						ConceptItem concept = (ConceptItem)list2.get(num7);
						if (this.CheckEdgarBalance(concept) == 1)
						{
							ErrorModel.AddErrorCode("60811", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						if (this.CheckUsGaapExtendedElementInPresentation(concept.GetCode(), presentationLocators) == 1)
						{
							ErrorModel.AddErrorCode("PresentationCoverage", treeMap2, FormatDetail(org.apache.commons.lang.StringEscapeUtils.escapeXml(concept.GetCode()), concept.GetOrder()));
						}
						if (this.CheckTypedSubstitutionalGroup(concept) == 1)
						{
							ErrorModel.AddErrorCode("60719", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						if (this.CheckTypeDomainRef(concept) == 1)
						{
							ErrorModel.AddErrorCode("60720", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						// CheckTableEnding is evaluated a second time only when the first result
						// is not 1, giving 60724 for 1 and 60724a for 2.
						if (this.CheckTableEnding(concept) == 1)
						{
							ErrorModel.AddErrorCode("60724", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						else if (this.CheckTableEnding(concept) == 2)
						{
							ErrorModel.AddErrorCode("60724a", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						if (this.CheckDomainMemberEnding(concept) == 1)
						{
							ErrorModel.AddErrorCode("60727", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						if (this.CheckLineItemsEnding(concept) == 1)
						{
							ErrorModel.AddErrorCode("60726", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						if (this.CheckPeriodType2(concept) == 1)
						{
							ErrorModel.AddErrorCode("60721", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						if (this.CheckDomainPeriodDuration(concept) == 1)
						{
							ErrorModel.AddErrorCode("60728", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						if (this.CheckDimensionItemGroup(concept) == 1)
						{
							ErrorModel.AddErrorCode("60723", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						else if (this.CheckDimensionItemGroup(concept) == 2)
						{
							ErrorModel.AddErrorCode("60723a", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						if (this.CheckSubstitutionGroup(concept) == 1)
						{
							ErrorModel.AddErrorCode("60725", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						if (this.CheckBaseTaxonomyElement(concept) == 1)
						{
							ErrorModel.AddErrorCode("60716", treeMap, FormatDetail(concept.GetName(), concept.GetOrder()));
						}
						if (this.CheckReference(concept) == 1)
						{
							ErrorModel.AddErrorCode("61801", treeMap, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
						// domainAbstract is reported only when the US GAAP schema is not among the
						// document's schemas, and the abstract check is skipped entirely
						// otherwise.
						if (!document.SchemaDocuments().contains(usGaapDocument) && this.CheckDomainItemTypeAbstract(concept) == 1)
						{
							ErrorModel.AddErrorCode("domainAbstract", treeMap2, FormatDetail(concept.GetCode(), concept.GetOrder()));
						}
					}
					// Result 1 gives 60706 and result 2 gives 60704, with the targetNamespace as
					// detail; the check is run once for each comparison.
					if (this.CheckUsGaapVersionDate2(schema.Parent) == 1)
					{
						try
						{
							ErrorModel.AddErrorCode("60706", treeMap, (string)schema.Parent.GetAttributeValues().get(num4));
						}
						catch (java.lang.Exception)
						{
							// If the namespace value cannot be read, both codes are recorded with
							// a fixed message instead.
							ErrorModel.AddErrorCode("60706", treeMap, "targetNamespace not Found");
							ErrorModel.AddErrorCode("60704", treeMap, "targetNamespace not Found");
						}
					}
					if (this.CheckUsGaapVersionDate2(schema.Parent) == 2)
					{
						try
						{
							// Here a failure to read the namespace is ignored, and no code is
							// recorded.
							ErrorModel.AddErrorCode("60704", treeMap, (string)schema.Parent.GetAttributeValues().get(num4));
						}
						catch (java.lang.Exception)
						{
						}
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				// Any failure ends the remaining schemas; codes already added to hm and
				// bestPractices are kept.
				logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.ERROR, (object)new java.lang.StringBuilder("Error in validateXsdElementForUSGAAP method of XsdELementValidator...").append((object)ex).toString());
				ex.printStackTrace();
			}
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting validateXsdElementForUSGAAP method of XsdELementValidator");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ValidateArcsForUsGaap(java.util.HashMap hm)
		{
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Entering validateArcsForUSGAAP method of XsdELementValidator");
			try
			{
				for (int i = 0; i < document.LinkbaseDocuments().size(); i++)
				{
					ConceptDefinition definition = (ConceptDefinition)document.LinkbaseDocuments().get(i);
					if (definition.IsRegistered() && !document.IsImport())
					{
						continue;
					}
					// Arc findings go into bestPractices under the linkbase's escaped key, one map
					// per eligible linkbase.
					java.util.TreeMap treeMap = ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(definition.GetKey()), bestPractices);
					java.util.ArrayList arrayList = definition.GetParents();
					for (int num = 0; num < arrayList.size(); num++)
					{
						ExtendedLink link = (ExtendedLink)arrayList.get(num);
						string linkName = link.GetLinkName();
						// Only locators of links whose name contains "definitionLink" are passed
						// to the label check.
						if (linkName.Contains("definitionLink"))
						{
							java.util.ArrayList arrayList2 = link.GetLocators();
							for (int i2 = 0; i2 < arrayList2.size(); i2++)
							{
								// CheckStandardLabel receives the map and records its own findings
								// into it.
								this.CheckStandardLabel((Locator)arrayList2.get(i2), treeMap);
							}
						}
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				// A failure stops the walk at that point, and only the stack trace is printed.
				ex.printStackTrace();
			}
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting validateArcsForUSGAAP method of XsdELementValidator");
		}
	}
}
