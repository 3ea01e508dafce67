using System.Collections.Generic;

namespace TaxonomyLoader
{
    #region Label Linkbase Classes
    /// <summary>
    /// One label linkbase file with its label links.
    /// </summary>
    public class LabelLinkbase
    {
        private string fileName;
        private List<LabelLink> labelLinks;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public List<LabelLink> LabelLinks
        {
            get { return labelLinks; }
            set { labelLinks = value; }
        }
    }

    /// <summary>
    /// One labelLink; its arcs already carry the label text.
    /// </summary>
    public class LabelLink
    {
        private List<LabelArc> labArcs;

        public List<LabelArc> LabArcs
        {
            get { return labArcs; }
            set { labArcs = value; }
        }
    }

    /// <summary>
    /// A concept-label arc joined with the label resource it points to: FromHref is the concept
    /// href, To the resource label, and Id, LabelValue, Language and Role come from the resource.
    /// </summary>
    public class LabelArc
    {
        private string arcRole, fromHref, to, id, labelValue, language, role;

        public string ArcRole
        {
            get { return arcRole; }
            set { arcRole = value; }
        }

        public string FromHref
        {
            get { return fromHref; }
            set { fromHref = value; }
        }

        public string To
        {
            get { return to; }
            set { to = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string LabelValue
        {
            get { return labelValue; }
            set { labelValue = value; }
        }

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public string Role
        {
            get { return role; }
            set { role = value; }
        }
    }

    /// <summary>
    /// A label resource as read from the linkbase, before it is joined to its arc.
    /// </summary>
    public class LabelNode
    {
        private string label, id, language, role, labelValue;

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public string Role
        {
            get { return role; }
            set { role = value; }
        }

        public string LabelValue
        {
            get { return labelValue; }
            set { labelValue = value; }
        }
    }
    #endregion
}
