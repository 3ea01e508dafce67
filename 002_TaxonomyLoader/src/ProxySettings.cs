namespace TaxonomyLoader
{
    /// <summary>
    /// Proxy settings handed to TaxonomyLoading. Taxonomies are loaded from local copies only,
    /// so nothing reads them; the callers only pass them on.
    /// </summary>
    public class ProxySettings
    {
    }
}
