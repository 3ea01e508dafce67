/*
 * Containers for a parsed presentation linkbase: the file-level object groups roleRefs and
 * presentation links, and each PresentationLink holds its role, title and list of tree roots.
 * PresentationLinkbase has no constructor, so its lists are null until assigned;
 * ReadPresentationLinkbase sets both lists but not FileName.
 */
using System.Collections.Generic;

namespace TaxonomyLoader
{
    #region Presentation Linkbase Classes
    /// <summary>
    /// One presentation linkbase file: its roleRefs and presentation links.
    /// </summary>
    public class PresentationLinkbase
    {
        private string fileName;
        private List<PresentationLink> presentationLinks;
        private List<RoleRef> roles;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public List<PresentationLink> PresentationLinks
        {
            get { return presentationLinks; }
            set { presentationLinks = value; }
        }

        public List<RoleRef> Roles
        {
            get { return roles; }
            set { roles = value; }
        }
    }

    /// <summary>
    /// Presentation extended link. PresArcs holds one tree per top-level parent, as
    /// CalculationLink does.
    /// </summary>
    public class PresentationLink
    {
        private string role, title;
        private List<PresentationArc> presArcs;

        public string Role
        {
            get { return role; }
            set { role = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public List<PresentationArc> PresArcs
        {
            get { return presArcs; }
            set { presArcs = value; }
        }

        /// <summary>
        /// Only PresArcs is created here, empty, so roots can be added while Role and Title stay
        /// null.
        /// </summary>
        public PresentationLink()
        {
            this.PresArcs = new List<PresentationArc>();
        }
    }
    #endregion
}
