/*
 * Holds what is read from one schema file: its namespace, prefix, documentation and its lists of
 * imports, role types, linkbase references, types and elements. The constructor gives every list
 * an empty instance, so a schema with none of them still yields lists that TaxonomyLoading can
 * loop over; a setter can still replace a list, even with null.
 */
using System.Collections.Generic;

namespace TaxonomyLoader
{
    #region XsdSchema Class
    /// <summary>
    /// One schema of the DTS. FileName is the bare file name that hrefs ("file.xsd#id") are
    /// matched against.
    /// </summary>
    public class XsdSchema
    {
        private string fileName, targetNamespace, prefix, documentation;
        private List<Import> imports;
        private List<RoleType> roleTypes;
        private List<LinkbaseRef> linkbaseRefs;
        private List<ComplexTypeSimpleContent> complexTypes;
        private List<SimpleType> simpleTypes;
        private List<XsdElement> elements;

        #region Properties
        /// <summary>
        /// TaxonomyLoading sets this from the file name of the loaded path after reading it, so
        /// schemas with one name in two folders share a FileName, and SchemaNameRelPaths keeps the
        /// first one's path.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Compared exactly with the text before the last ':' of a tuple child's ElementRef; for
        /// "ns:Total" the schema whose TargetNamespace is "ns" is searched for an element named
        /// "Total".
        /// </summary>
        public string TargetNamespace
        {
            get { return targetNamespace; }
            set { targetNamespace = value; }
        }

        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        public string Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }

        /// <summary>
        /// LoadSchema follows LinkbaseRefs every time but Imports only when followImports is set.
        /// </summary>
        public List<Import> Imports
        {
            get { return imports; }
            set { imports = value; }
        }

        public List<RoleType> RoleTypes
        {
            get { return roleTypes; }
            set { roleTypes = value; }
        }

        public List<LinkbaseRef> LinkbaseRefs
        {
            get { return linkbaseRefs; }
            set { linkbaseRefs = value; }
        }

        public List<ComplexTypeSimpleContent> ComplexTypes
        {
            get { return complexTypes; }
            set { complexTypes = value; }
        }

        public List<SimpleType> SimpleTypes
        {
            get { return simpleTypes; }
            set { simpleTypes = value; }
        }

        /// <summary>
        /// Every element whose TupleChildren is not null starts a tuple tree in the DTS.
        /// </summary>
        public List<XsdElement> Elements
        {
            get { return elements; }
            set { elements = value; }
        }
        #endregion

        public XsdSchema()
        {
            // SchemaClass.ReadSchema adds to every list straight away.
            this.Imports = new List<Import>();
            this.RoleTypes = new List<RoleType>();
            this.LinkbaseRefs = new List<LinkbaseRef>();
            this.ComplexTypes = new List<ComplexTypeSimpleContent>();
            this.SimpleTypes = new List<SimpleType>();
            this.Elements = new List<XsdElement>();
        }
    }
    #endregion
}
