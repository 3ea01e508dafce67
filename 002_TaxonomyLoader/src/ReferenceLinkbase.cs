/*
 * Holds reference-linkbase results. ReferenceLinkbase ties a linkbase file name and its schema
 * file name to a list of Reference entries. ReferenceLinkbaseData carries a list of the same kind
 * under a single xsd file name. ArcRoleType gathers arcrole URIs for dimensional, presentation,
 * calculation and label arcs.
 */
using System.Collections.Generic;

namespace TaxonomyLoader
{
    public class ReferenceLinkbase
    {
        private string fileName;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        private string schemaFileName;

        public string SchemaFileName
        {
            get { return schemaFileName; }
            set { schemaFileName = value; }
        }

        /// <summary>
        /// The field starts null because nothing creates a list here, so a caller has to assign one
        /// before adding entries.
        /// </summary>
        private List<Reference> references;

        public List<Reference> References
        {
            get { return references; }
            set { references = value; }
        }


    }

    public class ReferenceLinkbaseData
    {
        private string xsdFileName;

        /// <summary>
        /// The public name xsdFile is backed by the field xsdFileName.
        /// </summary>
        public string xsdFile
        {
            get { return xsdFileName; }
            set { xsdFileName = value; }
        }

        /// <summary>
        /// Also starts null until a list is assigned.
        /// </summary>
        private List<Reference> references;

        public List<Reference> References
        {
            get { return references; }
            set { references = value; }
        }
    }

    /// <summary>
    /// The first five values are XBRL Dimensions arcroles; Par_Ch, Summ_It and Cnc_Lbl hold XBRL
    /// 2.1 arcroles.
    /// </summary>
    public static class ArcRoleType
    {
        public const string Dom_Mem = "http://xbrl.org/int/dim/arcrole/domain-member"; 
        public const string Hyc_All = "http://xbrl.org/int/dim/arcrole/all";
        public const string Hyc_Dim = "http://xbrl.org/int/dim/arcrole/hypercube-dimension";
        public const string Dim_Def = "http://xbrl.org/int/dim/arcrole/dimension-default";
        public const string Dim_Dom = "http://xbrl.org/int/dim/arcrole/dimension-domain";
        public const string Par_Ch = "http://www.xbrl.org/2003/arcrole/parent-child";
        public const string Summ_It = "http://www.xbrl.org/2003/arcrole/summation-item";
        public const string Cnc_Lbl = "http://www.xbrl.org/2003/arcrole/concept-label";
    }
}
