/*
 * Holds one calculation arc read from a linkbase together with the nodes below it, and turns a
 * list of arcs back into calculationArc XML text. The from and to labels name locators inside one
 * link, while the href fields carry the concepts behind them. Order drives sorting through
 * CompareTo. GetString writes Order and Weight with the invariant culture, so the text does not
 * depend on the machine's locale.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace TaxonomyLoader
{
    #region CalculationArc Class
    /// <summary>
    /// Calculation linkbase arc, also used as a tree node through Children.
    /// </summary>
    public class CalculationArc : IComparable<CalculationArc>
    {
        #region Private members
        private string arcRole, fromHref, toHref, fromLabel, toLabel, show, title, use;
        /// <summary>
        /// Order, Weight and Priority are 0 until set; Weight keeps its sign, so a weight of -1 is
        /// written as weight="-1".
        /// </summary>
        private double weight, order, priority;
        private List<CalculationArc> children;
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

        public string Show
        {
            get { return show; }
            set { show = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        [BrowsableAttribute(false)]
        public string Use
        {
            get { return use; }
            set { use = value; }
        }

        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        public double Order
        {
            get { return order; }
            set { order = value; }
        }

        public double Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        [BrowsableAttribute(false)]
        public List<CalculationArc> Children
        {
            get { return children; }
            set { children = value; }
        }
        #endregion

        /// <summary>
        /// Every node gets an empty Children list so tree builders can add to it without a null
        /// check; the string fields stay null.
        /// </summary>
        public CalculationArc()
        {
            this.Children = new List<CalculationArc>();
        }

        /// <summary>
        /// Copies every field except Children, which starts empty, so a copy placed in a tree never
        /// shares or inherits the source arc's subtree.
        /// </summary>
        public CalculationArc(CalculationArc caArc)
        {
            this.ArcRole = caArc.ArcRole;
            this.FromHref = caArc.FromHref;
            this.ToHref = caArc.ToHref;
            this.FromLabel = caArc.FromLabel;
            this.ToLabel = caArc.ToLabel;
            this.Show = caArc.Show;
            this.Title = caArc.Title;
            this.Use = caArc.Use;
            this.Weight = caArc.Weight;
            this.Order = caArc.Order;
            this.Priority = caArc.Priority;
            this.Children = new List<CalculationArc>();
        }

        /// <summary>
        /// Sorts by Order ascending; a null argument sorts after this arc.
        /// </summary>
        public int CompareTo(CalculationArc caArc)
        {
            // Equal Orders return 0, and List.Sort does not keep the input order of such ties.
            if (caArc == null)
                return -1;
            return this.Order.CompareTo(caArc.Order);
        }

        /// <summary>
        /// Writes one calculationArc per entry, skipping self-loops where the from and to labels
        /// match.
        /// </summary>
        public static string GetString(List<CalculationArc> list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (CalculationArc ca in list)
            {
                // A self-loop such as from="a" to="a" produces no element at all.
                if (ca.FromLabel == ca.ToLabel)
                    continue;
                sb.Append("<calculationArc xlink:type=\"arc\" xlink:arcrole=\"");
                sb.Append(ca.ArcRole);
                sb.Append("\" xlink:from=\"");
                sb.Append(ca.FromLabel);
                sb.Append("\" xlink:to=\"");
                sb.Append(ca.ToLabel);
                sb.Append("\" order=\"");
                // Invariant formatting writes an order of 1.5 as "1.5" even where the local
                // culture uses a decimal comma.
                sb.Append(ca.Order.ToString(CultureInfo.InvariantCulture));
                sb.Append("\" weight=\"");
                sb.Append(ca.Weight.ToString(CultureInfo.InvariantCulture));
                sb.Append("\" />");
                // Each element ends with Environment.NewLine, so the separator is "\r\n" on
                // Windows and "\n" elsewhere.
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }
    }
    #endregion
}
