/*
 * Holds the user's choices for a purchase analysis-by-document report and turns them into readable
 * lines for the report's criteria section. The choices are filters on creditor, item and currency
 * fields, which document kinds to include, two grouping levels and display flags. The constructor
 * builds every Filter, sets the defaults and resolves the module settings from the database
 * setting. The three overrides add lines to the lists the base ReportCriteria returns, using the
 * two grouping-text builders and GetGroupingName. The module control is marked NonSerialized, so
 * after deserialization the DBSetting setter must be assigned before any text method runs, since
 * those methods dereference it.
 */
using System;
using System.Collections;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;

using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
	#region PurchaseAnalysisByDocumentCriteria

	[Serializable]
	public class PurchaseAnalysisByDocumentCriteria : ReportCriteria
	{
        #region Member Variables

        /// <summary>
        /// None of the filter properties has a setter, so these references stay the ones built in
        /// the constructor. Callers work through the returned Filter objects.
        /// </summary>
        private Filter myCreditorCodeFilter;
        private Filter myAreaFilter;
        private Filter myAgentFilter;
        private Filter myCreditorTypeFilter;
        private Filter myPurchaseLocationFilter;

        private Filter myItemLocationFilter;
        private Filter myItemCodeFilter;
        private Filter myItemGroupFilter;
        private Filter myItemTypeFilter;

        private Filter myCurrencyCodeFilter;

        /// <summary>
        /// The include flags default to true. Each one is printed as one yes/no line in the
        /// other-options text.
        /// </summary>
        private bool myIncludePI;
        private bool myIncludeCP;
        private bool myIncludePR;

        /// <summary>
        /// GroupLevel1 is passed straight to GetGroupingName (0 to 8). GroupLevel2 is offset by
        /// one: 0 means no second grouping and n means grouping name n-1. For example, GroupLevel2
        /// = 6 calls GetGroupingName(5) and gives the item group label.
        /// </summary>
        private int myGroupLevel1;
        private int myGroupLevel2;
        private bool myShowLocalCurrency;

        /// <summary>
        /// Each ShowDetail/IncludeEmpty pair is printed only when its level groups by creditor code
        /// (branch labels) or by item group (batch labels, and only if BatchNoVisible is set).
        /// </summary>
        private bool myShowDetail1;
        private bool myIncludeEmpty1;
        private bool myShowDetail2;
        private bool myIncludeEmpty2;

        private bool myShowCriteriaInReport;

        /// <summary>
        /// Of these three flags, only BatchNoVisible changes the text built in this class.
        /// </summary>
        private bool myCurrencyVisible;
        private bool myLocationVisible;
        private bool myBatchNoVisible;

        /// <summary>
        /// The dates are kept as strings and put into the from/to lines exactly as given, with no
        /// parsing or validation.
        /// </summary>
        private string myFromDate;
        private string myToDate;

        /// <summary>
        /// GroupType is read only when there is no second grouping level. 1 selects the creditor
        /// filter lines and any other value selects the item filter lines. It defaults to 1.
        /// </summary>
        private int myGroupType;

        private bool myAdvancedOptions;

        private bool myShowAsPurchaseSummary;
        private bool myShowDescription;

        /// <summary>
        /// Not serialized, so it is null after deserialization until the DBSetting setter runs.
        /// </summary>
        [NonSerialized]
        protected ModuleControl myModuleControl;

        #endregion        
        #region Properties

        #endregion
        #region Method

        /// <summary>
        /// Write-only. Re-resolves the module control for the given database setting, for example
        /// to restore it after deserialization.
        /// </summary>
        public DBSetting DBSetting
        {
            set { myModuleControl = ModuleControl.GetOrCreate(value); }
        }

        public int GroupType
        {
            get { return myGroupType; }
            set { myGroupType = value; }
        }

        #region PurchaseAnalysisByDocumentCriteria

        public Filter CreditorCodeFilter
        {
            get { return myCreditorCodeFilter; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        public Filter AgentFilter
        {
            get { return myAgentFilter; }
        }

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
        }

        public Filter PurchaseLocationFilter
        {
            get { return myPurchaseLocationFilter; }
        }

        public Filter ItemLocationFilter
        {
            get { return myItemLocationFilter; }
        }

        public Filter ItemCodeFilter
        {
            get { return myItemCodeFilter; }
        }

        public Filter ItemGroupFilter
        {
            get { return myItemGroupFilter; }
        }

        public Filter ItemTypeFilter
        {
            get { return myItemTypeFilter; }
        }

        public Filter CurrencyCodeFilter
        {
            get { return myCurrencyCodeFilter; }
        }

        public int GroupLevel1
        {
            get { return myGroupLevel1; }
            set { myGroupLevel1 = value; }
        }

        public bool IncludePI
        {
            get { return myIncludePI; }
            set { myIncludePI = value; }
        }
        public bool IncludeCP
        {
            get { return myIncludeCP; }
            set { myIncludeCP = value; }
        }

        public bool IncludePR
        {
            get { return myIncludePR; }
            set { myIncludePR = value; }
        }

        public int GroupLevel2
        {
            get { return myGroupLevel2; }
            set { myGroupLevel2 = value; }
        }

        public bool ShowDetail1
        {
            get { return myShowDetail1; }
            set { myShowDetail1 = value; }
        }


        public bool IncludeEmpty1
        {
            get { return myIncludeEmpty1; }
            set { myIncludeEmpty1 = value; }
        }

        public bool ShowDetail2
        {
            get { return myShowDetail2; }
            set { myShowDetail2 = value; }
        }

        public bool IncludeEmpty2
        {
            get { return myIncludeEmpty2; }
            set { myIncludeEmpty2 = value; }
        }
        
        public bool ShowLocalCurrency
        {
            get { return myShowLocalCurrency; }
            set { myShowLocalCurrency = value; }
        }

        public bool CurrencyVisible
        {
            get { return myCurrencyVisible; }
            set { myCurrencyVisible = value; }
        }

        public bool LocationVisible
        {
            get { return myLocationVisible; }
            set { myLocationVisible = value; }
        }

        public bool BatchNoVisible
        {
            get { return myBatchNoVisible; }
            set { myBatchNoVisible = value; }
        }

        public bool showCriteriaInReport
        {
            get { return myShowCriteriaInReport; }
            set { myShowCriteriaInReport = value; }
        }

        public string FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value; }
        }

        public string ToDate
        {
            get { return myToDate; }
            set { myToDate = value; }
        }

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        public bool showAsPurchaseSummary
        {
            get { return myShowAsPurchaseSummary; }
            set { myShowAsPurchaseSummary = value; }
        }

        public bool showDescription
        {
            get { return myShowDescription; }
            set { myShowDescription = value; }
        }
        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Each Filter gets an alias string, a column name, a localized caption and a picker
        /// control type. The two location filters share FilterControlType.Location but differ in
        /// alias and column, so purchase location and stock location are filtered separately.
        /// </summary>
        public PurchaseAnalysisByDocumentCriteria(DBSetting dbSetting)
        {
            // Create each component of each filter
            myCreditorCodeFilter = new Filter("d", "AccNo", Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_AccNo), FilterControlType.Creditor);
            myAgentFilter = new Filter("i", "PurchaseAgent", Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent);
            myAreaFilter = new Filter("d", "AreaCode", Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_AreaCode), FilterControlType.Area);
            myCreditorTypeFilter = new Filter("d", "CreditorType", Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_CreditorType), FilterControlType.CreditorType);
            myPurchaseLocationFilter = new Filter("i", "PurchaseLocation", Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_PurchaseLocation), FilterControlType.Location);

            myItemLocationFilter = new Filter("v", "Location", Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_StockLocation), FilterControlType.Location);
            myItemCodeFilter = new Filter("v", "ItemCode", Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ItemCode), FilterControlType.Item);
            myItemGroupFilter = new Filter("m", "ItemGroup", Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_StockGroup), FilterControlType.ItemGroup);
            myItemTypeFilter = new Filter("m", "ItemType", Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_StockItemType), (FilterControlType.ItemType));

            myCurrencyCodeFilter = new Filter("i", "CurrencyCode", Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_CurrencyCode), FilterControlType.Currency);

            // Assign the default value
            myIncludePI = true;
            myIncludeCP = true;
            myIncludePR = true;
            myGroupLevel1 = 0;
            myGroupLevel2 = 0;
            myGroupType = 1;
            myShowDetail1 = false;
            // Set through the properties rather than the fields, which has the same effect because
            // those setters only assign.
            IncludeEmpty1 = false;
            IncludeEmpty2 = false;
            myShowDetail2 = true;
            myShowLocalCurrency = false;

            myShowCriteriaInReport = true;
            myAdvancedOptions = false;
            myShowAsPurchaseSummary = false;
            myShowDescription = false;

            // The text methods read MultiLocationStock and MultiCurrency from this object to
            // decide whether location and currency lines appear.
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);
        }
        #endregion

        #region GetGroupingText

        /// <summary>
        /// Adds the readable text of each creditor-side filter in a fixed order (code, agent, area,
        /// type, purchase location) and skips any that come back empty. The result may therefore be
        /// an empty list.
        /// </summary>
        public ArrayList GetCreditorGroupingText()
        {
            ArrayList AL = new ArrayList();

            string fromCreditorCode = myCreditorCodeFilter.BuildReadableText(false);
            if (fromCreditorCode.Length > 0)
                AL.Add(fromCreditorCode);

            string fromAgentCode = myAgentFilter.BuildReadableText(false);
            if (fromAgentCode.Length > 0)
                AL.Add(fromAgentCode);

            string fromAreaCode = myAreaFilter.BuildReadableText(false);
            if (fromAreaCode.Length > 0)
                AL.Add(fromAreaCode);

            string fromTextX = myCreditorTypeFilter.BuildReadableText(false);
            if (fromTextX.Length > 0)
                AL.Add(fromTextX);

            // Purchase location is left out entirely when multi-location stock is off, even if
            // that filter holds a value.
            if (myModuleControl.ModuleController.MultiLocationStock.Enable)
            {
                string fromLocation = myPurchaseLocationFilter.BuildReadableText(false);
                if (fromLocation.Length > 0)
                    AL.Add(fromLocation);
            }

            return AL;
        }

        /// <summary>
        /// Item-side counterpart of GetCreditorGroupingText, in the order group, code, type, stock
        /// location, with the same empty-text skipping.
        /// </summary>
        public ArrayList GetItemGroupingText()
        {
            ArrayList AL = new ArrayList();

            string fromItemGroup = myItemGroupFilter.BuildReadableText(false);
            if (fromItemGroup.Length > 0)
                AL.Add(fromItemGroup);

            string fromItemCode = myItemCodeFilter.BuildReadableText(false);
            if (fromItemCode.Length > 0)
                AL.Add(fromItemCode);

            string fromItemType = myItemTypeFilter.BuildReadableText(false);
            if (fromItemType.Length > 0)
                AL.Add(fromItemType);

            // Stock location appears only under multi-location stock, as on the creditor side.
            if (myModuleControl.ModuleController.MultiLocationStock.Enable)
            {
                string fromLocation = myItemLocationFilter.BuildReadableText(false);
                if (fromLocation.Length > 0)
                    AL.Add(fromLocation);
            }

            return AL;
        }

        #endregion

        #region GetFilterOptionsText

        /// <summary>
        /// Adds the from and to date lines after the base lines, then the currency line, then the
        /// grouping filter lines. The grouping list is built before the currency check but appended
        /// after it, so currency always comes first.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList AL = base.GetFilterOptionsText();

            AL.Add(Localizer.GetString(FilterString.FromDate, this.myFromDate));
            AL.Add(Localizer.GetString(FilterString.ToDate, this.myToDate));

            ArrayList tempAL = new ArrayList();
            // With no second grouping level, GroupType chooses one side. With any second level,
            // both sides are shown. For example, GroupLevel2 = 3 lists the creditor lines followed
            // by the item lines.
            if (myGroupLevel2 == 0)
            {
                if (myGroupType == 1)
                    tempAL = GetCreditorGroupingText();
                else
                    tempAL = GetItemGroupingText();
            }
            else
            {
                tempAL = GetCreditorGroupingText();
                ArrayList tempAL2 = GetItemGroupingText();

                // Inserting at Count appends the item lines after the creditor lines.
                tempAL.InsertRange(tempAL.Count, tempAL2);
            }

            // The currency line is shown only when multi-currency is enabled and the currency
            // filter text is non-empty.
            if (myModuleControl.ModuleController.MultiCurrency.Enable)
            {
                string currency = myCurrencyCodeFilter.BuildReadableText(false);
                if (currency.Length > 0)
                    AL.Add(currency);
            }

            // The entries are already strings from BuildReadableText; ToString copies them into
            // the result list.
            foreach (object obj in tempAL)
                AL.Add(obj.ToString());

            return AL;
        }
        #endregion

        #region GetReportOptionsText

        /// <summary>
        /// Adds three yes/no lines after the base report options: show criteria, purchase summary
        /// and description.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList AL = base.GetReportOptionsText();

            AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.ShowCriteriaInReport), myShowCriteriaInReport));
            AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.ShowPurchaseSummary), myShowAsPurchaseSummary));
            AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.ShowDescription), myShowDescription));

            return AL;
        }
        #endregion

        #region GetOtherOptionsText

        /// <summary>
        /// Order of lines: the three include flags, local currency (multi-currency only), the level
        /// 1 name with its optional detail pair, then the level 2 name with its optional detail
        /// pair.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList AL = base.GetOtherOptionsText();

            AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.IncludePI), myIncludePI));
            AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.IncludeCP), myIncludeCP));
            AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.IncludePR), myIncludePR));

            if (myModuleControl.ModuleController.MultiCurrency.Enable)
                AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.ShowInLocalCurrency), ShowLocalCurrency));

            AL.Add(Localizer.GetString(PurchaseAnalysisByDocumentStringId.GroupLevel1, GetGroupingName(this.myGroupLevel1)));
            // Only level-1 indexes 0 (creditor code, branch labels) and 5 (item group, batch
            // labels) add a detail pair. Index 5 adds it only when BatchNoVisible is set. Other
            // indexes add nothing.
            if (myGroupLevel1 == 0 || myGroupLevel1 == 5)
            {
                if (myGroupLevel1 == 0)
                {
                    AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBranch), ShowDetail1));
                    AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBranch), IncludeEmpty1));
                }
                else if (myBatchNoVisible)
                {
                    AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBatch), ShowDetail1));
                    AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBatch), IncludeEmpty1));
                }
            }

            // Level 2 values 1 and 6 are the offset forms of indexes 0 and 5. For example,
            // GroupLevel2 = 1 prints the creditor code name plus branch lines taken from
            // ShowDetail2 and IncludeEmpty2.
            if (myGroupLevel2 == 0)
                AL.Add(Localizer.GetString(PurchaseAnalysisByDocumentStringId.GroupLevel2, Localizer.GetString(PurchaseAnalysisByDocumentStringId.None)));
            else
            {
                AL.Add(Localizer.GetString(PurchaseAnalysisByDocumentStringId.GroupLevel2, GetGroupingName(myGroupLevel2 - 1)));
                if (myGroupLevel2 == 1 || myGroupLevel2 == 6)
                {
                    if (myGroupLevel2 == 1)
                    {
                        AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBranch), ShowDetail2));
                        AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBranch), IncludeEmpty2));
                    }
                    else if (BatchNoVisible)
                    {
                        AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBatch), ShowDetail2));
                        AL.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBatch), IncludeEmpty2));
                    }
                }
            }
            return AL;
        }

        #endregion

        #region GetGroupingName
        /// <summary>
        /// Maps a grouping index from 0 to 8 to its localized label. Any other index falls through
        /// the switch and returns an empty string, so the group-level line is printed with a blank
        /// name.
        /// </summary>
        public string GetGroupingName(int index)
        {
            string name = "";
            switch (index)
            {
                case 0:
                    name = Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode);
                    break;

                case 1:
                    name = Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent);
                    break;

                case 2:
                    name = Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area);
                    break;

                case 3:
                    name = Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType);
                    break;

                case 4:
                    name = Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation);
                    break;

                case 5:
                    name = Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemGroup);
                    break;

                case 6:
                    name = Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode);
                    break;

                case 7:
                    name = Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemType);
                    break;

                case 8:
                    name = Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemLocation);
                    break;

            }
            return name;
        }
        #endregion

    }
	#endregion
}
