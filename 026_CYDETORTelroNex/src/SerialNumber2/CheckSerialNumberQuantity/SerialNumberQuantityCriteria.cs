/*
 * Holds the report criteria for a serial-number quantity check. These are an item-code filter, a
 * flag for showing the criteria in the report, and four document-type groups: sales, purchase,
 * stock and opening balance. Each group pairs a fixed table of localized label and short code with
 * a list of checkbox flags and a list of selected codes. ReadableTextArray turns the filter and
 * the selected codes into indented, localized summary lines and caches them, and ReadableText
 * joins that cache. Read ReadableTextArray first, or ReadableText returns an empty or outdated
 * result.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using System.Collections;

namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity
{
    /// <summary>
    /// Marked serializable, so every field declared here, including the cached summary list and the
    /// label tables, is part of the serialized state.
    /// </summary>
    [Serializable()]
    public class SerialNumberQuantityCriteria : CustomSetting
    {
        /// <summary>
        /// Created in the constructor and used directly by ReadableTextArray, so setting it to null
        /// through ItemCodeFilter makes that property throw.
        /// </summary>
        private Filter myItemCodeFilter;

        /// <summary>
        /// Cache of summary lines that ReadableTextArray replaces on each read; ReadableText only
        /// reads it.
        /// </summary>
        private ArrayList arrReadableTextList = new ArrayList();

        /// <summary>
        /// Checkbox flags per group in table order; the constructor starts each list with true
        /// entries for the default rows and pads the multi-row groups with false.
        /// </summary>
        private ArrayList mySalesDocTypeValue = new ArrayList();
        private ArrayList myPurchaseDocTypeValue = new ArrayList();
        private ArrayList myStockDocTypeValue = new ArrayList();
        private ArrayList myOpeningBalanceDocTypeValue = new ArrayList();

        /// <summary>
        /// Short codes chosen per group, such as "DO" or "GR"; ReadableTextArray prints these
        /// codes, not the flags above.
        /// </summary>
        private ArrayList mySelectedSalesDocType = new ArrayList();
        private ArrayList mySelectedPurchaseDocType = new ArrayList();
        private ArrayList mySelectedStockDocType = new ArrayList();
        private ArrayList mySelectedOpeningBalanceDocType = new ArrayList();

        //Document Type

        private string[,] mySalesDocTypeList = { { Localizer.GetString(SNQtyCriteriaStringId.DeliveryOrder), "DO" },
                                                 { Localizer.GetString(SNQtyCriteriaStringId.Invoice), "IV" },
                                                 { Localizer.GetString(SNQtyCriteriaStringId.CashSale), "CS" },
                                                 { Localizer.GetString(SNQtyCriteriaStringId.CreditNote), "CN" },
                                                 { Localizer.GetString(SNQtyCriteriaStringId.DebitNote), "DN" },
                                                 { Localizer.GetString(SNQtyCriteriaStringId.DeliveryReturn), "DR" },
                                                 { Localizer.GetString(SNQtyCriteriaStringId.Consignment), "CG" },
                                                 { Localizer.GetString(SNQtyCriteriaStringId.PointOfSale), "OS" }
                                               };

        /// <summary>
        /// Each row is {localized label, short code}, like the sales table above. Field
        /// initializers run on every construction, so labels follow the language in effect when the
        /// instance is created.
        /// </summary>
        private string[,] myPurchaseDocTypeList = {{Localizer.GetString(SNQtyCriteriaStringId.GoodsReceive), "GR"},
                                                   {Localizer.GetString(SNQtyCriteriaStringId.PurchaseInvoice), "PI" },
                                                   {Localizer.GetString(SNQtyCriteriaStringId.CashPurchase), "CP"},
                                                   {Localizer.GetString(SNQtyCriteriaStringId.PurchaseReturn), "PR"},
                                                   {Localizer.GetString(SNQtyCriteriaStringId.GoodsReturn), "GT"},
                                                   {Localizer.GetString(SNQtyCriteriaStringId.SupplierConsignment), "SG"}
                                                  };

        private string[,] myStockDocTypeList = {{Localizer.GetString(SNQtyCriteriaStringId.StockAssembly), "AS"},
                                                {Localizer.GetString(SNQtyCriteriaStringId.StockIssue), "SI"},
                                                {Localizer.GetString(SNQtyCriteriaStringId.StockReceive), "SR"},
                                                {Localizer.GetString(SNQtyCriteriaStringId.StockWriteOff), "WO"},
                                                {Localizer.GetString(SNQtyCriteriaStringId.StockAdjustment), "SA"},
                                                {Localizer.GetString(SNQtyCriteriaStringId.StockTransfer), "ST"}
                                               };

        /// <summary>
        /// A single row, matching the one flag and the one selected code that the constructor adds
        /// for opening balance.
        /// </summary>
        private string[,] myOpeningBalanceDocTypeList = { { Localizer.GetString(SNQtyCriteriaStringId.OpeningBalance), "OB" } };

        /// <summary>
        /// Returns the field's own array, not a copy, so a caller writing into it changes the
        /// labels or codes of this instance.
        /// </summary>
        public string[,] SalesDocTypeList
        {
            get { return mySalesDocTypeList; }
        }

        public string[,] PurchaseDocTypeList
        {
            get { return myPurchaseDocTypeList; }
        }

        public string[,] StockDocTypeList
        {
            get { return myStockDocTypeList; }
        }
        public string[,] OpeningBalanceDocTypeList
        {
            get { return myOpeningBalanceDocTypeList; }
        }

        public Filter ItemCodeFilter
        {
            get { return myItemCodeFilter; }
            set { myItemCodeFilter = value; }
        }

        private bool myShowCriteriaInReport;

        public bool ShowCriteriaInReport
        {
            get { return myShowCriteriaInReport; }
            set { myShowCriteriaInReport = value; }
        }

        //Document Type
        public ArrayList SalesDocTypeValue
        {
            // The setters replace the list reference outright, and nothing here checks the new
            // list's order or length.
            get { return mySalesDocTypeValue; }
            set { mySalesDocTypeValue = value; }
        }

        public ArrayList PurchaseDocTypeValue
        {
            get { return myPurchaseDocTypeValue; }
            set { myPurchaseDocTypeValue = value; }
        }

        public ArrayList StockDocTypeValue
        {
            get { return myStockDocTypeValue; }
            set { myStockDocTypeValue = value; }
        }

        public ArrayList OpeningBalanceDocTypeValue
        {
            get { return myOpeningBalanceDocTypeValue; }
            set { myOpeningBalanceDocTypeValue = value; }
        }

        public ArrayList SelectedSalesDocType
        {
            get { return mySelectedSalesDocType; }
            set { mySelectedSalesDocType = value; }
        }

        public ArrayList SelectedPurchaseDocType
        {
            get { return mySelectedPurchaseDocType; }
            set { mySelectedPurchaseDocType = value; }
        }

        public ArrayList SelectedStockDocType
        {
            get { return mySelectedStockDocType; }
            set { mySelectedStockDocType = value; }
        }

        public ArrayList SelectedOpeningBalanceDocType
        {
            get { return mySelectedOpeningBalanceDocType; }
            set { mySelectedOpeningBalanceDocType = value; }
        }

        /// <summary>
        /// Sets the defaults: a text-entry filter on ItemCode with the localized stock-item label,
        /// and criteria shown in the report. In each multi-row group the first two rows start both
        /// checked and selected.
        /// </summary>
        public SerialNumberQuantityCriteria()
            : base()
        {
            //Stock Item
            myItemCodeFilter = new Filter("A", "ItemCode", Localizer.GetString(SerialNumber2StringId.StockItem), FilterControlType.Text);

            //Show Criteria In Report
            myShowCriteriaInReport = true;

            //Document Type  
            //===Default Checked Value (Sales)
            mySalesDocTypeValue.Add(true);
            mySalesDocTypeValue.Add(true);

            //===Default Checked Value (Purchase)
            myPurchaseDocTypeValue.Add(true);
            myPurchaseDocTypeValue.Add(true);

            //===Default Checked Value (Stock)
            myStockDocTypeValue.Add(true);
            myStockDocTypeValue.Add(true);

            //===Default Checked Value (Opening Balance)
            myOpeningBalanceDocTypeValue.Add(true);
            //=== Other Document Type
            for (int i = 0; i < 7; i++)
            {
                mySalesDocTypeValue.Add(false);
            }

            for (int i = 0; i < 5; i++)
            {
                myPurchaseDocTypeValue.Add(false);
            }

            for (int i = 0; i < 5; i++)
            {
                myStockDocTypeValue.Add(false);
            }

            //===Default Selected Value (Sales)
            mySelectedSalesDocType.Add("DO");
            // The selected codes mirror the checked defaults: DO and IV here, then GR and PI, AS
            // and SI, and OB below.
            mySelectedSalesDocType.Add("IV");

            //===Default Selected Value (Purchase)
            mySelectedPurchaseDocType.Add("GR");
            mySelectedPurchaseDocType.Add("PI");

            //===Default Selected Value (Stock)
            mySelectedStockDocType.Add("AS");
            mySelectedStockDocType.Add("SI");

            //===Default Selected Value (Opening Balance)
            mySelectedOpeningBalanceDocType.Add("OB");
        }

        /// <summary>
        /// Each cached line is followed by "\n", so lines "A" and "B" give "A\nB\n"; an empty cache
        /// gives an empty string.
        /// </summary>
        public string ReadableText
        {
            get
            {
                string result = "";
                foreach (object oText in arrReadableTextList)
                {
                    result += oText + "\n";
                }
                return result;
            }
        }

        /// <summary>
        /// Rebuilds the cache on every read and returns it as a string array, with a fixed run of
        /// leading spaces on each line.
        /// </summary>
        public string[] ReadableTextArray
        {
            get
            {
                ArrayList arrTemp = new ArrayList();
                // A new list is assigned rather than cleared, so lines from an earlier read never
                // carry over.
                arrReadableTextList = new ArrayList();

                // An empty filter summary adds no item line, and the array then holds only the
                // four document-type lines.
                string szItemCode = myItemCodeFilter.BuildReadableText(false);

                if (szItemCode.Length > 0) arrTemp.Add(szItemCode);

                foreach (object oText in arrTemp)
                {
                    arrReadableTextList.Add("                " + oText.ToString());
                }

                string szSalesType = "";
                string szPurchaseType = "";
                string szStockType = "";
                string szOpeningBalanceType = "";

                //Document Type
                //===Sales
                foreach (object item in this.SelectedSalesDocType)
                {
                    // Each code is quoted and followed by a comma, so DO and IV give 'DO','IV',.
                    // The Substring below drops the last comma, and the parentheses make
                    // ('DO','IV').
                    szSalesType += "'" + item.ToString() + "',";
                }
                // Trimming is skipped when nothing is selected, because Substring(0, -1) would
                // throw.
                if (szSalesType.Length != 0)
                {
                    szSalesType = "(" + szSalesType.Substring(0, szSalesType.Length - 1) + ")";
                }

                //===Purchase
                foreach (object item in this.SelectedPurchaseDocType)
                {
                    szPurchaseType += "'" + item.ToString() + "',";
                }
                if (szPurchaseType.Length != 0)
                {
                    szPurchaseType = "(" + szPurchaseType.Substring(0, szPurchaseType.Length - 1) + ")";
                }

                //===Stock
                foreach (object item in this.SelectedStockDocType)
                {
                    szStockType += "'" + item.ToString() + "',";
                }
                if (szStockType.Length != 0)
                {
                    szStockType = "(" + szStockType.Substring(0, szStockType.Length - 1) + ")";
                }

                //===Openig Balance
                foreach (object item in this.SelectedOpeningBalanceDocType)
                {
                    szOpeningBalanceType += "'" + item.ToString() + "',";
                }
                if (szOpeningBalanceType.Length != 0)
                {
                    szOpeningBalanceType = "(" + szOpeningBalanceType.Substring(0, szOpeningBalanceType.Length - 1) + ")";
                }

                // An empty group is shown as the localized None string instead of empty
                // parentheses.
                if (szSalesType == "") szSalesType = Localizer.GetString(SNQtyCriteriaStringId.None);
                if (szPurchaseType == "") szPurchaseType = Localizer.GetString(SNQtyCriteriaStringId.None);
                if (szStockType == "") szStockType = Localizer.GetString(SNQtyCriteriaStringId.None);
                if (szOpeningBalanceType == "") szOpeningBalanceType = Localizer.GetString(SNQtyCriteriaStringId.None);

                // All four group lines are always added after any item line, in sales, purchase,
                // stock, opening-balance order, each passed through its localized format string.
                arrReadableTextList.Add("                " + Localizer.GetString(SNQtyCriteriaStringId.SalesDocType, szSalesType));
                arrReadableTextList.Add("                " + Localizer.GetString(SNQtyCriteriaStringId.PurchaseDocType, szPurchaseType));
                arrReadableTextList.Add("                " + Localizer.GetString(SNQtyCriteriaStringId.StockDocType, szStockType));
                arrReadableTextList.Add("                " + Localizer.GetString(SNQtyCriteriaStringId.OpeningBalanceDocType, szOpeningBalanceType));

                // Every entry added above is a string, so the typed ToArray succeeds and the cast
                // to string[] holds.
                return (string[])arrReadableTextList.ToArray(Type.GetType("System.String"));
            }
        }


    }
}
