/*
 * Model adding an enumerable of ClsInstanceLog entries to the members inherited from
 * ClsMasterModel.
 */
using System.Collections.Generic;
using System.Web;

namespace WebiDEAL.Models
{
    public class ClsInstanceLogListModel : ClsMasterModel
    {
        public IEnumerable<ClsInstanceLog> PropPubEnInstanceLogMod { get; set; }
    }
}
