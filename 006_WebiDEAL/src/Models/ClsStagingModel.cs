using System;
using System.Web;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Staging
    /// </summary>
    public class ClsStagingModel
    {
        /// <summary>
        /// Str Code
        /// </summary>
        private string strCode;

        /// <summary>
        /// Str Code Description
        /// </summary>
        private string strCodeDescription;

        /// <summary>
        /// Int TemplateId
        /// </summary>
        private int intTemplateId;

        /// <summary>
        /// Str Value
        /// </summary>
        private string strValue;

        /// <summary>
        /// Dt Rpt Date
        /// </summary>
        private DateTime dtRptDate;

        /// <summary>
        /// Get and Set the Str Code
        /// </summary>
        public string PropPubStrCode
        {
            // The code is the key text for a staged value; no trimming or case folding is applied.
            get { return strCode; }
            set { strCode = value; }
        }

        /// <summary>
        /// Get and Set the Str Code Description
        /// </summary>
        public string PropPubStrCodeDescription
        {
            get { return strCodeDescription; }
            set { strCodeDescription = value; }
        }

        /// <summary>
        /// Get and Set the Int Template Id
        /// </summary>
        public int PropPubIntTemplateId
        {
            // The template id defaults to 0 when unset, which cannot be told apart from a real
            // template 0.
            get { return intTemplateId; }
            set { intTemplateId = value; }
        }

        /// <summary>
        /// Get and Set the Str Value
        /// </summary>
        public string PropPubStrValue
        {
            // The staged value is held as text, so numbers keep whatever format they arrived in.
            get { return strValue; }
            set { strValue = value; }
        }

        /// <summary>
        /// Get and Set the Dt Rpt Date
        /// </summary>
        public DateTime PropPubDtRptDate
        {
            // An unset report date stays DateTime.MinValue rather than null.
            get { return dtRptDate; }
            set { dtRptDate = value; }
        }
    }
}
