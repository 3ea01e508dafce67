/*
 * Checks the arcs of every linkbase document returned by arcDao and records findings as error
 * codes. Two per-document maps, both keyed by the escaped document key, hold the findings. One
 * sits inside the caller's HashMap and the other inside the ErrorsByCode field, and each code goes
 * to whichever map the call passes. For each document it first scans the default value for xml/xsd
 * tokens, then sends each extended link by name to calculation, definition, presentation or
 * reference checks. Most checks are helper methods whose result of 1 (or 2) is turned into a code,
 * usually with an "href!!line" message. Any exception outside the inner try blocks ends the whole
 * walk and is only logged.
 */
using System;
using System.Runtime.CompilerServices;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.lang;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;
using Exception = System.Exception;
using Object = java.lang.Object;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator : Object
	{
		/// <summary>
		/// Nothing is returned; results exist only as entries added through
		/// ErrorModel.AddErrorCode, so callers read hm and ErrorsByCode afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateArcs2(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateArcsForUSGAAP method, of ArcsValidator.");
			// visitedRoles spans all documents and links of this call, so CheckUsgaapSummationItem
			// runs only for the first arc met with each distinct role value.
			ArrayList visitedRoles = new ArrayList();
			Locator primaryLocator = new Locator();
			Locator secondaryLocator = new Locator();
			try
			{
				// LinkbaseDocuments() is called again on every pass, so the bound follows the
				// list's current size.
				for (int schemaIndex = 0; schemaIndex < arcDao.LinkbaseDocuments().size(); schemaIndex++)
				{
					ConceptDefinition definition = (ConceptDefinition)arcDao.LinkbaseDocuments().get(schemaIndex);
					// Registered documents are skipped unless arcDao reports an import; in import
					// mode every document is checked.
					if (definition.IsRegistered() && !arcDao.IsImport())
					{
						continue;
					}
					TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(definition.GetKey()), hm);
					TreeMap usGaapErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(definition.GetKey()), ErrorsByCode);
					ArrayList links = definition.GetParents();
					// The default value is read as a space-separated list; double and single
					// spaces both become "$" so it can be cut with IndexOf.
					if (definition.GetDefaultValue() != null)
					{
						ArrayList namespaces = new ArrayList();
						string text = definition.GetDefaultValue().Replace("  ", "$");
						text = text.Replace(" ", "$");
						// Example: "a  b.xsd c.xml" becomes "a$b.xsd$c.xml"; each pass first drops
						// text up to the first "$", so "a" is never examined, then "b.xsd" is
						// taken, then "c.xml" with no "$" left ends the loop. If the text holds no
						// "$", IndexOf gives -1 and the whole text is one segment.
						do
						{
							text = text.Substring(text.IndexOf('$') + 1);
							string segment;
							if (text.Contains("$"))
							{
								segment = text.Substring(0, text.IndexOf('$'));
							}
							else
							{
								segment = text;
							}
							// A token is kept if "xml" or "xsd" occurs anywhere in it, not only as
							// an extension.
							if (segment.Contains("xml") || segment.Contains("xsd"))
							{
								namespaces.add(segment);
							}
						}
						while (text.Contains("$") && text.Length > 0);
						// Each kept token that ClassifyHref rates as 1 is reported as 60306 with
						// the token itself as the message.
						for (int i = 0; i < namespaces.size(); i++)
						{
							if (ClassifyHref((string)namespaces.get(i)) == 1)
							{
								ErrorModel.AddErrorCode("60306", errors, (string)namespaces.get(i));
							}
						}
					}
					// Links are dispatched by substring of the name, tested in the order
					// calculation, definition, presentation, reference; a link matching none gets
					// no arc checks.
					for (int linkIndex = 0; linkIndex < links.size(); linkIndex++)
					{
						ExtendedLink link = (ExtendedLink)links.get(linkIndex);
						if (link.GetName().Contains("calculationLink"))
						{
							ArrayList arcs = link.GetArcs();
							link.GetLocators();
							// CheckArcsConnected writes its own findings into errors for the whole
							// arc list of this link.
							CheckArcsConnected(arcs, link.GetRole(), errors);
							for (int i = 0; i < arcs.size(); i++)
							{
								Arc2 arc = (Arc2)arcs.get(i);
								primaryLocator = new Locator();
								primaryLocator.SetHref(arc.GetHref());
								secondaryLocator = new Locator();
								secondaryLocator.SetHref(arc.GetRole());
								// The duplicate check gets every link of the document, so
								// calculation relationships are compared across links, not only
								// within this one.
								CheckDuplicateCalculationRelationship(arc.GetStart(), arc.GetEnd(), links, errors);
								if (CheckIneffectualRelationship(arc, link) == 1)
								{
									ErrorModel.AddErrorCode("60903", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
								if (CheckUsgaapOrderPresent(arc) == 1)
								{
									ErrorModel.AddErrorCode("61401", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
								if (CheckUsgaapWeight(arc) == 1)
								{
									ErrorModel.AddErrorCode("61402", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
								if (CheckUsgaapPeriodTypeForArc(arc, definition) == 1)
								{
									ErrorModel.AddErrorCode("61403", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
								// The summation-item check keys on the arc's role, so later arcs
								// sharing that role, even in other documents, are not checked
								// again.
								if (!visitedRoles.contains(arc.GetRole()))
								{
									visitedRoles.add(arc.GetRole());
									if (CheckUsgaapSummationItem(arc, link) == 1)
									{
										ErrorModel.AddErrorCode("61404", errors, arc.GetRole() + "!!" + arc.GetLine());
									}
								}
								try
								{
									// A non-empty order parsing to 10 or more gives 60909; an
									// order Integer.parseInt rejects, such as "1.5", or a null
									// order lands in the catch and gives the same code. An empty
									// order is skipped.
									if (!arc.GetOrder().Equals("") && Integer.parseInt(arc.GetOrder()) >= 10)
									{
										ErrorModel.AddErrorCode("60909", errors, arc.GetHref() + "!!" + arc.GetLine());
									}
								}
								catch (Exception)
								{
									ErrorModel.AddErrorCode("60909", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
							}
						}
						else if (link.GetName().Contains("definitionLink"))
						{
							ArrayList arcs = link.GetArcs();
							link.GetLocators();
							// ValidateUsGaapAllArcs sees the link's full arc list once, and 61605
							// points at the link's role and line rather than at an arc.
							if (ValidateUsGaapAllArcs(arcs) == 1)
							{
								ErrorModel.AddErrorCode("61605", errors, link.GetRole() + "!!" + link.GetLine());
							}
							for (int i = 0; i < arcs.size(); i++)
							{
								Arc2 arc = (Arc2)arcs.get(i);
								if (CheckIneffectualRelationship(arc, link) == 1)
								{
									ErrorModel.AddErrorCode("60903", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
								// Two failure results are told apart: 1 gives 61601 with the arc's
								// line, 2 gives 61601a with nothing after "!!".
								int orderResult = CheckUsGaapDefinitionOrder(arc, link);
								if (orderResult == 1)
								{
									ErrorModel.AddErrorCode("61601", errors, " from: " + arc.GetRole() + " order: " + arc.GetPrefix() + "!!" + arc.GetLine());
								}
								if (orderResult == 2)
								{
									ErrorModel.AddErrorCode("61601a", errors, " from: " + arc.GetRole() + " order: " + arc.GetPrefix() + "!!");
								}
								// For all and notAll arcs, a target that is null, "NULL" or empty
								// is reported as reportedopenhypercube.
								if (arc.GetType().Trim().Equals("http://xbrl.org/int/dim/arcrole/notAll") || arc.GetType().Trim().Equals("http://xbrl.org/int/dim/arcrole/all"))
								{
									if (arc.GetTo() == null || arc.GetTo() == "NULL" || arc.GetTo() == "")
									{
										ErrorModel.AddErrorCode("reportedopenhypercube", usGaapErrors, arc.GetHref() + "!!" + arc.GetLine());
									}
									// The start and end locators feed the presentation and
									// line-item checks, which write into usGaapErrors and, for the
									// line items, also see every linkbase document.
									primaryLocator = arc.GetStart();
									secondaryLocator = arc.GetEnd();
									CheckPrimaryItemChildInPresentation(primaryLocator, secondaryLocator, link, "presentationLink", usGaapErrors);
									CheckLineItemOrder(primaryLocator, secondaryLocator, link, arcDao.LinkbaseDocuments(), usGaapErrors);
									// The abstractitem test reads GetNamespaceUri for "true" and
									// the stringItem test reads GetSubstitutionGroup; an exception
									// here is printed and the arc's remaining checks still run.
									try
									{
										ConceptItem item = primaryLocator.GetDocument();
										if (item != null)
										{
											if (!item.GetNamespaceUri().Equals("true"))
											{
												ErrorModel.AddErrorCode("abstractitem", usGaapErrors, arc.GetRole() + "!!" + arc.GetLine());
											}
											if (!item.GetSubstitutionGroup().EndsWith(":stringItemType", StringComparison.Ordinal))
											{
												ErrorModel.AddErrorCode("stringItem", usGaapErrors, arc.GetRole() + "!!" + arc.GetLine());
											}
										}
									}
									catch (Exception ex)
									{
										Throwable.instancehelper_printStackTrace(ex);
									}
								}
								// For notAll arcs secondaryLocator still holds arc.GetEnd() from
								// the block above, so the 61608 message names that locator's
								// concept code or, failing that, its href.
								if (arc.GetType().Trim().Equals("http://xbrl.org/int/dim/arcrole/notAll") && CheckNotAllArcs(arc.GetEnd(), link) == 1)
								{
									// When secondaryLocator has no document, its href is recorded
									// in place of the concept code.
									ErrorModel.AddErrorCode("61608", errors, (secondaryLocator.GetDocument() != null ? secondaryLocator.GetDocument().GetCode() : secondaryLocator.GetHref()) + "!!");
								}
								// The end locator becomes primaryLocator and the start
								// secondaryLocator; the same CheckChildInPresentation on each side
								// gives hypChildInPre for the end and hypInDef for the start.
								if (arc.GetType().Trim().Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
								{
									if (CheckUsGaapAxisInPositiveHC(arc, arcs, arcDao.LinkbaseDocuments()) == 1)
									{
										ErrorModel.AddErrorCode("61607", errors, arc.GetHref() + "!!" + arc.GetLine());
									}
									primaryLocator = arc.GetEnd();
									secondaryLocator = arc.GetStart();
									if (CheckChildInPresentation(primaryLocator, link, arcDao.LinkbaseDocuments()) == 1)
									{
										ErrorModel.AddErrorCode("hypChildInPre", usGaapErrors, arc.GetHref() + "!!" + arc.GetLine());
									}
									if (CheckChildInPresentation(secondaryLocator, link, arcDao.LinkbaseDocuments()) == 1)
									{
										ErrorModel.AddErrorCode("hypInDef", usGaapErrors, arc.GetRole() + " extendedLink : " + link.GetRole() + "!!");
									}
									if (CheckUsgaapDimensionDefault(primaryLocator, definition) == 1)
									{
										ErrorModel.AddErrorCode("qcheck", usGaapErrors, arc.GetHref() + "!!" + arc.GetLine());
									}
									if (CheckUsableForDimNDomain(primaryLocator, link) == 1)
									{
										ErrorModel.AddErrorCode("UsableforDimNDomain", usGaapErrors, primaryLocator.GetHref() + "!!");
									}
								}
								// Unlike the all/notAll and hypercube-dimension tests, this type
								// is compared without Trim, so surrounding whitespace makes
								// dimension-domain and domain-member arcs skip these checks.
								if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
								{
									CheckUsgaapCyclesAllowed(arc, link, errors);
									primaryLocator = arc.GetEnd();
									secondaryLocator = arc.GetStart();
									if (CheckChildInPresentation(primaryLocator, link, arcDao.LinkbaseDocuments()) == 1)
									{
										ErrorModel.AddErrorCode("dimChildInPre", usGaapErrors, "From: " + arc.GetRole() + "to: " + arc.GetHref() + " extendedLink : " + link.GetRole() + "!!");
									}
								}
								if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
								{
									arc.GetEnd();
									secondaryLocator = arc.GetStart();
									CheckUSGAAPCycleAllowedLineItem(arc, link, errors);
								}
								// The 61609 target-role check runs only when GetActuate is
								// non-empty, and uses the arc's end locator against all linkbase
								// documents.
								primaryLocator = arc.GetEnd();
								if (!arc.GetActuate().Equals("") && CheckUSGAAPTargetRole(arc, primaryLocator, arcDao.LinkbaseDocuments()) == 1)
								{
									ErrorModel.AddErrorCode("61609", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
								try
								{
									if (!arc.GetOrder().Equals("") && Integer.parseInt(arc.GetOrder()) >= 10)
									{
										ErrorModel.AddErrorCode("60909", errors, arc.GetHref() + "!!" + arc.GetLine());
									}
								}
								catch (Exception)
								{
									ErrorModel.AddErrorCode("60909", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
							}
						}
						else if (link.GetName().Contains("presentationLink"))
						{
							ArrayList arcs = link.GetArcs();
							link.GetLocators();
							for (int i = 0; i < arcs.size(); i++)
							{
								Arc2 arc = (Arc2)arcs.get(i);
								if (CheckIneffectualRelationship(arc, link) == 1)
								{
									ErrorModel.AddErrorCode("60903", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
								primaryLocator = arc.GetEnd();
								secondaryLocator = arc.GetStart();
								// The start locator's GetNamespaceUri value is tested by suffix:
								// "Table" triggers the definition-link check, "Axis" the
								// abstract-or-tuple check.
								string elementName = secondaryLocator.GetNamespaceUri();
								ConceptItem item = secondaryLocator.GetDocument();
								if (elementName.EndsWith("Table", StringComparison.Ordinal) && CheckDimensionDomainLink(secondaryLocator, link, arcDao.LinkbaseDocuments()) == 1)
								{
									ErrorModel.AddErrorCode("hypInDef", usGaapErrors, arc.GetRole() + " " + "extendedLink" + ": " + link.GetRole() + "!!");
								}
								// If item is null or has no period type, the exception is logged
								// and printed, and the arc goes on to the Axis and order checks.
								try
								{
									if (item.GetPeriodType().Equals("xbrldt:dimensionItem", StringComparison.OrdinalIgnoreCase) && CheckLocatorNotShared(secondaryLocator, link, arcDao.LinkbaseDocuments()) == 1)
									{
										ErrorModel.AddErrorCode("axisInDef", usGaapErrors, arc.GetRole() + " " + "extendedLink" + ": " + link.GetRole() + "!!");
									}
								}
								catch (Exception ex)
								{
									logger.log(Level.ERROR, "Error in validateArcsForUSGAAP method, of ArcsValidator..." + ex);
									Throwable.instancehelper_printStackTrace(ex);
								}
								if (elementName.EndsWith("Axis", StringComparison.Ordinal) && CheckAbstractOrTuple(secondaryLocator) == 1)
								{
									ErrorModel.AddErrorCode("axisChildAbstract", usGaapErrors, arc.GetRole() + " " + "extendedLink" + ": " + link.GetRole() + "!!");
								}
								// 61202 comes from CheckUsGaapOrder, which sees the whole link;
								// its message carries the role and GetPrefix but no line.
								if (CheckUsGaapOrder(arc, link) == 1)
								{
									ErrorModel.AddErrorCode("61202", errors, " from: " + arc.GetRole() + " order: " + arc.GetPrefix() + "!!");
								}
								// Here an exception from CheckUsgaapOrderPresent as well as from
								// parsing ends in the catch, whose 60909 message is the bare href
								// without "!!line".
								try
								{
									if (CheckUsgaapOrderPresent(arc) == 1)
									{
										ErrorModel.AddErrorCode("61201", errors, arc.GetHref() + "!!" + arc.GetLine());
									}
									if (!arc.GetOrder().Equals("") && Integer.parseInt(arc.GetOrder()) >= 10)
									{
										ErrorModel.AddErrorCode("60909", errors, arc.GetHref() + "!!" + arc.GetLine());
									}
								}
								catch (Exception)
								{
									ErrorModel.AddErrorCode("60909", errors, arc.GetHref());
								}
							}
						}
						else if (link.GetName().Contains("referenceLink"))
						{
							// Reference arcs get no ineffectual-relationship check;
							// CheckUSGAAPReferenceArc receives the document so 61802 can depend on
							// its contents.
							ArrayList arcs = link.GetArcs();
							for (int i = 0; i < arcs.size(); i++)
							{
								Arc2 arc = (Arc2)arcs.get(i);
								if (CheckUSGAAPReferenceArc(arc, link, definition) == 1)
								{
									ErrorModel.AddErrorCode("61802", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
								try
								{
									if (!arc.GetOrder().Equals("") && Integer.parseInt(arc.GetOrder()) >= 10)
									{
										ErrorModel.AddErrorCode("60909", errors, arc.GetHref() + "!!" + arc.GetLine());
									}
								}
								catch (Exception)
								{
									ErrorModel.AddErrorCode("60909", errors, arc.GetHref() + "!!" + arc.GetLine());
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Codes recorded before the failure stay in the maps; the remaining arcs, links
				// and documents are not checked.
				logger.log(Level.ERROR, "Error in validateArcsForUSGAAP method, of ArcsValidator..." + ex);
				Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateArcsForUSGAAP method, of ArcsValidator.");
		}
	}
}
