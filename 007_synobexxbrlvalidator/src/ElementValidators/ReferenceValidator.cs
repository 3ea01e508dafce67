/*
 * Checks the reference links of each linkbase document supplied by the LocalDao and records every
 * inconsistency in that document's error map. ValidateReferenceForInconsistency is the only public
 * entry point. It picks out the extended links whose name contains "referenceLink" and runs five
 * checks on each. First, it follows a chain per element from locators to arcs to reference
 * resources, then compares the resources pairwise. Next it checks whether each reference is used
 * and whether its span is empty, then the order of its child parts and the form of its id. Errors
 * are added through ErrorModel.AddErrorCode to a TreeMap that ErrorModel.AddFile returns per
 * document. Java exceptions are logged rather than propagated.
 */
using System;

namespace synobex.xbrl.validator.ElementValidators
{
	/// <summary>
	/// Holds the LocalDao given at construction and shares one static logger across all instances;
	/// the private helpers keep no state between calls and only add entries to the error map they
	/// are passed.
	/// </summary>
	public class ReferenceValidator : global::java.lang.Object
	{
		// The static fields are set by the static constructor, which runs before this call.
		public static void InitializeStatics()
		{
		}

		/// <summary>
		/// Created once in the static constructor, so every instance writes to the same logger.
		/// </summary>
		private static global::org.apache.log4j.Logger logger;

		/// <summary>
		/// Source of the linkbase documents walked by ValidateReferenceForInconsistency; it is
		/// assigned only in the constructor.
		/// </summary>
		private global::synobex.xbrl.validator.dao.LocalDao localDao;

		static ReferenceValidator()
		{
			// The logger is looked up by this class's own class literal, so its output is filed
			// under this class's name.
			logger = global::org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.ElementValidators.ReferenceValidator>.Value);
		}

		/// <summary>
		/// Returns 0 as soon as any arc's role or href equals the reference's owner string, and 1
		/// otherwise. For example, an owner of "ref_1" matched by an arc whose href is "ref_1"
		/// gives 0. An empty arc list gives 1. A caught Java exception is logged and then falls
		/// through to the final return, so it also yields 1, which the caller reports as an unused
		/// reference.
		/// </summary>
		private int CheckUnusedReference(global::synobex.xbrl.validator.dao.LinkElement reference, global::java.util.List arcs)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkUnusedReference,  of RefrenceValidator.");
			string referenceOwner = reference.GetOwner();
			try
			{
				for (int index = 0; index < arcs.size(); index++)
				{
					// The owner is compared against both ends of each arc, so a match on either
					// the role or the href counts as use.
					if (global::java.lang.String.instancehelper_equals(((global::synobex.xbrl.validator.dao.Arc2)arcs.get(index)).GetRole(), (object)referenceOwner) || global::java.lang.String.instancehelper_equals(((global::synobex.xbrl.validator.dao.Arc2)arcs.get(index)).GetHref(), (object)referenceOwner))
					{
						return 0;
					}
				}
			}
			catch (global::System.Exception caught)
			{
				// The caught exception is mapped to its Java form. Anything that is not a
				// java.lang.Exception is rethrown unchanged by the bare throw, and only Java
				// exceptions are logged here.
				global::System.Exception error = global::ikvm.runtime.Util.mapException(caught);
				if (!(error is global::java.lang.Exception))
				{
					throw;
				}
				logger.log(global::org.apache.log4j.Level.ERROR, "Error in chkUnusedReference method of RefrenceValidator:", error);
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUnusedReference,  of RefrenceValidator.");
			return 1;
		}

