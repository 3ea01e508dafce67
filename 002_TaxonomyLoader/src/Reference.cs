/*
 * Pairs one ReferenceNode with an href string; ReferenceLinkbase and ReferenceLinkbaseData each
 * hold a list of these.
 */
namespace TaxonomyLoader
{
    public class Reference
    {
        private ReferenceNode rfNode;

        public ReferenceNode RfNode
        {
            get { return rfNode; }
            set { rfNode = value; }
        }

        private string hrefs;

        public string Hrefs
        {
            get { return hrefs; }
            set { hrefs = value; }
        }


    }
}
