using System;
using System.Collections.Generic;
using System.Globalization;

namespace WebiDEAL.Models
{
    /// <summary>
    /// One month of the filing calendar on the home page, week by week
    /// </summary>
    public class WeekForMonth
    {
        public int PropPubIntMonth { get; set; }
        public int PropPubIntYear { get; set; }

        /// <summary>
        /// Month and year as the calendar heads them, e.g. "December 2026"
        /// </summary>
        public string PropPubStrMonthName { get; set; }

        /// <summary>
        /// Each week holds seven day numbers, Sunday to Saturday; 0 stands for a day of the month
        /// before or after.
        /// </summary>
        public List<int[]> PropPubLstWeeks { get; set; }
    }

    public class ClsCalenderModel
    {
        /// <summary>
        /// Lays out the days of the month in weeks from Sunday. A month outside 1..12 throws.
        /// </summary>
        public WeekForMonth getCalender(int month, int year)
        {
            DateTime DtFirst = new DateTime(year, month, 1);
            WeekForMonth Wom = new WeekForMonth
            {
                PropPubIntMonth = month,
                PropPubIntYear = year,
                PropPubStrMonthName = DtFirst.ToString("MMMM yyyy", CultureInfo.CurrentCulture),
                PropPubLstWeeks = new List<int[]>()
            };
            int[] week = new int[7];
            int col = (int)DtFirst.DayOfWeek;
            for (int day = 1; day <= DateTime.DaysInMonth(year, month); day++)
            {
                week[col] = day;
                if (++col == 7)
                {
                    Wom.PropPubLstWeeks.Add(week);
                    week = new int[7];
                    col = 0;
                }
            }
            if (col > 0)
                Wom.PropPubLstWeeks.Add(week);
            return Wom;
        }
    }
}
