/*
 * Turns a date-of-birth condition into a readable caption and a SQL Server WHERE fragment. Type
 * chooses whether From and To are compared with the day, the month, the day and month, the full
 * date or the age in years. The bounds are stored untyped and are only bound as command parameters
 * inside BuildSQL, so callers set Type, From and To first and then call BuildSQL on the command
 * that will run the returned text.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    [Serializable()]
    public class DOBFilter : SearchElement 
    {
        /// <summary>
        /// Bound compared with whatever the mode extracts from the column, for example DAY(field)
        /// for ByDay; a null is sent to the database as DBNull.
        /// </summary>
        object myFrom = null;
        object myTo = null;
        DOBFilterType myFilterType = DOBFilterType.None;

        public object From
        {
            get { return myFrom; }
            set { myFrom = value; }
        }

        public object To
        {
            get { return myTo; }
            set { myTo = value; }
        }

        public DOBFilterType Type
        {
            get { return myFilterType; }
            set { myFilterType = value; }
        }

        public DOBFilter(string prefix, string fieldName, string caption) : base(prefix, fieldName, caption)
        {
            this.myPrefix = prefix;
            this.myFieldName = fieldName;
            this.myCaption = caption;

            myFilterType = DOBFilterType.None;
        }

        public override string BuildReadableText()
        {
            return BuildReadableText(false);
        }

        public override string BuildReadableText(bool showNoFilter)
        {
            string s = "";
            // The placeholders are caption, mode name, From and To; for ByDayMonth the bounds
            // print as dd/MM, or as empty when they are not DateTime values.
            string returnText = "{0} {1}: From {2} To {3}";

            // None yields an empty string, and so does any value not handled by the chain below.
            if (this.myFilterType == DOBFilterType.None)
                s = "";
            else if (this.myFilterType == DOBFilterType.ByDay)
                s =  string.Format(returnText, myCaption, "Day", myFrom, myTo);
            else if (this.myFilterType == DOBFilterType.ByMonth)
                s = string.Format(returnText, myCaption, "Month", myFrom, myTo);
            else if (this.myFilterType == DOBFilterType.ByDayMonth)
                s = string.Format(returnText, myCaption, "Day-Month", myFrom is DateTime ? ((DateTime)myFrom).ToString("dd/MM") : "", myTo is DateTime ? ((DateTime)myTo).ToString("dd/MM") : "");
            else if (this.myFilterType == DOBFilterType.ByDate)
                s = string.Format(returnText, myCaption, "Date", myFrom, myTo);
            else if (this.myFilterType == DOBFilterType.ByAge)
                s = string.Format(returnText, myCaption, "Age", myFrom, myTo);

            return s;
      
        }
        
        public override string BuildSQL(IDbCommand cmd)
        {
            // With both bounds null, no clause and no parameters are produced, whatever Type is
            // set to.
            if (myFrom == null && myTo == null)
                return "";

            string fieldName = "";

            if (myPrefix != "")
                fieldName = myPrefix + "." + myFieldName;
            else
                fieldName = myFieldName;

            string s= "";

            // Parameters are added only for a real mode. A single null bound becomes DBNull, and
            // under standard SQL null comparison that side is never true, so the clause then
            // matches no rows.
            if (this.myFilterType != DOBFilterType.None)
            {             
                 IDbDataParameter param = cmd.CreateParameter();
                 param.ParameterName = "@From";
                 param.Value = myFrom ?? DBNull.Value;
                 cmd.Parameters.Add(param);

                 param = cmd.CreateParameter();
                 param.ParameterName = "@To";
                 param.Value = myTo ?? DBNull.Value;
                 cmd.Parameters.Add(param);
            }

            switch (this.myFilterType)
            {
                case DOBFilterType.None:
                    return "";
                case DOBFilterType.ByDay:
                    s = string.Format("DAY({0}) >= @From AND DAY({0}) <= @To", fieldName);
                    break;
                case DOBFilterType.ByMonth:
                    s = string.Format("MONTH({0}) >= @From AND MONTH({0}) <= @To", fieldName);
                    break;
                case DOBFilterType.ByDayMonth:
                    // CONVERT style 12 renders yymmdd and SUBSTRING from 3 for 4 keeps mmdd, so
                    // the year is ignored: 1985-03-07 gives "850307", then "0307", which lies
                    // between bounds of 1 March and 31 March ("0301" and "0331").
                    s = string.Format("(SUBSTRING(CONVERT(VARCHAR(10), {0}, 12), 3, 4) >= SUBSTRING(CONVERT(VARCHAR(10), @From, 12), 3, 4) AND SUBSTRING(CONVERT(VARCHAR(10), {0}, 12), 3, 4) <= SUBSTRING(CONVERT(VARCHAR(10), @To, 12), 3, 4))", fieldName);
                    break;
                case DOBFilterType.ByDate:
                    s = string.Format("{0} >= @From AND {0} <= @To", fieldName);
                    break;
                case DOBFilterType.ByAge:
                    // 8766 is 365.25 days times 24 hours, and the integer division truncates, so a
                    // person born 20 years and 100 days ago gets (7405 × 24) / 8766 = 20.27, which
                    // truncates to age 20.
                    s = string.Format("((DATEDIFF(hour, {0}, GETDATE())/8766) >= @From AND (DATEDIFF(hour, {0}, GETDATE())/8766) <= @To)", fieldName);
                    break;
                default:
                    break;
            }

            return s;
        }

    }
}
