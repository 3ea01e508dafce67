/*
 * Container for one parsed definition linkbase, grouping its definition links with the roleRefs
 * and arcroleRefs it declares. With no constructor, all four members are null until set;
 * ReadDefinitionLinkbase assigns the three lists but not FileName.
 */
using System.Collections.Generic;

namespace TaxonomyLoader
{
    #region DefinitionLinkbase Class
    /// <summary>
    /// One definition linkbase file: its roleRefs, arcroleRefs and definition links.
    /// </summary>
    public class DefinitionLinkbase
    {
        private string fileName;
        private List<DefinitionLink> definitionLinks;
        private List<RoleRef> roles;
        private List<ArcRoleRef> arcRoles;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public List<DefinitionLink> DefinitionLinks
        {
            get { return definitionLinks; }
            set { definitionLinks = value; }
        }

        public List<RoleRef> Roles
        {
            get { return roles; }
            set { roles = value; }
        }

        public List<ArcRoleRef> ArcRoles
        {
            get { return arcRoles; }
            set { arcRoles = value; }
        }
    }
    #endregion
}
