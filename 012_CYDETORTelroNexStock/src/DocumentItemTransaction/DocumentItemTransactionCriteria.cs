/*
 * Holds the user's choices for the document item transaction report and turns them into readable
 * lines for the printed criteria section. Each document type has a document-number filter plus an
 * include flag, and every flag starts true. Six more filters cover project, department, item, item
 * group, item type and location, and the two dates are stored without a time part.
 * GetFilterOptionsText lists the dates, the non-empty general filters, the cancelled-document
 * choice, the non-empty document-number filters of the included types, and finally a
 * comma-separated list of included document codes; GetReportOptionsText adds the grouping and sort
 * choices.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Localization;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.DocumentItemTransaction
{
    /// <summary>
    /// Marked serializable so a criteria object, with its filters, flags and options, can be saved
    /// and restored as a whole.
    /// </summary>
    [Serializable]
    public class DocumentItemTransactionCriteria : ReportCriteria
    {
        /// <summary>
        /// All document-number filters share the first argument "A" and the column DocNo, and
        /// differ only in label and control type. Each label comes from Localizer as a field
        /// initializer, so it uses the language that is current when the criteria object is
        /// constructed.
        /// </summary>
        protected Filter myDeliveryOrderNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.DeliveryOrderNo),
            FilterControlType.DeliveryOrder);

        protected Filter myInvoiceNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.InvoiceNo),
            FilterControlType.Invoice);

        protected Filter myCashSaleNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.CashSaleNo),
            FilterControlType.CashSale);

        protected Filter myCreditNoteNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.CreditNoteNo),
            FilterControlType.CreditNote);

        protected Filter myDebitNoteNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.DebitNoteNo),
            FilterControlType.DebitNote);

        protected Filter myDeliveryReturnNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.DeliveryReturnNo),
            FilterControlType.DeliveryReturn);

        
        protected Filter myGoodsReceivedNoteNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.GoodsReceivedNo),
            FilterControlType.GoodsReceive);

        protected Filter myPurchaseInvoiceNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.PurchaseInvoiceNo),
            FilterControlType.PurchaseInvoice);

        protected Filter myCashPurchaseNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.CashPurchaseNo),
            FilterControlType.CashPurchase);

        protected Filter myPurchaseReturnNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.PurchaseReturnNo),
            FilterControlType.PurchaseReturn);

        protected Filter myGoodsReturnNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.GoodsReturnNo),
            FilterControlType.GoodsReturn);


        protected Filter myAdjustmentNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.ADjustmentNo),
            FilterControlType.StockAdjustment);

        protected Filter myIssueNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.IssueNo),
            FilterControlType.StockIssue);

        protected Filter myReceiveNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.ReceiveNo),
            FilterControlType.StockReceive);

        protected Filter myTransferNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.TransferNo),
            FilterControlType.StockTransfer);

        protected Filter myUOMConversionNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.UOMConversionNo),
            FilterControlType.StockUOMConversion);

        protected Filter myWriteOffNoFilter = new Filter("A", "DocNo", Localizer.GetString(DocumentItemTransactionString.WriteOffNo),
            FilterControlType.StockWriteOff);


        /// <summary>
        /// Unlike the document-number filters, the project, department, item and location filters
        /// use "B" with their own column names, while item group and item type use "I".
        /// </summary>
        protected Filter myProjectFilter = new Filter("B", "ProjNo", Localizer.GetString(DocumentItemTransactionString.ProjectNo),
            FilterControlType.Project);

        protected Filter myDeptFilter = new Filter("B", "DeptNo", Localizer.GetString(DocumentItemTransactionString.DepartmentNo),
            FilterControlType.Department);

        protected Filter myItemFilter = new Filter("B", "ItemCode", Localizer.GetString(DocumentItemTransactionString.ItemCode),
            FilterControlType.Item);

        protected Filter myItemGroupFilter = new Filter("I", "ItemGroup", Localizer.GetString(DocumentItemTransactionString.ItemGroup),
            FilterControlType.ItemGroup);

        protected Filter myItemTypeFilter = new Filter("I", "ItemType", Localizer.GetString(DocumentItemTransactionString.ItemType),
            FilterControlType.ItemType);

        protected Filter myLocationFilter = new Filter("B", "Location", Localizer.GetString(DocumentItemTransactionString.Location),
            FilterControlType.Location);

        /// <summary>
        /// Two grouping levels and a sort choice, all turned into printed option lines by
        /// GetReportOptionsText.
        /// </summary>
        protected DocumentItemTransactionListingGroupByOption myGroupByLevel1;
        protected DocumentItemTransactionListingGroupByOption myGroupByLevel2;

        protected DocumentItemTransactionListingSortByOption mySortBy;

        /// <summary>
        /// Cancelled-document choice, printed as a filter line through
        /// GetCancelledDocumentOptionText.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled;

        /// <summary>
        /// Kept private behind properties so that the setters can strip the time part.
        /// </summary>
        private DateTime myFromDate;
        private DateTime myEndDate;
        private bool myAdvancedOptions;

        /// <summary>
        /// The setters keep only the date. For example, a value carrying 15:30 is stored as
        /// midnight of the same day.
        /// </summary>
        public DateTime FromDate { get { return myFromDate; } set { myFromDate = value.Date; } }

        public DateTime EndDate { get { return myEndDate; } set { myEndDate = value.Date; } }

        /// <summary>
        /// The filter properties have no setter, so callers change the conditions inside the
        /// existing Filter objects instead of replacing them, and the labels and control types set
        /// above stay in place.
        /// </summary>
        public Filter DeliveryOrderNoFilter { get { return myDeliveryOrderNoFilter; } }

        public Filter InvoiceNoFilter { get { return myInvoiceNoFilter; } }

        public Filter CashSaleNoFilter { get { return myCashSaleNoFilter; } }

        public Filter CreditNoteNoFilter { get { return myCreditNoteNoFilter; } }

        public Filter DebitNoteNoFilter { get { return myDebitNoteNoFilter; } }

        public Filter DeliveryReturnNoFilter { get { return myDeliveryReturnNoFilter; } }

        public Filter GoodsReceivedNoteNoFilter { get { return myGoodsReceivedNoteNoFilter; } }

        public Filter PurchaseInvoiceNoFilter { get { return myPurchaseInvoiceNoFilter; } }

        public Filter CashPurchaseNoFilter { get { return myCashPurchaseNoFilter; } }

        public Filter PurchaseReturnNoFilter { get { return myPurchaseReturnNoFilter; } }

        public Filter GoodsReturnNoFilter { get { return myGoodsReturnNoFilter; } }

        public Filter AdjustmentNoFilter { get { return myAdjustmentNoFilter; } }

        public Filter IssueNoFilter { get { return myIssueNoFilter; } }

        public Filter ReceiveNoFilter { get { return myReceiveNoFilter; } }

        public Filter TransferNoFilter { get { return myTransferNoFilter; } }

        public Filter UOMConversionNoFilter { get { return myUOMConversionNoFilter; } }

        public Filter WriteOffNoFilter { get { return myWriteOffNoFilter; } }

        public Filter ProjectFilter { get { return myProjectFilter; } }

        public Filter DepartmentFilter { get { return myDeptFilter; } }

        public Filter ItemFilter { get { return myItemFilter; } }

        public Filter ItemGroupFilter { get { return myItemGroupFilter; } }

        public Filter ItemTypeFilter { get { return myItemTypeFilter; } }

        public Filter LocationFilter { get { return myLocationFilter; } }

        public CancelledDocumentOption IsPrintCancelled { get { return myIsPrintCancelled; } set { myIsPrintCancelled = value; } }

        public DocumentItemTransactionListingGroupByOption GroupByLevel1 { get { return myGroupByLevel1; } set { myGroupByLevel1 = value; } }

        public DocumentItemTransactionListingGroupByOption GroupByLevel2 { get { return myGroupByLevel2; } set { myGroupByLevel2 = value; } }

        public DocumentItemTransactionListingSortByOption SortBy { get { return mySortBy; } set { mySortBy = value; } }

        public bool AdvancedOptions { get { return myAdvancedOptions; } set { myAdvancedOptions = value; } }

        /// <summary>
        /// All seventeen include flags default to true, so a new criteria object covers every
        /// document type until some are cleared.
        /// </summary>
        private bool myDO = true;
        private bool myIV = true;
        private bool myCS = true;
        private bool myCN = true;
        private bool myDN = true;
        private bool myDR = true;
        private bool myGR = true;
        private bool myPI = true;
        private bool myCP = true;
        private bool myPR = true;
        private bool myGT = true;
        private bool myADJ = true;
        private bool myISS = true;
        private bool myRCV = true;
        private bool myXFER = true;
        private bool myUOMConv = true;
        private bool myWOFF = true;

        /// <summary>
        /// Each property pairs with one flag and one document code used in GetFilterOptionsText,
        /// for example DeliveryOrder with myDO and "DO".
        /// </summary>
        public bool DeliveryOrder { get { return myDO; } set { myDO = value; } }

        public bool Invoice { get { return myIV; } set { myIV = value; } }

        public bool CashSale { get { return myCS; } set { myCS = value; } }

        public bool CreditNote { get { return myCN; } set { myCN = value; } }

        public bool DebitNote { get { return myDN; } set { myDN = value; } }

        public bool DeliveryReturn { get { return myDR; } set { myDR = value; } }

        public bool GoodsReceivedNote { get { return myGR; } set { myGR = value; } }

        public bool PurchaseInvoice { get { return myPI; } set { myPI = value; } }

        public bool CashPurchase { get { return myCP; } set { myCP = value; } }

        public bool PurchaseReturn { get { return myPR; } set { myPR = value; } }

        public bool GoodsReturn { get { return myGT; } set { myGT = value; } }

        public bool StockAdjustment { get { return myADJ; } set { myADJ = value; } }

        public bool StockIssue { get { return myISS; } set { myISS = value; } }

        public bool StockReceive { get { return myRCV; } set { myRCV = value; } }

        public bool StockTransfer { get { return myXFER; } set { myXFER = value; } }

        public bool StockUOMConversion { get { return myUOMConv; } set { myUOMConv = value; } }

        public bool StockWriteOff { get { return myWOFF; } set { myWOFF = value; } }

        /// <summary>
        /// Starts from the base class's list, so the base entries come before the lines added here.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();
            // Collects the codes of the included document types for the summary line added at the
            // end.
            string docStr = "";

            // Both dates are printed in the current culture's short date format.
            list.Add(Localizer.GetString(DocumentItemTransactionString.FromDate, myFromDate.ToShortDateString()));
            list.Add(Localizer.GetString(DocumentItemTransactionString.ToDate, myEndDate.ToShortDateString()));

            // Each filter adds a line only when its readable text is non-empty, which keeps unused
            // filters out of the list.
            string searchDesc = myProjectFilter.BuildReadableText(false);
            if (searchDesc.Length > 0) { list.Add(searchDesc); }
            searchDesc = myDeptFilter.BuildReadableText(false);
            if (searchDesc.Length > 0) { list.Add(searchDesc); }
            searchDesc = myItemFilter.BuildReadableText(false);
            if (searchDesc.Length > 0) { list.Add(searchDesc); }
            searchDesc = myItemGroupFilter.BuildReadableText(false);
            if (searchDesc.Length > 0) { list.Add(searchDesc); }
            searchDesc = myItemTypeFilter.BuildReadableText(false);
            if (searchDesc.Length > 0) { list.Add(searchDesc); }
            searchDesc = myLocationFilter.BuildReadableText(false);
            if (searchDesc.Length > 0) { list.Add(searchDesc); }
            // The cancelled-document option always adds a line, whatever its value.
            list.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            // A document-number filter is printed only when its type is included. The filter of an
            // excluded type is left out even if it holds conditions.
            if (myDO) 
            {
                docStr += "DO,";
                searchDesc = myDeliveryOrderNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myIV)
            {
                docStr += "IV,";
                searchDesc = myInvoiceNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myCS)
            {
                docStr += "CS,";
                searchDesc = myCashSaleNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myCN)
            {
                docStr += "CN,";
                searchDesc = myCreditNoteNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myDN)
            {
                docStr += "DN,";
                searchDesc = myDebitNoteNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myDR)
            {
                docStr += "DR,";
                searchDesc = myDeliveryReturnNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myGR)
            {
                docStr += "GR,";
                searchDesc = myGoodsReceivedNoteNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myPI)
            {
                docStr += "PI,";
                searchDesc = myPurchaseInvoiceNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myCP)
            {
                docStr += "CP,";
                searchDesc = myCashPurchaseNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myPR)
            {
                docStr += "PR,";
                searchDesc = myPurchaseReturnNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myGT)
            {
                docStr += "GT,";
                searchDesc = myGoodsReturnNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myADJ)
            {
                docStr += "ADJ,";
                searchDesc = myAdjustmentNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myISS)
            {
                docStr += "ISS,";
                searchDesc = myIssueNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myRCV)
            {
                docStr += "RCV,";
                searchDesc = myReceiveNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myXFER)
            {
                docStr += "XFER,";
                searchDesc = myTransferNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myUOMConv)
            {
                docStr += "UOMConv,";
                searchDesc = myUOMConversionNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }
            if (myWOFF)
            {
                // WOFF is appended without a comma because it is always the last code; the check
                // below trims the comma left behind by any other last code.
                docStr += "WOFF";
                searchDesc = myWriteOffNoFilter.BuildReadableText(false);
                if (searchDesc.Length > 0) { list.Add(searchDesc); }
            }

            // Example: with only DO and CN included, docStr is "DO,CN," and becomes "DO,CN". With
            // every type included it ends in "WOFF" and is unchanged. With none included, docStr
            // stays empty and the summary line is still added.
            if (docStr.EndsWith(","))
            {
                docStr = docStr.Remove(docStr.Length - 1, 1);
            }
           
            // The included-documents summary is always the last filter line.
            list.Add(Localizer.GetString(DocumentItemTransactionString.IncludedDocuments, docStr));

            if (list.Count == 0)
            {
                list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return list;
        }

        /// <summary>
        /// Appends one line each for grouping level 1, grouping level 2 and the sort order after
        /// the base class's report options. Localizer turns each enum value into display text
        /// before it is placed into its format string.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();
            list.Add(Localizer.GetString(DocumentItemTransactionString.GroupByLevel1, Localizer.GetString(myGroupByLevel1)));
            list.Add(Localizer.GetString(DocumentItemTransactionString.GroupByLevel2, Localizer.GetString(myGroupByLevel2)));
            list.Add(GetSortByText(Localizer.GetString(mySortBy)));

            return list;
        }
    }

}
