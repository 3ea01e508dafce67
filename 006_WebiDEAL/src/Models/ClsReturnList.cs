/*
 * Adds a sequence of ClsReturn items to what ClsMasterModel carries; the property stores whatever
 * reference it is given.
 */
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace WebiDEAL.Models
{
    public class ClsReturnList : ClsMasterModel
    {
        private IEnumerable<ClsReturn> _lstReturns;
        public IEnumerable<ClsReturn> PropPubLstReturns
        {
            get { return _lstReturns; }
            set { _lstReturns = value; }
        }
    }
}
