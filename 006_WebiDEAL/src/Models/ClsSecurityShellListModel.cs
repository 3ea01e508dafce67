/*
 * Carries a sequence of ClsSecuirityShellModel items for a list page, together with whatever the
 * ClsMasterModel base supplies.
 */
using System.Web;
using System.Collections.Generic;
using CommonClass;
using System.ComponentModel.DataAnnotations;
using WebiDEAL.Models;

namespace WebiDEAL.Models
{
    public class ClsSecurityShellListModel : ClsMasterModel
    {
        private IEnumerable<ClsSecuirityShellModel> _objEnSecShellMod;

        public IEnumerable<ClsSecuirityShellModel> ObjEnSecShellMod
        {
            get { return _objEnSecShellMod; }
            set { _objEnSecShellMod = value; }
        }


    }
}
