/*
 * Runs the FRTA checks for one validation as a Runnable and writes error codes into an "FRTA"
 * error map taken from the LocalDao's shared error collection. run calls startValidation, which
 * executes seven passes in a fixed sequence on the calling thread. Two local loops over the schema
 * and linkbase documents run first. Then RootXsdValidator, XsdElementValidator,
 * ExtendedLinkValidator, ArcsValidator and ResourcesValidator each run in turn, built on the same
 * LocalDao and given the same error map. After all passes return, run sets IsStale2 on the
 * LocalDao.
 */
using synobex.xbrl.validator.ElementValidators;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.process
{
    public class FrtaValidator
            : java.lang.Runnable
    {
        private static Logger log = Logger.getLogger(typeof(FrtaValidator));

        private List candidates;
        private List documents;
        private HashMap frtaErrors;
        private HashMap inconsistencyErrors;
        private LocalDao validationData;

        public static void InitializeFields()
        {
        }

        /// <summary>
        /// Both AddErrorType calls happen here, before any pass runs, so every pass writes into the
        /// maps captured at construction.
        /// </summary>
        public FrtaValidator(LocalDao fv)
        {
            this.validationData = fv;
            log.log(Level.INFO, "Entering constructor method of FRTAValidator.");

            this.candidates = fv.SchemaDocuments();
            this.documents = fv.LinkbaseDocuments();
            this.frtaErrors = (ErrorModel.AddErrorType("FRTA", fv.Errors()));
            this.inconsistencyErrors = (ErrorModel.AddErrorType("Inconsistency", fv.Errors()));

            log.log(Level.INFO, "Exiting constructor method of FRTAValidator.");
        }

        public virtual void run()
        {
            log.log(Level.INFO, "Entering Run method of FRTAValidator.");

            java.lang.System.@out.println("FRTA Validation start: " + java.lang.System.currentTimeMillis() / 1000);
            startValidation();
            // Set only after startValidation returns. Exceptions from the five delegated passes
            // are not caught in this class, so a throwing pass skips the later passes and this
            // flag.
            validationData.IsStale2 = true;
            java.lang.System.@out.println("FRTA Validation end: " + java.lang.System.currentTimeMillis() / 1000);

            log.log(Level.INFO, "Exiting Run method of FRTAValidator.");
        }

        /// <summary>
        /// Only validateRoot and linkbaseDocumentValidator catch their own exceptions, so a failure
        /// in either still lets the passes after it run.
        /// </summary>
        private void startValidation()
        {
            log.log(Level.INFO, "Entering startValidation method of FRTAValidator.");

            validateRoot();

            linkbaseDocumentValidator();

            validateRootXsd();

            validateElement();

            validateExtendedLink();

            validateArcs();

            validateResources();

            log.log(Level.INFO, "Exiting startValidation method of FRTAValidator.");
        }

        private void validateRootXsd()
        {
            log.log(Level.INFO, "Entering validateRootXsd method of FRTAValidator ...");

            RootXsdValidator.EnsureInitialized();
            RootXsdValidator rxV = new RootXsdValidator(this.validationData);
            rxV.ValidateRootXsd(frtaErrors);

            log.log(Level.INFO, "Exiting validateRootXsd method of FRTAValidator.");
        }

        private void validateElement()
        {
            log.log(Level.INFO, "Entering validateElement method of FRTAValidator ...");

            XsdElementValidator.InitializeStatics();
            XsdElementValidator sxV = new XsdElementValidator(this.validationData);
            SchemaDocumentValidator.EnsureInitialized();
            SchemaDocumentValidator suV = new SchemaDocumentValidator(this.validationData);
            // Element findings go into the FRTA map, not the Inconsistency map.
            sxV.ValidateElementForFRTA(frtaErrors);

            log.log(Level.INFO, "Exiting validateElement method of FRTAValidator.");
        }

        private void validateExtendedLink()
        {
            log.log(Level.INFO, "Entering validateExtendedLink method of FRTAValidator ...");

            ExtendedLinkValidator.InitializeStatics();
            ExtendedLinkValidator fxV = new ExtendedLinkValidator(this.validationData);
            fxV.ValidateExtendedLink(frtaErrors);

            log.log(Level.INFO, "Exiting validateExtendedLink method of FRTAValidator.");
        }

        private void validateArcs()
        {
            log.log(Level.INFO, "Entering validateArcs method of FRTAValidator ...");

            ArcsValidator.InitializeStatics();
            ArcsValidator arcsValidator = new ArcsValidator(this.validationData);
            arcsValidator.ValidateArcForFRTA(this.frtaErrors);

            log.log(Level.INFO, "Exiting validateArcs method of FRTAValidator.");
        }

        private void validateResources()
        {
            log.log(Level.INFO, "Entering validateResources method of FRTAValidator.");

            ResourcesValidator.EnsureInitialized();
            ResourcesValidator resourcesValidator = new ResourcesValidator(this.validationData);
            resourcesValidator.ValidateResourceForFrta(this.frtaErrors);

            log.log(Level.INFO, "Exiting validateResources method of FRTAValidator.");
        }

        private void linkbaseDocumentValidator()
        {
            log.log(Level.INFO, "Entering linkbaseDocumentValidator method of FRTAValidator.");

            LinkBaseRefHolder.InitializeClass();
            LinkBaseRefHolder linkBaseRefHolder = new LinkBaseRefHolder(this.validationData);

            try
            {
                // Each linkbase entry is cast to ConceptDefinition. An entry of another type
                // throws, and the catch below logs it and leaves the remaining documents
                // unchecked.
                for (int i = 0; i < this.documents.size(); i++)
                {
                    // The key is HTML-escaped before it is used as the file entry, so "a&b.xml" is
                    // registered as "a&amp;b.xml". AddFile returns the TreeMap that this file's
                    // codes go into.
                    TreeMap objIndex = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((ConceptDefinition)(documents.get(i))).GetKey()), this.frtaErrors);
                    if (((ConceptDefinition)(documents.get(i))).IsOptional())
                    {
                        // An optional document gets code frta_linkbase_1 with an empty detail
                        // string.
                        ErrorModel.AddErrorCode("frta_linkbase_1", objIndex, "");
                    }
                    if (((ConceptDefinition)(documents.get(i))).GetDependencies().size() > 0)
                    {
                        // A non-empty dependency list gets frta_3.1.1, with the list's ToString as
                        // the detail.
                        ErrorModel.AddErrorCode("frta_3.1.1", objIndex, ((ConceptDefinition)(documents.get(i))).GetDependencies().ToString());
                    }
                }

            }
            catch (System.Exception e)
            {
                log.log(Level.ERROR, "Error in linkbaseDocumentValidator method of FRTAValidator:", e);
                java.lang.Throwable.instancehelper_printStackTrace(e);
            }
            log.log(Level.INFO, "Exiting linkbaseDocumentValidator method of FRTAValidator.");
        }

        private void validateRoot()
        {
            log.log(Level.INFO, "Entering validateRoot method of FRTAValidator.");

            RootXsdValidator.EnsureInitialized();
            RootXsdValidator rootXsdValidator = new RootXsdValidator(this.validationData);

            try
            {
                // Imported schema documents are skipped unless the LocalDao is in import mode.
                // With IsImport false, they get no file entry at all.
                for (int i = 0; i < candidates.size(); i++)
                {
                    if (((Document)(candidates.get(i))).IsImported() && !validationData.IsImport())
                    {
                        continue;
                    }
                    TreeMap objIndex = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)(candidates.get(i))).Key()), this.frtaErrors);
                    // Only documents whose IsMixed is false get frta_root_5; the others still get
                    // an empty file entry.
                    if (!((Document)(candidates.get(i))).IsMixed)
                    {
                        ErrorModel.AddErrorCode("frta_root_5", objIndex, "");
                    }
                }

            }
            catch (System.Exception e)
            {
                // As in the linkbase loop, an exception ends the loop early and is only logged and
                // printed.
                log.log(Level.ERROR, "Error in validateRoot method of FRTAValidator:", e);
                java.lang.Throwable.instancehelper_printStackTrace(e);
            }

            log.log(Level.INFO, "Exiting validateRoot method of FRTAValidator.");
        }
    }
}
