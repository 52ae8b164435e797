/*
 * Holds the user's options for the ranking report and turns them into localized filter lines for
 * the printed criteria section. Dates are stored without a time part. IV, CS, CN and DN start
 * included, point of sales starts excluded, and the listing order starts at Bottom. Whether the
 * point-of-sales tables are installed is read in the constructor and again each time DBSetting is
 * set, and that flag decides whether the point-of-sales line appears in the filter text.
 */
using System;
using System.Collections;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Misc;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking
{
    /// <summary>
    /// Marked Serializable, so all field values, including the POS flag, are part of any serialized
    /// copy of these criteria.
    /// </summary>
    [Serializable]
    public class TopBottomSalesRankingFormCriteria : ReportCriteria
    {
        #region Attributes

        protected DateTime myFromDate;
        protected DateTime myEndDate;

        private bool myShowDetail;
                
        private bool myIncludeIV = true;
        private bool myIncludeCS = true;
        private bool myIncludeCN = true;
        private bool myIncludeDN = true;
        /// <summary>
        /// Unlike the other four document switches, OS starts as false.
        /// </summary>
        private bool myIncludeOS;

        protected ListingSequenceOption mySequence = ListingSequenceOption.Bottom;
        protected RankingTypeOption myRankingType;
        protected ItemOption myItem;
        /// <summary>
        /// Defaults to 0. TopBottomSalesRanking.Inquire treats 0 as 1, while the filter text prints
        /// the stored value.
        /// </summary>
        private int myNoOfRanking;

        private bool myIsPOSTableInstalled;

        #endregion

        #region Constructor

        public TopBottomSalesRankingFormCriteria(DBSetting dbSetting)
        {
            myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
        }

        #endregion

        /// <summary>
        /// Records version 2 of this criteria layout in the inherited myCurrentVersion field.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }

        #region Properties

        /// <summary>
        /// Write-only: setting it only refreshes the POS flag and keeps no reference to the
        /// DBSetting.
        /// </summary>
        public DBSetting DBSetting
        {
            set
            {
                myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(value);
            }
        }

        public DateTime FromDate
        {
            get{ return myFromDate; }
            // The time of day is dropped, so a value of 14:30 on any day is stored as midnight of
            // that day. The ToDate setter does the same.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
        }

        /// <summary>
        /// Declared with new, so it hides the inherited member. Code that holds the object as
        /// ReportCriteria binds to the base member rather than this one.
        /// </summary>
        public new bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        public bool ShowDetail
        {
            get { return myShowDetail; }
            set { myShowDetail = value; }
        }       

        public bool IncludeIV
        {
            get { return myIncludeIV; }
            set { myIncludeIV = value; }        
        }

        public bool IncludeCS
        {
            get { return myIncludeCS; }
            set { myIncludeCS = value; }
        }

        public bool IncludeCN
        {
            get { return myIncludeCN; }
            set { myIncludeCN = value; }
        }

        public bool IncludeDN
        {
            get { return myIncludeDN; }
            set { myIncludeDN = value; }
        }

        public bool IncludeOS
        {
            get { return myIncludeOS; }
            set { myIncludeOS = value; }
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
        /// Adds to the base lines in a fixed order: dates, sequence, ranking count, ranking type,
        /// item option for item rankings only, and then the include switches. For example, Top with
        /// 10 ranked by ItemType by amount adds lines for Top, 10, item type and by amount before
        /// the include lines.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList result = base.GetFilterOptionsText();                       

            result.Add(Localizer.GetString(CommonString.FromDate, myFromDate.ToLongDateString()));
            result.Add(Localizer.GetString(CommonString.ToDate, myEndDate.ToLongDateString()));

            // Any sequence other than Top is shown as Bottom.
            if (mySequence == ListingSequenceOption.Top)
                result.Add(Localizer.GetString(TopBottomSalesRankingStringId.ListingSequences, Localizer.GetString(ListingSequenceOption.Top)));
            else
                result.Add(Localizer.GetString(TopBottomSalesRankingStringId.ListingSequences, Localizer.GetString(ListingSequenceOption.Bottom)));

            result.Add(Localizer.GetString(TopBottomSalesRankingStringId.NoOfRanking, myNoOfRanking.ToString()));

            // A ranking type not matched by an earlier test falls to the last branch and is
            // printed as item code.
            if (myRankingType == RankingTypeOption.Debtor)
                result.Add(Localizer.GetString(TopBottomSalesRankingStringId.RankingType, Localizer.GetString(CommonString.Debtor)));
            else if (myRankingType == RankingTypeOption.SalesAgent)
                result.Add(Localizer.GetString(TopBottomSalesRankingStringId.RankingType, Localizer.GetString(CommonString.SalesAgent)));
            else if (myRankingType == RankingTypeOption.Area)
                result.Add(Localizer.GetString(TopBottomSalesRankingStringId.RankingType, Localizer.GetString(CommonString.Area)));
            else if (myRankingType == RankingTypeOption.DebtorType)
                result.Add(Localizer.GetString(TopBottomSalesRankingStringId.RankingType, Localizer.GetString(CommonString.DebtorType)));
            else if (myRankingType == RankingTypeOption.ItemGroup)
                result.Add(Localizer.GetString(TopBottomSalesRankingStringId.RankingType, Localizer.GetString(CommonString.ItemGroup)));
            else if (myRankingType == RankingTypeOption.ItemType)
                result.Add(Localizer.GetString(TopBottomSalesRankingStringId.RankingType, Localizer.GetString(CommonString.ItemType)));
            else
                result.Add(Localizer.GetString(TopBottomSalesRankingStringId.RankingType, Localizer.GetString(CommonString.ItemCode)));

            // The item option line appears only for the three item rankings. Any value other than
            // ByAmount is printed as by quantity.
            if (myRankingType == RankingTypeOption.ItemGroup || myRankingType == RankingTypeOption.ItemType || myRankingType == RankingTypeOption.ItemCode)
            {
                if(myItem == ItemOption.ByAmount)
                    result.Add(Localizer.GetString(TopBottomSalesRankingStringId.ItemOptions, Localizer.GetString(ItemOption.ByAmount)));
                else
                    result.Add(Localizer.GetString(TopBottomSalesRankingStringId.ItemOptions, Localizer.GetString(ItemOption.ByQuantity)));
            }

            result.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(TopBottomSalesRankingStringId.IncludeIV), myIncludeIV));
            result.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(TopBottomSalesRankingStringId.IncludeCS), myIncludeCS));
            result.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(TopBottomSalesRankingStringId.IncludeCN), myIncludeCN));
            result.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(TopBottomSalesRankingStringId.IncludeDN), myIncludeDN));
            // The POS line appears only when the POS tables are installed, the same gate Inquire
            // applies to the OS detail query.
            if (this.myIsPOSTableInstalled)
            {
                result.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(TopBottomSalesRankingStringId.IncludePOS), myIncludeOS));
            }

            if (result.Count == 0)
                result.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            return result;
        }

        #endregion
    }
}
