/*
 * Groups the definition arcs of one extended link under its role URI and title. The constructor
 * creates an empty DefArcs list so that arcs can be appended directly.
 */
using System.Collections.Generic;

namespace TaxonomyLoader
{
    #region DefinitionLink Class
    public class DefinitionLink
    {
        private string role, title;
        private List<DefinitionArc> defArcs;

        #region Properties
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

        /// <summary>
        /// Assigning DefArcs replaces the list that the constructor created.
        /// </summary>
        public List<DefinitionArc> DefArcs
        {
            get { return defArcs; }
            set { defArcs = value; }
        }
        #endregion

        public DefinitionLink()
        {
            this.DefArcs = new List<DefinitionArc>();
        }
    }
    #endregion
}
