using System;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Provides management of period/month.
    /// </summary>
    public class Period
    {
        int myPeriodNo;

        /// <summary>
        /// Initializes a new instance of the Period class.
        /// </summary>
        /// <param name="periodNo">The period number, counted in months.</param>
        public Period(int periodNo)
        {
            myPeriodNo = periodNo;
        }

        /// <summary>
        /// Initializes a new instance of the Period class.
        /// </summary>
        /// <param name="date">The date to derive the period.</param>
        public Period(DateTime date)
        {
            // Counts months with January as 1. March 2024 gives 2024 * 12 + 3 = 24291, and adding
            // 1 moves to the next month across year ends.
            myPeriodNo = date.Year * 12 + date.Month;
        }

        /// <summary>
        /// The month of the period.
        /// </summary>
        public int Month
        {
            // The +11 here and the -1 in Year keep December at 12 instead of rolling to the next
            // year. December 2024 is 24300: (24311 % 12) + 1 = 12 and 24299 / 12 = 2024.
            get { return ((myPeriodNo + 11) % 12) + 1; }
        }

        /// <summary>
        /// The year of the period.
        /// </summary>
        public int Year
        {
            get { return (myPeriodNo - 1) / 12; }
        }

        /// <summary>
        /// The period number, counted in months.
        /// </summary>
        public int PeriodNo
        {
            get { return myPeriodNo; }
            // Any value is accepted, but Date, StartDate and EndDate throw when the year falls
            // outside 1 to 9999.
            set { myPeriodNo = value; }
        }

        /// <summary>
        /// The date of the period. Day is always 1.
        /// </summary>
        public DateTime Date
        {
            get { return new DateTime(Year, Month, 1); }
        }

        /// <summary>
        /// The start date of the period.
        /// </summary>
        public DateTime StartDate
        {
            get { return new DateTime(Year, Month, 1); }
        }

        /// <summary>
        /// The end date of the period.
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                DateTime date = new DateTime(Year, Month, 1);
                date = date.AddMonths(1);
                // The first of the next month minus one day handles every month length and leap
                // year: February 2024 ends on the 29th.
                return date.AddDays(-1);
            }
        }
    }
}
