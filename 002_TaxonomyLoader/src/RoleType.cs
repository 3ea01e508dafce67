/*
 * Describes a custom role type (its URI, id, definition and the elements it may be used on) and
 * builds the xsd:annotation/xsd:appinfo block of a taxonomy schema. GetAppInfoString first writes
 * up to four linkbaseRef entries, pointing at the presentation, calculation, definition and label
 * linkbase files in that order. It then writes one roleType element per list entry and closes the
 * block. The constructor's empty UsedOn list lets the writer loop over usedOn entries without a
 * null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TaxonomyLoader
{
    #region RoleTYpe Class
    public class RoleType
    {
        private string id, roleUri, definition;
        private List<string> usedOn;

        #region Properties
        public string RoleUri
        {
            get { return roleUri; }
            set { roleUri = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Definition
        {
            get { return definition; }
            set { definition = value; }
        }

        public List<string> UsedOn
        {
            get { return usedOn; }
            set { usedOn = value; }
        }
        #endregion

        public RoleType()
        {
            this.UsedOn = new List<string>();
        }


        /// <summary>
        /// Each file name is written into xlink:href as given, without escaping. Only the empty
        /// string suppresses a reference. A null name passes the test, and because appending null
        /// adds nothing, it produces an empty href.
        /// </summary>
        public static string GetAppInfoString(List<RoleType> roleTyps, string prsFilNam, string calFilNam, string defFilNam, string labFilNam)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<xsd:annotation>");
            sb.Append(Environment.NewLine);
            sb.Append(@"<xsd:appinfo>");
            sb.Append(Environment.NewLine);

            // The four linkbaseRef blocks differ only in href and role; all of them use the XLink
            // linkbase property as their arcrole.
            if (prsFilNam != "")
            {
                sb.Append(@"<link:linkbaseRef xlink:type=""simple"" xlink:href=""");
                sb.Append(prsFilNam);
                sb.Append(@""" xlink:role=""");
                sb.Append(@"http://www.xbrl.org/2003/role/presentationLinkbaseRef");
                sb.Append(@""" xlink:arcrole=""");
                sb.Append(@"http://www.w3.org/1999/xlink/properties/linkbase");
                sb.Append(@"""/>");
                sb.Append(Environment.NewLine);
            }

            if (calFilNam != "")
            {
                sb.Append(@"<link:linkbaseRef xlink:type=""simple"" xlink:href=""");
                sb.Append(calFilNam);
                sb.Append(@""" xlink:role=""");
                sb.Append(@"http://www.xbrl.org/2003/role/calculationLinkbaseRef");
                sb.Append(@""" xlink:arcrole=""");
                sb.Append(@"http://www.w3.org/1999/xlink/properties/linkbase");
                sb.Append(@"""/>");
                sb.Append(Environment.NewLine);
            }

            if (defFilNam != "")
            {
                sb.Append(@"<link:linkbaseRef xlink:type=""simple"" xlink:href=""");
                sb.Append(defFilNam);
                sb.Append(@""" xlink:role=""");
                sb.Append(@"http://www.xbrl.org/2003/role/definitionLinkbaseRef");
                sb.Append(@""" xlink:arcrole=""");
                sb.Append(@"http://www.w3.org/1999/xlink/properties/linkbase");
                sb.Append(@"""/>");
                sb.Append(Environment.NewLine);
            }

            if (labFilNam != "")
            {
                sb.Append(@"<link:linkbaseRef xlink:type=""simple"" xlink:href=""");
                sb.Append(labFilNam);
                sb.Append(@""" xlink:role=""");
                sb.Append(@"http://www.xbrl.org/2003/role/labelLinkbaseRef");
                sb.Append(@""" xlink:arcrole=""");
                sb.Append(@"http://www.w3.org/1999/xlink/properties/linkbase");
                sb.Append(@"""/>");
                sb.Append(Environment.NewLine);
            }

            // Roles are written in list order without de-duplication, so a repeated RoleUri
            // produces a repeated roleType element.
            foreach (RoleType rt in roleTyps)
            {
                // Role URI and id are inserted without escaping; definition and usedOn text are
                // escaped so characters such as '<' or '&' keep the markup valid.
                sb.Append("<link:roleType roleURI=\"");
                sb.Append(rt.RoleUri);
                sb.Append("\" id=\"");
                sb.Append(rt.Id);
                sb.Append("\">");
                sb.Append(Environment.NewLine);

                sb.Append("<link:definition>");
                sb.Append(System.Security.SecurityElement.Escape(rt.Definition));
                sb.Append("</link:definition>");
                sb.Append(Environment.NewLine);

                // Each usedOn entry becomes its own element. An empty UsedOn list gives a roleType
                // that holds only its definition.
                foreach (string s in rt.UsedOn)
                {
                    sb.Append("<link:usedOn>");
                    sb.Append(System.Security.SecurityElement.Escape(s));
                    sb.Append("</link:usedOn>");
                    sb.Append(Environment.NewLine);
                }

                sb.Append("</link:roleType>");
                sb.Append(Environment.NewLine);
            }

            // With no file names and no roles, the result is just the empty annotation and appinfo
            // wrapper.
            sb.Append("</xsd:appinfo>");
            sb.Append(Environment.NewLine);
            sb.Append("</xsd:annotation>");
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }
    }
    #endregion
}
