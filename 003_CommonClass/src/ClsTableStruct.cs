/*
 * Converts a DataTable into a plain string grid. The column names are read once, then each row
 * becomes a list of cell strings in that same column order, so ObjPubLstLstStrData[r][c] belongs
 * to ObjPubLstStrClmnNames[c]. The method builds and returns a new instance and leaves the
 * caller's own properties untouched.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace CommonClass
{
    public class ClsTableStruct
    {
        public List<String> ObjPubLstStrClmnNames { get; set; }
        public List<List<String>> ObjPubLstLstStrData { get; set; }
        /// <summary>
        /// FunPubAllGetTblStructData does not fill this, so the instance it returns has it null.
        /// </summary>
        public IEnumerable<MapTablesIsGroup> PropPubMapGroups { get; set; }


        /// <summary>
        /// This Function Is Used To Get All Required Data From DataTable Which IS Used To Insert Into 
        /// ObjPubLstLstStrData.
        /// </summary>
        /// <param name="ObjLocDtTblData">DataTable Declare Which Is Compare.</param>
        /// <returns>ClsTableStruct</returns>
        public ClsTableStruct FunPubAllGetTblStructData(DataTable ObjLocDtTblData)
        {
            var ObjLocTempClsTableStruct = new ClsTableStruct
            {
                ObjPubLstStrClmnNames = ObjLocDtTblData.Columns.Cast<DataColumn>()
                    .Select(dr => dr.ColumnName)
                    .ToList()
            };

            List<List<string>> ObjLocLstTempData = new List<List<string>>();
            foreach (DataRow DrLoctemp in ObjLocDtTblData.Rows)
            {
                var ObjLocTempData = new List<string>();
                foreach (string strcoulmname in ObjLocTempClsTableStruct.ObjPubLstStrClmnNames)
                {
                    // Cells are looked up by column name and turned to text with ToString, so a
                    // DBNull cell becomes an empty string.
                    ObjLocTempData.Add(DrLoctemp[strcoulmname].ToString());
                }
                ObjLocLstTempData.Add(ObjLocTempData);
            }
            ObjLocTempClsTableStruct.ObjPubLstLstStrData = ObjLocLstTempData;

            return ObjLocTempClsTableStruct;
        }

    }
}
