/*
 * Carries a query identifier, an integer status and a list of affected-row counts. It is plain
 * storage with no logic.
 */
using System.Collections.Generic;

namespace CommonClass
{
    public class ClsConditionalReturn
    {
        private string _PropPubStrQueryId;
        public string PropPubStrQueryId
        {
            get { return _PropPubStrQueryId; }
            set { _PropPubStrQueryId = value; }
        }
        private int _PropPubIntQueryStatus;
        public int PropPubIntQueryStatus
        {
            get { return _PropPubIntQueryStatus; }
            set { _PropPubIntQueryStatus = value; }
        }
        /// <summary>
        /// Null until assigned. Nothing here ties its length to any list of queries.
        /// </summary>
        private List<int> _PropPubIntNoOfRowsAffected;
        public List<int> PropPubIntNoOfRowsAffected
        {
            get { return _PropPubIntNoOfRowsAffected; }
            set { _PropPubIntNoOfRowsAffected = value; }
        }

    }
}
