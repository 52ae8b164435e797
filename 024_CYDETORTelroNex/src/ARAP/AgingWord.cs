/*
 * Builds the column captions for an aging report with totalMonths buckets, numbered from the
 * newest (index 0) to the oldest. The format is either passed in or read from a database registry
 * value. Each bucket gets a plain caption, where the last bucket is open-ended, and an "above"
 * caption, which covers that bucket and everything older. Both arrays are filled once, in the
 * constructor, and then read by index. A non-positive totalMonths raises
 * InvalidTotalMonthException, and an index outside 0..totalMonths-1 raises InvalidIndexException.
 */
using System;
using System.Text;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP
{
    public class AgingWord
    {
        /// <summary>
        /// The number of days every day-based format counts per month. The two BetweenDays formats
        /// also use the literal 30 alongside it.
        /// </summary>
        private const int DAYSINAMONTH = 30;
        int myTotalMonths;
        string[] myWords;
        string[] myAboveWords;
        public AgingWord(AgingWordFormat awFormat, int totalMonths, DateTime startDate)
        {
            if (totalMonths <= 0) { throw new InvalidTotalMonthException(); }
            myTotalMonths = totalMonths;
            BuildAgingWord(awFormat, totalMonths, startDate);
        }

        public AgingWord(DBSetting dbSetting, int totalMonths, DateTime startDate)
        {
            if (totalMonths <= 0) { throw new InvalidTotalMonthException(); }
            myTotalMonths = totalMonths;

            DBRegistry dbReg = DBRegistry.Create(dbSetting);
            int iFormat = dbReg.GetInt32(new AgingFormat2());
            // A registry value outside 0..5 falls back to format 0 instead of being cast to an
            // undefined enum value.
            if (iFormat < 0 || iFormat > 5) { iFormat = 0; }
            AgingWordFormat awFormat = (AgingWordFormat)iFormat;
            BuildAgingWord(awFormat, totalMonths, startDate);
        }

        public string GetWord(int index)
        {
            // The valid range is 0..totalMonths-1, matching the array length set in
            // BuildAgingWord.
            if (index >= myTotalMonths || index < 0) { throw new InvalidIndexException(); }
            return myWords[index];
        }

        public string GetAboveWord(int index)
        {
            if (index >= myTotalMonths || index < 0) { throw new InvalidIndexException(); }
            return myAboveWords[index];
        }

        /// <summary>
        /// Fills both arrays for one format. Any format not matched by the earlier branches ends up
        /// in the month-name branch at the end.
        /// </summary>
        private void BuildAgingWord(AgingWordFormat awFormat, int totalMonths, DateTime startDate)
        {
            myWords = new string[totalMonths];
            myAboveWords = new string[totalMonths];

            if (awFormat == AgingWordFormat.MonthNumber)
            #region AgingWordFormat.Preset
            {
                // Example with totalMonths=4: the plain captions are CURRENT, 1 MONTH, 2 MONTHS
                // and 3 & OVER. The above captions are CURRENT & OVER, 1 & OVER, 2 & OVER and 3 &
                // OVER.
                for (int i = 0; i < totalMonths; i++)
                {
                    if (i == 0)
                    {
                        myWords[i] = "CURRENT";
                        myAboveWords[i] = "CURRENT & OVER";
                    }
                    else
                    {
                        myAboveWords[i] = i.ToString() + " & OVER";
                        if (i == 1)
                        {
                            myWords[i] = "1 MONTH";
                        }
                        else
                        {
                            if (i < totalMonths - 1)
                                myWords[i] = i.ToString() + " MONTHS";
                            else
                                myWords[i] = i.ToString() + " & OVER";
                        }
                    }
                }
            }
            #endregion
            else if (awFormat == AgingWordFormat.GreaterThanDays)
            #region AgingWordFormat.GreaterThanDays
            {
                int grDays;
                // Example with totalMonths=3: the plain captions are CURRENT, >30 and >60 DAYS,
                // where only the last one gets the " DAYS" suffix. The above captions are CURRENT
                // DAYS, >30 DAYS and >60 DAYS.
                for (int i = 0; i < totalMonths; i++)
                {
                    if (i == 0)
                    {
                        myWords[i] = "CURRENT";
                    }
                    else
                    {
                        grDays = i * DAYSINAMONTH;
                        myWords[i] = ">" + grDays;
                    }

                    myAboveWords[i] = myWords[i] + " DAYS";

                    if (i == totalMonths - 1)
                    {
                        myWords[i] += " DAYS";
                    }
                }
            }
            #endregion
            else if (awFormat == AgingWordFormat.BetweenDays)
            #region AgingWordFormat.BetweenDays
            {
                // Example with totalMonths=3: the plain captions are "0-30 DAYS", "31-60" and "61
                // DAYS+", where only the first range carries " DAYS". The above captions are "1
                // DAYS+", "31 DAYS+" and "61 DAYS+".
                for (int i = 0; i < totalMonths; i++)
                {                    
                    if (i < totalMonths - 1)
                    {
                        if (i == 0)
                        {
                            myWords[i] = string.Format("{0}-{1}", i * 30, (i + 1) * 30);
                        }
                        else
                        {
                            myWords[i] = string.Format("{0}-{1}", i * 30 + 1, (i + 1) * 30);
                        }

                        if (i == 0)
                        {
                            myWords[i] += " DAYS";
                        }
                    }
                    else
                    {
                        myWords[i] = string.Format("{0} DAYS+", i * DAYSINAMONTH + 1);
                    }
                    myAboveWords[i] = string.Format("{0} DAYS+", i * DAYSINAMONTH + 1);
                }
            }
            #endregion
            else if (awFormat == AgingWordFormat.BetweenDaysWithCurrent)
            #region AgingWordFormat.BetweenDaysWithCurrent
            {
                // This format is BetweenDays shifted by one bucket, because index 0 is CURRENT.
                // Example with totalMonths=4: the plain captions are CURRENT, "1-30 DAYS", "31-60"
                // and "61 DAYS+". The above captions are CURRENT & OVER, "1 DAYS+", "31 DAYS+" and
                // "61 DAYS+".
                for (int i = 0; i < totalMonths; i++)
                {
                    if (i == 0)
                    {
                        myWords[i] = "CURRENT";
                        myAboveWords[i] = "CURRENT & OVER";
                    }
                    else
                    {
                        if (i < totalMonths - 1)
                        {
                            myWords[i] = string.Format("{0}-{1}", (i - 1) * 30 + 1, i * 30);

                            if (i == 1)
                            {
                                myWords[i] += " DAYS";
                            }
                        }
                        else
                        {
                            myWords[i] = string.Format("{0} DAYS+", (i - 1) * 30 + 1);
                        }
                        myAboveWords[i] = string.Format("{0} DAYS+", (i - 1) * 30 + 1);
                    }
                }
            }
            #endregion
            else
            #region AgingWordFormat.MonthYear and AgingWordFormat.MonthName
            {
                // Moving to the first of the month keeps AddMonths(-1) from clamping the day.
                // Without it, a 31st would drift to the 28th or 29th after February, although the
                // month would still be right. The month names come from the current culture.
                startDate = new DateTime(startDate.Year, startDate.Month, 1);
                for (int i = 0; i < totalMonths; i++)
                {
                    if (awFormat == AgingWordFormat.MonthYear)
                    {
                        myWords[i] = startDate.ToString("MMM yyyy");

                        myAboveWords[i] = myWords[i] + "+";

                        if (i == totalMonths - 1)
                        {
                            myWords[i] += "+";
                        }
                    }
                    else
                    {
                        myWords[i] = startDate.ToString("MMM");

                        myAboveWords[i] = myWords[i] + " & OVER";

                        if (i == totalMonths - 1)
                        {
                            myWords[i] += " & OVER";
                        }
                    }

                    // Each bucket steps one month back, so index 0 is the start month. For
                    // example, a March start in MonthYear format with three buckets gives "Mar
                    // yyyy", "Feb yyyy" and then "Jan yyyy+".
                    startDate = startDate.AddMonths(-1);
                }
            }
            #endregion
        }

    }

    #region Exceptions
    /// <summary>
    /// Raised by both AgingWord constructors when totalMonths is zero or less. The message comes
    /// from Localizer, and the protected constructor supports deserialization.
    /// </summary>
    [global::System.Serializable]
    public class InvalidTotalMonthException : StandardApplicationException
    {
        public InvalidTotalMonthException() : base(Localizer.GetString(ARAPStringId2.TotalMonthsGreaterOrEqualOne)) { }
        protected InvalidTotalMonthException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

    }

    /// <summary>
    /// Raised by GetWord and GetAboveWord for an index outside 0..totalMonths-1.
    /// </summary>
    [global::System.Serializable]
    public class InvalidIndexException : StandardApplicationException
    {
        public InvalidIndexException() : base(Localizer.GetString(ARAPStringId2.InvalidIndex)) { }
        protected InvalidIndexException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

    }
    #endregion
}
