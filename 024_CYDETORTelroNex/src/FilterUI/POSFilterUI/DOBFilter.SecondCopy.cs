/*
 * Turns a date-of-birth range into a readable summary and a SQL WHERE fragment with bound
 * parameters. Type chooses how From and To are read: as day numbers, month numbers, day-month
 * pairs, full dates or ages in years. BuildSQL adds @From and @To to the command it is given
 * before it returns text that refers to them, so the fragment only works with that same command.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    [Serializable]
    public class DOBFilter : SearchElement
    {
        private object myFrom;
        public object From
        {
            get { return myFrom; }
            set { myFrom = value; }
        }
        private object myTo;
        public object To
        {
            get { return myTo; }
            set { myTo = value; }
        }
        /// <summary>
        /// Starts as None, so neither method produces text until a mode is chosen.
        /// </summary>
        private DOBFilterType myFilterType;
        public DOBFilterType Type
        {
            get { return myFilterType; }
            set { myFilterType = value; }
        }

        public DOBFilter(string prefix, string fieldName, string caption)
            : base(prefix, fieldName, caption)
        {
            this.myPrefix = prefix;
            this.myFieldName = fieldName;
            this.myCaption = caption;
            this.myFilterType = DOBFilterType.None;
        }

        public override string BuildReadableText()
        {
            return BuildReadableText(false);
        }

        /// <summary>
        /// Every mode fills the same "caption mode: From x To y" pattern. Only day-month reformats
        /// its values: it shows dd/MM for a DateTime and nothing for any other value.
        /// </summary>
        public override string BuildReadableText(bool showNoFilter)
        {
            string result = "";
            string format = "{0} {1}: From {2} To {3}";
            if (myFilterType == DOBFilterType.None)
                result = "";
            else if (myFilterType == DOBFilterType.ByDay)
                result = string.Format(format, myCaption, "Day", myFrom, myTo);
            else if (myFilterType == DOBFilterType.ByMonth)
                result = string.Format(format, myCaption, "Month", myFrom, myTo);
            else if (myFilterType == DOBFilterType.ByDayMonth)
                result = string.Format(format, myCaption, "Day-Month", (myFrom is DateTime) ? ((DateTime)myFrom).ToString("dd/MM") : "", (myTo is DateTime) ? ((DateTime)myTo).ToString("dd/MM") : "");
            else if (myFilterType == DOBFilterType.ByDate)
                result = string.Format(format, myCaption, "Date", myFrom, myTo);
            else if (myFilterType == DOBFilterType.ByAge)
                result = string.Format(format, myCaption, "Age", myFrom, myTo);
            return result;
        }

        public override string BuildSQL(IDbCommand cmd)
        {
            // When both bounds are null, no parameters are added and no condition is returned.
            if (myFrom == null && myTo == null) return "";

            string s = "";
            if (myPrefix != "")
                s = myPrefix + "." + myFieldName;
            else
                s = myFieldName;

            #region Add Parameter

            string result = "";
            if (myFilterType != DOBFilterType.None)
            {
                // If only one bound is null, that bound is still sent, as DBNull.
                IDbDataParameter p = cmd.CreateParameter();
                p.ParameterName = "@From";
                p.Value = myFrom ?? DBNull.Value;
                cmd.Parameters.Add(p);

                p = cmd.CreateParameter();
                p.ParameterName = "@To";
                p.Value = myTo ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }

            #endregion Add Parameter

            switch (myFilterType)
            {
                case DOBFilterType.None:
                    return "";
                case DOBFilterType.ByDay:
                    // Both bounds are inclusive, and they are compared with the day of the month
                    // taken from the column.
                    result = string.Format("DAY({0}) >= @From AND DAY({0}) <= @To", s);
                    break;
                case DOBFilterType.ByMonth:
                    result = string.Format("MONTH({0}) >= @From AND MONTH({0}) <= @To", s);
                    break;
                case DOBFilterType.ByDayMonth:
                    // CONVERT style 12 renders a date as yymmdd, and characters 3 to 6 keep mmdd,
                    // so 1990-03-15 becomes "0315". String comparison then orders by month and
                    // then day, whatever the year.
                    result = string.Format("(SUBSTRING(CONVERT(VARCHAR(10), {0}, 12), 3, 4) >= SUBSTRING(CONVERT(VARCHAR(10), @From, 12), 3, 4) AND SUBSTRING(CONVERT(VARCHAR(10), {0}, 12), 3, 4) <= SUBSTRING(CONVERT(VARCHAR(10), @To, 12), 3, 4))", s);
                    break;
                case DOBFilterType.ByDate:
                    result = string.Format("{0} >= @From AND {0} <= @To", s);
                    break;
                case DOBFilterType.ByAge:
                    // Whole hours since birth are integer-divided by 8766, which truncates the
                    // age. From and To act as inclusive bounds on that age.
                    result = string.Format("((DATEDIFF(hour, {0}, GETDATE())/8766) >= @From AND (DATEDIFF(hour, {0}, GETDATE())/8766) <= @To)", s);
                    break;
            }

            return result;
        }
    }
}
