using System.Collections.Generic;
using System.Web;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Page Rights
    /// </summary>
    public class ClsMasterModel
    {
        /// <summary>
        /// The options sequence is stored as given; a deferred query would run again each time it
        /// is enumerated.
        /// </summary>
        private IEnumerable<ClsOptionsModel> enOptions;
        /// <summary>
        /// All four right flags default to false, so an unfilled model grants no rights.
        /// </summary>
        private bool hasNew;
        private bool hasEdit;
        private bool hasView;
        private bool hasApprove;
        /// <summary>
        /// The same array instance is returned and stored, so changes made by a caller to its
        /// elements show up in this model.
        /// </summary>
        private ClsUnitScaleDetails[] unitScaleDetails;

        /// <summary>
        /// Get and Set the EnOptions
        /// </summary>
        public IEnumerable<ClsOptionsModel> PropPubEnOptions
        {
            get { return enOptions; }
            set { enOptions = value; }
        }

        /// <summary>
        /// Get and Set the HasNew
        /// </summary>
        public bool PropPubHasNew
        {
            get { return hasNew; }
            set { hasNew = value; }
        }

        /// <summary>
        /// Get and Set the HasEdit
        /// </summary>
        public bool PropPubHasEdit
        {
            get { return hasEdit; }
            set { hasEdit = value; }
        }

        /// <summary>
        /// Get and Set the HasView
        /// </summary>
        public bool PropPubHasView
        {
            get { return hasView; }
            set { hasView = value; }
        }

        /// <summary>
        /// Get and Set the HasApprove
        /// </summary>
        public bool PropPubHasApprove
        {
            get { return hasApprove; }
            set { hasApprove = value; }
        }

        /// <summary>
        /// Get and Set the StrArrUnitScaleDetails
        /// </summary>
        public ClsUnitScaleDetails[] PropPubStrArrUnitScaleDetails
        {
            get { return unitScaleDetails; }
            set { unitScaleDetails = value; }
        }
    }
}
