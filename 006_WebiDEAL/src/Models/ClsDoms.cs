/*
 * Property holder for one dom entry: id, dom value and text, alternate text, and selected and
 * removed flags.
 */
using System.Web;

namespace WebiDEAL.Models
{
    public class ClsDoms
    {
        public int PropPubIntId { get; set; }
        public string PropPubStrDom { get; set; }
        public string PropPubStrDomText { get; set; }
        public bool PropPubBoolIsSelected { get; set; }
        public bool PropPubBoolIsRemoved { get; set; }
        public string PropPubStrAltTxt { get; set; }
    }
}