		/// <summary>
		/// Enforces a fixed child order inside each reference node: Note, Name, Number, IssueDate,
		/// Section, Subsection, Paragraph, Subparagraph, Clause. Each child name is matched
		/// case-insensitively, with or without the "ref:" prefix, and unknown children are ignored.
		/// Seeing a part whose flag is already set reports code 300-0004 for a repeat. Seeing a
		/// part after any part that belongs later in the order reports 300-0016. For example,
		/// Section followed by Name reports 300-0016 on Name, because hasSection is already true.
		/// </summary>
		private void CheckReferenceSequence(global::synobex.xbrl.validator.dao.ExtendedLink link, global::java.util.TreeMap errors)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkReferenceSequence,  of RefrenceValidator.");
			global::java.util.List nodes = link.GetNodes();
			for (int index = 0; index < nodes.size(); index++)
			{
				// The flags are reset for every reference node, so order and repetition are judged
				// within one reference only, never across references.
				bool hasNote = false;
				bool hasName = false;
				bool hasNumber = false;
				bool hasIssueDate = false;
				bool hasSection = false;
				bool hasSubsection = false;
				bool hasParagraph = false;
				bool hasSubparagraph = false;
				bool hasClause = false;
				// Every entry returned by GetNodes is cast to a Saxon NodeInfo; the children are
				// then read in document order through the child axis.
				global::net.sf.saxon.om.NodeInfo referenceNode = (global::net.sf.saxon.om.NodeInfo)nodes.get(index);
				global::net.sf.saxon.om.AxisIterator children = referenceNode.iterateAxis(global::net.sf.saxon.om.Axis.CHILD);
				while (children.moveNext())
				{
					global::net.sf.saxon.om.NodeInfo child = (global::net.sf.saxon.om.NodeInfo)children.current();
					if (global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "ref:Note") || global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "Note"))
					{
						if (hasNote)
						{
							// Each message is the text, then "!!", then the child's line number;
							// the same layout is used by every message in this class.
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0004", errors, new global::java.lang.StringBuilder("ref:Note is repeated  in reference!!").append(child.getLineNumber()).toString());
						}
						hasNote = true;
						// Every part later in the fixed order is tested, so a Note after any other
						// known part is out of place.
						if (hasName || hasNumber || hasIssueDate || hasSection || hasSubsection || hasParagraph || hasSubparagraph || hasClause)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0016", errors, new global::java.lang.StringBuilder("ref:Note is not at proper place!!").append(child.getLineNumber()).toString());
						}
					}
					else if (global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "ref:Name") || global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "Name"))
					{
						if (hasName)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0004", errors, new global::java.lang.StringBuilder("Name is repeated  in reference!!").append(child.getLineNumber()).toString());
						}
						hasName = true;
						if (hasNumber || hasIssueDate || hasSection || hasSubsection || hasParagraph || hasSubparagraph || hasClause)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0016", errors, new global::java.lang.StringBuilder("Name is not at proper place!!").append(child.getLineNumber()).toString());
						}
					}
					else if (global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "ref:Number") || global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "Number"))
					{
						if (hasNumber)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0004", errors, new global::java.lang.StringBuilder("Number is repeated  in reference!!").append(child.getLineNumber()).toString());
						}
						hasNumber = true;
						if (hasIssueDate || hasSection || hasSubsection || hasParagraph || hasSubparagraph || hasClause)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0016", errors, new global::java.lang.StringBuilder("Number is not at proper place!!").append(child.getLineNumber()).toString());
						}
					}
					else if (global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "ref:IssueDate") || global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "IssueDate"))
					{
						if (hasIssueDate)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0004", errors, new global::java.lang.StringBuilder("IssueDate is repeated  in reference!!").append(child.getLineNumber()).toString());
						}
						hasIssueDate = true;
						if (hasSection || hasSubsection || hasParagraph || hasSubparagraph || hasClause)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0016", errors, new global::java.lang.StringBuilder("IssueDate is not at proper place!!").append(child.getLineNumber()).toString());
						}
					}
					else if (global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "ref:Section") || global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "Section"))
					{
						if (hasSection)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0004", errors, new global::java.lang.StringBuilder("Section is repeated  in reference!!").append(child.getLineNumber()).toString());
						}
						hasSection = true;
						if (hasSubsection || hasParagraph || hasSubparagraph || hasClause)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0016", errors, new global::java.lang.StringBuilder("Section is not at proper place!!").append(child.getLineNumber()).toString());
						}
					}
					else if (global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "ref:Subsection") || global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "Subsection"))
					{
						if (hasSubsection)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0004", errors, new global::java.lang.StringBuilder("Subsection is repeated  in reference!!").append(child.getLineNumber()).toString());
						}
						hasSubsection = true;
						if (hasParagraph || hasSubparagraph || hasClause)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0016", errors, new global::java.lang.StringBuilder("Subsection is not at proper place!!").append(child.getLineNumber()).toString());
						}
					}
					else if (global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "ref:Paragraph") || global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "Paragraph"))
					{
						if (hasParagraph)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0004", errors, new global::java.lang.StringBuilder("Paragraph is repeated  in reference!!").append(child.getLineNumber()).toString());
						}
						hasParagraph = true;
						if (hasSubparagraph || hasClause)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0016", errors, new global::java.lang.StringBuilder("Paragraph is not at proper place!!").append(child.getLineNumber()).toString());
						}
					}
					else if (global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "ref:Subparagraph") || global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "Subparagraph"))
					{
						if (hasSubparagraph)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0004", errors, new global::java.lang.StringBuilder("Subparagraph is repeated  in reference!!").append(child.getLineNumber()).toString());
						}
						hasSubparagraph = true;
						// Only Clause comes after Subparagraph, so this is the last placement
						// test.
						if (hasClause)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0016", errors, new global::java.lang.StringBuilder("Subparagraph is not at proper place!!").append(child.getLineNumber()).toString());
						}
					}
					else if (global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "ref:Clause") || global::java.lang.String.instancehelper_equalsIgnoreCase(child.getDisplayName(), "Clause"))
					{
						if (hasClause)
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0004", errors, new global::java.lang.StringBuilder("Clause is repeated  in reference!!").append(child.getLineNumber()).toString());
						}
						// Clause is last in the order, so it only needs the repeat test.
						hasClause = true;
					}
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkReferenceSequence,  of RefrenceValidator.");
		}

		/// <summary>
		/// Returns the hrefs of every locator whose namespace URI fragment equals elementName, in
		/// locator order. The list includes the locator the caller started from. The fragment is
		/// the text after the first "#": "schema.xsd#Assets" gives "Assets". When there is no "#",
		/// indexOf returns -1, so the substring starts at 0 and the whole URI is compared.
		/// </summary>
		private global::java.util.List GetLocatorsByElement(string elementName, global::java.util.List locators)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering getLocatorByElement method of InconsistencyValidator.");
			global::java.util.ArrayList result = new global::java.util.ArrayList();
			for (int index = 0; index < locators.size(); index++)
			{
				if (global::java.lang.String.instancehelper_equals(global::java.lang.String.instancehelper_substring(((global::synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri(), global::java.lang.String.instancehelper_indexOf(((global::synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri(), "#") + 1), (object)elementName))
				{
					result.add((object)((global::synobex.xbrl.validator.dao.Locator)locators.get(index)).GetHref());
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting getLocatorByElement method of InconsistencyValidator.");
			return result;
		}

		private void CheckReferenceUri(global::java.util.ArrayList references, global::java.util.TreeMap errors)
		{
			try
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Entering chkRefURI,  of RefrenceValidator.");
				for (int index = 0; index < references.size(); index++)
				{
					if (((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetId() != null && !global::java.lang.String.instancehelper_startsWith(((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetId(), "http://"))
					{
						global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0014", errors, new global::java.lang.StringBuilder(global::java.lang.String.valueOf((object)((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetId())).append("!!").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetLine()).toString());
					}
				}
			}
			catch (global::System.Exception caught)
			{
				global::System.Exception error = global::ikvm.runtime.Util.mapException(caught);
				if (!(error is global::java.lang.Exception))
				{
					throw;
				}
				logger.log(global::org.apache.log4j.Level.ERROR, "Error in chkRefURI method of RefrenceValidator:", error);
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkRefURI,  of RefrenceValidator.");
		}

		/// <summary>
		/// Compares every pair (first, second) with first &lt; second using LinkElement.equals, so
		/// n references give n(n-1)/2 comparisons. Each equal pair is reported once. For example,
		/// three equal references produce three reports.
		/// </summary>
		private void CheckEqualReferences(global::java.util.List references, string elementName, global::java.util.TreeMap errors)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkIsEqualRef method of InconsistencyValidator.");
			for (int first = 0; first < references.size(); first++)
			{
				for (int second = first + 1; second < references.size(); second++)
				{
					if (((global::synobex.xbrl.validator.dao.LinkElement)references.get(first)).equals(references.get(second)))
					{
						// Equal references with the same fallback value get code 300-0003a; equal
						// references whose fallback values differ get 300-0003b.
						if (global::java.lang.String.instancehelper_equals(((global::synobex.xbrl.validator.dao.LinkElement)references.get(first)).GetFallback(), (object)((global::synobex.xbrl.validator.dao.LinkElement)references.get(second)).GetFallback()))
						{
							// The text names both owners and the second reference's line; the
							// first reference's line goes after "!!".
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0003a", errors, new global::java.lang.StringBuilder("Element : ").append(elementName).append(" ( ").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(first)).GetOwner()).append(" is same as ").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(second)).GetOwner()).append(" Reference line number : ").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(second)).GetLine()).append(" ) !!").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(first)).GetLine()).toString());
						}
						else
						{
							global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0003b", errors, new global::java.lang.StringBuilder("Element : ").append(elementName).append(" ( ").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(first)).GetOwner()).append(" is same as ").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(second)).GetOwner()).append(" Reference line number : ").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(second)).GetLine()).append(" ) !!").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(first)).GetLine()).toString());
						}
					}
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkIsEqualRef method of InconsistencyValidator.");
		}

		/// <summary>
		/// Collects the href of every arc whose role equals one of the locator hrefs. The hrefs
		/// keep arc order, and contains() drops duplicates, so an arc href reached through several
		/// locators appears once.
		/// </summary>
		private global::java.util.List GetReferenceIds(global::java.util.List locatorHrefs, global::java.util.List arcs)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering getReferenceIds method of InconsistencyValidator.");
			global::java.util.ArrayList result = new global::java.util.ArrayList();
			for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
			{
				for (int hrefIndex = 0; hrefIndex < locatorHrefs.size(); hrefIndex++)
				{
					if (global::java.lang.String.instancehelper_equals(((global::synobex.xbrl.validator.dao.Arc2)arcs.get(arcIndex)).GetRole(), locatorHrefs.get(hrefIndex)) && !((global::java.util.List)result).contains((object)((global::synobex.xbrl.validator.dao.Arc2)arcs.get(arcIndex)).GetHref()))
					{
						result.add((object)((global::synobex.xbrl.validator.dao.Arc2)arcs.get(arcIndex)).GetHref());
					}
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting getReferenceIds method of InconsistencyValidator.");
			return result;
		}

		/// <summary>
		/// For each reference in list order, adds it when its owner equals an id that has not been
		/// matched yet. The foundIds list lets each id match at most one reference: the first one
		/// in the references list. For example, ids [r1] with two references owned by r1 return
		/// only the first of them.
		/// </summary>
		private global::java.util.List GetReferences(global::java.util.List referenceIds, global::java.util.List references)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering getReference method of InconsistencyValidator.");
			global::java.util.ArrayList result = new global::java.util.ArrayList();
			global::java.util.ArrayList foundIds = new global::java.util.ArrayList();
			for (int referenceIndex = 0; referenceIndex < references.size(); referenceIndex++)
			{
				for (int idIndex = 0; idIndex < referenceIds.size(); idIndex++)
				{
					if (global::java.lang.String.instancehelper_equals(((global::synobex.xbrl.validator.dao.LinkElement)references.get(referenceIndex)).GetOwner(), referenceIds.get(idIndex)) && !((global::java.util.List)foundIds).contains(referenceIds.get(idIndex)))
					{
						result.add((object)(global::synobex.xbrl.validator.dao.LinkElement)references.get(referenceIndex));
						// Recording the id here is what blocks a second reference with the same
						// owner from being added.
						foundIds.add((object)(string)referenceIds.get(idIndex));
					}
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting getReference method of InconsistencyValidator.");
			return result;
		}

		/// <summary>
		/// Logging goes through the static logger, which the static constructor has already created
		/// before any instance exists.
		/// </summary>
		public ReferenceValidator(global::synobex.xbrl.validator.dao.LocalDao c)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering constructor method of RefrenceValidator");
			localDao = c;
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting constructor method of RefrenceValidator");
		}

		/// <summary>
		/// hm is handed to ErrorModel.AddFile for each linkbase document, and the TreeMap it
		/// returns collects all errors for that document.
		/// </summary>
		public virtual void ValidateReferenceForInconsistency(global::java.util.HashMap hm)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering validateReferenceForInconsistency method of InconsistencyValidator.");
			try
			{
				global::java.util.List concepts = localDao.LinkbaseDocuments();
				for (int conceptIndex = 0; conceptIndex < concepts.size(); conceptIndex++)
				{
					// The document key is HTML-escaped with Commons Lang before it becomes the
					// file entry in hm.
					global::java.util.TreeMap errors = global::synobex.xbrl.validator.datamodel.ErrorModel.AddFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(((global::synobex.xbrl.validator.dao.ConceptDefinition)concepts.get(conceptIndex)).GetKey()), hm);
					for (int linkIndex = 0; linkIndex < ((global::synobex.xbrl.validator.dao.ConceptDefinition)concepts.get(conceptIndex)).GetParents().size(); linkIndex++)
					{
						global::java.util.List locators = ((global::synobex.xbrl.validator.dao.ExtendedLink)((global::synobex.xbrl.validator.dao.ConceptDefinition)concepts.get(conceptIndex)).GetParents().get(linkIndex)).GetLocators();
						global::java.util.List arcs = ((global::synobex.xbrl.validator.dao.ExtendedLink)((global::synobex.xbrl.validator.dao.ConceptDefinition)concepts.get(conceptIndex)).GetParents().get(linkIndex)).GetArcs();
						((global::synobex.xbrl.validator.dao.ExtendedLink)((global::synobex.xbrl.validator.dao.ConceptDefinition)concepts.get(conceptIndex)).GetParents().get(linkIndex)).GetTitles();
						global::java.util.List references = ((global::synobex.xbrl.validator.dao.ExtendedLink)((global::synobex.xbrl.validator.dao.ConceptDefinition)concepts.get(conceptIndex)).GetParents().get(linkIndex)).GetResources();
						string linkName = ((global::synobex.xbrl.validator.dao.ExtendedLink)((global::synobex.xbrl.validator.dao.ConceptDefinition)concepts.get(conceptIndex)).GetParents().get(linkIndex)).GetName();
						global::java.lang.CharSequence referenceLink = global::java.lang.CharSequence.Cast("referenceLink");
						// The name test is a case-sensitive substring match; links whose name
						// lacks "referenceLink" are skipped entirely.
						if (global::java.lang.String.instancehelper_contains(linkName, referenceLink))
						{
							// For each locator, the chain is locator fragment, then the hrefs of
							// all locators with that fragment, then the ids on arcs whose role
							// matches those hrefs, then the reference resources owned by those
							// ids, and finally the pairwise equality check.
							for (int index = 0; index < locators.size(); index++)
							{
								// Same fragment rule as in GetLocatorsByElement, so the element
								// name here matches the one used for the lookup.
								string elementName = global::java.lang.String.instancehelper_substring(((global::synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri(), global::java.lang.String.instancehelper_indexOf(((global::synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri(), "#") + 1);
								global::java.util.List locatorHrefs = this.GetLocatorsByElement(elementName, locators);
								global::java.util.List referenceIds = this.GetReferenceIds(locatorHrefs, arcs);
								global::java.util.List elementReferences = this.GetReferences(referenceIds, references);
								this.CheckEqualReferences(elementReferences, elementName, errors);
							}
							for (int index = 0; index < references.size(); index++)
							{
								// A result of 1 means no arc names this reference's owner, so code
								// 900-0011a is reported with the owner, the span and the line.
								if (this.CheckUnusedReference((global::synobex.xbrl.validator.dao.LinkElement)references.get(index), arcs) == 1)
								{
									global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_900-0011a", errors, new global::java.lang.StringBuilder(global::java.lang.String.valueOf((object)((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetOwner())).append(" Id : ").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetSpan()).append("!!").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetLine()).toString());
								}
								// A reference whose span is not empty is reported under code
								// 300-0006 with the same message layout.
								if (!global::java.lang.String.instancehelper_isEmpty(((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetSpan()))
								{
									global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_300-0006", errors, new global::java.lang.StringBuilder(global::java.lang.String.valueOf((object)((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetOwner())).append(" Id : ").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetSpan()).append("!!").append(((global::synobex.xbrl.validator.dao.LinkElement)references.get(index)).GetLine()).toString());
								}
							}
							// The order check walks the link's nodes, and the id check runs over
							// the same resource list that the unused and span checks used.
							this.CheckReferenceSequence((global::synobex.xbrl.validator.dao.ExtendedLink)((global::synobex.xbrl.validator.dao.ConceptDefinition)concepts.get(conceptIndex)).GetParents().get(linkIndex), errors);
							this.CheckReferenceUri(((global::synobex.xbrl.validator.dao.ExtendedLink)((global::synobex.xbrl.validator.dao.ConceptDefinition)concepts.get(conceptIndex)).GetParents().get(linkIndex)).GetResources(), errors);
						}
					}
				}
			}
			catch (global::System.Exception caught)
			{
				// A Java exception anywhere in the walk ends validation of all remaining documents
				// and links. It is logged, and its stack trace is printed; any other exception is
				// rethrown.
				global::System.Exception error = global::ikvm.runtime.Util.mapException(caught);
				if (!(error is global::java.lang.Exception))
				{
					throw;
				}
				logger.log(global::org.apache.log4j.Level.ERROR, "Error in validateReferenceForInconsistency method of InconsistencyValidator");
				global::java.lang.Throwable.instancehelper_printStackTrace(error);
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting validateReferenceForInconsistency method of InconsistencyValidator.");
		}
	}
}
