/*
 * Runs the XBRL validation checks for one loaded filing, held in a LocalDao, as a Runnable, and
 * collects every finding in one shared error map. The constructor reads the context, the linkbase
 * and schema document lists, and three error-type maps from the dao. run() calls StartValidation,
 * which chooses which checks to run from dao.IsInstance(), whether a context exists, and
 * dao.IsIxbrl(). Most Validate* methods call a static initializer on a validator class, build that
 * validator on the same dao, and hand it xbrlErrors, so all results land in that one map.
 * ValidateLinkBaseId and ValidateRoot run their checks here, writing through ErrorModel.AddFile
 * and AddErrorCode.
 */
using System.Runtime.CompilerServices;
using java.lang;
using org.apache.commons.lang;
using org.apache.log4j;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.ElementValidators;
using IKVM.Attributes;

namespace synobex.xbrl.validator.process
{
	/// <summary>
	/// Can be run on a thread; all of its state is filled from the LocalDao passed to the
	/// constructor, and run() drives the whole check sequence once.
	/// </summary>
	[ImplementsAttribute(new string[] { "java.lang.Runnable" })]
	[SourceFile(null)]
	public class XbrlValidator : java.lang.Object, java.lang.Runnable
	{
		// Set once in the static constructor; every method logs its entry and exit through it.
		private static Logger Log;

		// The one dao shared by this class and every validator it builds, so all checks read the
		// same parsed filing.
		private LocalDao dao;

		// Captured from dao.Context() at construction and read by ValidateRoot; StartValidation's
		// instance branch tests this field, while its other branch asks the dao again.
		private QueryContext queryContext;

		// Schema document list taken from the dao at construction.
		private java.util.List candidates;

		// Linkbase documents taken from the dao at construction; ValidateLinkBaseId casts each
		// entry to ConceptDefinition.
		private java.util.List documents;

		// Map registered under "XBRL" in the dao's error store; every check in this class writes
		// its findings here, so the results of the instance and taxonomy passes build up together.
		private java.util.HashMap xbrlErrors;

		// Registered under "MCA" in the same dao error store at construction, next to the XBRL
		// map.
		private java.util.HashMap mcaErrors;

		// Registered under "USGAAP" in the same dao error store at construction.
		private java.util.HashMap usGaapErrors;

		// Empty body; calling it only makes sure the static constructor, and with it Log, has run.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitializeStatics()
		{
		}

		// Returns true when str contains any of the listed xbrli: or num: item-type names
		// anywhere. The test is a substring match, not an exact one: "xbrli:stringItemType" gives
		// false, while "num:percentItemType" or any longer text holding it gives true.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ContainsNumericItemType(string str)
		{
			Log.log(Level.INFO, "Entering isNumeric method of XBRLValidator...");
			// The chain of negated contains calls is true only when none of the names occurs, so
			// the false branch is reached only when no numeric type name is found.
			if (!String.instancehelper_contains(str, "xbrli:monetaryItemType") && !String.instancehelper_contains(str, "xbrli:sharesItemType") && !String.instancehelper_contains(str, "xbrli:decimalItemType") && !String.instancehelper_contains(str, "xbrli:floatItemType") && !String.instancehelper_contains(str, "xbrli:doubleItemType") && !String.instancehelper_contains(str, "xbrli:pureItemType") && !String.instancehelper_contains(str, "xbrli:integerItemType") && !String.instancehelper_contains(str, "xbrli:nonPositiveIntegerItemType") && !String.instancehelper_contains(str, "xbrli:negativeIntegerItemType") && !String.instancehelper_contains(str, "xbrli:longItemType") && !String.instancehelper_contains(str, "xbrli:intItemType") && !String.instancehelper_contains(str, "xbrli:shortItemType") && !String.instancehelper_contains(str, "xbrli:byteItemType") && !String.instancehelper_contains(str, "xbrli:nonNegativeIntegerItemType") && !String.instancehelper_contains(str, "xbrli:unsignedLongItemType") && !String.instancehelper_contains(str, "xbrli:unsignedIntItemType") && !String.instancehelper_contains(str, "xbrli:unsignedShortItemType") && !String.instancehelper_contains(str, "xbrli:unsignedByteItemType") && !String.instancehelper_contains(str, "xbrli:positiveIntegerItemType") && !String.instancehelper_contains(str, "xbrli:fractionItemType") && !String.instancehelper_contains(str, "num:percentItemType") && !String.instancehelper_contains(str, "num:perShareItemType") && !String.instancehelper_contains(str, "num:areaItemType") && !String.instancehelper_contains(str, "num:volumeItemType") && !String.instancehelper_contains(str, "num:massItemType") && !String.instancehelper_contains(str, "num:weightItemType") && !String.instancehelper_contains(str, "num:energyItemType") && !String.instancehelper_contains(str, "num:powerItemType") && !String.instancehelper_contains(str, "num:lengthItemType") && !String.instancehelper_contains(str, "num:memoryItemType"))
			{
				Log.log(Level.INFO, "Exiting isNumeric method of XBRLValidator...");
				return false;
			}
			Log.log(Level.INFO, "Exiting isNumeric method of XBRLValidator...");
			return true;
		}

