/*
 * Runs FRTA checks over the arcs of each linkbase and records error codes per file in the map
 * passed in. For each linkbase that is not skipped, the link type is taken from the role of the
 * schema link that references it. Each parent extended link is then checked for its element name,
 * presentation parent-child relations and distinct arc priorities. Finally, every arc collected is
 * checked for a listed arcrole and, for calculation arcs, period type. Most failures are logged
 * per check, so later checks and later linkbases still run.
 */
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator : java.lang.Object
	{
		public virtual void ValidateArcForFRTA(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateArcForFRTA method of ArcsValidator ...");
			Locator fromLocator = new Locator();
			Locator toLocator = new Locator();
			List definitions = arcDao.LinkbaseDocuments();
			List documents = arcDao.SchemaDocuments();
			try
			{
				for (int i = 0; i < definitions.size(); i++)
				{
					ConceptDefinition definition = (ConceptDefinition)definitions.get(i);
					string linkbaseRole = null;
					// Registered linkbases are skipped unless the DAO reports import mode.
					if (definition.IsRegistered() && !arcDao.IsImport())
					{
						continue;
					}
					// Errors for this linkbase go into a map registered in hm under its
					// HTML-escaped key.
					TreeMap errorMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(definition.GetKey()), hm);
					// Every link of every schema is scanned, and the last link whose href ends
					// with the key wins. If none matches, linkbaseRole stays null.
					for (int docIndex = 0; docIndex < documents.size(); docIndex++)
					{
						List links = ((Document)documents.get(docIndex)).Links;
						if (links.size() > 0)
						{
							for (int linkIndex = 0; linkIndex < links.size(); linkIndex++)
							{
								LinkArc link = (LinkArc)links.get(linkIndex);
								if (java.lang.String.instancehelper_endsWith(link.Href(), definition.GetKey()))
								{
									linkbaseRole = link.Role();
								}
							}
						}
					}
					ArrayList allArcs = new ArrayList();
					ArrayList allLocators = new ArrayList();
					string linkType = null;
					try
					{
						// Takes the text between the last slash and "LinkbaseRef". For example, a
						// role ending "/presentationLinkbaseRef" gives "presentation".
						linkType = java.lang.String.instancehelper_substring(linkbaseRole, java.lang.String.instancehelper_lastIndexOf(linkbaseRole, "/") + 1, java.lang.String.instancehelper_lastIndexOf(linkbaseRole, "LinkbaseRef"));
					}
					catch (System.Exception ex)
					{
						logger.log(Level.ERROR, "Error in validateArcs method of FRTAValidator:", ex);
					}
					try
					{
						for (int linkNo = 0; linkNo < definition.GetParents().size(); linkNo++)
						{
							ExtendedLink extendedLink = (ExtendedLink)definition.GetParents().get(linkNo);
							try
							{
								// Accepts the link name with or without the "link:" prefix. When
								// linkType is null, the first test compares against "link:null".
								if (!java.lang.String.instancehelper_startsWith(extendedLink.GetElementName(), "link:" + (linkType ?? "null")) && !java.lang.String.instancehelper_startsWith(extendedLink.GetElementName(), linkType))
								{
									ErrorModel.AddErrorCode("frta_4.2.6", errorMap, definition.GetKey());
								}
							}
							catch (System.Exception ex)
							{
								logger.log(Level.ERROR, "Error in validateArcs method of FRTAValidator:", ex);
							}
							ArrayList arcs = extendedLink.GetArcs();
							allLocators.addAll((Collection)extendedLink.GetLocators());
							allArcs.addAll(arcs);
							try
							{
								// Only presentation linkbases get the parent-child check. The null
								// test keeps a failed linkType from reaching equalsIgnoreCase.
								if (linkType != null && java.lang.String.instancehelper_equalsIgnoreCase(linkType, "presentation"))
								{
									for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
									{
										Arc2 arc = (Arc2)arcs.get(arcIndex);
										// Arcs titled "prohibited" are left out of the
										// parent-child check.
										if (!java.lang.String.instancehelper_equals(arc.GetTitle(), "prohibited"))
										{
											fromLocator.SetHref(arc.GetRole());
											toLocator.SetHref(arc.GetHref());
											// A result of 1 marks a violation. The message puts
											// the arc's role as "from" and its href as "to",
											// ending with "!!".
											if (CheckFrtaParentChildRelationship(arc.GetStart(), arc.GetEnd(), arc, extendedLink) == 1)
											{
												ErrorModel.AddErrorCode("frta_3.2.3", errorMap, "from: " + arc.GetRole() + " to: " + arc.GetHref() + "!!");
											}
										}
									}
								}
							}
							catch (System.Exception ex)
							{
								logger.log(Level.ERROR, "Error in validateArcs method of FRTAValidator:", ex);
							}
							// Label links are excluded from the distinct-priority check.
							if (!extendedLink.GetElementName().Contains("labelLink"))
							{
								try
								{
									for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
									{
										Arc2 arc = (Arc2)arcs.get(arcIndex);
										fromLocator.SetHref(arc.GetRole());
										toLocator.SetHref(arc.GetHref());
										if (CheckFrtaDistinctPriorityValue(arc.GetStart(), arc.GetEnd(), arc, extendedLink, definition.GetKey()) == 1)
										{
											ErrorModel.AddErrorCode("frta_5.1.9", errorMap, "from: " + arc.GetRole() + " to: " + arc.GetHref() + "!!");
										}
									}
								}
								catch (System.Exception ex)
								{
									logger.log(Level.ERROR, "Error in validateArcs method of FRTAValidator:", ex);
								}
							}
						}
						// Runs after all parent links have been visited, so arcs from every
						// extended link of this linkbase are checked together.
						for (int arcIndex = 0; arcIndex < allArcs.size(); arcIndex++)
						{
							Arc2 arc = (Arc2)allArcs.get(arcIndex);
							// The arc type must appear in the shared arcrole list, or frta_3.1.2
							// is recorded with the href and line.
							if (!SharedDAO.getArcroleList().contains(arc.GetType()))
							{
								ErrorModel.AddErrorCode("frta_3.1.2", errorMap, arc.GetHref() + "!!" + arc.GetLine());
							}
							if (arc.GetLocalName().Contains("calculationArc") && CheckPeriodType(arc, definition) == 1)
							{
								ErrorModel.AddErrorCode("frta_arc_3", errorMap, arc.GetHref() + "!!" + arc.GetLine());
							}
						}
					}
					catch (System.Exception ex)
					{
						logger.log(Level.ERROR, "Error in validateArcs method of FRTAValidator:", ex);
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in validateArcForFRTA method of ArcsValidator:", ex);
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateArcForFRTA method of ArcsValidator ...");
		}
	}
}
