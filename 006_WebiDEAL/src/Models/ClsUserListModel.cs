/*
 * Holds a sequence of user models, on top of the shared master model, through a property backed by
 * a private field.
 */
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace WebiDEAL.Models
{
    public class ClsUserListModel : ClsMasterModel
    {
        private IEnumerable<ClsUserModel> PriPubEnUserMod;
        public IEnumerable<ClsUserModel> PropPubEnUserMod
        {
            // Returns null until a sequence has been assigned.
            get { return PriPubEnUserMod; }
            set { PriPubEnUserMod = value; }
        }
    }
}
