/*
 * Holds the attributes of one schema element declaration: name, id, type, substitution group,
 * period type, balance, typed domain reference, and the abstract and nillable flags. Strings are
 * null and both flags are false until set. TupleChildren is hidden from property-grid views and
 * stays null until assigned.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System;

namespace TaxonomyLoader
{
    #region XsdElement Class
    public class XsdElement
    {
        /// <summary>
        /// The field names are shortened forms of the properties that expose them; for example,
        /// subsGrp backs SubstitutionGroup and nlble backs Nillable.
        /// </summary>
        private string name, id, type, subsGrp, periodType, balance, typedDomRef;
        private bool isAbst, nlble;
        private List<TupleChild> tupleChildren;

        #region Properties
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool IsAbstract
        {
            get { return isAbst; }
            set { isAbst = value; }
        }

        public string SubstitutionGroup
        {
            get { return subsGrp; }
            set { subsGrp = value; }
        }

        public bool Nillable
        {
            get { return nlble; }
            set { nlble = value; }
        }

        public string PeriodType
        {
            get { return periodType; }
            set { periodType = value; }
        }

        public string Balance
        {
            get { return balance; }
            set { balance = value; }
        }

        public string TypedDomainRef
        {
            get { return typedDomRef; }
            set { typedDomRef = value; }
        }

        [BrowsableAttribute(false)]
        public List<TupleChild> TupleChildren
        {
            get { return tupleChildren; }
            set { tupleChildren = value; }
        }
        #endregion
    }
    #endregion



}
