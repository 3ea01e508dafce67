/*
 * Home page view model with no logic of its own. It holds plain get/set properties for return
 * entries used by the calendar, audit entries, instance log entries, an unapproved count, a
 * per-day hashtable of return figures, a month calendar and two flags. Every value is null, zero
 * or false until the code that builds the page assigns it, so views must handle unset members.
 */
using System;
using System.Web;
using System.Collections.Generic;
using CommonClass;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Represents the model for Home Page 
    /// </summary>
    public class ClsHomeModel : ClsMasterModel
    {
        private IEnumerable<ClsReturn> _objEnIEForm;
        private IEnumerable<ClsAudit> _objEnClsAudit;
        private IEnumerable<ClsInstanceLog> _objEnClsInstanceLog;

        private int _intUnApproved;
        /// <summary>
        /// The hashtable is untyped, so readers must cast both its keys and its values to use them.
        /// </summary>
        private System.Collections.Hashtable _HTDayByReturns;
        private WeekForMonth _WOMCalender;
        private bool _BoolUserMessage;
        private bool _BoolReqToPass;

        /// <summary>
        /// Represents the dates & return status for the calender UI purpose
        /// </summary>
        public IEnumerable<ClsReturn> PropPubIEForm
        {
            get { return _objEnIEForm; }
            set { _objEnIEForm = value; }
        }

        /// <summary>
        /// Audit entries shown on the home page; the value is null unless it is assigned.
        /// </summary>
        public IEnumerable<ClsAudit> PropPubIEClsAudit
        {
            get { return _objEnClsAudit; }
            set { _objEnClsAudit = value; }
        }

        /// <summary>
        /// Represents the instace log details
        /// </summary>        
        public IEnumerable<ClsInstanceLog> PropPubIEClsInstanceLog
        {
            get { return _objEnClsInstanceLog; }
            set { _objEnClsInstanceLog = value; }
        }

        /// <summary>
        /// Stays at 0 until it is set, so a page never filled in reports no unapproved items.
        /// </summary>
        public int PropPubIntUnApproved
        {
            get
            {
                return this._intUnApproved;
            }
            set
            {
                this._intUnApproved = value;
            }
        }


        /// <summary>
        /// Represents the hahstable with ReferenceDate, No. of submitted forms, physical form, electronic form properties
        /// </summary>
        public System.Collections.Hashtable PropPubHTDayByReturns
        {
            get { return _HTDayByReturns; }
            set { _HTDayByReturns = value; }
        }

        /// <summary>
        /// Holds the week-by-month calendar structure for the page; it is null until assigned.
        /// </summary>
        public WeekForMonth PropPubWOMCalender
        {
            get { return _WOMCalender; }
            set { _WOMCalender = value; }
        }

        /// <summary>
        /// Boolean and bool are the same type, so both flags behave alike and default to false.
        /// </summary>
        public Boolean PropPubBoolUserMessage
        {
            get { return _BoolUserMessage; }
            set { _BoolUserMessage = value; }
        }

        public Boolean PropPubBoolReqToPass
        {
            get { return _BoolReqToPass; }
            set { _BoolReqToPass = value; }
        }
    }

}
