/*
 * Holds a query identifier, a conditional query text and a list of query strings. It only stores
 * these values and runs nothing itself.
 */
using System.Collections.Generic;

namespace CommonClass
{
    public class ClsConditionalQuery
    {
        private string _PropPubStrQueryId;
        public string PropPubStrQueryId
        {
            get { return _PropPubStrQueryId; }
            set { _PropPubStrQueryId = value; }
        }
        private string _PropPubStrCondQuery;
        public string PropPubStrCondQuery
        {
            get { return _PropPubStrCondQuery; }
            set { _PropPubStrCondQuery = value; }
        }
        /// <summary>
        /// Null until assigned, so callers must set it before adding items.
        /// </summary>
        private List<string> _PropPubStrExeQuery;
        public List<string> PropPubStrExeQuery
        {
            get { return _PropPubStrExeQuery; }
            set { _PropPubStrExeQuery = value; }
        }

    }
}
