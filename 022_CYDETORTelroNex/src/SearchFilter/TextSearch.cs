/*
 * Builds a filter on one text column, with pattern, exact-match, blank, ordering and range
 * operators chosen by Type. From is the main operand and To is the upper end for Between; both
 * become named parameters, never literal SQL text. The two BuildSQL overloads produce identical
 * conditions: one adds SqlParameter objects to a list for SqlClient, the other adds provider
 * parameters to an IDbCommand. The caller must run the returned SQL with whichever received them.
 * BuildReadableText and GetSearchCriteriaStruct describe the same selection as a localized
 * sentence and as a summary struct with an English operator label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.SearchFilter
{
    [Serializable]
    public class TextSearch : SearchElement
    {
        /// <summary>
        /// Type defaults to None after Reset and is the only switch the builders read.
        /// </summary>
        public TextSearchType Type;
        public String SearchText;
        /// <summary>
        /// From is the operand for every active type except the blank tests. To is used only by
        /// Between.
        /// </summary>
        public String From;
        public String To;


        public TextSearch(string prefix, string fieldName, string caption)
            : base(prefix, fieldName, caption)
        {
            // Reset leaves a new element inactive, with empty operands.
            Reset();
        }

        public override void Reset()
        {
            SearchText = "";
            From = "";
            To = "";
            Type = TextSearchType.None;
        }

        public override string BuildSQL(List<SqlParameter> parameters)
        {
            // None returns an empty string and adds no parameter.
            if (Type == TextSearchType.None)
                return "";

            string result = "";
            string fieldName;
            if (myPrefix != "")
                fieldName = myPrefix + "." + myFieldName;
            else
                fieldName = myFieldName;

            // The name concatenates prefix and field with no dot. For example, prefix "c" and
            // field "City" give "@FromcCity", so each element in one query needs a distinct prefix
            // and field pair.
            string fromName = "@From" + myPrefix + myFieldName;
            // The parameter is added for every active type, so the blank tests also bind an unused
            // @From.
            parameters.Add(new SqlParameter(fromName, From));

            // Wildcards are joined to the parameter inside SQL, so From is bound as a value, but
            // any % or _ within it still acts as a LIKE wildcard. For example, Contains with From
            // "ab" matches any value that holds "ab".
            if (Type == TextSearchType.BeginsWith)
                result = string.Format("({0} LIKE {1} + '%')", fieldName, fromName);
            else if (Type == TextSearchType.DoesNotBeginWith)
                result = string.Format("({0} NOT LIKE {1} + '%')", fieldName, fromName);
            else if (Type == TextSearchType.EndsWith)
                result = string.Format("({0} LIKE '%' + {1})", fieldName, fromName);
            else if (Type == TextSearchType.DoesNotEndWith)
                result = string.Format("({0} NOT LIKE '%' + {1})", fieldName, fromName);
            else if (Type == TextSearchType.Contains)
                result = string.Format("({0} LIKE '%' + {1} + '%')", fieldName, fromName);
            else if (Type == TextSearchType.DoesNotContain)
                result = string.Format("({0} NOT LIKE '%' + {1} + '%')", fieldName, fromName);
            else if (Type == TextSearchType.IsExactly)
                result = string.Format("({0} = {1})", fieldName, fromName);
            else if (Type == TextSearchType.IsBlank)
                result = string.Format("(({0} IS NULL) OR ({0} = ''))", fieldName);
            else if (Type == TextSearchType.IsNotBlank)
                result = string.Format("(({0} IS NOT NULL) AND ({0} <> ''))", fieldName);
            else if (Type == TextSearchType.LessThanAndEqual)
                result = string.Format("({0} <= {1})", fieldName, fromName);
            else if (Type == TextSearchType.GreaterThanAndEqual)
                result = string.Format("({0} >= {1})", fieldName, fromName);
            else if (Type == TextSearchType.Between)
            {
                // The comparisons <=, >= and BETWEEN follow the column's collation, so ordering is
                // by characters rather than by number: "10" sorts before "9".
                string toName = "@To" + myPrefix + myFieldName;
                // Example: From "A" and To "M" give (c.City BETWEEN @FromcCity AND @TocCity). This
                // matches values from "A" up to and including "M" itself, but not "Mb", which
                // sorts after "M".
                result = string.Format("({0} BETWEEN {1} AND {2})", fieldName, fromName, toName);
                parameters.Add(new SqlParameter(toName, To));
            }
            // A Type matched by no branch leaves the result empty, even though @From was already
            // added.
            return result;
        }

        public override string BuildSQL(IDbCommand cmd)
        {
            if (Type == TextSearchType.None)
                return "";

            string result = "";
            string fieldName;
            if (myPrefix != "")
                fieldName = myPrefix + "." + myFieldName;
            else
                fieldName = myFieldName;

            string fromName = "@From" + myPrefix + myFieldName;
            // The parameter is created through the command so it fits the command's provider. Its
            // type is inferred from the string value.
            IDbDataParameter fromParam = cmd.CreateParameter();
            fromParam.Value = this.From;
            fromParam.ParameterName = fromName;
            cmd.Parameters.Add(fromParam);

            // This is the same operator chain as the list overload. Edits must be made in both so
            // the two paths filter alike.
            if (Type == TextSearchType.BeginsWith)
                result = string.Format("({0} LIKE {1} + '%')", fieldName, fromName);
            else if (Type == TextSearchType.DoesNotBeginWith)
                result = string.Format("({0} NOT LIKE {1} + '%')", fieldName, fromName);
            else if (Type == TextSearchType.EndsWith)
                result = string.Format("({0} LIKE '%' + {1})", fieldName, fromName);
            else if (Type == TextSearchType.DoesNotEndWith)
                result = string.Format("({0} NOT LIKE '%' + {1})", fieldName, fromName);
            else if (Type == TextSearchType.Contains)
                result = string.Format("({0} LIKE '%' + {1} + '%')", fieldName, fromName);
            else if (Type == TextSearchType.DoesNotContain)
                result = string.Format("({0} NOT LIKE '%' + {1} + '%')", fieldName, fromName);
            else if (Type == TextSearchType.IsExactly)
                result = string.Format("({0} = {1})", fieldName, fromName);
            else if (Type == TextSearchType.IsBlank)
                result = string.Format("(({0} IS NULL) OR ({0} = ''))", fieldName);
            else if (Type == TextSearchType.IsNotBlank)
                result = string.Format("(({0} IS NOT NULL) AND ({0} <> ''))", fieldName);
            else if (Type == TextSearchType.LessThanAndEqual)
                result = string.Format("({0} <= {1})", fieldName, fromName);
            else if (Type == TextSearchType.GreaterThanAndEqual)
                result = string.Format("({0} >= {1})", fieldName, fromName);
            else if (Type == TextSearchType.Between)
            {
                string toName = "@To" + myPrefix + myFieldName;
                result = string.Format("({0} BETWEEN {1} AND {2})", fieldName, fromName, toName);
                // fromParam is reassigned to a new parameter for @To. The @From object already
                // sits in cmd.Parameters.
                fromParam = cmd.CreateParameter();
                fromParam.Value = this.To;
                fromParam.ParameterName = toName;
                cmd.Parameters.Add(fromParam);
            }
            return result;

        }

        public override string BuildReadableText()
        {
            // Types with an operand pass From after the caption, and Between also passes To. None
            // and the blank tests pass only the caption.
            if (Type == TextSearchType.None)
                return Localizer.GetString(TextSearchType.None, myCaption);
            else if (Type == TextSearchType.BeginsWith)
                return Localizer.GetString(TextSearchType.BeginsWith, myCaption, From);
            else if (Type == TextSearchType.DoesNotBeginWith)
                return Localizer.GetString(TextSearchType.DoesNotBeginWith, myCaption, From);
            else if (Type == TextSearchType.EndsWith)
                return Localizer.GetString(TextSearchType.EndsWith, myCaption, From);
            else if (Type == TextSearchType.DoesNotEndWith)
                return Localizer.GetString(TextSearchType.DoesNotEndWith, myCaption, From);
            else if (Type == TextSearchType.Contains)
                return Localizer.GetString(TextSearchType.Contains, myCaption, From);
            else if (Type == TextSearchType.DoesNotContain)
                return Localizer.GetString(TextSearchType.DoesNotContain, myCaption, From);
            else if (Type == TextSearchType.IsExactly)
                return Localizer.GetString(TextSearchType.IsExactly, myCaption, From);
            else if (Type == TextSearchType.IsBlank)
                return Localizer.GetString(TextSearchType.IsBlank, myCaption);
            else if (Type == TextSearchType.IsNotBlank)
                return Localizer.GetString(TextSearchType.IsNotBlank, myCaption);
            else if (Type == TextSearchType.LessThanAndEqual)
                return Localizer.GetString(TextSearchType.LessThanAndEqual, myCaption, From);
            else if (Type == TextSearchType.GreaterThanAndEqual)
                return Localizer.GetString(TextSearchType.GreaterThanAndEqual, myCaption, From);
            else if (Type == TextSearchType.Between)
                return Localizer.GetString(TextSearchType.Between, myCaption, From, To);
            // Reached only for a Type outside the listed values.
            return "";
        }

        public override SearchCriteriaStruct GetSearchCriteriaStruct()
        {
            // Builds on the base struct, then adds this element's type name and operator label.
            SearchCriteriaStruct outVal = base.GetSearchCriteriaStruct();
            outVal.SearchElementType = "TextSearch";

            // The labels are fixed English text. From is copied for every operand type and To only
            // for Between, so None and the blank tests leave both as the base struct had them.
            if (Type == TextSearchType.None)
                outVal.Action = "No filter";
            else if (Type == TextSearchType.BeginsWith)
            {
                outVal.Action = "Begins with";
                outVal.From = From;
            }
            else if (Type == TextSearchType.DoesNotBeginWith)
            {
                outVal.Action = "Does not begin with";
                outVal.From = From;
            }
            else if (Type == TextSearchType.EndsWith)
            {
                outVal.Action = "Ends with";
                outVal.From = From;
            }
            else if (Type == TextSearchType.DoesNotEndWith)
            {
                outVal.Action = "Does not end with";
                outVal.From = From;
            }
            else if (Type == TextSearchType.Contains)
            {
                outVal.Action = "Contains";
                outVal.From = From;
            }
            else if (Type == TextSearchType.DoesNotContain)
            {
                outVal.Action = "Does not contain";
                outVal.From = From;
            }
            else if (Type == TextSearchType.IsExactly)
            {
                outVal.Action = "Is exactly";
                outVal.From = From;
            }
            else if (Type == TextSearchType.IsBlank)
                outVal.Action = "Is blank";
            else if (Type == TextSearchType.IsNotBlank)
                outVal.Action = "Is not blank";
            else if (Type == TextSearchType.LessThanAndEqual)
            {
                outVal.Action = "Less than and equal to";
                outVal.From = From;
            }
            else if (Type == TextSearchType.GreaterThanAndEqual)
            {
                outVal.Action = "Greater than and equal to";
                outVal.From = From;
            }
            else if (Type == TextSearchType.Between)
            {
                outVal.Action = "Between";
                outVal.From = From;
                outVal.To = To;
            }

            return outVal;
        }
    }
}
