/*
 * Runs the best-practice pass over one validation's data as a Runnable. The constructor takes the
 * linkbase and schema document lists, the context and a "BestPractice" error map from the
 * LocalDao. The pass hands that map to an ExtendedLinkValidator built on the same LocalDao, which
 * records its findings into it. Start and end times are printed in whole seconds around the pass.
 */
using synobex.xbrl.validator.ElementValidators;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.util;
using org.apache.log4j;

namespace synobex.xbrl.validator.process
{
    public class BestPracticeValidator : java.lang.Runnable
    {

        private static Logger log = Logger.getLogger(typeof(BestPracticeValidator));
        private static Logger frtaLog = Logger.getLogger(typeof(FrtaValidator));

        private List candidates;
        private List documents;
        private QueryContext context;
        private HashMap bestPracticeErrors;
        private LocalDao validationData;

        public static void InitializeFields()
        {
        }

        /// <summary>
        /// Everything is read from bpvData once, here. The error map comes from
        /// ErrorModel.AddErrorType under the name "BestPractice" and is passed on later as the same
        /// object.
        /// </summary>
        public BestPracticeValidator(LocalDao bpvData)
        {
            this.candidates = null;
            this.documents = null;
            this.context = null;
            this.validationData = bpvData;
            this.documents = bpvData.LinkbaseDocuments();
            this.candidates = bpvData.SchemaDocuments();
            this.context = bpvData.Context();

            this.bestPracticeErrors = ErrorModel.AddErrorType("BestPractice", bpvData.Errors());
        }

        public virtual void ValidateBestPractices()
        {
            // currentTimeMillis divided by 1000 is integer division on a long, so 12345 ms prints
            // as 12.
            java.lang.System.@out.println("BestPractice Validation start " + java.lang.System.currentTimeMillis() / 1000);
            validateExtendedLink();
            java.lang.System.@out.println("BestPractice Validation end " + java.lang.System.currentTimeMillis() / 1000);
        }

        private void validateExtendedLink()
        {
            log.log(Level.INFO, "Entering validateExtendedLink method of BestPracticeValidator");

            // Static setup is called on every pass, before the instance is built, as the other
            // validators in these tasks do.
            ExtendedLinkValidator.InitializeStatics();
            ExtendedLinkValidator fVar = new ExtendedLinkValidator(this.validationData);
            fVar.ValidateExtendedLinkForBestPractice(bestPracticeErrors);

            log.log(Level.INFO, "Exiting validateExtendedLink method of BestPracticeValidator");
        }

        /// <summary>
        /// Runnable entry point; does the same as calling ValidateBestPractices directly, on
        /// whichever thread runs it.
        /// </summary>
        public virtual void run()
        {
            ValidateBestPractices();
        }
    }
}
