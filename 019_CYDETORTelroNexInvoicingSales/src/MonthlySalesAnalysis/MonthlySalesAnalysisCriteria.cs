/*
 * Holds the user's choices for a monthly sales analysis report and turns them into localized lines
 * of text that describe the report's criteria. The constructor builds ten filters, one per debtor
 * or item attribute, and sets the default options. The overridden option-text methods each start
 * from the base class's list and append their own lines. GetDebtorGroupingText and
 * GetItemGroupingText collect the readable text of the active filters. GetOtherOptionsText relies
 * on GetGroupingName to turn the two grouping levels into names, and reads the second level as
 * offset by one so that zero can mean no grouping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis {
    /// <summary>
    /// Marked Serializable, so every field here, including the ten filters, is part of the state
    /// that .NET serialization writes out when a criteria object is stored or copied.
    /// </summary>
    [Serializable]
    public class MonthlySalesAnalysisCriteria: ReportCriteria {

        /// <summary>
        /// Every filter is created here and never replaced, because the filter properties have
        /// getters only. Callers change a filter's contents rather than swapping the object.
        /// </summary>
        public MonthlySalesAnalysisCriteria() {
            // Each filter gets a short table alias, a column name, a localized caption and the
            // kind of input control it uses. The aliases and column names are passed as they stand
            // and should match whatever query consumes these filters.
            myDebtorCodeFilter = new Filter("d", "AccNo", Localizer.GetString(CommonString.AccNo), FilterControlType.Debtor);
            myAgentFilter = new Filter("i", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
            myAreaFilter = new Filter("d", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
            myDebtorTypeFilter = new Filter("d", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
            mySalesLocationFilter = new Filter("i", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);
            // The item location and sales location filters share FilterControlType.Location but
            // use different aliases and columns, so they filter separate fields.
            myItemLocationFilter = new Filter("v", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);
            myItemCodeFilter = new Filter("v", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
            myItemGroupFilter = new Filter("m", "ItemGroup", Localizer.GetString(CommonString.StockGroup), FilterControlType.ItemGroup);
            myItemTypeFilter = new Filter("m", "ItemType", Localizer.GetString(CommonString.StockItemType), FilterControlType.ItemType);
            myCurrencyCodeFilter = new Filter("i", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);

            // Defaults: credit and debit notes are included, both grouping levels start at zero,
            // and GroupType starts at 1. A GroupLevel2 of zero means no second grouping level. The
            // visibility flags, the UOM settings and both dates are not set here, so they keep
            // their default values of false, 0 and DateTime.MinValue.
            myIncludeCNDN = true;
            myGroupLevel1 = 0;
            myGroupLevel2 = 0;
            myGroupType = 1;
            myShowDetail1 = false;
            // IncludeEmpty1 and IncludeEmpty2 are set through their properties, while the
            // neighbouring options are set through their fields. Both routes have the same effect,
            // because the setters only store the value.
            IncludeEmpty1 = false;
            IncludeEmpty2 = false;
            myShowDetail2 = false;
            myShowLocalCurrency = false;
            myBasicView = true;
            myShowInAlter = true;
            myShowDesc = true;
            myIncludePOS = false;
            myIsPOSTableInstalled = false;
        }

        #region Option Properties
        private bool myIncludeCNDN;
        private Filter myDebtorCodeFilter;
        private Filter myAreaFilter;
        private Filter myAgentFilter;
        private Filter myDebtorTypeFilter;
        private Filter mySalesLocationFilter;
        private Filter myItemLocationFilter;
        private Filter myItemCodeFilter;
        private Filter myItemGroupFilter;
        private Filter myItemTypeFilter;
        private Filter myCurrencyCodeFilter;
        /// <summary>
        /// GroupType is compared with MonthlySalesAnalysisGroupType.Debtor to choose which filter
        /// texts to show. It only matters while GroupLevel2 is zero.
        /// </summary>
        int myGroupType;
        public int GroupType {
            get { return myGroupType; }
            set { myGroupType = value; }
        }
        public Filter DebtorCodeFilter {
            get { return myDebtorCodeFilter; }
        }
        public Filter AreaFilter {
            get { return myAreaFilter; }
        }
        public Filter AgentFilter {
            get { return myAgentFilter; }
        }
        public Filter DebtorTypeFilter {
            get { return myDebtorTypeFilter; }
        }
        public Filter SalesLocationFilter {
            get { return mySalesLocationFilter; }
        }
        public Filter ItemLocationFilter {
            get { return myItemLocationFilter; }
        }
        public Filter ItemCodeFilter {
            get { return myItemCodeFilter; }
        }
        public Filter ItemGroupFilter {
            get { return myItemGroupFilter; }
        }
        public Filter ItemTypeFilter {
            get { return myItemTypeFilter; }
        }
        public Filter CurrencyCodeFilter {
            get { return myCurrencyCodeFilter; }
        }
        
        /// <summary>
        /// Holds a MonthlySalesAnalysisGroupByOption value directly, and GetGroupingName reads it
        /// with no offset.
        /// </summary>
        int myGroupLevel1;
        public int GroupLevel1 {
            get { return myGroupLevel1; }
            set { myGroupLevel1 = value; }
        }

        public bool IncludeCNDN {
            get { return myIncludeCNDN; }
            set { myIncludeCNDN = value; }
        }

        /// <summary>
        /// Unlike GroupLevel1, this value is offset by one: 0 means no second grouping, and any
        /// other value n stands for group-by option n - 1. For example, ItemGroup + 1 selects
        /// ItemGroup.
        /// </summary>
        int myGroupLevel2;
        public int GroupLevel2 {
            get { return myGroupLevel2; }
            set { myGroupLevel2 = value; }
        }

        /// <summary>
        /// The meaning of ShowDetail1 and IncludeEmpty1 depends on GroupLevel1. They are reported
        /// as branch options when level 1 is DebtorCode, and as batch options when it is ItemGroup
        /// and batch numbers are visible.
        /// </summary>
        bool myShowDetail1;
        public bool ShowDetail1 {
            get { return myShowDetail1; }
            set { myShowDetail1 = value; }
        }

        bool myIncludeEmpty1;
        public bool IncludeEmpty1 {
            get { return myIncludeEmpty1; }
            set { myIncludeEmpty1 = value; }
        }

        /// <summary>
        /// ShowDetail2 and IncludeEmpty2 mirror the level-1 pair, but they are matched against
        /// GroupLevel2 after the level's offset of one is applied.
        /// </summary>
        bool myShowDetail2;
        public bool ShowDetail2 {
            get { return myShowDetail2; }
            set { myShowDetail2 = value; }
        }

        bool myIncludeEmpty2;
        public bool IncludeEmpty2 {
            get { return myIncludeEmpty2; }
            set { myIncludeEmpty2 = value; }
        }

        bool myShowLocalCurrency;
        public bool ShowLocalCurrency {
            get { return myShowLocalCurrency; }
            set { myShowLocalCurrency = value; }
        }

        /// <summary>
        /// CurrencyVisible gates two things: whether the currency filter text is listed, and
        /// whether the ShowLocalCurrency option is reported.
        /// </summary>
        bool myCurrencyVisible;
        public bool CurrencyVisible {
            get { return myCurrencyVisible; }
            set { myCurrencyVisible = value; }
        }

        /// <summary>
        /// When this is false, the item location filter is left out of the item grouping text, even
        /// if it holds a selection.
        /// </summary>
        bool myLocationVisible;
        public bool LocationVisible {
            get { return myLocationVisible; }
            set { myLocationVisible = value; }
        }

        /// <summary>
        /// Without this flag, an ItemGroup grouping level reports no batch detail lines.
        /// </summary>
        bool myBatchNoVisible;
        public bool BatchNoVisible {
            get { return myBatchNoVisible; }
            set { myBatchNoVisible = value; }
        }

        /// <summary>
        /// UOMOption is only described when this flag is true.
        /// </summary>
        bool myUOMVisible;
        public bool UOMVisible {
            get { return myUOMVisible; }
            set { myUOMVisible = value; }
        }
        #endregion

        #region Other Properties
        DateTime myFromDate;
        /// <summary>
        /// The setter keeps only the date part of the value, so any time of day passed in is
        /// dropped.
        /// </summary>
        public DateTime FromDate {
            get { return myFromDate; }
            set { myFromDate = value.Date; }
        }

        DateTime myToDate;
        /// <summary>
        /// The time is stripped here as well, so ToDate holds midnight at the start of the chosen
        /// day.
        /// </summary>
        public DateTime ToDate {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        bool myIncludeUOM;
        public bool IncludeUOM {
            get { return myIncludeUOM; }
            set { myIncludeUOM = value; }
        }

        bool myShowInAlter;
        public bool ShowInAlter {
            get { return myShowInAlter; }
            set { myShowInAlter = value; }
        }

        /// <summary>
        /// Compared against the MonthlySalesAnalysisUOMOption values in GetOtherOptionsText. A
        /// value that matches none of the three cases produces no UOM line.
        /// </summary>
        int myUOMOption;
        public int UOMOption {
            get { return myUOMOption; }
            set { myUOMOption = value; }
        }

        bool myBasicView;
        public bool BasicView {
            get { return myBasicView; }
            set { myBasicView = value; }
        }

        bool myShowDesc;
        public bool ShowDesc {
            get { return myShowDesc; }
            set { myShowDesc = value; }
        }

        bool myIncludePOS;
        public bool IncludePOS {
            get { return myIncludePOS; }
            set { myIncludePOS = value; }
        }

        /// <summary>
        /// When this is false, the IncludePOS setting is kept but left out of the option text.
        /// </summary>
        bool myIsPOSTableInstalled;
        public bool IsPOSTableInstalled {
            get { return myIsPOSTableInstalled; }
            set { myIsPOSTableInstalled = value; }
        }

        #endregion

        /// <summary>
        /// Collects the readable text of the five debtor-side filters, always in this order:
        /// account number, sales agent, area, debtor type, sales location. A filter whose text is
        /// empty is skipped, so an untouched criteria object can return an empty list.
        /// </summary>
        public ArrayList GetDebtorGroupingText() {
            ArrayList arrText = new ArrayList();
            string strText;

            strText = myDebtorCodeFilter.BuildReadableText(false);
            if (strText.Length > 0) {
                arrText.Add(strText);
            }

            strText = myAgentFilter.BuildReadableText(false);
            if (strText.Length > 0) {
                arrText.Add(strText);
            }

            strText = myAreaFilter.BuildReadableText(false);
            if (strText.Length > 0) {
                arrText.Add(strText);
            }

            strText = myDebtorTypeFilter.BuildReadableText(false);
            if (strText.Length > 0) {
                arrText.Add(strText);
            }

            strText = mySalesLocationFilter.BuildReadableText(false);
            if (strText.Length > 0) {
                arrText.Add(strText);
            }

            return arrText;
        }

        /// <summary>
        /// Collects the item-side filter texts in this order: item group, item code, item type,
        /// then item location. Location is added only when LocationVisible is true. As with the
        /// debtor list, empty texts are skipped.
        /// </summary>
        public ArrayList GetItemGroupingText() {
            ArrayList arrText = new ArrayList();
            string strText;

            strText = myItemGroupFilter.BuildReadableText(false);
            if (strText.Length > 0) {
                arrText.Add(strText);
            }

            strText = myItemCodeFilter.BuildReadableText(false);
            if (strText.Length > 0) {
                arrText.Add(strText);
            }

            strText = myItemTypeFilter.BuildReadableText(false);
            if (strText.Length > 0) {
                arrText.Add(strText);
            }

            if (myLocationVisible) {
                strText = myItemLocationFilter.BuildReadableText(false);
                if (strText.Length > 0) {
                    arrText.Add(strText);
                }
            }
            return arrText;
        }

        

        /// <summary>
        /// Adds the date range and then the filter texts to the base list. When there is no second
        /// grouping level, GroupType decides between debtor and item filters. When both levels are
        /// in use, the debtor texts come first, followed by the item texts.
        /// </summary>
        protected override ArrayList GetFilterOptionsText() {
            ArrayList arrOptionsText = base.GetFilterOptionsText();

            arrOptionsText.Add(Localizer.GetString(MonthlySalesAnalysisStringId.FromDate) + ": " + myFromDate.ToShortDateString());
            arrOptionsText.Add(Localizer.GetString(MonthlySalesAnalysisStringId.ToDate) + ": " + myToDate.ToShortDateString());

            ArrayList arrText = new ArrayList();
            if (myGroupLevel2 == 0) {
                if (myGroupType == (int)MonthlySalesAnalysisGroupType.Debtor) {
                    // Any GroupType other than Debtor falls through to the item filters. This
                    // includes values with no matching group type.
                    arrText = GetDebtorGroupingText();
                } else {
                    arrText = GetItemGroupingText();
                }
            } else {
                arrText = GetDebtorGroupingText();
                ArrayList arrText2 = GetItemGroupingText();
                // Inserting at arrText.Count appends the item texts after the debtor texts, which
                // keeps the debtor filters first in the printed criteria.
                arrText.InsertRange(arrText.Count, arrText2);
            }
            // The currency filter text always goes last, after the grouping texts, and only when
            // currency is visible.
            if (myCurrencyVisible) {
                string strText;
                strText = myCurrencyCodeFilter.BuildReadableText(false);
                if (strText.Length > 0) {
                    arrText.Add(strText);
                }
            }

            foreach (object item in arrText) {
                arrOptionsText.Add(item);
            }
            return arrOptionsText;
        }

        /// <summary>
        /// Adds the yes/no readable form of three display flags. The first is myShowCriteria, which
        /// this class uses but does not declare, so it comes from the base type.
        /// </summary>
        protected override ArrayList GetReportOptionsText() {
            ArrayList arrOptionsText = base.GetReportOptionsText();
            arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.ShowCriteriaInReport), myShowCriteria));
            arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.ShowInAlternatively), myShowInAlter));
            arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.ShowDescription), myShowDesc));
            return arrOptionsText;
        }

        /// <summary>
        /// Builds the remaining option lines in a fixed order: credit/debit notes, POS (when
        /// installed), level 1 with its detail options, level 2 with its detail options, UOM, then
        /// local currency.
        /// </summary>
        protected override ArrayList GetOtherOptionsText() {
            ArrayList arrOptionsText = base.GetOtherOptionsText();
            arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.IncludeCNDN), myIncludeCNDN));
            if (myIsPOSTableInstalled) {
                arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.IncludePOS), myIncludePOS));
            }


            // GroupLevel1 is passed with no offset, so a value outside the group-by options prints
            // a label followed by an empty name.
            arrOptionsText.Add(Localizer.GetString(MonthlySalesAnalysisStringId.GroupLevel1) + ": " + GetGroupingName(myGroupLevel1));

            // Only DebtorCode and ItemGroup have detail options. The other grouping choices add no
            // extra lines.
            if (myGroupLevel1 == (int)MonthlySalesAnalysisGroupByOption.DebtorCode || myGroupLevel1 == (int)MonthlySalesAnalysisGroupByOption.ItemGroup) {
                if (myGroupLevel1 == (int)MonthlySalesAnalysisGroupByOption.DebtorCode) {
                    arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.ShowBranch), ShowDetail1));
                    arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.IncludeEmptyBranch), IncludeEmpty1));
                } else if (myBatchNoVisible) {
                    arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.ShowBatch), ShowDetail1));
                    arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.IncludeEmptyBatch), IncludeEmpty1));

                }
            }
            // Level 2 uses the offset encoding. Zero prints the localized None option, and other
            // values are shifted down by one before the name lookup. For example, a GroupLevel2 of
            // DebtorCode + 1 prints the DebtorCode name, followed by the branch lines.
            if (myGroupLevel2 == 0) {
                arrOptionsText.Add(Localizer.GetString(MonthlySalesAnalysisStringId.GroupLevel2) + ": " + Localizer.GetString(MonthlySalesAnalysisGroupByOption.None));
            } else {
                arrOptionsText.Add(Localizer.GetString(MonthlySalesAnalysisStringId.GroupLevel2) + ": " + GetGroupingName(myGroupLevel2 - 1));
                // The comparisons add one to the enum values instead of subtracting one from
                // GroupLevel2, because the stored value is still offset by one.
                if (myGroupLevel2 == (int)MonthlySalesAnalysisGroupByOption.DebtorCode + 1 || myGroupLevel2 == (int)MonthlySalesAnalysisGroupByOption.ItemGroup + 1) {
                    if (myGroupLevel2 == (int)MonthlySalesAnalysisGroupByOption.DebtorCode + 1) {
                        arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.ShowBranch), ShowDetail2));
                        arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.IncludeEmptyBranch), IncludeEmpty2));
                    } else if (BatchNoVisible) {
                        arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.ShowBatch), ShowDetail2));
                        arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.IncludeEmptyBatch), IncludeEmpty2));
                    }
                }
            }
            if (myUOMVisible) {
                switch (myUOMOption) {
                    case (int)MonthlySalesAnalysisUOMOption.ShowMultiUOM:
                        arrOptionsText.Add(Localizer.GetString(MonthlySalesAnalysisStringId.UOMOptions) + ": " + Localizer.GetString(MonthlySalesAnalysisUOMOption.ShowMultiUOM));
                        break;
                    case (int)MonthlySalesAnalysisUOMOption.ShowDefaultReportUOM:
                        arrOptionsText.Add(Localizer.GetString(MonthlySalesAnalysisStringId.UOMOptions) + ": " + Localizer.GetString(MonthlySalesAnalysisUOMOption.ShowDefaultReportUOM));
                        break;
                    case (int)MonthlySalesAnalysisUOMOption.ShowSmallestUOM:
                        arrOptionsText.Add(Localizer.GetString(MonthlySalesAnalysisStringId.UOMOptions) + ": " + Localizer.GetString(MonthlySalesAnalysisUOMOption.ShowSmallestUOM));
                        break;

                }
            }

            if (CurrencyVisible) {
                arrOptionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlySalesAnalysisStringId.ShowInLocalCurrency), ShowLocalCurrency));
            }

            return arrOptionsText;
        }

        /// <summary>
        /// Maps a group-by option value to its localized name. Any value that matches none of the
        /// nine cases returns an empty string rather than throwing, so callers never receive null.
        /// </summary>
        public string GetGroupingName(int index) {
            string strName = "";
            switch (index) {
                case (int)MonthlySalesAnalysisGroupByOption.DebtorCode:
                    strName = Localizer.GetString(MonthlySalesAnalysisGroupByOption.DebtorCode);
                    break;
                case (int)MonthlySalesAnalysisGroupByOption.SalesAgent:
                    strName = Localizer.GetString(MonthlySalesAnalysisGroupByOption.SalesAgent);
                    break;
                case (int)MonthlySalesAnalysisGroupByOption.Area:
                    strName = Localizer.GetString(MonthlySalesAnalysisGroupByOption.Area);
                    break;
                case (int)MonthlySalesAnalysisGroupByOption.DebtorType:
                    strName = Localizer.GetString(MonthlySalesAnalysisGroupByOption.DebtorType);
                    break;
                case (int)MonthlySalesAnalysisGroupByOption.SalesLocation:
                    strName = Localizer.GetString(MonthlySalesAnalysisGroupByOption.SalesLocation);
                    break;
                case (int)MonthlySalesAnalysisGroupByOption.ItemGroup:
                    strName = Localizer.GetString(MonthlySalesAnalysisGroupByOption.ItemGroup);
                    break;
                case (int)MonthlySalesAnalysisGroupByOption.ItemCode:
                    strName = Localizer.GetString(MonthlySalesAnalysisGroupByOption.ItemCode);
                    break;
                case (int)MonthlySalesAnalysisGroupByOption.ItemType:
                    strName = Localizer.GetString(MonthlySalesAnalysisGroupByOption.ItemType);
                    break;
                case (int)MonthlySalesAnalysisGroupByOption.ItemLocation:
                    strName = Localizer.GetString(MonthlySalesAnalysisGroupByOption.ItemLocation);
                    break;
            }
            return strName;
        }
    }
}
