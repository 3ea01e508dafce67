/*
 * Plain holder of an integer id, a form name and a filing-status flag; unset properties read 0,
 * null and false.
 */
using System;

namespace WebiDEAL.Models
{
    public class ClsReturnStatus
    {
        int PriIntId;
        String PriStrFormName;
        Boolean PriBoolFilingStatus;

        public int PropPubIntId
        {
            get { return PriIntId; }
            set { PriIntId = value; }
        }
        public String PropPubStrFormName
        {
            get { return PriStrFormName; }
            set { PriStrFormName = value; }
        }
        public Boolean PropPubBoolFilingStatus
        {
            get { return PriBoolFilingStatus; }
            set { PriBoolFilingStatus = value; }
        }
    }
}
