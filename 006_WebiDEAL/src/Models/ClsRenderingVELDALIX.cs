/*
 * Holds one item to render: a primary element, a list of dimension strings, a value, a date, a
 * context reference, a unit and decimals, all as strings.
 */
using System.Collections.Generic;
using System.Web;

namespace WebiDEAL.Models
{
    public class ClsRenderingVELDALIX
    {
        private string _PrimaryElement;
        public string PropPubStrPrimaryElement
        {
            get { return _PrimaryElement; }
            set { _PrimaryElement = value; }
        }

        /// <summary>
        /// The property hands back and accepts the list reference itself, so changes made through
        /// either side are seen by both; it may be null until set.
        /// </summary>
        private List<string> _Dimension;
        public List<string> PropPubLstDimension
        {
            get { return _Dimension; }
            set { _Dimension = value; }
        }

        private string _Value;
        public string PropPubStrValue
        {
            get { return _Value; }
            set { _Value = value; }
        }

        private string _Date;
        public string PropPubStrDate
        {
            get { return _Date; }
            set { _Date = value; }
        }

        private string _ContextRef;
        public string PropPubStrContextRef
        {
            get { return _ContextRef; }
            set { _ContextRef = value; }
        }

        private string _Unit;
        public string PropPubUnit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        private string _Decimals;
        public string PropPubDecimals
        {
            get { return _Decimals; }
            set { _Decimals = value; }
        }
    }
}
