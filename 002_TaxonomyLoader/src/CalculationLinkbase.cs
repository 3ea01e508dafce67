/*
 * Two plain containers model a calculation linkbase: the linkbase groups its roleRefs and extended
 * links, and each CalculationLink carries its role, title and list of CalcArcs.
 * CalculationLinkbase has no constructor, so FileName, CalculationLinks and Roles are null until a
 * caller assigns them.
 */
using System.Collections.Generic;

namespace TaxonomyLoader
{
    #region Calculation Linkbase Classes
    /// <summary>
    /// One calculation linkbase file: its roleRefs and calculation links.
    /// </summary>
    public class CalculationLinkbase
    {
        private string fileName;
        private List<CalculationLink> calculationLinks;
        private List<RoleRef> roles;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public List<CalculationLink> CalculationLinks
        {
            get { return calculationLinks; }
            set { calculationLinks = value; }
        }

        public List<RoleRef> Roles
        {
            get { return roles; }
            set { roles = value; }
        }
    }

    /// <summary>
    /// Calculation extended link with its role, title and arc trees.
    /// </summary>
    public class CalculationLink
    {
        private string role, title;
        private List<CalculationArc> calcArcs;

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

        public List<CalculationArc> CalcArcs
        {
            get { return calcArcs; }
            set { calcArcs = value; }
        }

        /// <summary>
        /// Only CalcArcs starts as an empty list here; Role and Title stay null until set.
        /// </summary>
        public CalculationLink()
        {
            this.CalcArcs = new List<CalculationArc>();
        }
    }
    #endregion
}
