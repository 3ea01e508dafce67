using System.Collections.Generic;
using System.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// The content view of one table of a table linkbase: its line items and its member
    /// combinations, saved into the return's ContentViewSet.xml
    /// </summary>
    public class ClsPLBContentView
    {
        /// <summary>
        /// The table, which is the Id of its ContViewSet
        /// </summary>
        public string PropPubStrId { get; set; }
        public List<ClsContentViewEle> PropPubLstPriEles { get; set; }
        public List<ClsContentViewEle> PropPubLstDimDoms { get; set; }

        /// <summary>
        /// Adds each view's entries to ContentViewSet.xml through the content builder, which keeps
        /// out duplicates and mixed dimensions. A view listed twice is saved once.
        /// </summary>
        public void FunPubSave(List<ClsPLBContentView> LstContentView, int returnId)
        {
            ClsContentBuilder ObjContBuild = new ClsContentBuilder();
            foreach (ClsPLBContentView ObjView in LstContentView.Distinct())
            {
                foreach (ClsContentViewEle Ele in ObjView.PropPubLstPriEles ?? new List<ClsContentViewEle>())
                    ObjContBuild.FunPubAddPri(returnId, ObjView.PropPubStrId, Ele.PropPubStrPri, Ele.PropPubStrDoms ?? string.Empty, Ele.PropPubStrDim ?? string.Empty, Ele.PropPubDecOrder, Ele.PropPubStrAltText ?? string.Empty);
                foreach (ClsContentViewEle Ele in ObjView.PropPubLstDimDoms ?? new List<ClsContentViewEle>())
                    ObjContBuild.FunPubAddDom(returnId, ObjView.PropPubStrId, Ele.PropPubStrDoms ?? string.Empty, Ele.PropPubStrDim ?? string.Empty, Ele.PropPubDecOrder, Ele.PropPubStrAltText ?? string.Empty);
            }
        }
    }
}
