/*
 * Plain data holders for column mapping: a destination-to-mapped column pair, a collection of such
 * pairs, and a flag marking whether a mapped column is a group.
 */
using System.Collections.Generic;

namespace CommonClass
{
	public class MapTable
	{
		private string _destcolmnname;
		public string DestColmnName {
			get { return _destcolmnname; }
			set { _destcolmnname = value; }
		}
		private string _mapcolmnname;
		public string MapColmnName {
			get { return _mapcolmnname; }
			set { _mapcolmnname = value; }
		}
		
	}
	public class MapTables
    {
        /// <summary>
        /// As an IEnumerable, a deferred LINQ query assigned here runs again on every enumeration.
        /// </summary>
        private IEnumerable<MapTable> _LstMapTable;
        public IEnumerable<MapTable> LstMapTable
        {
            get { return _LstMapTable; }
            set { _LstMapTable = value; }
        }
        
    }
	public class MapTablesIsGroup
	{
		private string _mapcolmnname;
		public string MapColmnName {
			get { return _mapcolmnname; }
			set { _mapcolmnname = value; }
		}
		private bool _mapcolmnisgroup;
		public bool MapColumnIsGroup {
			get { return _mapcolmnisgroup; }
			set { _mapcolmnisgroup = value; }
		}
	}
}
