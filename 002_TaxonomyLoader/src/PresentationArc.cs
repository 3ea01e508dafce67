/*
 * Models one presentation arc read from a linkbase and, through Children, the node that arc
 * becomes in a presentation tree. PreferredLabel names the label role to show for the target
 * concept. Order places the node among its siblings, both through CompareTo and through the tree
 * builder's sort.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TaxonomyLoader
{
    #region PresentationArc Class
    /// <summary>
    /// Presentation linkbase arc, also used as a tree node through Children.
    /// </summary>
    public class PresentationArc : IComparable<PresentationArc>
    {
        #region Private members
        /// <summary>
        /// Label fields hold xlink labels local to one link; the href fields hold the locator hrefs
        /// those labels map to.
        /// </summary>
        private string arcRole, fromHref, toHref, fromLabel, toLabel, preferredLabel;
        private double order;
        private List<PresentationArc> children;
        #endregion

        #region Properties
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

        public string ToHref
        {
            get { return toHref; }
            set { toHref = value; }
        }

        public string FromLabel
        {
            get { return fromLabel; }
            set { fromLabel = value; }
        }

        public string ToLabel
        {
            get { return toLabel; }
            set { toLabel = value; }
        }

        public string PreferredLabel
        {
            get { return preferredLabel; }
            set { preferredLabel = value; }
        }

        public double Order
        {
            get { return order; }
            set { order = value; }
        }

        [BrowsableAttribute(false)]
        public List<PresentationArc> Children
        {
            get { return children; }
            set { children = value; }
        }
        #endregion

        public PresentationArc()
        {
            // The tree builder adds children here directly, so the list must exist from
            // construction.
            this.Children = new List<PresentationArc>();
        }

        /// <summary>
        /// Copy constructor that copies every field except Children, which starts empty.
        /// </summary>
        public PresentationArc(PresentationArc prArc)
        {
            this.ArcRole = prArc.ArcRole;
            this.FromHref = prArc.FromHref;
            this.ToHref = prArc.ToHref;
            this.FromLabel = prArc.FromLabel;
            this.ToLabel = prArc.ToLabel;
            this.PreferredLabel = prArc.PreferredLabel;
            this.Order = prArc.Order;
            // The fresh list matters because the tree builder makes a new copy each time an arc is
            // reached, so two branches never share child lists.
            this.Children = new List<PresentationArc>();
        }

        /// <summary>
        /// Sorts by Order ascending; a null argument sorts after this arc.
        /// </summary>
        public int CompareTo(PresentationArc prArc)
        {
            if (prArc == null)
                return -1;
            // Equal Orders compare as 0, and List.Sort may reorder such ties.
            return this.Order.CompareTo(prArc.Order);
        }
    }
    #endregion
}
