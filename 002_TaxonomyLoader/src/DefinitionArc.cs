/*
 * Models one definition-linkbase arc with its XLink and dimension attributes, plus Depth,
 * DisplayLabel and Children for placing the arc in a tree, and writes lists of arcs back out as
 * definitionArc markup. CompareTo sorts arcs by Order. The copy constructor duplicates one arc's
 * attributes but not its children. GetString emits one element per arc, in list order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace TaxonomyLoader
{
    #region DefinitionArcsClass
    public class DefinitionArc : IComparable<DefinitionArc>
    {
        #region Private members
        /// <summary>
        /// FromHref/ToHref and FromLabel/ToLabel are stored separately, and GetString writes only
        /// the labels into xlink:from and xlink:to.
        /// </summary>
        private string arcRole, title, use, contextElement, fromHref, toHref, fromLabel, toLabel, displayLabel;
        private double order;
        private bool closed;        
        private int depth;
        private List<DefinitionArc> children;
        #endregion

        #region Properties

        public string ArcRole
        {
            get { return arcRole; }
            set { arcRole = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public double Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// BrowsableAttribute(false) hides Use, Depth, DisplayLabel and Children from property-grid
        /// style views, while the other properties stay visible.
        /// </summary>
        [BrowsableAttribute(false)]
        public string Use
        {
            get { return use; }
            set { use = value; }
        }

        public string ContextElement
        {
            get { return contextElement; }
            set { contextElement = value; }
        }
        
        public bool Closed
        {
            get { return closed; }
            set { closed = value; }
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
                
        [BrowsableAttribute(false)]
        public int Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        [BrowsableAttribute(false)]
        public string DisplayLabel
        {
            get { return displayLabel; }
            set { displayLabel = value; }
        }

        [BrowsableAttribute(false)]
        public List<DefinitionArc> Children
        {
            get { return children; }
            set { children = value; }
        }
        #endregion

        /// <summary>
        /// Children is created empty so child arcs can be added without a null check. The other
        /// fields keep their defaults: null strings, Order 0, Closed false and Depth 0.
        /// </summary>
        public DefinitionArc()
        {
            this.Children = new List<DefinitionArc>();
        }

        /// <summary>
        /// Copies each scalar attribute of dfArc but gives the copy its own empty Children list, so
        /// the copy shares no child arcs with dfArc, and any subtree has to be rebuilt.
        /// </summary>
        public DefinitionArc(DefinitionArc dfArc)
        {
            this.ArcRole = dfArc.ArcRole;
            this.Closed= dfArc.Closed; 
            this.ContextElement= dfArc.ContextElement;
            this.Depth = dfArc.Depth;
            this.DisplayLabel = dfArc.DisplayLabel;
            this.FromHref = dfArc.FromHref;
            this.FromLabel = dfArc.FromLabel;
            this.Order = dfArc.Order;
            this.Title = dfArc.Title;
            this.ToHref = dfArc.ToHref;
            this.ToLabel = dfArc.ToLabel;   
            this.Use = dfArc.Use;
            this.Children = new List<DefinitionArc>();
        }

        /// <summary>
        /// Ranks arcs by Order, ascending. The same reference gives 0, and a null argument gives
        /// -1, so non-null arcs come first. When two distinct arcs have equal Order the result is
        /// -1; for example, 1.0 against 1.0 gives -1.
        /// </summary>
        public int CompareTo(DefinitionArc defArc)
        {
            if (this == defArc)
                return 0;
            if (defArc == null)
                return -1;
            if (this.Order <= defArc.Order)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Builds the definitionArc elements of a linkbase, one per line and in list order, with
        /// use always written as optional. An empty list yields an empty string.
        /// </summary>
        public static string GetString(List<DefinitionArc> list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DefinitionArc da in list)
            {
                // Arcs whose from and to labels are the same are left out of the output entirely.
                if (da.FromLabel == da.ToLabel)
                    continue;
                sb.Append("<definitionArc xlink:type=\"arc\" xlink:arcrole=\"");
                sb.Append(da.ArcRole);
                sb.Append("\" xlink:from=\"");
                sb.Append(da.FromLabel);
                sb.Append("\" xlink:to=\"");
                sb.Append(da.ToLabel);
                sb.Append("\" use=\"optional\" order=\"");
                // Order is appended with the invariant culture, so it is always written with a
                // decimal point, for example "1.5".
                sb.Append(da.Order.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Only "all" arcs get xbrldt:closed, written from the Closed value, and get
                // contextElement.
                if (da.ArcRole == "http://xbrl.org/int/dim/arcrole/all")
                {                    
                    sb.Append("\" xbrldt:closed=\"" + (da.Closed ? "true" : "false") + "\" xbrldt:contextElement=\"");
                    sb.Append(da.ContextElement);
                }                    
                // This closing quote ends the order attribute, or the contextElement attribute for
                // "all" arcs.
                sb.Append("\" />");
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }
    }

    #endregion
}