		// Runs the checks in a fixed order, and each one appends to xbrlErrors. An exception from
		// a validator other than the two that catch their own errors ends the sequence, so later
		// checks do not run.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartValidation()
		{
			Log.log(Level.INFO, "Entering startValidation method of XBRLValidator");
			// A dirty dao runs only the instance checks, even when the context is null; the root
			// check is skipped without a context. The taxonomy checks below never run on this path.
			if (dao.IsInstance())
			{
				if (queryContext != null)
				{
					ValidateRoot();
				}
				ValidateSchemaRef();
				ValidateInstanceLinkbaseRef();
				ValidateContext();
				ValidateUnit();
				ValidateFootNoteLink();
				ValidateInsElement();
				ValidateInstanceRoleRef();
				ValidateInstanceArcRoleRef();
			}
			else
			{
				// On a clean dao, the instance checks need a context and are skipped without one.
				// The taxonomy checks after them depend only on IsIxbrl.
				if (dao.Context() != null)
				{
					ValidateRoot();
					ValidateSchemaRef();
					ValidateInstanceLinkbaseRef();
					ValidateContext();
					ValidateUnit();
					ValidateFootNoteLink();
					ValidateInsElement();
					ValidateInstanceRoleRef();
					ValidateInstanceArcRoleRef();
				}
				// The taxonomy checks run only while IsIxbrl is false. They share the same
				// xbrlErrors map as the instance checks, so errors from both passes build up
				// together.
				if (!dao.IsIxbrl())
				{
					ValidateArcRoleType();
					ValidateArcRoleRef();
					ValidateRoleType();
					ValidateXsdElement();
					ValidateLinkBaseId();
					ValidateRoleRef();
					ValidateExtendedLink();
					ValidateArcs();
					ValidateResources();
					ValidateLocator();
					ValidateSchemaLinkbaseRef();
					ValidateTuple();
				}
			}
			Log.log(Level.INFO, "Exiting startValidation method of XBRLValidator");
		}

