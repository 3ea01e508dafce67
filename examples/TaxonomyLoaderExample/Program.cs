using System;
using TaxonomyLoader;

namespace TaxonomyLoaderExample
{
    /// <summary>
    /// Loads the taxonomy whose entry schema is given on the command line and prints every
    /// element with its standard label.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: TaxonomyLoaderExample.exe <entry schema .xsd>");
                return 1;
            }
            new TaxonomyLoading(null, null, null).LoadEntireTaxonomy(args[0], true, true);
            TaxonomyManaging txm = new TaxonomyManaging();
            foreach (XsdSchema xs in TaxonomyManaging._DTS.XsdSchemas)
            {
                foreach (XsdElement xe in xs.Elements)
                {
                    string href = xs.FileName + "#" + xe.Id;
                    Console.WriteLine(xs.Prefix + ":" + xe.Name + "\t" + txm.GetLabelValue(href, "http://www.xbrl.org/2003/role/label", null));
                }
            }
            return 0;
        }
    }
}
