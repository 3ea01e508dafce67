/*
 * View model for choosing a return and a presentation linkbase from two drop-downs, each list
 * paired with the integer that receives the selected value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Models
{
    public class ClsReturnPreLnkBase : ClsMasterModel
    {
        public IEnumerable<SelectListItem> PropPubEnSelLstItmReturns { get; set; }
        [DisplayName("VELDALIX Returns:")]
        public int PropPubIntId { get; set; }
        public IEnumerable<SelectListItem> PropPubEnSelLstItmPreLnkBases { get; set; }
        [DisplayName("Presentation Linkbase:")]
        public int PropPubIntPreLnkBaseId { get; set; }

        public bool PropPubBoolIsBack { get; set; }
    }
}
