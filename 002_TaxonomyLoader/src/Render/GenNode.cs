namespace TaxonomyLoader.Render
{
    /// <summary>
    /// Display node named by TaxonomyHelper's private SetDefCalLabelArc overload, which sets its
    /// text in PresentationLink.
    /// </summary>
    public class GenNode
    {
        private string presentationLink;

        public string PresentationLink
        {
            get { return presentationLink; }
            set { presentationLink = value; }
        }
    }
}
