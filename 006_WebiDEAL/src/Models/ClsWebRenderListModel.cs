/*
 * Carries a sequence of ClsWebRenderMst items for a list page, together with whatever the
 * ClsMasterModel base supplies.
 */
using System.Web;
using System.Collections.Generic;
using CommonClass;
using System.ComponentModel.DataAnnotations;
using WebiDEAL.Models;

namespace WebiDEAL.Models
{
    public class ClsWebRenderListModel : ClsMasterModel
    {
        private IEnumerable<ClsWebRenderMst> _objEnWebRenderMod;

        public IEnumerable<ClsWebRenderMst> ObjEnWebRenderMod
        {
            get { return _objEnWebRenderMod; }
            set { _objEnWebRenderMod = value; }
        }


    }
}
