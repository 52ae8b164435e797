/*
 * Turns a three-way choice about one flag column into a SQL condition, a localized sentence and a
 * summary struct. Type picks the state: None yields no condition, while True and False compare the
 * column with the literal 'T' or 'F'. Both public BuildSQL overloads route to one private builder
 * and add no parameters, because the compared values are fixed literals.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.SearchFilter
{
    [Serializable]
    public class BooleanSearch : SearchElement
    {
        public BooleanSearchType Type;
        public bool SearchBoolean;

        public BooleanSearch(string prefix, string fieldName, string caption)
            : base(prefix, fieldName, caption)
        {
            // The constructor calls Reset, so a new element starts as None, which produces no
            // condition.
            Reset();
        }

        public override void Reset()
        {
            SearchBoolean = true;
            Type = BooleanSearchType.None;
        }

        public override string BuildSQL(List<SqlParameter> parameters)
        {
            return BuildSQL();
        }

        public override string BuildSQL(IDbCommand cmd)
        {
            return BuildSQL();
        }

        /// <summary>
        /// The column is qualified with the prefix when one is set. For example, prefix "u" and
        /// field "Active" give "(u.Active = 'T')". A Type other than None, True or False leaves the
        /// result empty.
        /// </summary>
        private string BuildSQL()
        {
            if (Type == BooleanSearchType.None)
                return "";
            string result = "";
            String fieldName;
            if (myPrefix != "")
                fieldName = myPrefix + "." + myFieldName;
            else
                fieldName = myFieldName;

            if (Type == BooleanSearchType.True)
                result = string.Format("({0} = 'T')", fieldName);
            else if (Type == BooleanSearchType.False)
                result = string.Format("({0} = 'F')", fieldName);
            return result;
        }

        public override string BuildReadableText()
        {
            if (Type == BooleanSearchType.None)
                return Localizer.GetString(BooleanSearchType.None, myCaption);
            if (Type == BooleanSearchType.True)
                return Localizer.GetString(BooleanSearchType.True, myCaption);
            if (Type == BooleanSearchType.False)
                return Localizer.GetString(BooleanSearchType.False, myCaption);
            return "";
        }

        public override SearchCriteriaStruct GetSearchCriteriaStruct()
        {
            SearchCriteriaStruct outVal = base.GetSearchCriteriaStruct();

            outVal.SearchElementType = "BooleanSearch";
            // The Action text is a fixed English label and is not localized the way
            // BuildReadableText is.
            if (Type == BooleanSearchType.None)
                outVal.Action = "No filter";
            else if (Type == BooleanSearchType.True)
                outVal.Action = "True";
            else if (Type == BooleanSearchType.False)
                outVal.Action = "False";

            return outVal;
        }
    }
}
