/*
 * Runs two checks over the shared `document` field and records findings in the caller's HashMap
 * through ErrorModel. ValidatePresentationLinks goes through each linkbase document's extended
 * links and runs preferred-label checks on presentation links only. ValidateXsdElementsForXBRL
 * goes through schema documents and their named elements, turning the numeric results of the Check
 * helpers into error codes. Each finding goes into a per-file map from ErrorModel.AddFile, with
 * the detail "code!!order". An exception stops the rest of a pass, but findings already recorded
 * stay in the HashMap.
 */
using System;
using java.util.regex;
using org.apache.commons.lang;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class XsdElementValidator : global::java.lang.Object
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ValidatePresentationLinks(global::java.util.HashMap hm)
		{
			// Any exception ends the whole pass here, so later documents and links are not
			// checked; the stack trace is printed and not rethrown.
			try
			{
				global::java.util.List listOfSchemaSimpleTypeDaoObject = document.LinkbaseDocuments();
				for (var i = 0; i < listOfSchemaSimpleTypeDaoObject.size(); i++)
				{
					var definition = (synobex.xbrl.validator.dao.ConceptDefinition)listOfSchemaSimpleTypeDaoObject.get(i);
					// AddFile hands back the error map for this document, keyed by its
					// HTML-escaped key, so that errors from all of its links land in one place.
					var map = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(StringEscapeUtils.escapeHtml(definition.GetKey()), hm);
					for (var j = 0; j < definition.GetParents().size(); j++)
					{
						var link = (synobex.xbrl.validator.dao.ExtendedLink)definition.GetParents().get(j);
						var fromElement = link.GetLocators();
						var toElement = link.GetArcs();
						var arcRole = link.GetLinkType();

						// Only links whose element name contains "presentationLink" get the
						// preferred-label checks; every other extended link is skipped.
						if (arcRole.Contains("presentationLink"))
						{
							// Both checks use the same per-file map, so a single link can add
							// errors from each of them.
							CheckPreferredLabelInconsistency(fromElement, toElement, map);

							CheckPreferredLabel(link, map);
						}
					}
				}
			}
			catch (Exception ex)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void TestSpecialCharacterPattern(string[] strarr)
		{
			// Builds a character class of punctuation and symbols, then uses find on a fixed
			// sample string, which succeeds if any one character from the class appears anywhere
			// in it.
			var pattern = Pattern.compile("[\\()*+\\[\\]?\\\\/^{}|@#%^=~`“„;:,<>&$]");

			var matcher = pattern.matcher("hej^ff ");
			if (matcher.find())
				java.lang.System.@out.println("+++++++++");
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ValidateXsdElementsForXbrl(global::java.util.HashMap hm)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering validateXsdElementForXBRL method of XsdELementValidator");
			try
			{
				for (var i = 0; i < document.SchemaDocuments().size(); i++)
				{
					var schema = (synobex.xbrl.validator.dao.Document)document.SchemaDocuments().get(i);
					// An imported schema is skipped unless the document being validated is itself
					// an import.
					if (schema.IsImported() && !document.IsImport())
					{
						continue;
					}
					// The detail string for every error below is the element code and its order,
					// joined by "!!", which lets the error be traced back to one element.
					global::java.util.TreeMap map = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(StringEscapeUtils.escapeHtml(schema.Key()), hm);
					if (schema.IsRedefine())
					{
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_redefine", map, "");
					}
					global::java.util.List elements = schema.Elements();
					for (var j = 0; j < elements.size(); j++)
					{
						var element = (synobex.xbrl.validator.dao.ConceptItem)elements.get(j);
						// Elements with an empty name get none of the checks below.
						if (element.GetName().Equals(""))
						{
							continue;
						}
						if (element.IsRequired())
						{
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_type_space", map, element.GetCode() + "!!" + element.GetOrder());
						}
						// Only results 1, 2 and 3 add an error code; any other value adds nothing.
						var num = CheckPeriodType(element);
						if (num == 1)
						{
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_1", map, element.GetCode() + "!!" + element.GetOrder());
						}
						else if (num == 2)
						{
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_2", map, element.GetCode() + "!!" + element.GetOrder());
						}
						else if (num == 3)
						{
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_tuple_invalidPeriodType", map, element.GetCode() + "!!" + element.GetOrder());
						}
						// A result of 1 adds xbrl_xsd_element_3; the call that follows is checked
						// for 2 on its own, to add xbrl_xsd_element_4.
						num = CheckBalance(element);
						if (num == 1)
						{
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_3", map, element.GetCode() + "!!" + element.GetOrder());
						}
						num = CheckBalance(element);
						if (num == 2)
						{
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_4", map, element.GetCode() + "!!" + element.GetOrder());
						}

						// Elements whose GetPeriodType names an XLink arc, extended link or
						// locator, together with the matching xl type, skip the item-type checks
						// but still reach the tuple checks.
						var isLinkType =
							(element.GetPeriodType().Contains("xl:arc") && element.GetSubstitutionGroup().Equals("xl:arcType"))
							|| (element.GetPeriodType().Contains("xl:extended") && element.GetSubstitutionGroup().Equals("xl:extendedType"))
							|| (element.GetPeriodType().Contains("link:loc") && element.GetSubstitutionGroup().Equals("xl:locatorType"));

						if (!isLinkType)
						{
							// The five direct kinds, or an empty value, are checked on the element
							// itself; any other value is first resolved through
							// GetBaseSubstitutionGroup, and the result of that is checked instead.
							if (element.GetPeriodType().Contains("xbrli:tuple")
								|| element.GetPeriodType().Contains("xbrli:item")
								|| element.GetPeriodType().Contains("xbrldt:hypercubeItem")
								|| element.GetPeriodType().Contains("xbrldt:dimensionItem")
								|| element.GetPeriodType().Equals(""))
							{
								num = CheckItemType(element);
								if (num == 1)
								{
									synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_5", map, element.GetCode() + "!!" + element.GetOrder());
								}
								else if (num == 2)
								{
									synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_ComplexType", map, element.GetCode() + "!!" + element.GetOrder());
								}
							}
							else
							{
								try
								{
									// If resolving the base substitution group throws, the
									// exception is swallowed and this element gets no item-type
									// error.
									num = CheckItemType(GetBaseSubstitutionGroup(element.GetPeriodType()));
									if (num == 1)
									{
										synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_5", map, element.GetCode() + "!!" + element.GetOrder());
									}
									else if (num == 2)
									{
										synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_ComplexType", map, element.GetCode() + "!!" + element.GetOrder());
									}
								}
								catch (Exception)
								{
								}
							}
						}

						// The tuple checks work on their own: a fixed tuple always gets
						// xbrl_xsd_element_6 without CheckComplexAttribute being called, and a
						// restricted tuple also gets xbrl_xsd_element_7, whatever the earlier
						// results were.
						if (element.GetPeriodType().Contains("xbrli:tuple"))
						{
							if (element.IsFixed())
							{
								synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_6", map, element.GetCode() + "!!" + element.GetOrder());
							}
							else
							{
								num = CheckComplexAttribute(schema, element);
								if (num == 1)
								{
									synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_6", map, element.GetCode() + "!!" + element.GetOrder());
								}
								else if (num == 2)
								{
									synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_tuple_invalidMixedAttribute", map, element.GetCode() + "!!" + element.GetOrder());
								}
							}
							if (element.IsRestricted())
							{
								synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_xsd_element_7", map, element.GetCode() + "!!" + element.GetOrder());
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// After an error the remaining schemas are not checked, but the exit message below
				// is still logged.
				logger.log(global::org.apache.log4j.Level.ERROR, new global::java.lang.StringBuilder("Error in validateXsdElementForXBRL method of XsdELementValidator...").append(ex).toString());
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting validateXsdElementForXBRL method of XsdELementValidator");
		}
	}
}
