/*
 * Wraps a settable sequence of provider models in a model that also inherits every member of the
 * master model base class.
 */
using System.Collections.Generic;

namespace WebiDEAL.Models
{
    public class ClsProviderListModel:ClsMasterModel
    {
        IEnumerable<ClsProviderModel> afl;

        public System.Collections.Generic.IEnumerable<WebiDEAL.Models.ClsProviderModel> PropPubEnProviderMod
        {
            get { return afl; }
            set { afl = value; }
        }

        public ClsProviderListModel()
        {
        }
    }
}
