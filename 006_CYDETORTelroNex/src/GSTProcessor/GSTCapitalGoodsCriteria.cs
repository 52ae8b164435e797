/*
 * Defines two search-criteria sets for capital goods records. GSTCapitalGoodsCriteria registers
 * three SimpleSearch entries in its constructor and keeps references to them, so its write-only
 * properties can later fill in each entry's SearchData. GSTCapitalGoodsAdvanceCriteria builds a
 * fixed, ordered list of searches in two groups, each group headed by a SearchDecorator. The first
 * group uses alias "A" and the second uses alias "B". Every caption comes from the Localizer.
 */
using System;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTCapitalGoodsCriteria : SearchCriteria
    {
        /// <summary>
        /// Kept so the setters below can reach the same SimpleSearch instances that the constructor
        /// registered with AddSearch.
        /// </summary>
        private SimpleSearch myCapitalCode;
        private SimpleSearch myDescription;
        private SimpleSearch myCommenceDate;

        /// <summary>
        /// Write-only: assigning a value stores it as this search's SearchData.
        /// </summary>
        public string CapitalCode
        {
            set { myCapitalCode.SearchData = value; }
        }

        public string Description
        {
            set { myDescription.SearchData = value; }
        }

        public string CommenceDate
        {
            set { myCommenceDate.SearchData = value; }
        }

        public GSTCapitalGoodsCriteria()
        {
            // Each assignment inside AddSearch stores the instance in its field and registers it,
            // so the field and the registered search are one object.
            AddSearch(myCapitalCode = new SimpleSearch("GSTCapitalGoods", "CapitalCode", false));
            AddSearch(myDescription = new SimpleSearch("GSTCapitalGoods", "Description", false));
            // CommenceDate is the only search here built with true as its third argument.
            AddSearch(myCommenceDate = new SimpleSearch("GSTCapitalGoods", "CommenceDate", true));
        }
    }

    [Serializable]
    public class GSTCapitalGoodsAdvanceCriteria : SearchCriteria
    {
        public GSTCapitalGoodsAdvanceCriteria()
        {
            // Heading with empty alias and column, placed before the master fields; the order of
            // Add calls is the order of the list.
            base.Add(new SearchDecorator("", "", Localizer.GetString(GSTCapitalGoodsStringId.MasterSearchFields)));
            base.Add(new TextSearch("A", "CapitalCode", Localizer.GetString(GSTCapitalGoodsStringId.CapitalCode)));
            base.Add(new TextSearch("A", "Description", Localizer.GetString(GSTCapitalGoodsStringId.Description)));
            base.Add(new Filter("A", "CommenceDate", Localizer.GetString(GSTCapitalGoodsStringId.CommenceDate), FilterControlType.DynamicRangeFilter));
            base.Add(new Filter("A", "DisposalDate", Localizer.GetString(GSTCapitalGoodsStringId.DisposalDate), FilterControlType.DynamicRangeFilter));
            base.Add(new NumberSearch("A", "NumOfInterval", Localizer.GetString(GSTCapitalGoodsStringId.NumOfInterval)));
            base.Add(new MemoSearch("A", "FurtherDescription", Localizer.GetString(GSTCapitalGoodsStringId.FurtherDescription)));

            // Second heading; the searches after it use alias "B", and several column names repeat
            // the ones above.
            base.Add(new SearchDecorator("", "", Localizer.GetString(GSTCapitalGoodsStringId.DetailSearchFields)));
            base.Add(new TextSearch("B", "Description", Localizer.GetString(GSTCapitalGoodsStringId.Description)));
            base.Add(new Filter("B", "IncurredDate", Localizer.GetString(GSTCapitalGoodsStringId.IncurredDate), FilterControlType.DynamicRangeFilter));
            base.Add(new NumberSearch("B", "Amount", Localizer.GetString(GSTCapitalGoodsStringId.Amount)));
            base.Add(new NumberSearch("B", "Tax", Localizer.GetString(GSTCapitalGoodsStringId.Tax)));
            base.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(GSTCapitalGoodsStringId.FurtherDescription)));
        }
    }


}
