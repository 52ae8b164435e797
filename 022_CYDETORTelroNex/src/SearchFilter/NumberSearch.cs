/*
 * Builds a numeric comparison filter for one column. Type selects equal, at most, at least or an
 * inclusive range; From is the operand and To is the range's upper end. Each selection becomes a
 * parameterised SQL condition, a localized sentence and a summary struct whose operands are
 * written in invariant culture. The SqlClient overload and the IDbCommand overload generate the
 * same SQL and differ only in where the parameters are added.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Localization;
using System.Globalization;

namespace CYDETOR.TelroNex.SearchFilter
{
    [Serializable]
    public class NumberSearch : SearchElement
    {
        public NumberSearchType Type;
        public decimal SearchNumber;
        public decimal From;
        /// <summary>
        /// To is read only when Type is Between.
        /// </summary>
        public decimal To;

        public NumberSearch(string prefix, string fieldName, string caption)
            : base(prefix, fieldName, caption)
        {
            Reset();
        }

        public override void Reset()
        {
            SearchNumber = 0;
            From = 0;
            To = 0;
            Type = NumberSearchType.None;
        }

        public override string BuildSQL(List<SqlParameter> parameters)
        {
            if (Type == NumberSearchType.None)
                return "";
            string result = "";
            String fieldName;
            if (myPrefix != "")
                fieldName = myPrefix + "." + myFieldName;
            else
                fieldName = myFieldName;

            string fromName = "@From" + myPrefix + myFieldName;
            // The @From parameter carries the decimal value, so SqlClient infers a decimal SQL
            // type and no number is formatted into the SQL text. For example, prefix "o" and field
            // "Total" name it "@FromoTotal".
            parameters.Add(new SqlParameter(fromName, From));

            if (Type == NumberSearchType.Equal)
                result = string.Format("({0} = {1})", fieldName, fromName);
            else if (Type == NumberSearchType.LessThanAndEqual)
                result = string.Format("({0} <= {1})", fieldName, fromName);
            else if (Type == NumberSearchType.GreaterThanAndEqual)
                result = string.Format("({0} >= {1})", fieldName, fromName);
            else if (Type == NumberSearchType.Between)
            {
                // Only Between adds a second parameter, named @To plus prefix and field. BETWEEN
                // includes both ends, so From 10 and To 20 match 10, 15 and 20, while a From above
                // To matches no row.
                string toName = "@To" + myPrefix + myFieldName;
                result = string.Format("({0} BETWEEN {1} AND {2})", fieldName, fromName, toName);
                parameters.Add(new SqlParameter(toName, To));
            }
            return result;
        }

        public override string BuildSQL(IDbCommand cmd)
        {
            // None returns before touching cmd, so an inactive filter adds no parameter to the
            // command.
            if (Type == NumberSearchType.None)
                return "";
            string result = "";
            String fieldName;
            if (myPrefix != "")
                fieldName = myPrefix + "." + myFieldName;
            else
                fieldName = myFieldName;

            string fromName = "@From" + myPrefix + myFieldName;
            IDbDataParameter fromParam = cmd.CreateParameter();
            fromParam.Value = this.From;
            fromParam.ParameterName = fromName;
            cmd.Parameters.Add(fromParam);

            // These operators must stay in step with the list overload so both paths filter alike.
            if (Type == NumberSearchType.Equal)
                result = string.Format("({0} = {1})", fieldName, fromName);
            else if (Type == NumberSearchType.LessThanAndEqual)
                result = string.Format("({0} <= {1})", fieldName, fromName);
            else if (Type == NumberSearchType.GreaterThanAndEqual)
                result = string.Format("({0} >= {1})", fieldName, fromName);
            else if (Type == NumberSearchType.Between)
            {
                string toName = "@To" + myPrefix + myFieldName;
                result = string.Format("({0} BETWEEN {1} AND {2})", fieldName, fromName, toName);
                // The fromParam variable is reused for a new @To parameter. The @From parameter
                // already added to the command is not affected.
                fromParam = cmd.CreateParameter();
                fromParam.Value = this.To;
                fromParam.ParameterName = toName;
                cmd.Parameters.Add(fromParam);
            }
            return result;
        }

        public override string BuildReadableText()
        {
            // Between passes both From and To to the localizer, and the other active types pass
            // only From.
            if (Type == NumberSearchType.None)
                return Localizer.GetString(NumberSearchType.None, myCaption);
            else if (Type == NumberSearchType.Equal)
                return Localizer.GetString(NumberSearchType.Equal, myCaption, From);
            else if (Type == NumberSearchType.LessThanAndEqual)
                return Localizer.GetString(NumberSearchType.LessThanAndEqual, myCaption, From);
            else if (Type == NumberSearchType.GreaterThanAndEqual)
                return Localizer.GetString(NumberSearchType.GreaterThanAndEqual, myCaption, From);
            else if (Type == NumberSearchType.Between)
                return Localizer.GetString(NumberSearchType.Between, myCaption, From, To);
            return "";
        }

        public override SearchCriteriaStruct GetSearchCriteriaStruct()
        {
            SearchCriteriaStruct outVal = base.GetSearchCriteriaStruct();
            outVal.SearchElementType = "NumberSearch";

            // From and To are set only for the types that use them. None leaves both as the base
            // struct set them.
            if (Type == NumberSearchType.None)
                outVal.Action = "No filter";
            else if (Type == NumberSearchType.Equal)
            {
                outVal.Action = "=";
                // Invariant culture keeps the decimal point fixed. For example, 1234.5 is written
                // as "1234.5" whatever the current culture.
                outVal.From = From.ToString(CultureInfo.InvariantCulture);
            }
            else if (Type == NumberSearchType.LessThanAndEqual)
            {
                outVal.Action = "<=";
                outVal.From = From.ToString(CultureInfo.InvariantCulture);
            }
            else if (Type == NumberSearchType.GreaterThanAndEqual)
            {
                outVal.Action = ">=";
                outVal.From = From.ToString(CultureInfo.InvariantCulture);
            }
            else if (Type == NumberSearchType.Between)
            {
                outVal.Action = "Between";
                outVal.From = From.ToString(CultureInfo.InvariantCulture);
                outVal.To = To.ToString(CultureInfo.InvariantCulture);
            }

            return outVal;
        }
    }
}
