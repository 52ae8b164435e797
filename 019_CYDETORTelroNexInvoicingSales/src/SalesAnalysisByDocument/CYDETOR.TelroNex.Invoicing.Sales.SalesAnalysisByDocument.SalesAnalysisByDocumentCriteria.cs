/*
 * Holds a user's choices for a sales analysis report grouped by document, and turns them into
 * readable lines. The choices are which document kinds to include, debtor, item and currency
 * filters, two grouping levels with their detail and empty-row options, a date range, and display
 * flags. It extends ReportCriteria and overrides the two text builders, each of which starts from
 * the base list and appends its own lines. Module switches come from a ModuleControl fetched
 * through a DBSetting in the constructor or in the DBSetting setter. Because that field is not
 * serialized, a deserialized instance needs DBSetting assigned before any text method runs.
 */
using System;
using System.Collections;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument
{
    /// <summary>
    /// Marked serializable so the whole set of choices can be persisted with standard .NET
    /// serialization. Every field except myModuleControl is written, including the filter objects,
    /// the POS flag and the version values set below.
    /// </summary>
    [Serializable]
    public class SalesAnalysisByDocumentCriteria : ReportCriteria
    {
        #region Class-level Declarations
        /// <summary>
        /// Excluded from serialization, so it is null after deserialization until the DBSetting
        /// setter runs again. GetDebtorGroupingText, GetItemGroupingText, GetFilterOptionsText and
        /// GetOtherOptionsText all read it without a null check.
        /// </summary>
        [NonSerialized]
        protected ModuleControl myModuleControl;

        /// <summary>
        /// Invoices, cash sales, credit notes and debit notes start included. The POS-side kind
        /// below starts excluded, and it is only reported in GetOtherOptionsText when the POS table
        /// is installed.
        /// </summary>
        private bool myIncludeIV = true;
        private bool myIncludeCS = true;
        private bool myIncludeCN = true;
        private bool myIncludeDN = true;
        private bool myIncludeOS = false;

        /// <summary>
        /// Each filter is built with a prefix, a column name, a caption and a control type. The
        /// caption is localized when the criteria object is constructed, not when text is later
        /// built. This one is protected while the other filters are private, so subclasses can
        /// reach it directly.
        /// </summary>
        protected Filter myDebtorCodeFilter = new Filter("d", "AccNo", Localizer.GetString(CommonString.AccNo), FilterControlType.Debtor);
        private Filter myAgentFilter = new Filter("i", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        private Filter myAreaFilter = new Filter("d", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        private Filter myDebtorTypeFilter = new Filter("d", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        private Filter mySalesLocationFilter = new Filter("i", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);

        /// <summary>
        /// Item-side filters, read by GetItemGroupingText. The location filter here, like the sales
        /// location filter above, only contributes text when multi-location stock is enabled.
        /// </summary>
        private Filter myItemLocationFilter = new Filter("v", "Location", Localizer.GetString(CommonString.StockLocation), FilterControlType.Location);
        private Filter myItemCodeFilter = new Filter("v", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        private Filter myItemGroupFilter = new Filter("m", "ItemGroup", Localizer.GetString(CommonString.StockGroup), FilterControlType.ItemGroup);
        private Filter myItemTypeFilter = new Filter("m", "ItemType", Localizer.GetString(CommonString.StockItemType), FilterControlType.ItemType);

        /// <summary>
        /// GetFilterOptionsText treats 1 as debtor grouping and any other value as item grouping.
        /// The setter accepts any int, so 0 or 5 both select the item filters.
        /// </summary>
        private int myGroupType = 1;

        /// <summary>
        /// Drives which sub-options GetOtherOptionsText prints for the first level: branch options
        /// for DebtorCode, batch options for ItemGroup, and none otherwise.
        /// </summary>
        private SalesAnalysisByDocumentGroupBy1Option myGroupLevel1;

        /// <summary>
        /// Shared by both meanings of level 1. Depending on GroupLevel1, the same two flags are
        /// reported as show/include-empty branch or as show/include-empty batch.
        /// </summary>
        private bool myShowDetail1 = false;
        private bool myIncludeEmpty1 = false;

        //Second Level Grouping
        private SalesAnalysisByDocumentGroupBy2Option myGroupLevel2;

        /// <summary>
        /// Unlike level 1, level 2 defaults to showing detail. It is reported as branch or batch
        /// the same way, depending on GroupLevel2.
        /// </summary>
        private bool myShowDetail2 = true;
        private bool myIncludeEmpty2 = false;

        /// <summary>
        /// Reported unconditionally in GetOtherOptionsText as the balance-brought-forward option.
        /// </summary>
        private bool myCalculateBalanceBFForThisFiscalYearOnly = false;
        private bool myShowLocalCurrency;
        private bool myCurrencyVisible;
        private bool myLocationVisible;
        /// <summary>
        /// When false, ItemGroup grouping at either level prints no batch sub-options at all.
        /// </summary>
        private bool myBatchNoVisible;
        /// <summary>
        /// Both dates are stored with the time part removed by their setters. No check keeps
        /// FromDate at or before ToDate.
        /// </summary>
        private DateTime myFromDate;
        private DateTime myToDate;

        private bool myAdvancedOptions;
        private bool myShowAsSalesSummary;
        private bool myShowDescription;

        /// <summary>
        /// Unlike the module control, this flag is serialized. A restored instance keeps the value
        /// from when it was saved until DBSetting is assigned again.
        /// </summary>
        private bool myIsPOSTableInstalled;

        /// <summary>
        /// Reported only when multi-currency is enabled, and always after the debtor and item
        /// filter lines.
        /// </summary>
        private Filter myCurrencyCodeFilter = new Filter("i", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        private ArrayList arrReadableTextList = new ArrayList();
        #endregion

        #region SalesAnalysisByDocumentCriteria()
        /// <summary>
        /// Both module lookups need dbSetting, and they must succeed here for the text methods to
        /// work later. myVersion, inherited from ReportCriteria, is set to 3, the same value
        /// InitCurrentVersion reports.
        /// </summary>
        public SalesAnalysisByDocumentCriteria(DBSetting dbSetting)
        {
            myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);

            myVersion = 3;
        }
        #endregion

        #region InitCurrentVersion()
        /// <summary>
        /// Reports the current layout version as 3, kept equal to what the constructor writes into
        /// myVersion.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }
        #endregion

        #region DBSetting
        /// <summary>
        /// Write-only. It refreshes the POS flag and the module control from the given setting, and
        /// it is the way to restore myModuleControl on a deserialized instance.
        /// </summary>
        public DBSetting DBSetting
        {
            set
            {
                myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(value);
                myModuleControl = ModuleControl.GetOrCreate(value);
            }
        }
        #endregion

        #region GroupType
        public int GroupType
        {
            get
            {
                return myGroupType;
            }
            set
            {
                myGroupType = value;
            }
        }
        #endregion

        #region DebtorCodeFilter
        /// <summary>
        /// Filters have no setters. Callers change the criteria by mutating the returned live
        /// object, so edits persist in this instance.
        /// </summary>
        public Filter DebtorCodeFilter
        {
            get
            {
                return myDebtorCodeFilter;
            }
        }
        #endregion

        #region AreaFilter
        public Filter AreaFilter
        {
            get
            {
                return myAreaFilter;
            }
        }
        #endregion

        #region AgentFilter
        public Filter AgentFilter
        {
            get
            {
                return myAgentFilter;
            }
        }
        #endregion

        #region DebtorTypeFilter
        public Filter DebtorTypeFilter
        {
            get
            {
                return myDebtorTypeFilter;
            }
        }
        #endregion

        #region SalesLocationFilter
        public Filter SalesLocationFilter
        {
            get
            {
                return mySalesLocationFilter;
            }
        }
        #endregion

        #region ItemLocationFilter
        public Filter ItemLocationFilter
        {
            get
            {
                return myItemLocationFilter;
            }
        }
        #endregion

        #region ItemCodeFilter
        public Filter ItemCodeFilter
        {
            get
            {
                return myItemCodeFilter;
            }
        }
        #endregion

        #region ItemGroupFilter
        public Filter ItemGroupFilter
        {
            get
            {
                return myItemGroupFilter;
            }
        }
        #endregion

        #region ItemTypeFilter
        public Filter ItemTypeFilter
        {
            get
            {
                return myItemTypeFilter;
            }
        }
        #endregion

        #region CurrencyCodeFilter
        public Filter CurrencyCodeFilter
        {
            get
            {
                return myCurrencyCodeFilter;
            }
        }
        #endregion

        #region GroupLevel1
        public SalesAnalysisByDocumentGroupBy1Option GroupLevel1
        {
            get
            {
                return myGroupLevel1;
            }
            set
            {
                myGroupLevel1 = value;
            }
        }
        #endregion

        #region IncludeIV
        public bool IncludeIV
        {
            get
            {
                return myIncludeIV;
            }
            set
            {
                myIncludeIV = value;
            }
        }
        #endregion

        #region IncludeCS
        public bool IncludeCS
        {
            get
            {
                return myIncludeCS;
            }
            set
            {
                myIncludeCS = value;
            }
        }
        #endregion

        #region IncludeCN
        public bool IncludeCN
        {
            get
            {
                return myIncludeCN;
            }
            set
            {
                myIncludeCN = value;
            }
        }
        #endregion

        #region IncludeDN
        public bool IncludeDN
        {
            get
            {
                return myIncludeDN;
            }
            set
            {
                myIncludeDN = value;
            }
        }
        #endregion

        #region IncludeOS
        /// <summary>
        /// Only appears in the options text when myIsPOSTableInstalled is true. The stored value is
        /// kept either way.
        /// </summary>
        public bool IncludeOS
        {
            get
            {
                return myIncludeOS;
            }
            set
            {
                myIncludeOS = value;
            }
        }
        #endregion

        #region IsPOSTableInstalled
        /// <summary>
        /// Read-only. Its value changes only through the constructor or the DBSetting setter.
        /// </summary>
        public bool IsPOSTableInstalled
        {
            get
            {
                return myIsPOSTableInstalled;
            }
        }
        #endregion

        #region GroupLevel2
        public SalesAnalysisByDocumentGroupBy2Option GroupLevel2
        {
            get
            {
                return myGroupLevel2;
            }
            set
            {
                myGroupLevel2 = value;
            }
        }
        #endregion

        #region ShowDetail1
        public bool ShowDetail1
        {
            get
            {
                return myShowDetail1;
            }
            set
            {
                myShowDetail1 = value;
            }
        }
        #endregion

        #region IncludeEmpty1
        public bool IncludeEmpty1
        {
            get
            {
                return myIncludeEmpty1;
            }
            set
            {
                myIncludeEmpty1 = value;
            }
        }
        #endregion

        #region ShowDetail2
        public bool ShowDetail2
        {
            get
            {
                return myShowDetail2;
            }
            set
            {
                myShowDetail2 = value;
            }
        }
        #endregion

        #region IncludeEmpty2
        public bool IncludeEmpty2
        {
            get
            {
                return myIncludeEmpty2;
            }
            set
            {
                myIncludeEmpty2 = value;
            }
        }
        #endregion

        #region CalculateBalanceBFForThisFiscalYearOnly
        public bool CalculateBalanceBFForThisFiscalYearOnly
        {
            get
            {
                return myCalculateBalanceBFForThisFiscalYearOnly;
            }
            set
            {
                myCalculateBalanceBFForThisFiscalYearOnly = value;
            }
        }
        #endregion

        #region ShowLocalCurrency
        public bool ShowLocalCurrency
        {
            get
            {
                return myShowLocalCurrency;
            }
            set
            {
                myShowLocalCurrency = value;
            }
        }
        #endregion

        #region CurrencyVisible
        public bool CurrencyVisible
        {
            get
            {
                return myCurrencyVisible;
            }
            set
            {
                myCurrencyVisible = value;
            }
        }
        #endregion

        #region LocationVisible
        public bool LocationVisible
        {
            get
            {
                return myLocationVisible;
            }
            set
            {
                myLocationVisible = value;
            }
        }
        #endregion

        #region BatchNoVisible
        public bool BatchNoVisible
        {
            get
            {
                return myBatchNoVisible;
            }
            set
            {
                myBatchNoVisible = value;
            }
        }
        #endregion

        #region FromDate
        /// <summary>
        /// Truncates to midnight, so a value with time 14:30 is stored as 00:00 of the same day.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                return myFromDate;
            }
            set
            {
                myFromDate = value.Date;
            }
        }
        #endregion

        #region ToDate
        /// <summary>
        /// Same truncation as FromDate. A whole-day range therefore has to be handled by whoever
        /// reads these dates.
        /// </summary>
        public DateTime ToDate
        {
            get
            {
                return myToDate;
            }
            set
            {
                myToDate = value.Date;
            }
        }
        #endregion

        #region AdvancedOptions
        public bool AdvancedOptions
        {
            get
            {
                return myAdvancedOptions;
            }
            set
            {
                myAdvancedOptions = value;
            }
        }
        #endregion

        #region showAsSalesSummary
        public bool showAsSalesSummary
        {
            get
            {
                return myShowAsSalesSummary;
            }
            set
            {
                myShowAsSalesSummary = value;
            }
        }
        #endregion

        #region showDescription
        public bool showDescription
        {
            get
            {
                return myShowDescription;
            }
            set
            {
                myShowDescription = value;
            }
        }
        #endregion

        #region GetDebtorGroupingText
        /// <summary>
        /// Builds a fresh list on each call, in the order debtor code, agent, area, debtor type,
        /// then sales location. Filters whose readable text is empty are skipped, so the result can
        /// be an empty list.
        /// </summary>
        public ArrayList GetDebtorGroupingText()
        {
            ArrayList arr = new ArrayList();

            string text = this.DebtorCodeFilter.BuildReadableText(false);
            if (text.Length > 0)
                arr.Add(text);

            text = this.AgentFilter.BuildReadableText(false);
            if (text.Length > 0)
                arr.Add(text);
            text = this.AreaFilter.BuildReadableText(false);
            if (text.Length > 0)
                arr.Add(text);
            text = this.DebtorTypeFilter.BuildReadableText(false);
            if (text.Length > 0)
                arr.Add(text);

            // Sales location is listed only under multi-location stock. This dereferences
            // myModuleControl, which throws if DBSetting was never set after deserialization.
            if (myModuleControl.ModuleController.MultiLocationStock.Enable == true)
            {
                text = this.SalesLocationFilter.BuildReadableText(false);
                if (text.Length > 0)
                    arr.Add(text);
            }
            return arr;

        }
        #endregion

        #region GetItemGroupingText
        /// <summary>
        /// Same pattern as the debtor list, in the order item group, item code, item type, then
        /// item location under multi-location stock. Empty texts are skipped.
        /// </summary>
        public ArrayList GetItemGroupingText()
        {
            ArrayList arr = new ArrayList();

            string text = this.ItemGroupFilter.BuildReadableText(false);
            if (text.Length > 0)
                arr.Add(text);
            text = this.ItemCodeFilter.BuildReadableText(false);
            if (text.Length > 0)
                arr.Add(text);
            text = this.ItemTypeFilter.BuildReadableText(false);
            if (text.Length > 0)
                arr.Add(text);

            if (myModuleControl.ModuleController.MultiLocationStock.Enable == true)
            {
                text = this.ItemLocationFilter.BuildReadableText(false);
                if (text.Length > 0)
                    arr.Add(text);
            }
            return arr;
        }
        #endregion

        #region GetFilterOptionsText()
        /// <summary>
        /// Appends to the base list the from and to dates in the current culture's long date
        /// format, then the filter lines. When GroupLevel2 is None, GroupType 1 gives debtor
        /// filters only and any other value gives item filters only. When a second level is chosen,
        /// both sets are listed regardless of GroupType.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList arr = base.GetFilterOptionsText();

            //Add Date Filter
            arr.Add(Localizer.GetString(CommonString.FromDate, myFromDate.ToLongDateString()));
            arr.Add(Localizer.GetString(CommonString.ToDate, myToDate.ToLongDateString()));

            ArrayList arrText = new ArrayList();
            if (this.myGroupLevel2 == SalesAnalysisByDocumentGroupBy2Option.None)
            {
                if (myGroupType == 1) //Debtor Grouping
                {
                    arrText = GetDebtorGroupingText();
                }
                else //Item Grouping
                {
                    arrText = GetItemGroupingText();
                }
            }
            else
            {
                // With a second level chosen, debtor and item filters may both apply, so both sets
                // are listed.
                arrText = GetDebtorGroupingText();
                ArrayList arrTextForItemCodeFilter = GetItemGroupingText();
                // Inserting at Count appends, so the item lines follow the debtor lines. With two
                // debtor lines and one item line, the item line lands at index 2.
                arrText.InsertRange(arrText.Count, arrTextForItemCodeFilter);
            }


            // The currency filter goes last and only under multi-currency. It is added to arrText
            // so it also passes through the copy loop below.
            if (myModuleControl.ModuleController.MultiCurrency.Enable == true)
            {
                string text = this.CurrencyCodeFilter.BuildReadableText(false);
                if (text.Length > 0)
                    arrText.Add(text);
            }

            // Copies each collected line into the base list as a string, keeping the order built
            // above.
            foreach (object text in arrText)
            {
                arr.Add(text.ToString());
            }
            return arr;
        }
        #endregion

        #region GetOtherOptionsText()
        /// <summary>
        /// Appends in a fixed order after the base lines. First come the four include flags, then
        /// the POS flag when installed, then the level 1 name and its sub-options, then the level 2
        /// name and its sub-options. The balance option follows, and finally local currency, but
        /// only under multi-currency.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList arr = base.GetOtherOptionsText();

            //Include Transaction Type to Include.
            arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.IncludeIV), myIncludeIV));
            arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.IncludeCS), myIncludeCS));
            arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.IncludeCN), myIncludeCN));
            arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.IncludeDN), myIncludeDN));

            //POS
            if (myIsPOSTableInstalled == true)
                arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.IncludeOS), myIncludeOS));

            //Group Level 1.
            arr.Add(Localizer.GetString(SalesAnalysisByDocumentStringId.GroupLevel1) + ": " + GetGroupingName(myGroupLevel1));

            // Only DebtorCode and ItemGroup carry sub-options. For example, grouping level 1 by
            // SalesAgent prints just the level name and no detail or empty lines.
            if (myGroupLevel1 == SalesAnalysisByDocumentGroupBy1Option.DebtorCode || myGroupLevel1 == SalesAnalysisByDocumentGroupBy1Option.ItemGroup)
            {
                //Writing the settings only for Level DebtorCode
                if (myGroupLevel1 == SalesAnalysisByDocumentGroupBy1Option.DebtorCode)
                {
                    arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.ShowBranch), ShowDetail1));
                    arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.IncludeEmptyBranch), IncludeEmpty1));
                }
                else
                {
                    // Batch lines for an ItemGroup level appear only while BatchNoVisible is true.
                    // Otherwise that level prints no sub-options.
                    if (myBatchNoVisible)
                    {
                        arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.ShowBatch), ShowDetail1));
                        arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.IncludeEmptyBatch), IncludeEmpty1));
                    }
                }
            }

            //Group Level 2.
            if (this.GroupLevel2 == SalesAnalysisByDocumentGroupBy2Option.None)
            {
                // None is handled here rather than in GetGroupingName2, whose switch has no case
                // for it and would return an empty name.
                arr.Add(Localizer.GetString(SalesAnalysisByDocumentStringId.GroupLevel2) + ": " + Localizer.GetString(SalesAnalysisByDocumentStringId.None));
            }
            else
            {
                arr.Add(Localizer.GetString(SalesAnalysisByDocumentStringId.GroupLevel2) + ": " + GetGroupingName2(myGroupLevel2));
                // Mirrors the level 1 rules, using ShowDetail2 and IncludeEmpty2 and the same
                // branch and batch split.
                if (myGroupLevel2 == SalesAnalysisByDocumentGroupBy2Option.DebtorCode || (myGroupLevel2 == SalesAnalysisByDocumentGroupBy2Option.ItemGroup))
                {
                    //Writing the settings only for Level2 DebtorCode
                    if (myGroupLevel2 == SalesAnalysisByDocumentGroupBy2Option.DebtorCode)
                    {
                        arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.ShowBranch), ShowDetail2));
                        arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.IncludeEmptyBranch), IncludeEmpty2));
                    }
                    else
                    {
                        if (BatchNoVisible)
                        {
                            arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.ShowBatch), ShowDetail2));
                            arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.IncludeEmptyBatch), IncludeEmpty2));
                        }
                    }
                }
            }
            //PreProcess
            arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.CalculateBalanceForThisFiscalYearOnly), CalculateBalanceBFForThisFiscalYearOnly));

            //Show Local Currency
            if (myModuleControl.ModuleController.MultiCurrency.Enable == true)
                arr.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAnalysisByDocumentStringId.ShowInLocalCurrency), ShowLocalCurrency));

            return arr;
        }
        #endregion

        #region GroupLevel
        /// <summary>
        /// Maps a level 1 option to its localized caption. Any value without a case here returns an
        /// empty string, so the level line would end with ": " and nothing after it.
        /// </summary>
        public string GetGroupingName(SalesAnalysisByDocumentGroupBy1Option text)
        {
            string name = "";
            switch (text)
            {
                case SalesAnalysisByDocumentGroupBy1Option.DebtorCode:
                    name = Localizer.GetString(CommonString.DebtorCode);
                    break;
                case SalesAnalysisByDocumentGroupBy1Option.SalesAgent:
                    name = Localizer.GetString(CommonString.SalesAgent);
                    break;
                case SalesAnalysisByDocumentGroupBy1Option.Area:
                    name = Localizer.GetString(CommonString.Area);
                    break;
                case SalesAnalysisByDocumentGroupBy1Option.DebtorType:
                    name = Localizer.GetString(CommonString.DebtorType);
                    break;
                case SalesAnalysisByDocumentGroupBy1Option.SalesLocation:
                    name = Localizer.GetString(CommonString.SalesLocation);
                    break;
                case SalesAnalysisByDocumentGroupBy1Option.ItemGroup:
                    name = Localizer.GetString(CommonString.ItemGroup);
                    break;
                case SalesAnalysisByDocumentGroupBy1Option.ItemCode:
                    name = Localizer.GetString(CommonString.ItemCode);
                    break;
                case SalesAnalysisByDocumentGroupBy1Option.ItemType:
                    name = Localizer.GetString(CommonString.ItemType);
                    break;
                case SalesAnalysisByDocumentGroupBy1Option.ItemLocation:
                    name = Localizer.GetString(CommonString.ItemLocation);
                    break;
            }
            return name;
        }
        #endregion

        #region GroupLevel2
        /// <summary>
        /// Same mapping for level 2. Any value without a case, None included, returns an empty
        /// string, which is why GetOtherOptionsText checks for None before calling it.
        /// </summary>
        public string GetGroupingName2(SalesAnalysisByDocumentGroupBy2Option text)
        {
            string name = "";
            switch (text)
            {
                case SalesAnalysisByDocumentGroupBy2Option.DebtorCode:
                    name = Localizer.GetString(CommonString.DebtorCode);
                    break;
                case SalesAnalysisByDocumentGroupBy2Option.SalesAgent:
                    name = Localizer.GetString(CommonString.SalesAgent);
                    break;
                case SalesAnalysisByDocumentGroupBy2Option.Area:
                    name = Localizer.GetString(CommonString.Area);
                    break;
                case SalesAnalysisByDocumentGroupBy2Option.DebtorType:
                    name = Localizer.GetString(CommonString.DebtorType);
                    break;
                case SalesAnalysisByDocumentGroupBy2Option.SalesLocation:
                    name = Localizer.GetString(CommonString.SalesLocation);
                    break;
                case SalesAnalysisByDocumentGroupBy2Option.ItemGroup:
                    name = Localizer.GetString(CommonString.ItemGroup);
                    break;
                case SalesAnalysisByDocumentGroupBy2Option.ItemCode:
                    name = Localizer.GetString(CommonString.ItemCode);
                    break;
                case SalesAnalysisByDocumentGroupBy2Option.ItemType:
                    name = Localizer.GetString(CommonString.ItemType);
                    break;
                case SalesAnalysisByDocumentGroupBy2Option.ItemLocation:
                    name = Localizer.GetString(CommonString.ItemLocation);
                    break;
            }
            return name;
        }
        #endregion
    }
}
