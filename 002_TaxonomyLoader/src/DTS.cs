/*
 * Collects, per kind, the parsed parts of one taxonomy set: schemas, label, presentation,
 * calculation and definition linkbases, label and reference data and tuple child data, plus the
 * path of the entry point. The class holds no logic; it only groups the lists so that one value
 * can be passed to code that reads the taxonomy. Every list starts empty, while EntryPath stays
 * null until assigned.
 */
using System.Collections.Generic;

namespace TaxonomyLoader
{
    #region DTS Class
    /// <summary>
    /// The discoverable taxonomy set: every schema and linkbase reached from one entry schema,
    /// as filled by TaxonomyLoading.
    /// </summary>
    public class DTS
    {
        private string entryPath;
        private List<XsdSchema> xsdSchemas;
        private List<LabelLinkbase> labelLinkbases;
        /// <summary>
        /// LabelLinkbaseData and ReferenceLinkbaseData are lists separate from the linkbase lists,
        /// and nothing in this class keeps them in step.
        /// </summary>
        private List<LabelLinkbaseData> labelLinkbaseData;
        private List<PresentationLinkbase> presentationLinkbases;
        private List<CalculationLinkbase> calculationLinkbases;
        private List<DefinitionLinkbase> definitionLinkbases;
        private List<ReferenceLinkbaseData> referenceLinkbaseData;
        private List<TupleChildData> tplData;

        #region Properties
        public string EntryPath
        {
            get { return entryPath; }
            set { entryPath = value; }
        }

        public List<XsdSchema> XsdSchemas
        {
            get { return xsdSchemas; }
            set { xsdSchemas = value; }
        }

        public List<LabelLinkbase> LabelLinkbases
        {
            get { return labelLinkbases; }
            set { labelLinkbases = value; }
        }

        public List<LabelLinkbaseData> LabelLinkbaseData
        {
            get { return labelLinkbaseData; }
            set { labelLinkbaseData = value; }
        }

        public List<PresentationLinkbase> PresentationLinkbases
        {
            get { return presentationLinkbases; }
            set { presentationLinkbases = value; }
        }

        public List<CalculationLinkbase> CalculationLinkbases
        {
            get { return calculationLinkbases; }
            set { calculationLinkbases = value; }
        }

        public List<DefinitionLinkbase> DefinitionLinkbases
        {
            get { return definitionLinkbases; }
            set { definitionLinkbases = value; }
        }

        public List<ReferenceLinkbaseData> ReferenceLinkbaseData
        {
            get { return referenceLinkbaseData; }
            set { referenceLinkbaseData = value; }
        }

        public List<TupleChildData> TplData
        {
            get { return tplData; }
            set { tplData = value; }
        }
        #endregion

        /// <summary>
        /// Creating every list up front lets loaders call Add on any of them straight away; the
        /// setters accept any list, null included, so this holds only until a list is replaced.
        /// </summary>
        public DTS()
        {
            this.XsdSchemas = new List<XsdSchema>();
            this.LabelLinkbases = new List<LabelLinkbase>();
            this.LabelLinkbaseData = new List<LabelLinkbaseData>();
            this.PresentationLinkbases = new List<PresentationLinkbase>();
            this.CalculationLinkbases = new List<CalculationLinkbase>();
            this.DefinitionLinkbases = new List<DefinitionLinkbase>();
            this.ReferenceLinkbaseData = new List<ReferenceLinkbaseData>();
            this.TplData = new List<TupleChildData>();
        }
    }
    #endregion
}
