/*
 * Supplies a list of Years objects for selection, spanning a fixed window around the current year.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace WebiDEAL.Models
{
    public class Years
    {
        public int year { get; set; }
        public Years()
        {

        }
        public Years(int y)
        {
            year = y;
        }
        /// <summary>
        /// Returns 21 consecutive years, from four before the current year to sixteen after it.
        /// </summary>
        public IEnumerable<Years> getYear()
        {
            int startYear = DateTime.Now.Year - 4;
            List<Years> year = new List<Years>();
            for (int i = 0; i < 21; i++)
            {
                year.Add(new Years(startYear + i));
            }
            return year;
        }
    }
}
