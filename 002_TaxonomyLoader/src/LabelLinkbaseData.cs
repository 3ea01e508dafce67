/*
 * Holds a list of label arcs together with the schema file name they belong to, as a plain
 * container with settable properties and no logic of its own.
 */
using System.Collections.Generic;
using FormulaClassStructure;
using System.Xml.Schema;
using TaxonomyLoader.Render;



namespace TaxonomyLoader
{
    public class LabelLinkbaseData
    {
        List<LabelArc> _labelArcs;
        string _xsdFileName;
        public List<LabelArc> LabelArcs { get { return _labelArcs; } set { _labelArcs = value; } }
        public string xsdFileName { get { return _xsdFileName; } set { _xsdFileName = value; } }
        public LabelLinkbaseData()
        {

        }
    }
}
