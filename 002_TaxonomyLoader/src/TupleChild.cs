/*
 * Describes tuple content. TupleChild is one element reference with optional minOccurs and
 * maxOccurs bounds. TupleChildData is a tree node that links an href to its parent XsdElement and
 * holds nested child nodes.
 */
using System;
using System.Collections.Generic;

namespace TaxonomyLoader
{
    #region TupleChild and Tuple Child Data Class for RC type dimension Explicit Tuple
    public class TupleChild
    {
        private string elementRef;
        /// <summary>
        /// A null occurrence bound means no value was assigned, which is distinct from a bound of
        /// 0.
        /// </summary>
        private int? minOccurs, maxOccurs;

        public string ElementRef
        {
            get { return elementRef; }
            set { elementRef = value; }
        }

        public int? MinOccurs
        {
            get { return minOccurs; }
            set { minOccurs = value; }
        }

        public int? MaxOccurs
        {
            get { return maxOccurs; }
            set { maxOccurs = value; }
        }
    }

    public class TupleChildData
    {
        private string href;
        private XsdElement parentElement;
        /// <summary>
        /// TupleChild is null until assigned. Because the nodes nest, the data can form a tree of
        /// any depth.
        /// </summary>
        private List<TupleChildData> tupleChild;
        private int? minOccurs, maxOccurs;

        public string Href
        {
            get { return href; }
            set { href = value; }
        }

        public XsdElement ParentElement
        {
            get { return parentElement; }
            set { parentElement = value; }
        }

        public List<TupleChildData> TupleChild
        {
            get { return tupleChild; }
            set { tupleChild = value; }
        }

        public int? MinOccurs
        {
            get { return minOccurs; }
            set { minOccurs = value; }
        }

        public int? MaxOccurs
        {
            get { return maxOccurs; }
            set { maxOccurs = value; }
        }
    }

    #endregion


}
