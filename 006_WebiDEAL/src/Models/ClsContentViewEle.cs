/*
 * Plain data holder for one content view element: a decimal order value and four strings, with no
 * logic.
 */
using System.Web;

namespace WebiDEAL.Models
{
    public class ClsContentViewEle
    {
        public decimal PropPubDecOrder { get; set; }
        public string PropPubStrAltText { get; set; }
        public string PropPubStrPri { get; set; }
        public string PropPubStrDoms { get; set; }
        public string PropPubStrDim { get; set; }
    }
}
