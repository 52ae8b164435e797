/*
 * Builds a text-pattern filter for one long-text column. Type chooses a LIKE or NOT LIKE pattern
 * on the From value, or a blank test, and the element renders that choice as SQL, as a localized
 * sentence and as a summary struct. The two BuildSQL overloads emit identical SQL and differ only
 * in where the @From parameter goes: a SqlParameter list for SqlClient callers, or the parameter
 * collection of any IDbCommand. The returned condition names that parameter, so it must run with
 * the same list or command that received it. Reset restores None, in which no SQL and no parameter
 * are produced.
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
    public class MemoSearch : SearchElement
    {
        public MemoSearchType Type;
        public string SearchText;
        /// <summary>
        /// From is the operand for every pattern type. The blank tests ignore it.
        /// </summary>
        public string From;

        public MemoSearch(string prefix, string fieldName, string caption)
            : base(prefix, fieldName, caption)
        {
            Reset();
        }

        public override void Reset()
        {
            SearchText = "";
            From = "";
            Type = MemoSearchType.None;
        }

        public override string BuildSQL(List<SqlParameter> parameters)
        {
            // None returns before any parameter is added, so the list grows only for active
            // filters.
            if (Type == MemoSearchType.None)
                return "";

            string result = "";
            string fieldName;
            if (myPrefix != "")
                fieldName = myPrefix + "." + myFieldName;
            else
                fieldName = myFieldName;

            // The name joins prefix and field without a separator. For example, prefix "n" and
            // field "Memo" give "@FromnMemo". Every element used in one query therefore needs a
            // distinct prefix and field pair.
            string fromName = "@From" + myPrefix + myFieldName;
            // The parameter is added for every type except None, including IsBlank and IsNotBlank,
            // whose SQL never references it.
            parameters.Add(new SqlParameter(fromName, From));

            // The wildcards are concatenated in SQL around the parameter, so From stays a bound
            // value, but any % or _ inside it still acts as a LIKE wildcard. The blank tests cast
            // the column to NVARCHAR(10) before comparing it with ''. Ten characters are enough to
            // tell empty from non-empty, and NULL is tested separately because comparing NULL with
            // '' is never true.
            if (Type == MemoSearchType.BeginsWith)
                result = string.Format("({0} LIKE {1} + '%')", fieldName, fromName);
            else if (Type == MemoSearchType.DoesNotBeginWith)
                result = string.Format("({0} NOT LIKE {1} + '%')", fieldName, fromName);
            else if (Type == MemoSearchType.EndsWith)
                result = string.Format("({0} LIKE '%' + {1})", fieldName, fromName);
            else if (Type == MemoSearchType.DoesNotEndWith)
                result = string.Format("({0} NOT LIKE '%' + {1})", fieldName, fromName);
            else if (Type == MemoSearchType.Contains)
                result = string.Format("({0} LIKE '%' + {1} + '%')", fieldName, fromName);
            else if (Type == MemoSearchType.DoesNotContain)
                result = string.Format("({0} NOT LIKE '%' + {1} + '%')", fieldName, fromName);
            else if (Type == MemoSearchType.IsBlank)
                result = string.Format("(({0} IS NULL) OR (CAST({0} AS NVARCHAR(10)) = ''))", fieldName);
            else if (Type == MemoSearchType.IsNotBlank)
                result = string.Format("(({0} IS NOT NULL) AND (CAST({0} AS NVARCHAR(10)) <> ''))", fieldName);

            return result;
        }

        public override string BuildSQL(IDbCommand cmd)
        {
            if (Type == MemoSearchType.None)
                return "";

            string result = "";
            string fieldName;
            if (myPrefix != "")
                fieldName = myPrefix + "." + myFieldName;
            else
                fieldName = myFieldName;

            string fromName = "@From" + myPrefix + myFieldName;
            // The parameter is created by the command, so it belongs to that command's provider.
            // No DbType is set, so the type is inferred from the string value.
            IDbDataParameter fromParam = cmd.CreateParameter();
            fromParam.Value = this.From;
            fromParam.ParameterName = fromName;
            cmd.Parameters.Add(fromParam);

            // This chain mirrors the one in the list overload. A change to one must be copied to
            // the other so both paths filter alike.
            if (Type == MemoSearchType.BeginsWith)
                result = string.Format("({0} LIKE {1} + '%')", fieldName, fromName);
            else if (Type == MemoSearchType.DoesNotBeginWith)
                result = string.Format("({0} NOT LIKE {1} + '%')", fieldName, fromName);
            else if (Type == MemoSearchType.EndsWith)
                result = string.Format("({0} LIKE '%' + {1})", fieldName, fromName);
            else if (Type == MemoSearchType.DoesNotEndWith)
                result = string.Format("({0} NOT LIKE '%' + {1})", fieldName, fromName);
            else if (Type == MemoSearchType.Contains)
                result = string.Format("({0} LIKE '%' + {1} + '%')", fieldName, fromName);
            else if (Type == MemoSearchType.DoesNotContain)
                result = string.Format("({0} NOT LIKE '%' + {1} + '%')", fieldName, fromName);
            else if (Type == MemoSearchType.IsBlank)
                result = string.Format("(({0} IS NULL) OR (CAST({0} AS NVARCHAR(10)) = ''))", fieldName);
            else if (Type == MemoSearchType.IsNotBlank)
                result = string.Format("(({0} IS NOT NULL) AND (CAST({0} AS NVARCHAR(10)) <> ''))", fieldName);

            return result;
        }

        public override string BuildReadableText()
        {
            // Pattern types pass From to the localizer after the caption. None and the blank tests
            // pass only the caption.
            if (Type == MemoSearchType.None)
                return Localizer.GetString(MemoSearchType.None, myCaption);
            else if (Type == MemoSearchType.BeginsWith)
                return Localizer.GetString(MemoSearchType.BeginsWith, myCaption, From);
            else if (Type == MemoSearchType.DoesNotBeginWith)
                return Localizer.GetString(MemoSearchType.DoesNotBeginWith, myCaption, From);
            else if (Type == MemoSearchType.EndsWith)
                return Localizer.GetString(MemoSearchType.EndsWith, myCaption, From);
            else if (Type == MemoSearchType.DoesNotEndWith)
                return Localizer.GetString(MemoSearchType.DoesNotEndWith, myCaption, From);
            else if (Type == MemoSearchType.Contains)
                return Localizer.GetString(MemoSearchType.Contains, myCaption, From);
            else if (Type == MemoSearchType.DoesNotContain)
                return Localizer.GetString(MemoSearchType.DoesNotContain, myCaption, From);
            else if (Type == MemoSearchType.IsBlank)
                return Localizer.GetString(MemoSearchType.IsBlank, myCaption);
            else if (Type == MemoSearchType.IsNotBlank)
                return Localizer.GetString(MemoSearchType.IsNotBlank, myCaption);
            // Reached only for a Type outside the listed values.
            return "";
        }

        public override SearchCriteriaStruct GetSearchCriteriaStruct()
        {
            // Starts from the struct filled by the base class, then adds this element's type name
            // and operator label.
            SearchCriteriaStruct outVal = base.GetSearchCriteriaStruct();
            outVal.SearchElementType = "MemoSearch";

            // From is copied only for pattern types. None and the blank tests leave it as the base
            // struct set it.
            if (Type == MemoSearchType.None)
                outVal.Action = "No filter";
            else if (Type == MemoSearchType.BeginsWith)
            {
                outVal.Action = "Begins with";
                outVal.From = From;
            }
            else if (Type == MemoSearchType.DoesNotBeginWith)
            {
                outVal.Action = "Does not begin with";
                outVal.From = From;
            }
            else if (Type == MemoSearchType.EndsWith)
            {
                outVal.Action = "Ends with";
                outVal.From = From;
            }
            else if (Type == MemoSearchType.DoesNotEndWith)
            {
                outVal.Action = "Does not ends with";
                outVal.From = From;
            }
            else if (Type == MemoSearchType.Contains)
            {
                outVal.Action = "Contains";
                outVal.From = From;
            }
            else if (Type == MemoSearchType.DoesNotContain)
            {
                outVal.Action = "Does not contain";
                outVal.From = From;
            }
            else if (Type == MemoSearchType.IsBlank)
                outVal.Action = "Is blank";
            else if (Type == MemoSearchType.IsNotBlank)
                outVal.Action = "Is not blank";

            return outVal;
        }

    }
}
