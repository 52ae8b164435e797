/*
 * Base for the parts of a search filter. Each element holds a prefix, a field name and a caption,
 * and exposes hooks for building SQL, building readable text, resetting, and describing itself as
 * a SearchCriteriaStruct. The base hooks return empty strings or do nothing, so a subclass
 * supplies real behaviour by overriding them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace CYDETOR.TelroNex.SearchFilter
{
    [Serializable]
    public class SearchElement
    {
        protected string myPrefix;
        /// <summary>
        /// No property exposes this value; it can be reached only from this class and its
        /// subclasses.
        /// </summary>
        protected string myFieldName;
        protected string myCaption;

        public SearchElement(string prefix, string fieldName, string caption) {
            myPrefix = prefix;
            myFieldName = fieldName;
            myCaption = caption;
        }

        public string Prefix
        {
            get { return myPrefix; }
            set { myPrefix = value; }
        }

        public virtual string BuildSQL(List<SqlParameter> parameters) {
            return "";
        }

        public virtual string BuildSQL(IDbCommand cmd) {
            return "";
        }

        public virtual string BuildReadableText(bool showNoFilter) {
            return "";
        }

        public virtual string BuildReadableText() {
            return "";
        }

        public virtual void Reset() { 
        }

        public string Caption
        {
            get { return myCaption; }
        }

        /// <summary>
        /// Fills in only Caption. Subclasses call this and then set their own fields, as
        /// SearchDecorator does with SearchElementType.
        /// </summary>
        public virtual SearchCriteriaStruct GetSearchCriteriaStruct() {
            SearchCriteriaStruct result = new SearchCriteriaStruct();
            result.Caption = myCaption;
            return result;
        }
    }

    [Serializable]
    public class SearchDecorator : SearchElement
    {
        public SearchDecorator(string prefix, string fieldName, string caption)
            : base(prefix, fieldName, caption)
        {
        }

        public override SearchCriteriaStruct GetSearchCriteriaStruct()
        {
            SearchCriteriaStruct result = base.GetSearchCriteriaStruct();
            result.SearchElementType = "SearchDecorator";
            return result;
        }
    }
}