		// Builds a new ArcroleRefValidator on the shared dao and runs its taxonomy-side check;
		// ValidateInstanceArcRoleRef reuses the same class for the instance side.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateArcRoleRef()
		{
			Log.log(Level.INFO, "Entering validatearcRoleRef method of XBRLValidator...");
			ArcroleRefValidator.InitializeStatics();
			ArcroleRefValidator arcroleRefValidator = new ArcroleRefValidator(dao);
			arcroleRefValidator.ValidateArcRoleRefForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exit validatearcRoleRef method of XBRLValidator...");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateArcRoleType()
		{
			Log.log(Level.INFO, "Entering validateArcRoleType method of XBRLValidator...");
			ArcRoleTypeValidator.InitializeClass();
			ArcRoleTypeValidator arcRoleTypeValidator = new ArcRoleTypeValidator(dao);
			arcRoleTypeValidator.ValidateArcRoleTypeForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateArcRoleType method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateRoleType()
		{
			Log.log(Level.INFO, "Entering validateRoleType method of XBRLValidator ...");
			RoleTypeValidator.Initialize();
			RoleTypeValidator roleTypeValidator = new RoleTypeValidator(dao);
			roleTypeValidator.ValidateRoleTypeForXBRL(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateRoleType method of XBRLValidator.");
		}

		// Runs two validators one after the other into xbrlErrors: the context check first, then
		// the segment check, each with its own static initializer called just before construction.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateContext()
		{
			Log.log(Level.INFO, "Entering validateContext method of XBRLValidator ...");
			ContextValidator.Initialize();
			ContextValidator contextValidator = new ContextValidator(dao);
			contextValidator.ValidateContextForXbrl(xbrlErrors);
			SegmentValidator.PrepareStatics();
			SegmentValidator segmentValidator = new SegmentValidator(dao);
			segmentValidator.ValidateSegmentForXBRL(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateContext method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateUnit()
		{
			Log.log(Level.INFO, "Entering validateUnit method of XBRLValidator...");
			UnitValidator.RunStaticInit();
			UnitValidator unitValidator = new UnitValidator(dao);
			unitValidator.ValidateUnitForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateUnit method of XBRLValidator.");
		}

		// Runs two separate validators in turn, the footnote-link check and then the footnote
		// check, both writing to xbrlErrors.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateFootNoteLink()
		{
			Log.log(Level.INFO, "Entering validateFootNoteLink method of XBRLValidator...");
			FootNoteLinkValidator.InitializeStatics();
			FootNoteLinkValidator footNoteLinkValidator = new FootNoteLinkValidator(dao);
			footNoteLinkValidator.ValidateFootNoteLinksForXbrl(xbrlErrors);
			FootNoteValidator.Initialize();
			FootNoteValidator footNoteValidator = new FootNoteValidator(dao);
			footNoteValidator.ValidateFootNoteLinkXBRL(xbrlErrors);
			Log.log(Level.INFO, "Exiting ValidateFootnoteLink method of XBRLValidator.");
		}

		// One validator instance runs two passes: the element check first, then the lookup-based
		// check, both into the same error map.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateInsElement()
		{
			Log.log(Level.INFO, "Entering validateInsElement method of XBRLValidator...");
			InsElementValidator.InitializeStatics();
			InsElementValidator insElementValidator = new InsElementValidator(dao);
			insElementValidator.ValidateInsElementXbrl(xbrlErrors);
			insElementValidator.ValidateElementsWithLookups(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateInsElement method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateSchemaRef()
		{
			Log.log(Level.INFO, "Entering validateSchemaRef method of XBRLValidator...");
			SchemaRefValidator.StaticInitialize();
			SchemaRefValidator schemaRefValidator = new SchemaRefValidator(dao);
			schemaRefValidator.ValidateSchemaRefForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateSchemaRef method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateInstanceLinkbaseRef()
		{
			Log.log(Level.INFO, "Entering validateInstanceLinkbaseRef method of XBRLValidator...");
			InstLinkBaseRefValidator.InitializeStatics();
			InstLinkBaseRefValidator instLinkBaseRefValidator = new InstLinkBaseRefValidator(dao);
			instLinkBaseRefValidator.ValidateInstanceLinkbaseRefForXBRL(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateInstanceLinkbaseRef method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateSchemaLinkbaseRef()
		{
			Log.log(Level.INFO, "Entering validateSchemaLinkbaseRef method of XBRLValidator...");
			LinkBaseRefValidator.InitializeClass();
			LinkBaseRefValidator linkBaseRefValidator = new LinkBaseRefValidator(dao);
			linkBaseRefValidator.ValidateSchemaLinkbaseRefForXBRL(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateInstanceLinkbaseRef method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateXsdElement()
		{
			Log.log(Level.INFO, "Entering validateXsdElement method of XBRLValidator...");
			XsdElementValidator.bvs();
			XsdElementValidator xsdElementValidator = new XsdElementValidator(dao);
			xsdElementValidator.ValidateXsdElementsForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateXsdElement method of XBRLValidator.");
		}

		// Flags linkbase documents that share a non-empty name, and documents marked local,
		// recording them under per-file entries in xbrlErrors.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateLinkBaseId()
		{
			Log.log(Level.INFO, "Entering validateLinkBaseId method of XBRLValidator...");
			try
			{
				// Compares each document only with the ones after it, so each pair is checked
				// once. The last document has nothing after it to compare with, but still gets
				// its file entry and local-reference check. With no documents the loop does not
				// run.
				for (int i = 0; i < documents.size(); i++)
				{
					// A registered document is skipped unless dao.IsImport() is true. While the
					// skip applies, that document gets no error entry and is not compared with
					// later documents.
					if (((ConceptDefinition)documents.get(i)).IsRegistered() && !dao.IsImport())
					{
						continue;
					}
					// The file key is the HTML-escaped document key, and AddFile returns the map
					// that AddErrorCode writes into for that file. A document skipped above can
					// still match as a later document, because the inner loop does not test
					// IsRegistered.
					java.util.TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((ConceptDefinition)documents.get(i)).GetKey()), xbrlErrors);
					for (int j = i + 1; j < documents.size(); j++)
					{
						// Example: documents A("x"), B("y"), C("x") give one xbrl_linkbase_id
						// error under A, whose text holds C's depth, and none under C. With three
						// equal names, the first gets two errors and the second gets one. Empty
						// names never match.
						if (!String.instancehelper_equals(((ConceptDefinition)documents.get(i)).GetName(), "") && String.instancehelper_equals(((ConceptDefinition)documents.get(i)).GetName(), (object)((ConceptDefinition)documents.get(j)).GetName()))
						{
							ErrorModel.AddErrorCode("xbrl_linkbase_id", treeMap, "linkbase file!!" + ((ConceptDefinition)documents.get(j)).GetDepth());
						}
					}
					// Checked on its own, apart from the name comparison, so a local document gets
					// xbrl_reference_parent even when it has no duplicate.
					if (((ConceptDefinition)documents.get(i)).IsLocal())
					{
						ErrorModel.AddErrorCode("xbrl_reference_parent", treeMap, "linkbase file");
					}
				}
			}
			catch (System.Exception ex)
			{
				// Maps the caught exception to its Java form. A Java exception is logged and
				// swallowed, so errors already recorded stay and the remaining documents are not
				// checked.
				System.Exception mapped = ikvm.runtime.Util.mapException(ex);
				if (mapped is java.lang.Exception)
				{
					Log.log(Level.ERROR, "Error in validateLinkBaseId method of XBRLValidator:", mapped);
					Throwable.instancehelper_printStackTrace(mapped);
				}
				else
				{
					// Exceptions that are not Java exceptions are rethrown and end
					// StartValidation.
					throw;
				}
			}
			Log.log(Level.INFO, "Exiting validateLinkBaseId method of XBRLValidator...");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateRoleRef()
		{
			Log.log(Level.INFO, "Entering validateRoleRef method of XBRLValidator...");
			RoleRefValidator.InitializeStatics();
			RoleRefValidator roleRefValidator = new RoleRefValidator(dao);
			roleRefValidator.ReportRoleRefsForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateRoleRef method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateExtendedLink()
		{
			Log.log(Level.INFO, "Entering validateExtendedLink method of XBRLValidator...");
			ExtendedLinkValidator.InitializeStatics();
			ExtendedLinkValidator extendedLinkValidator = new ExtendedLinkValidator(dao);
			extendedLinkValidator.ValidateExtendedLinkForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateExtendedLink method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateLocator()
		{
			Log.log(Level.INFO, "Entering validateLocator method of XBRLValidator...");
			LocatorValidator.Initialize();
			LocatorValidator locatorValidator = new LocatorValidator(dao);
			locatorValidator.ValidateLocatorForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateLocator method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateArcs()
		{
			Log.log(Level.INFO, "Entering validateArcs method of XBRLValidator...");
			ArcsValidator.InitializeStatics();
			ArcsValidator arcsValidator = new ArcsValidator(dao);
			arcsValidator.ValidateArcsForXBRL(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateArcs method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateResources()
		{
			Log.log(Level.INFO, "Entering validateResources method of XBRLValidator ...");
			ResourcesValidator.EnsureInitialized();
			ResourcesValidator resourcesValidator = new ResourcesValidator(dao);
			resourcesValidator.ValidateResourcesForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateResources method of XBRLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateTuple()
		{
			Log.log(Level.INFO, "Entering validateTuple method of XBRLValidator...");
			TupleValidator.Initialize();
			TupleValidator tupleValidator = new TupleValidator(dao);
			tupleValidator.ValidateTupleForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateTuple method of XBRLValidator...");
		}

		// Checks that the schemaRef comes first in the context's document. It reads the captured
		// queryContext field, so callers run it only when that field is non-null.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateRoot()
		{
			Log.log(Level.INFO, "Entering validateRoot method of XBRLValidator...");
			// The file entry is created even when there are no schemaRefs, so the context name
			// appears in xbrlErrors with no codes under it.
			java.util.TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), xbrlErrors);
			// A null or empty SchemaRefs list skips the ordering check, and no xbrl_primary code
			// is recorded.
			if (queryContext.SchemaRefs != null && queryContext.SchemaRefs.size() != 0)
			{
				try
				{
					// Both codes depend on the same IsSchemaRefFirst result, so an open context records
					// xbrl_primary_2 and xbrl_primary_3 together.
					if (!queryContext.IsSchemaRefFirst())
					{
						ErrorModel.AddErrorCode("xbrl_primary_2", treeMap, "schemaRef");
					}
					if (!queryContext.IsSchemaRefFirst())
					{
						ErrorModel.AddErrorCode("xbrl_primary_3", treeMap, "schemaRef");
					}
				}
				catch (System.Exception ex)
				{
					// Same handling as in ValidateLinkBaseId: Java exceptions are logged and the
					// method returns normally, and any other exception goes to the caller.
					System.Exception mapped = ikvm.runtime.Util.mapException(ex);
					if (mapped is java.lang.Exception)
					{
						Log.log(Level.ERROR, "Error in validateRoot method of XBRLValidator:", mapped);
						Throwable.instancehelper_printStackTrace(mapped);
					}
					else
					{
						throw;
					}
				}
			}
			Log.log(Level.INFO, "Exiting validateRoot method of XBRLValidator...");
		}

		// Uses a new RoleRefValidator, separate from the one in ValidateRoleRef, and calls its
		// instance-side method; the static initializer runs again before construction.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateInstanceRoleRef()
		{
			RoleRefValidator.InitializeStatics();
			RoleRefValidator roleRefValidator = new RoleRefValidator(dao);
			roleRefValidator.ReportInstanceRoleRefs(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateInstanceRoleRef method of XBRLValidator...");
		}

		// Instance-side counterpart of ValidateArcRoleRef, again calling the static initializer
		// before building a fresh validator.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateInstanceArcRoleRef()
		{
			ArcroleRefValidator.InitializeStatics();
			ArcroleRefValidator arcroleRefValidator = new ArcroleRefValidator(dao);
			arcroleRefValidator.ValidateInstanceArcRoleRefForXbrl(xbrlErrors);
			Log.log(Level.INFO, "Exiting validateInstanceArcRoleRef method of XBRLValidator...");
		}

		// Gives the logger the class literal of XbrlValidator, so the log category follows this
		// class.
		static XbrlValidator()
		{
			Log = Logger.getLogger(ikvm.@internal.ClassLiteral<XbrlValidator>.Value);
		}

		// Every field is read from the dao here, once. Changes the dao makes to its context or
		// document lists after construction are not seen by the fields, though StartValidation
		// still calls dao.Context() directly.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XbrlValidator(LocalDao localDao)
		{
			queryContext = null;
			candidates = null;
			documents = null;
			dao = localDao;
			queryContext = localDao.Context();
			documents = localDao.LinkbaseDocuments();
			candidates = localDao.SchemaDocuments();
			// All three error-type maps are created in the same dao.Errors() store, each under its
			// own type key.
			xbrlErrors = ErrorModel.AddErrorType("XBRL", localDao.Errors());
			mcaErrors = ErrorModel.AddErrorType("MCA", localDao.Errors());
			usGaapErrors = ErrorModel.AddErrorType("USGAAP", localDao.Errors());
			Log.log(Level.INFO, "Exiting Constructor method of XBRLValidator");
		}

		// Runs one full validation and then calls dao.IsRestricted2(true). If StartValidation
		// throws, that call and the end timestamp are skipped.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void run()
		{
			Log.log(Level.INFO, "Entering run method of XBRLValidator");
			// Prints whole seconds since the epoch; the integer division drops the milliseconds,
			// so 12345678 ms prints as 12345.
			java.lang.System.@out.println("XBRL Validation start: " + java.lang.System.currentTimeMillis() / 1000);
			StartValidation();
			// Called only after StartValidation returns, so every check that ran has already
			// written to xbrlErrors.
			dao.IsRestricted2(true);
			java.lang.System.@out.println("XBRL Validation end: " + java.lang.System.currentTimeMillis() / 1000);
			Log.log(Level.INFO, "Exiting run method of XBRLValidator");
		}
	}
}
