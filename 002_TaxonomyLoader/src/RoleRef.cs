using System;
using System.Collections.Generic;
using System.Text;

namespace TaxonomyLoader
{
    #region RoleRef and ArcRoleRef Classes
    /// <summary>
    /// A roleRef of a linkbase: the role URI and the href of the roleType that declares it.
    /// </summary>
    public class RoleRef
    {
        private string href, roleUri;

        public string Href
        {
            get { return href; }
            set { href = value; }
        }

        public string RoleUri
        {
            get { return roleUri; }
            set { roleUri = value; }
        }

        /// <summary>
        /// Writes one roleRef element per entry.
        /// </summary>
        public static string GetString(List<RoleRef> list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (RoleRef rf in list)
            {
                sb.Append("<roleRef roleURI=\"");
                sb.Append(rf.RoleUri);
                sb.Append("\" xlink:type=\"simple\" xlink:href=\"");
                sb.Append(rf.Href);
                sb.Append("\" />");
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// An arcroleRef of a linkbase.
    /// </summary>
    public class ArcRoleRef
    {
        private string arcroleURI, href;

        public string ArcroleURI
        {
            get { return arcroleURI; }
            set { arcroleURI = value; }
        }

        public string Href
        {
            get { return href; }
            set { href = value; }
        }
    }
    #endregion
}
