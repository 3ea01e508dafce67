using System.Collections.Generic;
using System.Web;
using TaxonomyLoader;

namespace WebiDEAL.Controllers
{
    /// <summary>
    /// Contains presentation information in one linkbase
    /// </summary>
    public class ClsPreLnkBaseNew
    {
        /// <summary>
        /// Get and Set Role URI of the presentation linkbase
        /// </summary>
        private string _RoleURI;

        /// <summary>
        /// Role URI identifying this presentation linkbase.
        /// </summary>
        public string RoleURI
        {
            get { return _RoleURI; }
            set { _RoleURI = value; }
        }
        /// <summary>
        /// Get and Set list of primery line items in presentation order
        /// </summary>
        private List<XsdElement> _LstPriEles;

        /// <summary>
        /// Primary line items, kept in presentation order.
        /// </summary>
        public List<XsdElement> LstPriEles
        {
            get { return _LstPriEles; }
            set { _LstPriEles = value; }
        }
        /// <summary>
        /// Get and Set list of Dimensions and its Domains
        /// </summary>
        private List<ClsDimDomNew> _LstDimDoms;

        public List<ClsDimDomNew> LstDimDoms
        {
            get { return _LstDimDoms; }
            set { _LstDimDoms = value; }
        }

    }
    /// <summary>
    /// Contains Dimension and its related Domains
    /// </summary>
    public class ClsDimDomNew
    {
        /// <summary>
        /// Get and Set Dimension XsdElement
        /// </summary>
        private XsdElement _Dim;

        public XsdElement Dim
        {
            get { return _Dim; }
            set { _Dim = value; }
        }
        /// <summary>
        /// Get and Set Domain XsdElement
        /// </summary>
        private XsdElement _Dom;

        public XsdElement Dom
        {
            get { return _Dom; }
            set { _Dom = value; }
        }
        /// <summary>
        /// Get and Set List of all doamin members for the dimension
        /// </summary>
        private List<XsdElement> _Doms;

        /// <summary>
        /// All members of the domain for this dimension.
        /// </summary>
        public List<XsdElement> Doms
        {
            get { return _Doms; }
            set { _Doms = value; }
        }
    }

}
