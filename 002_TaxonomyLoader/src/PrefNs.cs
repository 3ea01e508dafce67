namespace TaxonomyLoader
{
    /// <summary>
    /// A namespace prefix declared in an instance and the namespace it stands for.
    /// </summary>
    public class PrefNs
    {
        private string prefix, nameSpace;

        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        public string Namespace
        {
            get { return nameSpace; }
            set { nameSpace = value; }
        }
    }
}
