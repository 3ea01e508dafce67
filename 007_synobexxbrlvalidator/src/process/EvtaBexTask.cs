/*
 * Runs the VELDALIX form validation as a Runnable. It builds an input path from the LocalDao's
 * input directory and the context name, then passes that path, a "VELDALIX" error map and the
 * LocalDao to VeldalixFormValidator.RunValidation.
 */
using synobex.xbrl.validator.ElementValidators;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.util;

namespace synobex.xbrl.validator.process
{
    public class EvtaBexTask : java.lang.Runnable
    {
        private HashMap errorTypes;
        private QueryContext context;
        private LocalDao validationData;

        public EvtaBexTask(LocalDao validationData)
        {
            this.validationData = validationData;
            this.context = validationData.Context();
            this.errorTypes = ErrorModel.AddErrorType("VELDALIX", validationData.Errors());
        }

        public virtual void run()
        {
            try
            {
                // Plain concatenation with no separator added, so "in/" and "a.xml" give
                // "in/a.xml".
                string objVELDALIX = validationData.InputDirectory() + context.Name();
                VeldalixFormValidator.RunValidation(objVELDALIX, errorTypes, validationData);
            }
            catch (System.Exception ex)
            {
                // Any exception is printed rather than rethrown, so the thread ends normally.
                java.lang.System.@out.println("Exception from EvtaBex");
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

    }
}
