/*
 * Runs two validation passes over the linkbase concepts that arcDao supplies, and records error
 * codes into the shared map hm. Both passes walk each concept, then its extended links, then each
 * link's arcs. Each pass files its errors under the concept's HTML-escaped key through
 * ErrorModel.AddFile, so errors from both passes gather in one map. Most messages end with "!!"
 * followed by the arc's GetLine() value. Either pass catches any exception, logs it and returns,
 * and keeps the errors it has already added to hm.
 */
using System;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;
using ikvm.extensions;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
namespace synobex.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator : java.lang.Object
	{
		/// <summary>
		/// Runs the attribute checks on every arc first, then runs link-specific checks chosen by
		/// substring matches on the link's element name. A name that contains more than one of
		/// "definitionLink", "calculationLink" and "presentationLink" runs each matching block.
		/// </summary>
		public virtual void ValidateArcForInconsistency(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateArcForInconsistency method of ArcsValidator.");
			// A single Locator is created here and used as the lookup probe for every
			// hypercube-dimension arc below.
			Locator locator = new Locator();
			try
			{
				// Both lists are fetched once up front; candidates is used only by
				// CheckTypedDomain.
				List concepts = arcDao.LinkbaseDocuments();
				List candidates = arcDao.SchemaDocuments();
				for (int conceptIndex = 0; conceptIndex < concepts.size(); conceptIndex++)
				{
					ConceptDefinition concept = (ConceptDefinition)concepts.get(conceptIndex);
					// AddFile returns the TreeMap kept in hm for this escaped key, so "a&b.xml" is
					// filed as "a&amp;b.xml".
					TreeMap errorMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(concept.GetKey()), hm);
					for (int linkIndex = 0; linkIndex < concept.GetParents().size(); linkIndex++)
					{
						ExtendedLink link = (ExtendedLink)concept.GetParents().get(linkIndex);
						ArrayList locators = link.getLocNames();
						ArrayList arcs = link.GetArcDetails();
						for (int arcIndex = 0; arcIndex < link.GetArcDetails().size(); arcIndex++)
						{
							Arc2 arc = (Arc2)link.GetArcDetails().get(arcIndex);
							// The comparison ignores case, so "Optional" and "OPTIONAL" are also
							// reported as 900-0030.
							if (arc.GetTitle().Equals("optional", StringComparison.OrdinalIgnoreCase))
							{
								ErrorModel.AddErrorCode("inconsistency_900-0030", errorMap,
								                        "" + arc.GetLocalName() + " Use : " + arc.GetTitle() + "!!" + arc.GetLine());
							}
							// These are substring matches, so local names such as
							// "presentationArc", "calculationArc" and "definitionArc" all qualify.
							if (arc.GetLocalName().Contains("presentation") ||
							    arc.GetLocalName().Contains("calculation") ||
							    arc.GetLocalName().Contains("definition"))
							{
								// A null prefix is reported as well; for example "1.0" passes,
								// while "1" or "2.5" gives 900-0034.
								if (arc.GetPrefix() == null || !arc.GetPrefix().EndsWith(".0", StringComparison.Ordinal))
								{
									ErrorModel.AddErrorCode("inconsistency_900-0034", errorMap,
									                        "" + arc.GetLocalName() + " Order : " + arc.GetPrefix() + "!!" + arc.GetLine());
								}
							}
							if (arc.GetLocalName().Contains("reference") ||
							    arc.GetLocalName().Contains("label"))
							{
								// For reference and label arcs any non-empty prefix is reported;
								// null and "" both pass.
								if (arc.GetPrefix() != null && !arc.GetPrefix().Equals(""))
								{
									ErrorModel.AddErrorCode("inconsistency_900-0035", errorMap,
									                        "" + arc.GetLocalName() + " Order : " + arc.GetPrefix() + "!!" + arc.GetLine());
								}
							}
							if (arc.GetAnchor() != null && !arc.GetAnchor().Equals(""))
							{
								ErrorModel.AddErrorCode("inconsistency_900-0037", errorMap,
								                        "" + arc.GetLocalName() + " Title : " + arc.GetAnchor() + "!!" + arc.GetLine());
							}
						}
						if (link.GetElementName().Contains("definitionLink"))
						{
							// The arc list is checked once per definition link, before the loop
							// over its arcs.
							this.CheckArcroleAttrValue((List)link.GetArcDetails(), errorMap);
							this.ReportDefinitionCycleInconsistency(arcs, link, errorMap);
							for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
							{
								Arc2 arc = (Arc2)arcs.get(arcIndex);
								if (arc.GetType().Trim().Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
								{
									// The shared locator is reused for every arc. Only its href is
									// set before the indexOf lookup, so the match depends on how
									// Locator compares hrefs. If no locator matches, indexOf gives
									// -1 and this check is skipped for the arc.
									locator.SetHref(arc.GetHref());
									int locatorIndex = locators.indexOf(locator);
									// The conditions short-circuit in order, so the error needs a
									// matching locator, a CheckTypedDomain result of 0 and a
									// CheckUsgaapDimensionDefault result of 1.
									if (locatorIndex >= 0 &&
									    this.CheckTypedDomain((Locator)locators.get(locatorIndex), candidates) == 0 &&
									    this.CheckUsgaapDimensionDefault(arc.GetEnd(), concept) == 1)
									{
										ErrorModel.AddErrorCode("inconsistency_600-0001", errorMap,
										                        "" + arc.GetHref() + "!!" + arc.GetLine());
									}
								}
								if (arc.GetType().Trim().Equals("http://xbrl.org/int/dim/arcrole/notAll") ||
								    arc.GetType().Trim().Equals("http://xbrl.org/int/dim/arcrole/all"))
								{
									// A missing target is null, the exact text "NULL" or empty;
									// lowercase "null" passes.
									if (arc.GetTo() == null ||
									    arc.GetTo().Equals("NULL") ||
									    arc.GetTo().Equals(""))
									{
										ErrorModel.AddErrorCode("inconsistency_600-0006", errorMap,
										                        "" + arc.GetHref() + "!!" + arc.GetLine());
									}
								}
								// This comparison does not trim, unlike the two checks above, so a
								// type with surrounding whitespace does not match here.
								if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
								{
									ReportUsGaapCycleInconsistency(arc, link, errorMap);
								}
							}
						}
						if (link.GetElementName().Contains("calculationLink"))
						{
							for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
							{
								Arc2 arc = (Arc2)arcs.get(arcIndex);
								// Only the exact strings "1.0", "-1.0", "1", "-1" or "" are
								// accepted, so "0.5", "+1" or "1.00" each give 500-0002.
								string weight = arc.GetLang();
								if (!weight.Equals("1.0") && !weight.Equals("-1.0") &&
								    !weight.Equals("1") && !weight.Equals("-1") &&
								    !weight.Equals(""))
								{
									ErrorModel.AddErrorCode("inconsistency_500-0002", errorMap,
									                        "" + arc.GetType() + "!!" + arc.GetLine());
								}
								// A result of 1 from the period-type check is the only value that
								// reports 500-0006.
								if (this.CheckUsgaapPeriodTypeForArc(arc, concept) == 1)
								{
									ErrorModel.AddErrorCode("inconsistency_500-0006", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
								this.CheckDuplicateCalculationRelationship(arcs, link, errorMap);
							}
						}
						if (link.GetElementName().Contains("presentationLink"))
						{
							for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
							{
								Arc2 arc = (Arc2)arcs.get(arcIndex);
								// The negated-label check is called only when the value matches
								// one of the three 2009 negated label roles exactly.
								if (arc.GetWeight().Equals("http://www.xbrl.org/2009/role/negatedLabel") ||
								    arc.GetWeight().Equals("http://www.xbrl.org/2009/role/negatedTerseLabel") ||
								    arc.GetWeight().Equals("http://www.xbrl.org/2009/role/negatedTotalLabel"))
								{
									if (arc.GetEnd() != null)
									{
										// hm is passed instead of errorMap, so
										// CheckInconsistencyWeight decides where its own errors
										// are filed.
										this.CheckInconsistencyWeight(arc.GetEnd().GetNamespaceUri(), link.GetRoleUri(), concepts, hm);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception stops all remaining concepts and links; the method still logs its
				// exit line and returns normally.
				logger.log(Level.ERROR,
				           new java.lang.StringBuilder("Error at validateArcForInconsistency method of ArcsValidator...")
				           	.append((object)ex).toString());
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting validateArcForInconsistency method of ArcsValidator.");
		}
		/// <summary>
		/// Checks each arc against the XBRL rules by calling helpers that return integer codes and
		/// turning specific codes into error codes. Codes that are not matched are ignored.
		/// </summary>
		public virtual void ValidateArcsForXBRL(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateArcsForXBRL method, of ArcsValidator.");
			ConceptRef attributes = null;
			try
			{
				// LinkbaseDocuments() is called again for the size on every iteration and again
				// for each get.
				for (int conceptIndex = 0; conceptIndex < arcDao.LinkbaseDocuments().size(); conceptIndex++)
				{
					ConceptDefinition concept = (ConceptDefinition)arcDao.LinkbaseDocuments().get(conceptIndex);
					// Registered concepts are skipped unless arcDao is in import mode; in import
					// mode every concept is checked.
					if (concept.IsRegistered() && !arcDao.IsImport())
					{
						continue;
					}
					TreeMap errorMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(concept.GetKey()), hm);
					List links = concept.GetParents();
					for (int linkIndex = 0; linkIndex < links.size(); linkIndex++)
					{
						ExtendedLink link = (ExtendedLink)links.get(linkIndex);
						ArrayList arcs = link.GetArcDetails();
						for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
						{
							Arc2 arc = (Arc2)arcs.get(arcIndex);
							// In this message GetRole is shown as From and GetHref as To.
							int result = this.HasDuplicateArc(arc, arcs);
							if (result == 1)
							{
								ErrorModel.AddErrorCode("xbrl_XLink_Arc_Duplication", errorMap,
								                        "From = " + arc.GetRole() + " " + "To = " + arc.GetHref() + "!!" + arc.GetLine());
							}
							if (link.GetElementName().Contains("calculationLink"))
							{
								// The start and end locators are passed as a two-element list to
								// CheckCalculationArcElementTypes, where a result of 1 means
								// xbrl_calculation_numeric.
								ArrayList endpoints = new ArrayList();
								endpoints.add(arc.GetStart());
								endpoints.add(arc.GetEnd());
								result = this.CheckCalculationArcElementTypes(endpoints);
								if (result == 1)
								{
									ErrorModel.AddErrorCode("xbrl_calculation_numeric", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
								// result is reused here: 2 gives xbrl_balance, 3 gives
								// xbrl_balance1, and any other value adds nothing.
								result = this.CheckCalculationArcweight((List)link.getLocNames(), arc);
								if (result == 2)
								{
									ErrorModel.AddErrorCode("xbrl_balance", errorMap,
									                        "from : " + arc.GetRole() + " to : " + arc.GetHref() + "!!" + arc.GetLine());
								}
								if (result == 3)
								{
									ErrorModel.AddErrorCode("xbrl_balance1", errorMap,
									                        "from : " + arc.GetRole() + " to : " + arc.GetHref() + "!!" + arc.GetLine());
								}
								result = this.CheckAllChildCalculation(arc, link);
								if (result == 1)
								{
									ErrorModel.AddErrorCode("xbrl_priority_prohibited", errorMap,
									                        "" + arc.GetType() + "!!" + arc.GetLine());
								}
							}
							// The cycle check runs only for these three standard arcroles,
							// compared exactly.
							if (arc.GetType().Equals("http://www.xbrl.org/2003/arcrole/parent-child") ||
							    arc.GetType().Equals("http://www.xbrl.org/2003/arcrole/general-special") ||
							    arc.GetType().Equals("http://www.xbrl.org/2003/arcrole/essence-alias"))
							{
								this.CheckXbrlCyclesAllowed(arc, link, errorMap);
							}
							// An arcrole counts as known if the concept's arcroleRef entries
							// declare it or SharedDAO's arcrole list contains it. For example, a
							// custom arcrole found in neither list gives xbrl_invalidArcrole.
							int found = 0;
							for (int refIndex = 0; refIndex < concept.GetReferences().size(); refIndex++)
							{
								if (((ArcroleRef)concept.GetReferences().get(refIndex)).ArcRoleUri().Equals(arc.GetType()))
								{
									found = 1;
									break;
								}
							}
							if (found == 0 &&
							    !SharedDAO.getArcroleList().contains(arc.GetType()))
							{
								ErrorModel.AddErrorCode("xbrl_invalidArcrole", errorMap,
								                        "" + arc.GetType() + "!!" + arc.GetLine());
							}
							// Result 1 from CheckArcType gives xbrl_arc_1, and result 2 gives
							// xbrl_arc_2.
							result = this.CheckArcType(arc);
							if (result == 1)
							{
								ErrorModel.AddErrorCode("xbrl_arc_1", errorMap,
								                        "" + arc.GetHref() + "!!" + arc.GetLine());
							}
							result = this.CheckArcType(arc);
							if (result == 2)
							{
								ErrorModel.AddErrorCode("xbrl_arc_2", errorMap,
								                        "" + arc.GetHref() + "!!" + arc.GetLine());
							}
							// From-attribute result 1 gives xbrl_arc_3 and result 2 gives
							// xbrl_arc_4; the else makes the two outcomes exclusive.
							result = this.CheckFromAttribute(arc);
							if (result == 1)
							{
								ErrorModel.AddErrorCode("xbrl_arc_3", errorMap,
								                        "" + arc.GetHref() + "!!" + arc.GetLine());
							}
							else
							{
								if (result == 2)
								{
									ErrorModel.AddErrorCode("xbrl_arc_4", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
							}
							Locator start = arc.GetStart();
							if (start == null)
							{
								attributes = arc.GetAttributes();
							}
							// xbrl_arc_5 is reported only when the arc has no start locator and
							// attributes is null.
							if (start == null && attributes == null)
							{
								ErrorModel.AddErrorCode("xbrl_arc_5", errorMap,
								                        "" + arc.GetHref() + "!!" + arc.GetLine());
							}
							// To-attribute result 1 gives xbrl_arc_6, and result 2 gives
							// xbrl_arc_7.
							result = this.CheckToAttribute(arc);
							if (result == 1)
							{
								ErrorModel.AddErrorCode("xbrl_arc_6", errorMap,
								                        "" + arc.GetHref() + "!!" + arc.GetLine());
							}
							else
							{
								if (result == 2)
								{
									ErrorModel.AddErrorCode("xbrl_arc_7", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
							}
							if (this.CheckPriority(arc) == 1)
							{
								ErrorModel.AddErrorCode("xbrl_arc_10", errorMap,
								                        "" + arc.GetHref() + "!!" + arc.GetLine());
							}
							// CheckPreferredLabel runs only for presentation arcs whose GetWeight
							// value is not empty.
							if (!arc.GetWeight().Equals(""))
							{
								if (arc.GetLocalName().Contains("presentationArc") &&
								    this.CheckPreferredLabel(arc, concept) == 1)
								{
									ErrorModel.AddErrorCode("xbrl_arc_12", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
							}
							if (arc.GetLocalName().Contains("calculationArc"))
							{
								// For calculation arcs, weight result 1 gives xbrl_arc_13 and
								// result 2 gives xbrl_arc_14; the balance check runs whatever the
								// weight result is.
								result = this.CheckWeight(arc);
								if (result == 1)
								{
									ErrorModel.AddErrorCode("xbrl_arc_13", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
								else
								{
									if (result == 2)
									{
										ErrorModel.AddErrorCode("xbrl_arc_14", errorMap,
										                        "" + arc.GetHref() + "!!" + arc.GetLine());
									}
								}
								if (this.CheckBalance(arc) == 1)
								{
									ErrorModel.AddErrorCode("xbrl_arc_5.1.1.2", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
							}
							if (arc.GetLocalName().Contains("definitionArc"))
							{
								// This message holds only the href, with no "!!" line suffix.
								if (this.CheckCyclesAllowed(arc) == 1)
								{
									ErrorModel.AddErrorCode("xbrl_arcroletype_5", errorMap, arc.GetHref());
								}
								// These type tests use Contains, unlike the exact matches above.
								// General-special and essence-alias arcs both use
								// CheckGeneralSpecialArcs and differ only in the error code they
								// report.
								if (arc.GetType().Contains("http://www.xbrl.org/2003/arcrole/general-special") &&
								    this.CheckGeneralSpecialArcs(arc, concept) == 1)
								{
									ErrorModel.AddErrorCode("xbrl_arc_15", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
								if (arc.GetType().Contains("http://www.xbrl.org/2003/arcrole/essence-alias") &&
								    this.CheckGeneralSpecialArcs(arc, concept) == 1)
								{
									ErrorModel.AddErrorCode("xbrl_arc_16", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
								if (arc.GetType().Contains("http://www.xbrl.org/2003/arcrole/similar-tuples") &&
								    this.CheckSimilarTuplesArcs(arc, concept) == 1)
								{
									ErrorModel.AddErrorCode("xbrl_arc_17", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
								if (arc.GetType().Contains("http://www.xbrl.org/2003/arcrole/requires-element") &&
								    this.CheckRequiresElementArcs(arc, concept) == 1)
								{
									ErrorModel.AddErrorCode("xbrl_arc_18", errorMap,
									                        "" + arc.GetHref() + "!!" + arc.GetLine());
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// As in the first pass, any exception ends this pass early and keeps the errors
				// already added to hm.
				logger.log(Level.ERROR,
				           new java.lang.StringBuilder("Error in validateArcsForXBRL method, of ArcsValidator...")
				           	.append((object)ex).toString());
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting validateArcsForXBRL method, of ArcsValidator.");
		}
	}
}
