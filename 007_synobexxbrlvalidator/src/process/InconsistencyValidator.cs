/*
 * Runs a series of inconsistency checks over the documents held by a LocalDao and records the
 * findings under one "INCONSISTENCY" error node built in the constructor. run prints start and end
 * times around startValidation. startValidation first hands schema elements and linkbases to the
 * element-level validators, then checks arc order gaps and calculation weight formats itself for
 * each linkbase document. Findings go through ErrorModel into the shared inconsistencyTree, under
 * per-document nodes keyed by the HTML-escaped document key. The constructor must run first, since
 * it fills the dao, the document list and the tree that every check reads.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.ElementValidators;
using synobex.xbrl.validator.datamodel;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.process
{
	/// <summary>
	/// Declared as implementing java.lang.Runnable so the validator can be passed to Java threading
	/// code, with run as its entry point.
	/// </summary>
	[Implements(new string[]
	{
		"java.lang.Runnable"
	})]
	public class InconsistencyValidator : java.lang.Object, Runnable
	{
		private static Logger logger;

		// Schema document list read from the dao at construction.
		private List candidates;

		// Linkbase documents whose parents are extended links; both the order check and the weight
		// check walk this list.
		private List documents;

		// Node returned by ErrorModel.AddErrorType for "INCONSISTENCY"; every check here and every
		// delegated validator writes into it.
		private HashMap inconsistencyTree;

		// Passed to each delegated validator so they all read the same loaded data.
		private LocalDao dao;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeStatics()
		{
		}

		// Runs the four check groups in a fixed order, so findings from schema elements are added
		// before linkbase, order and weight findings.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void startValidation()
		{
			logger.log(Level.INFO, "Entering startValidation method of InconsistencyValidator.");
			this.validateXsdElement();
			this.validateLinkBase();
			this.validateOrderConsistency();
			this.validateWeightConsistency();
			logger.log(Level.INFO, "Exiting startValidation method of InconsistencyValidator.");
		}

		// Inserts the arc into list, keeping it sorted ascending by prefix read as a number, and
		// skips arcs with a null or empty prefix. Smaller items are copied to a scratch list, the
		// new arc goes before the first item that is equal or larger, and the rest follow. For
		// example, 1, 2, 4 with a new 3 becomes 1, 2, 3, 4, and a new 2 lands before the existing
		// 2. A prefix that is not a number makes parseDouble throw.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void validateConceptValue(Arc2 containerFindingCompanyNameVo, List list)
		{
			logger.log(Level.INFO, "Entering doEntryInSortedList method of InconsistencyValidator.");
			int i = 0;
			int j = 0;
			ArrayList list2 = new ArrayList();
			if (list.isEmpty() && containerFindingCompanyNameVo.GetPrefix() != null && containerFindingCompanyNameVo.GetPrefix() != "")
			{
				list.@add(containerFindingCompanyNameVo);
			}
			else if (containerFindingCompanyNameVo.GetPrefix() != null && containerFindingCompanyNameVo.GetPrefix() != "")
			{
				// i marks that the new arc is placed, so later items are copied unchanged; j
				// records whether it was placed at all.
				int k = 0;
				while (k < list.size())
				{
					if (i == 0)
					{
						if (java.lang.Double.parseDouble(((Arc2)list.@get(k)).GetPrefix()) < java.lang.Double.parseDouble(containerFindingCompanyNameVo.GetPrefix()))
						{
							list2.@add((Arc2)list.@get(k));
						}
						else
						{
							list2.@add(containerFindingCompanyNameVo);
							list2.@add((Arc2)list.@get(k));
							i = 1;
							j = 1;
						}
					}
					else
					{
						list2.@add((Arc2)list.@get(k));
					}
					k++;
				}
				// No existing prefix was equal or larger, so the new arc has the largest prefix
				// and goes last.
				if (j == 0)
				{
					list2.@add(containerFindingCompanyNameVo);
				}
				// The caller's list object is rebuilt in place because the caller keeps using that
				// same list.
				list.clear();
				list.addAll(list2);
				list2.clear();
			}
			logger.log(Level.INFO, "Exiting doEntryInSortedList method of InconsistencyValidator.");
		}

		// Flags steps in a sorted run of order values that are larger than the first nonzero step,
		// taken from the first adjacent pair whose prefix strings differ. For 1, 2, 3, 5 the step
		// is 1, and the step of 2 from 3 to 5 is reported against the arc with 5. If all prefixes
		// are equal the step stays 0, and since the list is sorted no step exceeds it. Lists of
		// zero or one arc are not checked.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void validateOrder(List list, TreeMap node)
		{
			logger.log(Level.INFO, "Entering chkOrderConsistency method of InconsistencyValidator.");
			double num = 0.0;
			if (list.size() > 1)
			{
				int i = 0;
				while (i < list.size() - 1)
				{
					if (((Arc2)list.@get(i)).GetPrefix() != ((Arc2)list.@get(i + 1)).GetPrefix())
					{
						num = java.lang.Double.parseDouble(((Arc2)list.@get(i + 1)).GetPrefix()) - java.lang.Double.parseDouble(((Arc2)list.@get(i)).GetPrefix());
						break;
					}
					i++;
				}
				for (i = 0; i < list.size() - 1; i++)
				{
					double num2 = java.lang.Double.parseDouble(((Arc2)list.@get(i + 1)).GetPrefix()) - java.lang.Double.parseDouble(((Arc2)list.@get(i)).GetPrefix());
					if (num2 > num)
					{
						// Message holds the later order value, the expected step and, after "!!",
						// the arc's line.
						ErrorModel.AddErrorCode("inconsistency_Order", node, new java.lang.StringBuilder("Order : ").append(((Arc2)list.@get(i + 1)).GetPrefix()).append(" Difference should be : ").append(num).append("!!").append(((Arc2)list.@get(i + 1)).GetLine()).toString());
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkOrderConsistency method of InconsistencyValidator.");
		}

		// For each linkbase document, pools arcs from all its extended links into one sorted list,
		// so gaps are measured across the whole document rather than per link. Clearing the list
		// after each document keeps the documents independent.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void validateOrderConsistency()
		{
			logger.log(Level.INFO, "Entering validateOrderConsistency method of InconsistencyValidator.");
			ArrayList arrayList = new ArrayList();
			int i = 0;
			while (i < this.documents.size())
			{
				// AddFile gives the document's node under the inconsistency tree, keyed by its
				// HTML-escaped key.
				TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((ConceptDefinition)this.documents.@get(i)).GetKey()), this.inconsistencyTree);
				for (int j = 0; j < ((ConceptDefinition)this.documents.@get(i)).GetParents().size(); j++)
				{
					ArrayList arrayList2 = ((ExtendedLink)((ConceptDefinition)this.documents.@get(i)).GetParents().@get(j)).GetArcDetails();
					for (int k = 0; k < arrayList2.size(); k++)
					{
						this.validateConceptValue((Arc2)arrayList2.@get(k), arrayList);
					}
				}
				this.validateOrder(arrayList, treeMap);
				arrayList.clear();
				i++;
			}
			logger.log(Level.INFO, "Exiting validateOrderConsistency method of InconsistencyValidator.");
		}

		// Pools the arc weights from all calculation links of each linkbase document and splits
		// them into weights with a decimal point and non-empty weights without one. When a
		// document mixes both forms, the smaller group is reported. With three decimal weights and
		// one whole weight, the whole weight is reported. On a tie the decimal group is reported,
		// because the else branch takes equal sizes.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void validateWeightConsistency()
		{
			logger.log(Level.INFO, "Entering validateWeightConsistency method of InconsistencyValidator.");
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			int i = 0;
			while (i < this.documents.size())
			{
				TreeMap inconsistencyNode = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((ConceptDefinition)this.documents.@get(i)).GetKey()), this.inconsistencyTree);
				int j = 0;
				while (j < ((ConceptDefinition)this.documents.@get(i)).GetParents().size())
				{
					string text = ((ExtendedLink)((ConceptDefinition)this.documents.@get(i)).GetParents().@get(j)).GetElementName();
					// Only extended links whose element name contains calculationLink are
					// inspected for weights.
					if (text.Contains("calculationLink"))
					{
						ArrayList arrayList3 = ((ExtendedLink)((ConceptDefinition)this.documents.@get(i)).GetParents().@get(j)).GetArcDetails();
						for (int k = 0; k < arrayList3.size(); k++)
						{
							string text2 = ((Arc2)arrayList3.@get(k)).GetLang();
							if (text2.Contains("."))
							{
								arrayList.@add((Arc2)arrayList3.@get(k));
							}
							else if (((Arc2)arrayList3.@get(k)).GetLang() != "")
							{
								arrayList2.@add((Arc2)arrayList3.@get(k));
							}
						}
					}
					j++;
				}
				if (arrayList.size() != 0 && arrayList2.size() != 0)
				{
					if (arrayList.size() > arrayList2.size())
					{
						for (j = 0; j < arrayList2.size(); j++)
						{
							ErrorModel.AddErrorCode("inconsistency_Weight", inconsistencyNode, new java.lang.StringBuilder("Weight : ").append(((Arc2)arrayList2.@get(j)).GetLang()).append("!!").append(((Arc2)arrayList2.@get(j)).GetLine()).toString());
						}
					}
					else
					{
						for (j = 0; j < arrayList.size(); j++)
						{
							ErrorModel.AddErrorCode("inconsistency_Weight", inconsistencyNode, new java.lang.StringBuilder("Weight : ").append(((Arc2)arrayList.@get(j)).GetLang()).append("!!").append(((Arc2)arrayList.@get(j)).GetLine()).toString());
						}
					}
				}
				// Both groups are cleared per document so counts do not carry into the next one.
				arrayList2.clear();
				arrayList.clear();
				i++;
			}
			logger.log(Level.INFO, "Exiting validateWeightConsistency method of InconsistencyValidator.");
		}

		// Calls each validator's static setup before constructing it on the shared dao. All six
		// then report into inconsistencyTree in the order resources, arcs, locators, role refs,
		// references and presentation links.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void validateLinkBase()
		{
			logger.log(Level.INFO, "Entering validateLinkBase method of InconsistencyValidator.");
			ResourcesValidator.EnsureInitialized();
			ResourcesValidator resourcesValidator = new ResourcesValidator(this.dao);
			ArcsValidator.InitializeStatics();
			ArcsValidator arcsValidator = new ArcsValidator(this.dao);
			LocatorValidator.Initialize();
			LocatorValidator locatorValidator = new LocatorValidator(this.dao);
			RoleRefValidator.InitializeStatics();
			RoleRefValidator roleRefValidator = new RoleRefValidator(this.dao);
			ReferenceValidator.InitializeStatics();
			ReferenceValidator referenceValidator = new ReferenceValidator(this.dao);
			XsdElementValidator.bvs();
			XsdElementValidator xsdElementValidator = new XsdElementValidator(this.dao);
			resourcesValidator.ValidateResourcesForInconsistency(this.inconsistencyTree);
			arcsValidator.ValidateArcForInconsistency(this.inconsistencyTree);
			locatorValidator.ValidateLocatorForInconsistency(this.inconsistencyTree);
			roleRefValidator.ReportLinkbaseRoleRefInconsistencies(this.inconsistencyTree);
			referenceValidator.ValidateReferenceForInconsistency(this.inconsistencyTree);
			xsdElementValidator.ValidatePresentationLinks(this.inconsistencyTree);
			logger.log(Level.INFO, "Exiting validateLinkBase method of InconsistencyValidator.");
		}

		// Runs the schema-level checks for element definitions, role refs and instance elements,
		// each set up statically and then built on the shared dao.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void validateXsdElement()
		{
			logger.log(Level.INFO, "Entering validateXsdElement method of InconsistencyValidator.");
			XsdElementValidator.bvs();
			XsdElementValidator xsdElementValidator = new XsdElementValidator(this.dao);
			xsdElementValidator.ValidateInconsistencies(this.inconsistencyTree);
			RoleRefValidator.InitializeStatics();
			RoleRefValidator roleRefValidator = new RoleRefValidator(this.dao);
			roleRefValidator.ReportRoleRefInconsistencies(this.inconsistencyTree);
			InsElementValidator.InitializeStatics();
			InsElementValidator insElementValidator = new InsElementValidator(this.dao);
			insElementValidator.ValidateElementForInconsistency(this.inconsistencyTree);
			logger.log(Level.INFO, "Exiting validateXsdElement method of InconsistencyValidator.");
		}

		static InconsistencyValidator()
		{
			InconsistencyValidator.logger = Logger.getLogger(ClassLiteral<InconsistencyValidator>.Value);
		}

		// Reads the schema and linkbase document lists and gets the "INCONSISTENCY" node from the
		// dao's error collection; no check runs until run is called.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InconsistencyValidator(LocalDao localDao)
		{
			this.dao = localDao;
			logger.log(Level.INFO, "Entering constructor method of InconsistencyValidator.");
			this.candidates = localDao.SchemaDocuments();
			this.documents = localDao.LinkbaseDocuments();
			this.inconsistencyTree = ErrorModel.AddErrorType("INCONSISTENCY", localDao.Errors());
			logger.log(Level.INFO, "Exiting constructor method of InconsistencyValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void run()
		{
			logger.log(Level.INFO, "Entering Run method of InconsistencyValidator.");
			// Prints seconds since the Unix epoch, so end minus start gives the run time in whole
			// seconds.
			java.lang.System.@out.println(new java.lang.StringBuilder("InconsistencyValidator Validation start: ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
			this.startValidation();
			java.lang.System.@out.println(new java.lang.StringBuilder("InconsistencyValidator Validation end: ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
			logger.log(Level.INFO, "Exiting Run method of InconsistencyValidator.");
		}
	}
}
