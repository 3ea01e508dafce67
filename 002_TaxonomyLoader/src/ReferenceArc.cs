/*
 * Holds one reference arc's arcrole, from and to strings, and its order, as settable properties
 * that do no validation.
 */
using System.Linq;

namespace TaxonomyLoader
{
    public class ReferenceArc
    {
        private string arcRole;

        public string ArcRole
        {
            get { return arcRole; }
            set { arcRole = value; }
        }

        private string from;

        public string From
        {
            get { return from; }
            set { from = value; }
        }

        private string to;

        public string To
        {
            get { return to; }
            set { to = value; }
        }

        /// <summary>
        /// A double allows fractional ordering such as 1.5 between 1 and 2; when unset it stays 0.
        /// </summary>
        private double order;

        public double Order
        {
            get { return order; }
            set { order = value; }
        }


    }
}
