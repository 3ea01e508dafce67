/*
 * Runs the inline XBRL checks for one validation as a Runnable and registers "IXBRL" and "FRIS"
 * error maps in the LocalDao's error collection. startValidation runs the XHTML pass through
 * XhtmlValidator only when the LocalDao reports a Mode. It then runs the ins-element pass through
 * InsElementValidator only when a context exists. run calls IsFiltered2(true) on the LocalDao
 * whether or not startValidation throws.
 */
using synobex.xbrl.validator.ElementValidators;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.process
{
    public class IxbrlValidator : java.lang.Runnable
    {
        private List candidates;
        private List documents;
        private QueryContext context;
        private HashMap ixbrlErrors;
        private HashMap frisErrors;
        private LocalDao validationData;
        private HashMap resultMap;

        private static Logger log = Logger.getLogger(typeof(IxbrlValidator));

        public static void InitializeFields()
        {
        }

        public IxbrlValidator(LocalDao validationData)
        {
            this.resultMap = new HashMap();

            this.validationData = validationData;
            this.candidates = validationData.SchemaDocuments();
            this.context = validationData.Context();
            this.documents = validationData.LinkbaseDocuments();
            this.ixbrlErrors = ErrorModel.AddErrorType("IXBRL", validationData.Errors());
            this.frisErrors = ErrorModel.AddErrorType("FRIS", validationData.Errors());
        }

        private void startValidation()
        {
            log.log(Level.INFO, "Entering startValidation method of IxbrlValidator.");

            java.lang.System.@out.println("IXBRL Validation start " + java.lang.System.currentTimeMillis() / 1000);
            // A null Mode skips the XHTML pass. Any exception from that pass is discarded, so the
            // ins-element pass still gets its chance.
            if (validationData.Mode() != null)
            {
                try
                {
                    validateXHTML();
                }
                catch (System.Exception)
                {
                }
            }
            // Without a context, no ins-element checks are recorded.
            if (context != null)
            {
                insElementValidation();
            }

            log.log(Level.INFO, "Exiting startValidation method of IxbrlValidator.");

            java.lang.System.@out.println("IXBRL Validation end " + java.lang.System.currentTimeMillis() / 1000);
        }

        private void insElementValidation()
        {
            log.log(Level.INFO, "Entering insElementValidation method of IxbrlValidator.");

            try
            {
                InsElementValidator.InitializeStatics();
                InsElementValidator insElements = new InsElementValidator(validationData);
                insElements.ValidateInsElementForIXBRL(ixbrlErrors);
            }
            catch (System.Exception e)
            {
                log.log(Level.ERROR, "Error in insElementValidation method of IxbrlValidator:", e);
                java.lang.Throwable.instancehelper_printStackTrace(e);
            }
            log.log(Level.INFO, "Exiting insElementValidation method of IxbrlValidator.");
        }

        private void validateXHTML()
        {
            log.log(Level.INFO, "Entering validateXHTML method of IxbrlValidator.");
            // If context is null, this call throws before the try below, and the caller's empty
            // catch absorbs it.
            string str1 = context.Name();
            string str2 = ".xml";
            string str3 = ".xhtml";
            // Every ".xml" in the name is replaced with ".xhtml" before escaping, so "report.xml"
            // is filed as "report.xhtml". The FRIS entry on the next line uses the raw, unescaped
            // name.
            TreeMap objIndexMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(str1.Replace(str2, str3)), ixbrlErrors);
            TreeMap objIndexMapFRIS = ErrorModel.AddFile(context.Name(), frisErrors);
            try
            {
                // Both file maps are handed over, so the XHTML checks can record into the IXBRL
                // and FRIS entries for the same report.
                XhtmlValidator.StartIxbrlValidation(validationData.Mode(), validationData, objIndexMap, objIndexMapFRIS);
            }
            catch (System.Exception e)
            {
                log.log(Level.ERROR, "Error in validateXHTML method of IxbrlValidator:", e);
                java.lang.Throwable.instancehelper_printStackTrace(e);
            }
            log.log(Level.INFO, "Exiting validateXHTML method of IxbrlValidator.");
        }

        public virtual void run()
        {
            try
            {
                log.log(Level.INFO, "Entering run method of IxbrlValidator.");
                startValidation();
                // Marks the LocalDao once validation has finished normally.
                validationData.IsFiltered2(true);
                log.log(Level.INFO, "Exiting run method of IxbrlValidator.");
            }
            catch (System.Exception)
            {
                // The same flag is set on failure, so the LocalDao is marked even when
                // startValidation throws.
                validationData.IsFiltered2(true);
            }
        }
    }
}
