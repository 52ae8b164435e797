/*
 * Holds the user's choices for the purchase ranking report and turns them into readable filter
 * lines for the printed criteria. It is serializable so the form helper can save it and reload it
 * later. The date setters drop the time part, so the range is stored as whole days.
 * GetFilterOptionsText appends one line per choice to whatever the base class lists: both dates,
 * the listing sequence, the ranking count, the ranking type, the item option for item rankings
 * only, and the three include flags.
 */
using System;
using System.Collections;
using System.Text;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Invoicing.Purchase.TopBottomPurchaseRanking
{
    /// <summary>
    /// Marked Serializable so the whole object can be persisted and restored.
    /// </summary>
    [Serializable]
    public class TopBottomPurchaseRankingFormCriteria : ReportCriteria
    {
        protected DateTime myFromDate;
        /// <summary>
        /// This field backs the ToDate property.
        /// </summary>
        protected DateTime myEndDate;
        private bool myShowDetail;
        /// <summary>
        /// All three include flags start true and the sequence starts at Bottom. NoOfRanking starts
        /// at 0 until it is set.
        /// </summary>
        private bool myIncludeCP = true;
        private bool myIncludePI = true;
        private bool myIncludePR = true;
        protected ListingSequenceOption mySequence = ListingSequenceOption.Bottom;
        protected RankingTypeOption myRankingType;
        protected ItemOption myItem;
        private int myNoOfRanking;

        public DateTime FromDate
        {
            get { return myFromDate; }
            // Only the date part is kept: 14:30 on any day is stored as midnight of that same day.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myEndDate; }
            // Same date-only rule as FromDate, so both ends of the range compare as whole days.
            set { myEndDate = value.Date; }
        }

        public bool ShowCriteria
        {
            // Exposes a field inherited from ReportCriteria.
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        public bool ShowDetail
        {
            get { return myShowDetail; }
            set { myShowDetail = value; }
        }

        public bool IncludeCP
        {
            get { return myIncludeCP; }
            set { myIncludeCP = value; }
        }

        public bool IncludePI
        {
            get { return myIncludePI; }
            set { myIncludePI = value; }
        }

        public bool IncludePR
        {
            get { return myIncludePR; }
            set { myIncludePR = value; }
        }

        public RankingTypeOption RankingType
        {
            get { return myRankingType; }
            set { myRankingType = value; }
        }

        public ListingSequenceOption Sequence
        {
            get { return mySequence; }
            set { mySequence = value; }
        }

        public ItemOption Item
        {
            get { return myItem; }
            set { myItem = value; }
        }

        public int NoOfRanking
        {
            get { return myNoOfRanking; }
            set { myNoOfRanking = value; }
        }


        /// <summary>
        /// Starts from the base class list, so its lines come before the ones added here.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            ArrayList filter = base.GetFilterOptionsText();
            // Both dates are printed in the long date format of the current culture.
            filter.Add(Localizer.GetString(FilterString.FromDate, myFromDate.ToLongDateString()));
            filter.Add(Localizer.GetString(FilterString.ToDate, myEndDate.ToLongDateString()));
            // Any sequence value other than Top is printed as Bottom.
            if (mySequence == ListingSequenceOption.Top)
            {
                filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.ListingSequences, Localizer.GetString(ListingSequenceOption.Top)));
            }
            else
            {
                filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.ListingSequences, Localizer.GetString(ListingSequenceOption.Bottom)));
            }
            // The ranking count is printed as a plain integer, including the default 0.
            filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.NoOfRanking, myNoOfRanking.ToString()));
            // The final else covers ItemCode and any ranking type value not matched above.
            if (myRankingType == RankingTypeOption.Creditor)
            {
                filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.RankingType, Localizer.GetString(FilterString.Creditor)));
            }
            else if (myRankingType == RankingTypeOption.PurchaseAgent)
            {
                filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.RankingType, Localizer.GetString(FilterString.PurchaseAgent)));
            }
            else if (myRankingType == RankingTypeOption.Area)
            {
                filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.RankingType, Localizer.GetString(FilterString.Area)));
            }
            else if (myRankingType == RankingTypeOption.CreditorType)
            {
                filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.RankingType, Localizer.GetString(FilterString.CreditorType)));
            }
            else if (myRankingType == RankingTypeOption.ItemGroup)
            {
                filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.RankingType, Localizer.GetString(FilterString.ItemGroup)));
            }
            else if (myRankingType == RankingTypeOption.ItemType)
            {
                filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.RankingType, Localizer.GetString(FilterString.ItemType)));
            }
            else
            {
                filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.RankingType, Localizer.GetString(FilterString.ItemCode)));
            }
            // The amount or quantity choice is listed only for the three item ranking types. Any
            // item option other than ByAmount prints as ByQuantity.
            if (myRankingType == RankingTypeOption.ItemGroup || myRankingType == RankingTypeOption.ItemType || myRankingType == RankingTypeOption.ItemCode)
            {
                if (myItem == ItemOption.ByAmount)
                {
                    filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.ItemOptions, Localizer.GetString(ItemOption.ByAmount)));
                }
                else
                {
                    filter.Add(Localizer.GetString(TopBottomPurchaseRankingStringId.ItemOptions, Localizer.GetString(ItemOption.ByQuantity)));
                }
            }
            // Each flag is turned into text next to its localized label whether it is true or
            // false, so these three lines are always added.
            filter.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(TopBottomPurchaseRankingStringId.IncludeCP), myIncludeCP));
            filter.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(TopBottomPurchaseRankingStringId.IncludePI), myIncludePI));
            filter.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(TopBottomPurchaseRankingStringId.IncludePR), myIncludePR));
            if (filter.Count == 0)
            {
                filter.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }
            return filter;

        }

    }
}
