/*
 * Builds a two-level tree from the table-detail rows returned for one provider. The top nodes are
 * distinct table names, and each holds its column names as child nodes of the same type.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CommonClass
{
    public class ClsCollapsibleList
    {
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Set only on table-level nodes. Column nodes built in FunAllT leave it null, so callers
        /// must check it before walking children.
        /// </summary>
        private List<ClsCollapsibleList> _lstT;
        public List<ClsCollapsibleList> LstT
        {
            get { return _lstT; }
            set { _lstT = value; }
        }

        public List<ClsCollapsibleList> FunAllT(string ProviderId)
        {
            // int.Parse throws on a null or non-numeric ProviderId. The row sequence is enumerated
            // again for each table name.
            var lstDetails = new ClsSqlQuerys().FunPubReturnDataSetTableDetails(int.Parse(ProviderId)).AsEnumerable();
            // Distinct keeps table names in the order they first appear in the rows.
            var lstTabName = lstDetails.Select(dr => dr["table_name"].ToString()).Distinct();
            List<ClsCollapsibleList> lstAllT = new List<ClsCollapsibleList>();
            ClsCollapsibleList _clsclsT;
            foreach (var TableName in lstTabName)
            {
                _clsclsT = new ClsCollapsibleList();
                _clsclsT.Id = TableName;
                // Each matching row becomes one child, in row order. Two rows with the same table
                // and column produce duplicate children.
                _clsclsT.LstT = (from dr in lstDetails where dr["table_name"].ToString()==TableName select new ClsCollapsibleList() { Id = dr["column_name"].ToString() }).ToList();
                lstAllT.Add(_clsclsT);
            }
            return lstAllT;
        }
    }
}
