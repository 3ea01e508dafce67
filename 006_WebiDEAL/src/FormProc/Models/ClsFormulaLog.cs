/*
 * Plain data holder for one formula log entry: each property only reads or writes its private
 * field, with no checks or logic, so any value, including null, is stored exactly as given.
 */
using System.Collections.Generic;

namespace FormProc.Models
{
    public class ClsFormulaLog
    {
        string PriStrRuleID;
        string PriStrType;
        /// <summary>
        /// Starts as null because no field here is initialised; a caller must assign a list through
        /// the property before adding to it.
        /// </summary>
        List<string> PriStrPrimaryElement;
        /// <summary>
        /// A list of string lists, null until assigned, as with PriStrAbsentDimDom below.
        /// </summary>
        List<List<string>> PriStrDimDom;
        string PriStrFormula;
        bool PriBlStatus;
        string PriStrErrorDesc;
        string PriStrFormulaWithValue;
        List<List<string>> PriStrAbsentDimDom;


        public string PropPubStrRuleID
        {
            get { return PriStrRuleID; }
            set { PriStrRuleID = value; }
        }
        public string PropPubStrType
        {
            get { return PriStrType; }
            set { PriStrType = value; }
        }
        public List<string> PropPubStrPrimaryElement
        {
            get { return PriStrPrimaryElement; }
            set { PriStrPrimaryElement = value; }
        }
        public List<List<string>> PropPubStrDimDom
        {
            get { return PriStrDimDom; }
            set { PriStrDimDom = value; }
        }
        public string PropPubStrFormula
        {
            get { return PriStrFormula; }
            set { PriStrFormula = value; }
        }
        /// <summary>
        /// Exposes PriBlStatus; it reads false until set, since bool fields default to false.
        /// </summary>
        public bool PropBlStrStatus
        {
            get { return PriBlStatus; }
            set { PriBlStatus = value; }
        }
        public string PropPubStrErrorDesc
        {
            get { return PriStrErrorDesc; }
            set { PriStrErrorDesc = value; }
        }
        public string PropPubStrFormulaWithValue
        {
            get { return PriStrFormulaWithValue; }
            set { PriStrFormulaWithValue = value; }
        }
        public List<List<string>> PropPubStrAbsentDimDom
        {
            get { return PriStrAbsentDimDom; }
            set { PriStrAbsentDimDom = value; }
        }
    }
}
