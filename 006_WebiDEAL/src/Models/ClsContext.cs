/*
 * Property holders for context data: a context id with three lists of dimension/domain/member
 * triples, and a context reference that pairs a primary element and value with period dates, unit,
 * decimals and its own triple lists.
 */
using System.Collections.Generic;
using System.Web;

namespace WebiDEAL.Models
{
    public class ClsContext
    {
        public string PropPubStrContextID { get; set; }
        public List<ClsDimDom> PropPubLstDimDom { get; set; }
        public List<ClsDimDom> PropPubLstTypedDimDom { get; set; }
        public List<ClsDimDom> PropPubLstDynDimDom { get; set; }
    }
    public class ClsContextRef
    {
        public string PropPubStrPrimaryElement { get; set; }
        public List<ClsDimDom> PropPubLstDimDom { get; set; }
        public string PropPubStrValue { get; set; }
        public string PropPubStrFromDate { get; set; }
        public string PropPubStrToDate { get; set; }
        public string PropPubStrContextRef { get; set; }
        public string PropPubUnit { get; set; }
        public string PropPubDecimals { get; set; }
        public List<ClsDimDom> PropPubLstTypedDimDom { get; set; }
    }

    /// <summary>
    /// One triple: the dimension, its domain and the chosen domain member, stored as strings.
    /// </summary>
    public class ClsDimDom
    {
        public string PropPubStrDimension { get; set; }
        public string PropPubStrDomain { get; set; }
        public string PropPubStrDomainMember { get; set; }
    }
}
