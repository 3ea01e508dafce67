/*
 * Pairs a month number with its name and supplies a fixed list of all twelve months for callers to
 * show or choose from.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace WebiDEAL.Models
{
    public class Months
    {
        private Int32 _Id;
        public Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                this._Id = value;
            }
        }

        private String _Name;
        public String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this._Name = value;
            }
        }

        public Months(int id, string name)
        {
            this.Id = id;
            this.Name = name;
        }

        /// <summary>
        /// Leaves Id at 0 and Name null, so such an instance is only useful for calling GetMonths.
        /// </summary>
        public Months()
        {
        }

        /// <summary>
        /// Builds a fresh list on each call with ids 1 to 12 in calendar order and English names;
        /// it reads no instance state, so every instance returns the same list.
        /// </summary>
        public IEnumerable<Months> GetMonths()
        {
            return new List<Months>{
                new Months (1, "January" ) ,
                new Months (2, "February" )  ,
                new Months (3, "March"  ) ,
                new Months (4, "April"  ) ,
                new Months (5, "May"  ) ,
                new Months (6, "June" ) ,
                new Months (7, "July" ) ,
                new Months (8, "August" )   ,
                new Months (9, "September" )    ,
                new Months (10, "October"   ) ,
                new Months (11, "November"  )   ,
                new Months (12, "December"  ) };


        }
    }
}
