/*
 * Holds the user's price-history report criteria: the filters for debtor, creditor and stock item,
 * the grouping mode, the date range, the chosen sales and purchase document types and the display
 * flags. The constructor builds every filter and sets the defaults. The properties give direct
 * access to the stored objects, so callers change the shared instances. ReadableTextArray turns
 * the current settings into indented caption lines, using the Get...Filter methods to gather the
 * non-empty filter texts for the active grouping. ReadableText joins those lines into one string.
 */
#region

using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using System.Collections;
using CYDETOR.Misc;
using CYDETOR.Localization;

#endregion

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    /// <summary>
    /// The attribute lets the whole criteria object, including its filter and list fields, take
    /// part in .NET serialization.
    /// </summary>
    [Serializable]
    public class PriceHistoryCriteria : CustomSetting
    {
        #region Constants and variables

        /// <summary>
        /// One Filter per criterion; ReadableTextArray reads them through the Get...Filter methods,
        /// which skip any filter that produces empty text.
        /// </summary>
        private Filter myDebtorCodeFilter;
        private Filter myAreaFilter;
        private Filter mySalesAgentFilter;
        private Filter myDebtorTypeFilter;
        private Filter myCreditorCodeFilter;
        private Filter myCreditorTypeFilter;
        private Filter myPurchaseAgentFilter;
        private Filter myItemCodeFilter;
        private Filter myItemGroupFitler;
        private Filter myItemTypeFilter;
        private Filter myItemLocationFilter;

        /// <summary>
        /// Grouping mode, exposed as GroupBy; the captions in ReadableTextArray map 0 to debtor, 1
        /// to creditor, 2 to debtor and creditor, and 3 to item code.
        /// </summary>
        private int myGroupLevel1;
        /// <summary>
        /// Sub-group flag, reported as sub-group by branch, or by batch when GroupBy is 3.
        /// </summary>
        private bool myShowDetail1;
        private bool myIncludeEmpty1;

        private CancelledDocumentOption myCancelledOption;
        /// <summary>
        /// Rebuilt from scratch on every read of ReadableTextArray.
        /// </summary>
        private ArrayList arrReadableTextList = new ArrayList();
        private bool myShowCriteriaInReport;
        private bool myShowMostRecently;
        /// <summary>
        /// Only affects the text when GroupBy is 3, where it decides whether the batch lines are
        /// printed.
        /// </summary>
        private bool myBatchNoVisible;
	/// <summary>
	/// Decides whether GetItemFilter includes the stock location filter.
	/// </summary>
	private bool myLocationVisible;
        private DateTime myFromDate;
        private DateTime myToDate;
        /// <summary>
        /// Flag lists whose contents the constructor seeds; the setters replace them with whatever
        /// list the caller passes.
        /// </summary>
        private ArrayList mySalesDocTypeValue = new ArrayList();
        private ArrayList myPurchaseDocTypeValue = new ArrayList();
        /// <summary>
        /// Document-type codes that ReadableTextArray lists in the report criteria text.
        /// </summary>
        private ArrayList mySelectedSalesDocType = new ArrayList();
        private ArrayList mySelectedPurchaseDocType = new ArrayList();
        private bool myBasicView;
        /// <summary>
        /// Each row pairs a localized caption with its two-letter document code in column 1. The
        /// captions are resolved once, when the object is constructed.
        /// </summary>
        private string[,] mySalesDocTypeList = new string[,]
        {
            {Localizer.GetString(PriceHistoryCriteriaStringId.Quotation), "QT"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.SalesOrder), "SO"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.DeliveryOrder), "DO"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.Invoice), "IV"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.CashSales), "CS"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.DebitNote), "DN"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.CreditNote), "CN"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.CancelSalesOrder), "XS"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.DeliveryReturn), "DR"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.PointOfSales), "OS"}
        };
        private string[,] myPurchaseDocTypeList = new string[,]
        {
            {Localizer.GetString(PriceHistoryCriteriaStringId.RequestForQuotation), "RQ"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.PurchaseOrder), "PO"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.GoodsReceived), "GR"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.PurchaseInvoice), "PI"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.CashPurchase), "CP"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.PurchaseReturn), "PR"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.CancelPurchaseOrder), "XP"},
            {Localizer.GetString(PriceHistoryCriteriaStringId.GoodsReturn), "GT"}
        };

        #endregion

        #region Constructor, static, destructor

        public PriceHistoryCriteria()
        {
            // Each filter is given a short prefix, a column name, a localized caption and a
            // control type; the debtor and creditor code filters share the AccNo column.
            myDebtorCodeFilter = new Filter("d", "AccNo", Localizer.GetString(PriceHistoryCriteriaStringId.Debtor), FilterControlType.SingleDebtorCode);
            mySalesAgentFilter = new Filter("d", "Agent", Localizer.GetString(PriceHistoryCriteriaStringId.SalesAgent), FilterControlType.SingleSalesAgent);
            myAreaFilter = new Filter("a", "AreaCode", Localizer.GetString(PriceHistoryCriteriaStringId.AreaCode), FilterControlType.SingleArea);
            myDebtorTypeFilter = new Filter("a", "DebtorType", Localizer.GetString(PriceHistoryCriteriaStringId.DebtorType), FilterControlType.SingleDebtorType);
            myCreditorCodeFilter = new Filter("d", "AccNo", Localizer.GetString(PriceHistoryCriteriaStringId.Creditor), FilterControlType.SingleCreditorCode);
            myCreditorTypeFilter = new Filter("a", "CreditorType", Localizer.GetString(PriceHistoryCriteriaStringId.CreditorType), FilterControlType.SingleCreditorType);
            myPurchaseAgentFilter = new Filter("a", "PurchaseAgent", Localizer.GetString(PriceHistoryCriteriaStringId.PurchaseAgent), FilterControlType.SinglePurchaseAgent);
            myItemCodeFilter = new Filter("d", "ItemCode", Localizer.GetString(PriceHistoryCriteriaStringId.StockItem), FilterControlType.SingleItemCode);
            myItemGroupFitler = new Filter("i", "ItemGroup", Localizer.GetString(PriceHistoryCriteriaStringId.StockGroup), FilterControlType.ItemGroup);
            myItemTypeFilter = new Filter("i", "ItemType", Localizer.GetString(PriceHistoryCriteriaStringId.StockItemType), FilterControlType.SingleItemType);
            myItemLocationFilter = new Filter("d", "Location", Localizer.GetString(PriceHistoryCriteriaStringId.StockLocation), FilterControlType.SingleLocation);

            // IncludeEmpty1 is set through its property, which only stores the value.
            myGroupLevel1 = 0;
            myShowDetail1 = false;
            IncludeEmpty1 = false;
            myShowCriteriaInReport = true;
            myBasicView = true;
            // The sales flags become two true values followed by eight false ones, ten in all; the
            // purchase flags become two true values followed by seven false ones.
            mySalesDocTypeValue.Add(true);
            mySalesDocTypeValue.Add(true);
            myPurchaseDocTypeValue.Add(true);
            myPurchaseDocTypeValue.Add(true);

            for (int i=0; i<8; i++)
            {
                mySalesDocTypeValue.Add(false);
            }
            for (int i=0; i<7; i++)
            {
                myPurchaseDocTypeValue.Add(false);
            }

            myShowMostRecently = false;

            // This matches the value that InitCurrentVersion sets.
            myVersion = 2;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the array itself, so any change a caller makes shows up in this object.
        /// </summary>
        public string[,] SalesDocTypeList
        {
            get { return mySalesDocTypeList; }
        }

        public string[,] PurchaseDocTypeList
        {
            get { return myPurchaseDocTypeList; }
        }

        public CancelledDocumentOption CancelledOption
        {
            get { return myCancelledOption; }
            set { myCancelledOption = value; }
        }

        public Filter DebtorCodeFilter
        {
            get { return myDebtorCodeFilter; }
            set { myDebtorCodeFilter = value; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
            set { myAreaFilter = value; }
        }

        public Filter SalesAgentFilter
        {
            get { return mySalesAgentFilter; }
            set { mySalesAgentFilter = value; }
        }

        public Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
            set { myDebtorTypeFilter = value; }
        }

        public Filter CreditorCodeFilter
        {
            get { return myCreditorCodeFilter; }
            set { myCreditorCodeFilter = value; }
        }

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
            set { myCreditorTypeFilter = value; }
        }

        public Filter PurchaseAgentFilter
        {
            get { return myPurchaseAgentFilter; }
            set { myPurchaseAgentFilter = value; }
        }

        public Filter ItemCodeFilter
        {
            get { return myItemCodeFilter; }
            set { myItemCodeFilter = value; }
        }

        public Filter ItemGroupFilter
        {
            get { return myItemGroupFitler; }
            set { myItemGroupFitler = value; }
        }

        public Filter ItemTypeFilter
        {
            get { return myItemTypeFilter; }
            set { myItemTypeFilter = value; }
        }

        public Filter ItemLocationFilter
        {
            get { return myItemLocationFilter; }
            set { myItemLocationFilter = value; }
        }

        public int GroupBy
        {
            get { return myGroupLevel1; }
            set { myGroupLevel1 = value; }
        }

        public bool LocationVisible
        {
            get { return myLocationVisible; }
            set { myLocationVisible = value; }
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

        public bool ShowMostRecently
        {
            get { return myShowMostRecently; }
            set { myShowMostRecently = value; }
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

        /// <summary>
        /// The setter strips the time, so any value is stored as midnight of the same day; ToDate
        /// does the same.
        /// </summary>
        public DateTime FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        public ArrayList SalesDocTypeValue
        {
            get
            {
                return mySalesDocTypeValue;
            }
            set
            {
                mySalesDocTypeValue = value;
            }
        }

        public ArrayList PurchaseDocTypeValue
        {
            get
            {
                return myPurchaseDocTypeValue;
            }
            set
            {
                myPurchaseDocTypeValue = value;
            }
        }

        public ArrayList SelectedSalesDocType
        {
            get
            {
                return mySelectedSalesDocType;
            }
            set
            {
                mySelectedSalesDocType = value;
            }
        }

        public ArrayList SelectedPurchaseDocType
        {
            get
            {
                return mySelectedPurchaseDocType;
            }
            set
            {
                mySelectedPurchaseDocType = value;
            }
        }

        public bool BasicView
		{
            get { return myBasicView; }
            set { myBasicView = value; }
        }

        /// <summary>
        /// Each line is followed by "\n", including the last one. The result is never empty because
        /// ReadableTextArray always adds the date lines.
        /// </summary>
        public string ReadableText
        {
            get
            {
                string result = "";
                foreach (string s in ReadableTextArray)
                {
                    result += s + "\n";
                }
                return result;
            }
        }

        /// <summary>
        /// Covers the same four debtor filters as GetDebtorFilter, but lists area before debtor
        /// type.
        /// </summary>
        public ArrayList GetDebtorGroupingText()
        {
            ArrayList arr = new ArrayList();
			string debtorText;
			debtorText = myDebtorCodeFilter.BuildReadableText(false);
            // A filter whose readable text is empty adds no entry.
            if (debtorText.Length > 0)
                arr.Add(debtorText);

            debtorText = mySalesAgentFilter.BuildReadableText(false);
            if (debtorText.Length > 0)
                arr.Add(debtorText);

			debtorText = myAreaFilter.BuildReadableText(false);
			if (debtorText.Length > 0)
				arr.Add(debtorText);

			debtorText = myDebtorTypeFilter.BuildReadableText(false);
            if (debtorText.Length > 0)
                arr.Add(debtorText);

            return arr;
        }

        /// <summary>
        /// Order of entries: debtor code, sales agent, debtor type, area.
        /// </summary>
        public ArrayList GetDebtorFilter()
        {
            ArrayList arr = new ArrayList();
            string debtorText;
            debtorText = myDebtorCodeFilter.BuildReadableText(false);
            if (debtorText.Length > 0)
                arr.Add(debtorText);

            debtorText = mySalesAgentFilter.BuildReadableText(false);
            if (debtorText.Length > 0)
                arr.Add(debtorText);

            debtorText = myDebtorTypeFilter.BuildReadableText(false);
            if (debtorText.Length > 0)
                arr.Add(debtorText);

            debtorText = myAreaFilter.BuildReadableText(false);
            if (debtorText.Length > 0)
                arr.Add(debtorText);

            return arr;
        }

        public ArrayList GetCreditorFilter()
        {
            ArrayList arr = new ArrayList();
            string creditorText;
            creditorText = myCreditorCodeFilter.BuildReadableText(false);
            if (creditorText.Length > 0)
                arr.Add(creditorText);

            creditorText = myPurchaseAgentFilter.BuildReadableText(false);
            if (creditorText.Length > 0)
                arr.Add(creditorText);

            creditorText = myCreditorTypeFilter.BuildReadableText(false);
            if (creditorText.Length > 0)
                arr.Add(creditorText);

            // For any GroupBy other than 0 and 1, ReadableTextArray appends this list after
            // GetDebtorFilter, which already holds the area text. Skipping it at 2 and 3 keeps the
            // area line from being printed twice.
            if (myGroupLevel1 != 2 && myGroupLevel1 != 3)
            {
                creditorText = myAreaFilter.BuildReadableText(false);
                if (creditorText.Length > 0)
                    arr.Add(creditorText);
            }

            return arr;
        }

        public ArrayList GetItemFilter()
        {
            ArrayList arr = new ArrayList();
            string itemText;
            itemText = myItemCodeFilter.BuildReadableText(false);
            if (itemText.Length > 0)
                arr.Add(itemText);

            itemText = myItemGroupFitler.BuildReadableText(false);
            if (itemText.Length > 0)
                arr.Add(itemText);

            itemText = myItemTypeFilter.BuildReadableText(false);
            if (itemText.Length > 0)
                arr.Add(itemText);

            // The location filter is reported only while LocationVisible is true.
            if (myLocationVisible)
            {
            	itemText = myItemLocationFilter.BuildReadableText(false);
            	if (itemText.Length > 0)
                arr.Add(itemText);
	    }

            return arr;
        }

        /// <summary>
        /// Builds the lines in a fixed order: the from and to dates, the filter texts, the grouping
        /// caption, the sub-group flags, the sales and purchase document types, and the most-recent
        /// flag. Each read rebuilds the list.
        /// </summary>
        public string[] ReadableTextArray
        {
            get
            {
                ArrayList arr = new ArrayList();
                arrReadableTextList = new ArrayList();

                // Dates are always formatted as day/month/year, whatever the current culture.
                arrReadableTextList.Add(Localizer.GetString(PriceHistoryCriteriaStringId.FilterFromDate, (myFromDate.ToString("dd/MM/yyyy"))));
                arrReadableTextList.Add("                " + Localizer.GetString(PriceHistoryCriteriaStringId.FilterToDate, (myToDate.ToString("dd/MM/yyyy"))));
                
                // GroupBy 0 uses debtor and item filters, 1 uses creditor and item filters, and
                // any other value uses all three groups.
                if (myGroupLevel1 == 0)
                {
                	arr= GetDebtorFilter();
                	ArrayList arr2 = GetItemFilter();
                	arr.InsertRange(arr.Count, arr2);
                }
                else if (myGroupLevel1 == 1)
                {
                	arr = GetCreditorFilter();
                	ArrayList arr2 = GetItemFilter();
                	arr.InsertRange(arr.Count, arr2);
                }
                else
                {
                	arr = GetDebtorFilter();
                	ArrayList arr2 = GetCreditorFilter();
                	arr.InsertRange(arr.Count, arr2);
					arr2 = GetItemFilter();
                	arr.InsertRange(arr.Count, arr2);
                }

                // The sixteen-space prefix indents the filter lines under the first date line.
                foreach (object o in arr)
                    arrReadableTextList.Add("                " + o.ToString());

                if (myGroupLevel1 == 0)
                {
                	arrReadableTextList.Add(Localizer.GetString(PriceHistoryCriteriaStringId.GroupByDebtorCode));
                }
                else if (myGroupLevel1 == 1)
                {
                    arrReadableTextList.Add(Localizer.GetString(PriceHistoryCriteriaStringId.GroupByCreditorCode));
                }
                else if (myGroupLevel1 == 2)
                {
                    arrReadableTextList.Add(Localizer.GetString(PriceHistoryCriteriaStringId.GroupByDebtorAndCreditorCode));
                }
                else
                {
                    arrReadableTextList.Add(Localizer.GetString(PriceHistoryCriteriaStringId.GroupByItemCode));
                }

                // Branch lines are printed for every mode except 3. In mode 3 only batch lines may
                // appear, and only when BatchNoVisible is set.
                if (myGroupLevel1 != 3)
                {
                    arrReadableTextList.Add("                " + Misc.Utils.BooleanToReadableText(Localizer.GetString(PriceHistoryCriteriaStringId.SubGroupByBranch), myShowDetail1));
                    arrReadableTextList.Add("                " + Misc.Utils.BooleanToReadableText(Localizer.GetString(PriceHistoryCriteriaStringId.IncludeEmptyBranch), myIncludeEmpty1));
                }
                else
                {
		   if (BatchNoVisible) 
		   {
                    arrReadableTextList.Add("                " + Misc.Utils.BooleanToReadableText(Localizer.GetString(PriceHistoryCriteriaStringId.SubGroupByBatch), myShowDetail1));
                    arrReadableTextList.Add("                " + Misc.Utils.BooleanToReadableText(Localizer.GetString(PriceHistoryCriteriaStringId.IncludeEmptyBatch), myIncludeEmpty1));
                   }
                }

                // The codes are quoted as they are for display, so selecting SO and IV gives
                // "('SO','IV')".
                string cmdSalesDocType = "";
                string cmdPurchaseDocType = "";
                // A GroupBy value outside 0 to 3 matches no case, so both texts fall back to the
                // None caption.
                switch (myGroupLevel1)
                {
                    case 0:
                        foreach (object val in SelectedSalesDocType)
                        {
                            cmdSalesDocType += "'" + val + "',";
                        }
                        if (cmdSalesDocType != "")
                            cmdSalesDocType = "(" + cmdSalesDocType.Substring(0, cmdSalesDocType.Length - 1) + ")";
                        break;

                    case 1:
                        foreach (object val in SelectedPurchaseDocType)
                        {
                            cmdPurchaseDocType += "'" + val + "',";
                        }
                        if (cmdPurchaseDocType != "")
                            cmdPurchaseDocType = "(" + cmdPurchaseDocType.Substring(0, cmdPurchaseDocType.Length - 1) + ")";
                        break;
                    case 2:
                        foreach (object val in SelectedSalesDocType)
                        {
                            cmdSalesDocType += "'" + val + "',";
                        }
                        if (cmdSalesDocType != "")
                            cmdSalesDocType = "(" + cmdSalesDocType.Substring(0, cmdSalesDocType.Length - 1) + ")";
                        foreach (object val in SelectedPurchaseDocType)
                        {
                            cmdPurchaseDocType += "'" + val + "',";
                        }
                        if (cmdPurchaseDocType != "")
                            cmdPurchaseDocType = "(" + cmdPurchaseDocType.Substring(0, cmdPurchaseDocType.Length - 1) + ")";
                        break;
                    case 3:
                        // Only non-empty lists are built, so the Substring that trims the trailing
                        // comma always has at least one entry to work on. With both lists empty,
                        // nothing is built here.
                        if (SelectedSalesDocType.Count > 0 && SelectedPurchaseDocType.Count == 0)
                        {
                            foreach (object val in SelectedSalesDocType)
                            {
                                cmdSalesDocType += "'" + val + "',";
                            }
                            cmdSalesDocType = "(" + cmdSalesDocType.Substring(0, cmdSalesDocType.Length - 1) + ")";
                        }
                        else if (SelectedPurchaseDocType.Count > 0 && SelectedSalesDocType.Count == 0)
                        {
                            foreach (object val in SelectedPurchaseDocType)
                            {
                                cmdPurchaseDocType += "'" + val + "',";
                            }
                            cmdPurchaseDocType = "(" + cmdPurchaseDocType.Substring(0, cmdPurchaseDocType.Length - 1) + ")";
                        }
                        else if (SelectedSalesDocType.Count > 0 && SelectedPurchaseDocType.Count > 0)
                        {
                            foreach (object val in SelectedSalesDocType)
                            {
                                cmdSalesDocType += "'" + val + "',";
                            }
                            cmdSalesDocType = "(" + cmdSalesDocType.Substring(0, cmdSalesDocType.Length - 1) + ")";
                            foreach (object val in SelectedPurchaseDocType)
                            {
                                cmdPurchaseDocType += "'" + val + "',";
                            }
                            cmdPurchaseDocType = "(" + cmdPurchaseDocType.Substring(0, cmdPurchaseDocType.Length - 1) + ")";
                        }
                        break;
                }

                // A document-type text left empty, whether from an empty selection or from a mode
                // that skips that side, is shown with the localized None caption.
                if (cmdSalesDocType == "")
                    cmdSalesDocType = Localizer.GetString(PriceHistoryCriteriaStringId.None);

                if (cmdPurchaseDocType == "")
                    cmdPurchaseDocType = Localizer.GetString(PriceHistoryCriteriaStringId.None);

                arrReadableTextList.Add("                " + Localizer.GetString(PriceHistoryCriteriaStringId.SalesDocType, cmdSalesDocType));
                arrReadableTextList.Add("                " + Localizer.GetString(PriceHistoryCriteriaStringId.PurchaseDocType, cmdPurchaseDocType));
                arrReadableTextList.Add("                " + Misc.Utils.BooleanToReadableText(Localizer.GetString(PriceHistoryCriteriaStringId.ShowOnlyMostRecently), myShowMostRecently));

                // ToArray with the String type produces a real string[], which the cast needs.
                return (string[])arrReadableTextList.ToArray(Type.GetType("System.String"));
            }
        }

        #endregion
    }

} 
