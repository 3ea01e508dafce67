using System;
using System.Collections.Generic;
using System.Text;

namespace TaxonomyLoader
{
    #region Locator Class
    /// <summary>
    /// An xlink locator: the href of a concept and the label arcs use to point at it.
    /// </summary>
    public class Locator
    {
        private string href, label;

        public string Href
        {
            get { return href; }
            set { href = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// Writes one loc element per entry.
        /// </summary>
        public static string GetString(List<Locator> list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Locator loc in list)
            {
                sb.Append("<loc xlink:type=\"locator\" xlink:href=\"");
                sb.Append(loc.Href);
                sb.Append("\" xlink:label=\"");
                sb.Append(loc.Label);
                sb.Append("\" />");
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }
    }
    #endregion
}
