using System;
using System.IO;
using FormulaClassStructure;
using TaxonomyLoader;

// Loads the taxonomy of a schema (which gives 005 the prefixes of its concepts), reads the formula
// linkbases the schema references and generates them again into <schema>_formula/ beside it.
// Both steps rewrite the schema in place, so run it on a copy: FormulaLinkbase.exe <schema.xsd>
class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: FormulaLinkbase.exe <schema.xsd>");
            return 2;
        }
        string xsd = Path.GetFullPath(args[0]);
        new TaxonomyLoading(null, null, null).LoadEntireTaxonomy(xsd, true, true);
        Constant.fullPath = xsd;
        ReadFormulaLinkbase.FillDictionary();
        ReadFormulaLinkbase.readSchemaFile(xsd, Path.GetFileName(xsd));
        Console.WriteLine("read: {0} variable sets, {1} variables, {2} filters",
            ElementStucture.formulaLinkbase.listLocator.Count, ElementStucture.formulaLinkbase.listFactVariable.Count, ElementStucture.formulaLinkbase.filterList.Count);
        new GenerateFormulaLinkbase().createRootNode(xsd);
        string folder = Path.Combine(Path.GetDirectoryName(xsd), Path.GetFileNameWithoutExtension(xsd) + "_formula");
        foreach (string file in Directory.GetFiles(folder))
            Console.WriteLine("generated: " + file);
        return 0;
    }
}
