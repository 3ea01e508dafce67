using System.Collections.Generic;

namespace WebiDEAL.Models
{
    /// <summary>
    /// The requests for a password reset, as User/ReqForPassword lists them
    /// </summary>
    public class ClsReqForPasswordLst : ClsMasterModel
    {
        private IEnumerable<ClsReqForPassword> PriEnReqForPassword;
        public IEnumerable<ClsReqForPassword> PropPubEnReqForPassword
        {
            get { return PriEnReqForPassword; }
            set { PriEnReqForPassword = value; }
        }
    }
}
