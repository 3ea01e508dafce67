/*
 * Runs arc-level checks over the XBRL linkbases and schemas held in a LocalDao. Validate stores
 * that data source in arcDao. Most checks walk the ExtendedLink parents of each ConceptDefinition
 * and gather their locators (getLocNames) and arcs (GetArcDetails). They turn locators naming the
 * same concept as a given Locator into labels, then compare arcs by those labels. The
 * int-returning checks report 1 or 0 as flags. The void checks add entries to the TreeMap they are
 * given through ErrorModel.AddErrorCode.
 */
using System;
using java.util;
using org.apache.log4j;
using synobex.xbrl.validator.util;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
namespace synobex.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator : java.lang.Object
	{
		/// <summary>
		/// Binds the validator to the loaded document. The arc checks themselves run later, from the
		/// validator threads (ValidateArcsForXBRL, ValidateArcForFRTA, ...), once the flags are set.
		/// </summary>
		public virtual void Validate(LocalDao document)
		{
			// The two FRTA checks and CheckPrimaryItemChildInPresentation read linkbases and
			// schemas through arcDao, so they rely on this having been called first.
			arcDao = document;
		}

		// The static fields are set by the static constructor, which runs before this call.
		public static void InitializeStatics()
		{
		}

		/// <summary>
		/// Shared by all instances; it carries INFO entry and exit traces and the ERROR entry from
		/// CheckTypedDomain.
		/// </summary>
		private static Logger logger;

		private LocalDao arcDao;

		private int cycleCount;

		private int checkedCount;

		private HashMap ErrorsByCode;

		/// <summary>
		/// Returns 0 when the concept from the locator's GetDocument has a namespace URI equal to
		/// "true" or a period type of "xbrli:tuple", and 1 otherwise. Nothing is caught, so a null
		/// concept or a null field throws out of the method.
		/// </summary>
		private int CheckAbstractOrTuple(Locator locator)
		{
			ConceptItem concept = locator.GetDocument();
			if (concept.GetNamespaceUri().Equals("true"))
			{
				return 0;
			}
			if (concept.GetPeriodType().Equals("xbrli:tuple"))
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Gathers locators and arcs from every presentationLink whose role URI equals link's,
		/// across all linkbase documents. It returns 1 when enough matching arcs ending at one of
		/// to's labels involve an empty weight, and 0 otherwise.
		/// </summary>
		private int CheckFrtaParentChildRelationship(Locator from, Locator to, Arc2 arc, ExtendedLink link)
		{
			logger.log(Level.INFO, "Entering chkFRTAParentChildRelationShip method of ArcsValidator.");
			List definitions = arcDao.LinkbaseDocuments();
			ArrayList locators = new ArrayList();
			ArrayList arcs = new ArrayList();
			for (int i = 0; i < definitions.size(); i++)
			{
				ArrayList links = ((ConceptDefinition)definitions.get(i)).GetParents();
				for (int j = 0; j < links.size(); j++)
				{
					ExtendedLink candidate = (ExtendedLink)links.get(j);
					if (candidate.GetElementName().Contains("presentationLink") && link.GetRoleUri().Equals(candidate.GetRoleUri()))
					{
						locators.addAll(candidate.getLocNames());
						arcs.addAll(candidate.GetArcDetails());
					}
				}
			}
			// The labels are the hrefs of locators naming the same concept as to, and the arc scan
			// runs only when more than one such label exists.
			ArrayList labels = new ArrayList();
			for (int i = 0; i < locators.size(); i++)
			{
				Locator locator = (Locator)locators.get(i);
				if (to.GetNamespaceUri().Equals(locator.GetNamespaceUri()))
				{
					labels.add(locator.GetHref());
				}
			}
			int count = 0;
			if (labels.size() > 1)
			{
				for (int i = 0; i < arcs.size(); i++)
				{
					Arc2 other = (Arc2)arcs.get(i);
					if (!other.GetTitle().Equals("prohibited") && arc.GetType().Equals(other.GetType()) && arc.GetRole().Equals(other.GetRole()) && labels.contains(other.GetHref()) && arc.GetTitle().Equals(other.GetTitle()))
					{
						// A pair counts only when either weight is empty, and the count is tested
						// after every arc. Example: if the first two matching arcs both have empty
						// weights, the method returns 1 on the second without looking further.
						if (arc.GetWeight().Equals("") || other.GetWeight().Equals(""))
						{
							count++;
						}
					}
					if (count > 1)
					{
						logger.log(Level.INFO, "Exiting chkFRTAParentChildRelationShip method of ArcsValidator.");
						return 1;
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkFRTAParentChildRelationShip method of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Follows schema documents whose links end with roleUri to the schemas they reference,
		/// then to linkbases whose keys end those links. It gathers locators and arcs from links
		/// with link's element name and role URI, and returns 1 when an arc of arc's type between
		/// from's and to's labels breaks an order rule, else 0.
		/// </summary>
		private int CheckFrtaDistinctPriorityValue(Locator from, Locator to, Arc2 arc, ExtendedLink link, string roleUri)
		{
			logger.log(Level.INFO, "Entering chkFRTADistinctPriorityValue method of ArcsValidator.");
			List definitions = arcDao.LinkbaseDocuments();
			ArrayList locators = new ArrayList();
			HashSet toLabels = new HashSet();
			HashSet fromLabels = new HashSet();
			ArrayList arcs = new ArrayList();
			List documents = arcDao.SchemaDocuments();
			for (int i = 0; i < documents.size(); i++)
			{
				List linkArcs = ((Document)documents.get(i)).Links;
				for (int j = 0; j < linkArcs.size(); j++)
				{
					if (!((LinkArc)linkArcs.get(j)).Href().EndsWith(roleUri, StringComparison.Ordinal))
					{
						continue;
					}
					List references = ((Document)documents.get(i)).Namespaces;
					for (int k = 0; k < references.size(); k++)
					{
						for (int m = 0; m < documents.size(); m++)
						{
							if (!((LinkReference2)references.get(k)).GetValue().EndsWith(((Document)documents.get(m)).Key(), StringComparison.Ordinal))
							{
								continue;
							}
							linkArcs = ((Document)documents.get(m)).Links;
							for (int n = 0; n < definitions.size(); n++)
							{
								ConceptDefinition definition = (ConceptDefinition)definitions.get(n);
								for (int p = 0; p < linkArcs.size(); p++)
								{
									if (!((LinkArc)linkArcs.get(p)).Href().EndsWith(definition.GetKey(), StringComparison.Ordinal))
									{
										continue;
									}
									ArrayList links = definition.GetParents();
									for (int q = 0; q < links.size(); q++)
									{
										ExtendedLink candidate = (ExtendedLink)links.get(q);
										if (link.GetElementName().Equals(candidate.GetElementName()) && link.GetRoleUri().Equals(candidate.GetRoleUri()))
										{
											locators.addAll(candidate.getLocNames());
											arcs.addAll(candidate.GetArcDetails());
										}
										// locators and arcs accumulate over every matched link, so
										// both label sets are rebuilt from everything gathered so
										// far on each pass. The HashSets absorb repeated labels.
										for (int r = 0; r < locators.size(); r++)
										{
											Locator locator = (Locator)locators.get(r);
											if (to.GetNamespaceUri().Equals(locator.GetNamespaceUri()))
											{
												toLabels.add(locator.GetHref());
											}
										}
										for (int r = 0; r < locators.size(); r++)
										{
											Locator locator = (Locator)locators.get(r);
											if (from.GetNamespaceUri().Equals(locator.GetNamespaceUri()))
											{
												fromLabels.add(locator.GetHref());
											}
										}
										for (int r = 0; r < arcs.size(); r++)
										{
											Arc2 other = (Arc2)arcs.get(r);
											// GetRole is matched against the start labels and
											// GetHref against the end labels, the same pairing
											// CheckLineItemOrder uses.
											if (fromLabels.contains(other.GetRole()) && toLabels.contains(other.GetHref()) && other.GetType().Equals(arc.GetType()))
											{
												// Orders are parsed as doubles, so a non-numeric
												// order throws NumberFormatException out of the
												// method. Example: with the same title, arc order 1
												// against order 2 returns 1. A prohibited arc also
												// returns 1 on equal orders, such as 2 and 2.
												if (arc.GetTitle().Equals(other.GetTitle()) && java.lang.Double.parseDouble(arc.GetOrder()) < java.lang.Double.parseDouble(other.GetOrder()))
												{
													logger.log(Level.INFO, "Exiting chkFRTADistinctPriorityValue method of ArcsValidator.");
													return 1;
												}
												if (arc.GetTitle().Equals("prohibited") && java.lang.Double.parseDouble(arc.GetOrder()) <= java.lang.Double.parseDouble(other.GetOrder()))
												{
													logger.log(Level.INFO, "Exiting chkFRTADistinctPriorityValue method of ArcsValidator.");
													return 1;
												}
												if (arc.GetTitle().Equals("optional") && java.lang.Double.parseDouble(arc.GetOrder()) < java.lang.Double.parseDouble(other.GetOrder()))
												{
													logger.log(Level.INFO, "Exiting chkFRTADistinctPriorityValue method of ArcsValidator.");
													return 1;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return 0;
		}

		private void CheckPrimaryItemChildInPresentation(Locator from, Locator to, ExtendedLink link, string linkName, TreeMap errors)
		{
			logger.log(Level.INFO, "Entering chkprimaryItemChildInPre method of ArcsValidator.");
			ArrayList collected = new ArrayList();
			HashSet definitionChildren = new HashSet();
			HashSet presentationChildren = new HashSet();
			HashSet remaining = new HashSet();
			ArcCollector collector = new ArcCollector();
			// definitionChildren receives the names gathered for from under link. Names whose
			// concept is a dimension, domain or hypercube item are then dropped, tested by a
			// suffix match on period type or substitution group.
			CollectHypercubePrimaryDefPre(collected, collector, link, from, definitionChildren);
			ArrayList presentationLocators = new ArrayList();
			Iterator it = definitionChildren.iterator();
			while (it.hasNext())
			{
				string name = (string)it.next();
				ConceptItem concept = null;
				// The first schema document that yields the element wins. If none does, concept
				// stays null and the test below throws; the catch only prints the name, so that
				// name stays in definitionChildren.
				for (int i = 0; i < arcDao.SchemaDocuments().size(); i++)
				{
					concept = InsElementValidator.GetXsdElement(name, (Document)arcDao.SchemaDocuments().get(i));
					if (concept != null)
					{
						break;
					}
				}
				try
				{
					if (concept.GetPeriodType().EndsWith(":dimensionItem", StringComparison.Ordinal) || concept.GetSubstitutionGroup().EndsWith("nonnum:domainItemType", StringComparison.Ordinal) || concept.GetPeriodType().EndsWith(":hypercubeItem", StringComparison.Ordinal))
					{
						remaining.add(name);
					}
				}
				catch (Exception)
				{
					Console.WriteLine(name);
				}
			}
			it = remaining.iterator();
			while (it.hasNext())
			{
				definitionChildren.remove(it.next());
			}
			// Scans every linkbase link whose element name contains linkName and whose role URI
			// equals link's.
			List definitions = arcDao.LinkbaseDocuments();
			for (int i = 0; i < definitions.size(); i++)
			{
				ArrayList links = ((ConceptDefinition)definitions.get(i)).GetParents();
				for (int j = 0; j < links.size(); j++)
				{
					ExtendedLink candidate = (ExtendedLink)links.get(j);
					if (candidate.GetElementName().Contains(linkName) && link.GetRoleUri().Equals(candidate.GetRoleUri()))
					{
						presentationLocators.addAll(candidate.getLocNames());
						// presentationLocators accumulates across links, so once from appears in
						// one matching link, later matching links are collected too.
						if (presentationLocators.contains(from))
						{
							CollectHypercubePrimaryDefPre(collected, new ArcCollector(), candidate, from, presentationChildren);
						}
						it = definitionChildren.iterator();
						// remaining is rebuilt for each matching link. Names found in both sets
						// leave presentationChildren, and names only in the definition set go to
						// remaining. If no link matches, remaining still holds the names dropped
						// above, and those are reported.
						remaining.clear();
						while (it.hasNext())
						{
							string name = (string)it.next();
							if (presentationChildren.contains(name))
							{
								presentationChildren.remove(name);
							}
							else
							{
								remaining.add(name);
							}
						}
					}
				}
			}
			// Both directions of mismatch use the code "hypChildInDef". The message holds the role
			// URI, the set's string form, and the link's line number after "!!".
			if (remaining.size() > 0)
			{
				ErrorModel.AddErrorCode("hypChildInDef", errors, link.GetRoleUri() + " child : " + remaining + "!!" + link.GetLineNumber());
			}
			if (presentationChildren.size() > 0)
			{
				ErrorModel.AddErrorCode("hypChildInDef", errors, link.GetRoleUri() + " child : " + presentationChildren + "!!" + link.GetLineNumber());
			}
			logger.log(Level.INFO, "Exiting chkprimaryItemChildInPre method of ArcsValidator.");
		}

		/// <summary>
		/// Checks the order of arcs sharing a start label in the presentation link equal to link,
		/// and adds "lineItemOrder" errors to errors.
		/// </summary>
		private void CheckLineItemOrder(Locator from, Locator to, ExtendedLink link, List definitions, TreeMap errors)
		{
			for (int i = 0; i < definitions.size(); i++)
			{
				ArrayList links = ((ConceptDefinition)definitions.get(i)).GetParents();
				// Only definitions whose first parent link is a presentationLink and that contain
				// link are examined. An empty parent list throws on get(0).
				if (!((ExtendedLink)links.get(0)).GetElementName().Contains("presentationLink") || !links.contains(link))
				{
					continue;
				}
				ExtendedLink found = (ExtendedLink)links.get(links.indexOf(link));
				ArrayList locators = found.getLocNames();
				ArrayList arcs = found.GetArcDetails();
				if (!locators.contains(from) || !locators.contains(to))
				{
					continue;
				}
				string fromLabel = ((Locator)locators.get(locators.indexOf(from))).GetHref();
				string toLabel = ((Locator)locators.get(locators.indexOf(to))).GetHref();
				for (int j = 0; j < arcs.size(); j++)
				{
					Arc2 current = (Arc2)arcs.get(j);
					// The arc under test is the one whose GetRole is to's label and whose GetHref
					// is from's label.
					if (current.GetRole().Equals(toLabel) && current.GetHref().Equals(fromLabel))
					{
						for (int k = 0; k < arcs.size(); k++)
						{
							Arc2 sibling = (Arc2)arcs.get(k);
							// Each arc with the same start label and a larger numeric GetPrefix
							// adds one error. Example: a current prefix of 2 with siblings at 1, 2
							// and 3 gives one error, from the 3. The outer loop stops after the
							// first matching arc.
							if (sibling.GetRole().Equals(toLabel) && java.lang.Double.parseDouble(sibling.GetPrefix()) > java.lang.Double.parseDouble(current.GetPrefix()))
							{
								ErrorModel.AddErrorCode("lineItemOrder", errors, " lineItem: " + fromLabel + " extendedLink: " + found.GetRoleUri() + "!!" + current.GetLine());
							}
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Counts arcs across all given links whose start and end locators carry from's and to's
		/// namespace URIs, and records error 61504 when more than one exists. Example: one such arc
		/// in each of two links counts 2 and raises the error.
		/// </summary>
		private void CheckDuplicateCalculationRelationship(Locator from, Locator to, List links, TreeMap errors)
		{
			logger.log(Level.INFO, "Entering chkDuplicateCalculationRelationShip method of ArcsValidator.");
			int count = 0;
			HashSet linkNames = new HashSet();
			for (int i = 0; i < links.size(); i++)
			{
				ArrayList arcs = ((ExtendedLink)links.get(i)).GetArcDetails();
				for (int j = 0; j < arcs.size(); j++)
				{
					Arc2 arc = (Arc2)arcs.get(j);
					if (arc.GetStart().GetNamespaceUri().Equals(from.GetNamespaceUri()) && arc.GetEnd().GetNamespaceUri().Equals(to.GetNamespaceUri()))
					{
						count++;
					}
				}
			}
			if (count > 1)
			{
				ErrorModel.AddErrorCode("61504", errors, "from: " + from.GetHref() + " to: " + to.GetHref() + " extendedLink : " + linkNames + "!!" + to.GetLine());
			}
			logger.log(Level.INFO, "Exiting chkDuplicateCalculationRelationShip method of ArcsValidator.");
		}

		/// <summary>
		/// Returns 1 when a locator in link names the same concept as locator and an arc ending at
		/// its label has the dimensional "all" arcrole. It returns 0 otherwise, including for an
		/// empty link.
		/// </summary>
		private int CheckNotAllArcs(Locator locator, ExtendedLink link)
		{
			logger.log(Level.INFO, "Entering USGAAPchknotAllArcs, with LinkBaseDocument & String parameter, of ArcsValidator");
			ArrayList locators = link.getLocNames();
			ArrayList arcs = link.GetArcDetails();
			for (int i = 0; i < locators.size(); i++)
			{
				if (!locator.GetNamespaceUri().Equals(((Locator)locators.get(i)).GetNamespaceUri()))
				{
					continue;
				}
				string label = ((Locator)locators.get(i)).GetHref();
				for (int j = 0; j < arcs.size(); j++)
				{
					Arc2 arc = (Arc2)arcs.get(j);
					if (label.Equals(arc.GetHref()) && arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/all"))
					{
						logger.log(Level.INFO, "Exiting USGAAPchknotAllArcs, with LinkBaseDocument & String parameter, of ArcsValidator, return 0");
						return 1;
					}
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPchknotAllArcs, with LinkBaseDocument & String parameter, of ArcsValidator, return 1");
			return 0;
		}

		/// <summary>
		/// The first definition whose first parent is a presentationLink and that contains link
		/// decides the result. It gives 0 if its copy of link holds locator and 1 if not; 1 is also
		/// returned when no definition qualifies.
		/// </summary>
		private int CheckChildInPresentation(Locator locator, ExtendedLink link, List definitions)
		{
			for (int i = 0; i < definitions.size(); i++)
			{
				ArrayList links = ((ConceptDefinition)definitions.get(i)).GetParents();
				if (((ExtendedLink)links.get(0)).GetElementName().Contains("presentationLink") && links.contains(link))
				{
					ExtendedLink found = (ExtendedLink)links.get(links.indexOf(link));
					if (found.getLocNames().contains(locator))
					{
						return 0;
					}
					return 1;
				}
			}
			return 1;
		}

		/// <summary>
		/// Returns 0 when any dimension-default arc starts at a label of a locator sharing
		/// locator's namespace URI, in any parent link of definition, and 1 when none does. Labels
		/// are gathered over all links before any arc is checked.
		/// </summary>
		private int CheckUsgaapDimensionDefault(Locator locator, ConceptDefinition definition)
		{
			logger.log(Level.INFO, "Entering chkUSGAAPDimensionDefault method of ArcsValidator.");
			ArrayList links = definition.GetParents();
			int defaults = 0;
			ArrayList labels = new ArrayList();
			for (int i = 0; i < links.size(); i++)
			{
				ArrayList locators = ((ExtendedLink)links.get(i)).getLocNames();
				for (int j = 0; j < locators.size(); j++)
				{
					if (((Locator)locators.get(j)).GetNamespaceUri().Equals(locator.GetNamespaceUri()))
					{
						labels.add(((Locator)locators.get(j)).GetHref());
					}
				}
			}
			for (int i = 0; i < links.size(); i++)
			{
				ArrayList arcs = ((ExtendedLink)links.get(i)).GetArcDetails();
				for (int j = 0; j < arcs.size(); j++)
				{
					Arc2 arc = (Arc2)arcs.get(j);
					if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/dimension-default") && labels.contains(arc.GetRole()))
					{
						defaults++;
					}
				}
			}
			if (defaults > 0)
			{
				logger.log(Level.INFO, "Exiting chkUSGAAPDimensionDefault method of ArcsValidator.");
				return 0;
			}
			logger.log(Level.INFO, "Exiting chkUSGAAPDimensionDefault method of ArcsValidator.");
			return 1;
		}

		/// <summary>
		/// Looks up the schema element that locator's namespace URI points to and returns 0 when
		/// that element has no documentation, else 1.
		/// </summary>
		private int CheckTypedDomain(Locator locator, List documents)
		{
			logger.log(Level.INFO, "Entering chkTypedDomain method of InconsistencyValidator.");
			ConceptItem concept = new ConceptItem();
			// The element name is the text after the first '#', and the schema name is the text
			// between the last '/' and that '#'. Example: "dir/b.xsd#c" gives name "c" and schema
			// "b.xsd". Without a '#', the Substring length goes negative and throws before the
			// try.
			string name = locator.GetNamespaceUri().Substring(locator.GetNamespaceUri().IndexOf('#') + 1);
			int schemaStart = locator.GetNamespaceUri().LastIndexOf('/') + 1;
			string schemaName = locator.GetNamespaceUri().Substring(schemaStart, locator.GetNamespaceUri().IndexOf('#') - schemaStart);
			try
			{
				// The lookup relies on ConceptItem equality keyed by this code. A match with null
				// or empty documentation returns 0, and every other outcome, including a caught
				// exception, returns 1.
				concept.SetCode(name);
				for (int i = 0; i < documents.size(); i++)
				{
					Document document = (Document)documents.get(i);
					if (schemaName.Equals(document.Key()) && document.Elements().contains(concept))
					{
						int index = document.Elements().indexOf(concept);
						concept = (ConceptItem)document.Elements().get(index);
						if (concept.GetDocumentation() == null || concept.GetDocumentation().Length == 0)
						{
							return 0;
						}
					}
				}
			}
			catch (Exception ex)
			{
				logger.log(Level.ERROR, "Error in chkTypedDomain method of InconsistencyValidator:", ex);
			}
			logger.log(Level.INFO, "Exiting chkTypedDomain method of InconsistencyValidator.");
			return 1;
		}
	}
}
