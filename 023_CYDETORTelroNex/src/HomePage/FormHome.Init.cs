/*
 * Registers extra functions and listing reports into the home page's module groups and the
 * favourites group, then sets up the home screen. Initialize calls InitializeNewFunction first,
 * then loads the stored icon display setting and makes sure the ":MyFavorite#" marker sits before
 * any "@" section. It writes a normalized form back through HomeSQL and keeps a display form in
 * the HomeFormHelper, then opens the module chosen in myCriteria. Dashboard panels whose icon is
 * disabled have their grid cursor reset and buttons disabled, both before and after that work.
 * DisplaySettingChecking filters a comma-separated id list against a list of allowed ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.MainPageOrganizer;
using CYDETOR.TelroNex.BusinessFlow;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.TelroNex.GST;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using System.Data.SqlClient;
using CYDETOR.TelroNex.PASync;
using CYDETOR.TelroNex.GL.FinancialReport;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.MainEntry;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.HomePage;
using CYDETOR.TelroNex.CommonAccounting;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Controller.FunctionVisibility;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : Form
    {
        #region InitialNewFunction
        /// <summary>
        /// Adds four functions and 66 reports. Each entry goes into its module group and into
        /// MyFavoriteGroup with the same text and visibility flag, so the favourites group mirrors
        /// every module entry added here.
        /// </summary>
        private void InitializeNewFunction()
        {
            // Each function's image is chosen by a fixed index. The four functions use indexes 0
            // to 3, so ImageCollectionNewIcon needs at least four images. The last argument is the
            // flag from myFunctionVisibility that matches the function.
            MainPage.CustomerGroup.AddFunction(Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis), ImageCollectionNewIcon.Images[0], true, myFunctionVisibility.Sales.IsMultiDimensionalSalesAnalysisVisible);
            // Same text, image and flag as the customer entry above, so both copies follow one
            // visibility rule.
            MainPage.MyFavoriteGroup.AddFunction(Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis), ImageCollectionNewIcon.Images[0], true, myFunctionVisibility.Sales.IsMultiDimensionalSalesAnalysisVisible);

            // Purchase analysis uses image 1 and the purchase visibility flag.
            MainPage.SupplierGroup.AddFunction(Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis), ImageCollectionNewIcon.Images[1], true, myFunctionVisibility.Purchase.IsMultiDimensionalPurchaseAnalysisVisible);
            MainPage.MyFavoriteGroup.AddFunction(Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis), ImageCollectionNewIcon.Images[1], true, myFunctionVisibility.Purchase.IsMultiDimensionalPurchaseAnalysisVisible);

            // Stock assembly order uses image 2 and the stock visibility flag.
            MainPage.StockGroup.AddFunction(Localizer.GetString(MainEntryStringId.StockAssemblyOrder), ImageCollectionNewIcon.Images[2], true, myFunctionVisibility.Stock.IsStockAssemblyOrderVisible);
            MainPage.MyFavoriteGroup.AddFunction(Localizer.GetString(MainEntryStringId.StockAssemblyOrder), ImageCollectionNewIcon.Images[2], true, myFunctionVisibility.Stock.IsStockAssemblyOrderVisible);

            // The cash transaction function is gated by the cash book entry flag, not by a flag
            // named after the transaction.
            MainPage.BankingGLGroup.AddFunction(Localizer.GetString(MainEntryStringId.CashTransaction), ImageCollectionNewIcon.Images[3], true, myFunctionVisibility.GL.IsCashBookEntryVisible);
            MainPage.MyFavoriteGroup.AddFunction(Localizer.GetString(MainEntryStringId.CashTransaction), ImageCollectionNewIcon.Images[3], true, myFunctionVisibility.GL.IsCashBookEntryVisible);

            //Sales
            foreach (FunctionGroup fc in new FunctionGroup[] { MainPage.CustomerGroup, MainPage.MyFavoriteGroup })
            {
                // Within each loop pass the reports are added in this fixed order, first to
                // CustomerGroup and then to MyFavoriteGroup. Every report has its own flag in
                // myFunctionVisibility.Sales, so a listing and its detail listing can be shown or
                // hidden on their own.
                fc.AddReport(Localizer.GetString(MainEntryStringId.TopBottomSalesRanking), myFunctionVisibility.Sales.IsTopBottomSalesRankingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.SalesAgentContributionReport), myFunctionVisibility.Sales.IsSalesAgentContributionVisible);

                // Quotations, sales orders and delivery orders each get four reports: listing,
                // detail listing, and the outstanding form of both.
                fc.AddReport(Localizer.GetString(MainEntryStringId.QuotationListingReport), myFunctionVisibility.Sales.IsQuotationListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.QuotationDetailListingReport), myFunctionVisibility.Sales.IsQuotationDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingQuotationListingReport), myFunctionVisibility.Sales.IsOutstandingQuotationListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingQuotationDetailListingReport), myFunctionVisibility.Sales.IsOutstandingQuotationDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.SalesOrderListingReport), myFunctionVisibility.Sales.IsSalesOrderListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.SalesOrderDetailListingReport), myFunctionVisibility.Sales.IsSalesOrderDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingSalesOrderListingReport), myFunctionVisibility.Sales.IsOutstandingSalesOrderListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingSalesOrderDetailListingReport), myFunctionVisibility.Sales.IsOutstandingSalesOrderDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.DeliveryOrderListingReport), myFunctionVisibility.Sales.IsDeliveryOrderListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.DeliveryOrderDetailListingReport), myFunctionVisibility.Sales.IsDeliveryOrderDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderListingReport), myFunctionVisibility.Sales.IsOutstandingDeliveryOrderListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderDetailListingReport), myFunctionVisibility.Sales.IsOutstandingDeliveryOrderDetailListingVisible);

                // From invoices onward each document type has only a listing and a detail listing,
                // with no outstanding variants.
                fc.AddReport(Localizer.GetString(MainEntryStringId.InvoiceListingReport), myFunctionVisibility.Sales.IsInvoiceListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.InvoiceDetailListingReport), myFunctionVisibility.Sales.IsInvoiceDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.CashSaleListingReport), myFunctionVisibility.Sales.IsCashSaleListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.CashSaleDetailListingReport), myFunctionVisibility.Sales.IsCashSaleDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.CreditNoteListingReport), myFunctionVisibility.Sales.IsCreditNoteListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.CreditNoteDetailListingReport), myFunctionVisibility.Sales.IsCreditNoteDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.DebitNoteListingReport), myFunctionVisibility.Sales.IsDebitNoteListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.DebitNoteDetailListingReport), myFunctionVisibility.Sales.IsDebitNoteDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.CancelSOListingReport), myFunctionVisibility.Sales.IsCancelSOListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.CancelSODetailListingReport), myFunctionVisibility.Sales.IsCancelSODetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.DeliveryReturnListingReport), myFunctionVisibility.Sales.IsDeliveryReturnListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.DeliveryReturnDetailListingReport), myFunctionVisibility.Sales.IsDeliveryReturnDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.ConsignmentListingReport), myFunctionVisibility.Sales.IsConsignmentListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.ConsignmentDetailListingReport), myFunctionVisibility.Sales.IsConsignmentDetailListingVisible);
            }


            //Purchase
            foreach (FunctionGroup fc in new FunctionGroup[] { MainPage.SupplierGroup, MainPage.MyFavoriteGroup })
            {
                // Purchase reports follow the sales pattern. Request quotations, purchase orders
                // and goods received notes get four reports each, and the rest get a listing and a
                // detail pair, for 24 reports per group.
                fc.AddReport(Localizer.GetString(MainEntryStringId.RequestQuotationListingReport), myFunctionVisibility.Purchase.IsRequestQuotationListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.RequestQuotationDetailListingReport), myFunctionVisibility.Purchase.IsRequestQuotationDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingRequestQuotationListingReport), myFunctionVisibility.Purchase.IsOutstandingRequestQuotationListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingRequestQuotationDetailListingReport), myFunctionVisibility.Purchase.IsOutstandingRequestQuotationDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.PurchaseOrderListingReport), myFunctionVisibility.Purchase.IsPurchaseOrderListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.PurchaseOrderDetailListingReport), myFunctionVisibility.Purchase.IsPurchaseOrderDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderListingReport), myFunctionVisibility.Purchase.IsOutstandingPurchaseOrderListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderDetailListingReport), myFunctionVisibility.Purchase.IsOutstandingPurchaseOrderDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.GoodsReceivedNoteListingReport), myFunctionVisibility.Purchase.IsGoodsReceivedNoteListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.GoodsReceivedNoteDetailListingReport), myFunctionVisibility.Purchase.IsGoodsReceivedNoteDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteListingReport), myFunctionVisibility.Purchase.IsOutstandingGoodsReceivedNoteListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport), myFunctionVisibility.Purchase.IsOutstandingGoodsReceivedNoteDetailListingVisible);

                // Purchase invoices and later types have only listing and detail reports, each
                // gated by its own flag in myFunctionVisibility.Purchase.
                fc.AddReport(Localizer.GetString(MainEntryStringId.PurchaseInvoiceListingReport), myFunctionVisibility.Purchase.IsPurchaseInvoiceListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.PurchaseInvoiceDetailListingReport), myFunctionVisibility.Purchase.IsPurchaseInvoiceDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.CashPurchaseListingReport), myFunctionVisibility.Purchase.IsCashPurchaseListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.CashPurchaseDetailListingReport), myFunctionVisibility.Purchase.IsCashPurchaseDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.PurchaseReturnListingReport), myFunctionVisibility.Purchase.IsPurchaseReturnListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.PurchaseReturnDetailListingReport), myFunctionVisibility.Purchase.IsPurchaseReturnDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.CancelPOListingReport), myFunctionVisibility.Purchase.IsCancelPOListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.CancelPODetailListingReport), myFunctionVisibility.Purchase.IsCancelPODetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.GoodsReturnListingReport), myFunctionVisibility.Purchase.IsGoodsReturnListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.GoodsReturnDetailListingReport), myFunctionVisibility.Purchase.IsGoodsReturnDetailListingVisible);

                fc.AddReport(Localizer.GetString(MainEntryStringId.SupplierConsignmentListingReport), myFunctionVisibility.Purchase.IsSupplierConsignmentListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport), myFunctionVisibility.Purchase.IsSupplierConsignmentDetailListingVisible);
        
            }


            //Stock
            foreach (FunctionGroup fc in new FunctionGroup[] { MainPage.StockGroup, MainPage.MyFavoriteGroup })
            {
                // Seven stock document types each get a listing and a detail listing (14 reports
                // per group), with no outstanding variants.
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockAdjustmentListingReport), myFunctionVisibility.Stock.IsStockAdjustmentListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockAdjustmentDetailListingReport), myFunctionVisibility.Stock.IsStockAdjustmentDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockIssueListingReport), myFunctionVisibility.Stock.IsStockIssueListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockIssueDetailListingReport), myFunctionVisibility.Stock.IsStockIssueDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockReceiveListingReport), myFunctionVisibility.Stock.IsStockReceiveListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockReceiveDetailListingReport), myFunctionVisibility.Stock.IsStockReceiveDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockWriteOffListingReport), myFunctionVisibility.Stock.IsStockWriteOffListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockWriteOffDetailListingReport), myFunctionVisibility.Stock.IsStockWriteOffDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockTransferListingReport), myFunctionVisibility.Stock.IsStockTransferListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockTransferDetailListingReport), myFunctionVisibility.Stock.IsStockTransferDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockUOMConversionListingReport), myFunctionVisibility.Stock.IsStockUOMConversionListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockUOMConversionDetailListingReport), myFunctionVisibility.Stock.IsStockUOMConversionDetailListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockUpdateCostListingReport), myFunctionVisibility.Stock.IsStockUpdateCostListingVisible);
                fc.AddReport(Localizer.GetString(MainEntryStringId.StockUpdateCostDetailListingReport), myFunctionVisibility.Stock.IsStockUpdateCostDetailListingVisible);
            }
        }

        #endregion

        /// <summary>
        /// The order of steps matters. Panels are disabled, then new functions are registered, then
        /// the stored display setting is normalized, saved and converted, and then the selected
        /// module is opened. The panel checks run again at the end, so after this method returns
        /// those controls are disabled whatever the module's click handler did.
        /// </summary>
        public void Initialize()
        {
            // A disabled bank book icon leaves its grid picture with the default cursor and turns
            // off its refresh button. The three panels below also disable their criteria button.
            if (myBankBook.iconEnabled == false)
            {
                picBankBookManagerGrid.Cursor = Cursors.Default;
                sBtnRefresh1.Enabled = false;
            }
            if (myOverdueARINV.iconEnabled == false)
            {
                picARInvoiceGrid.Cursor = Cursors.Default;
                sBtnOverdueARINVCriteria.Enabled = false;
                sBtnRefresh2.Enabled = false;
            }
            if (myOverdueAPINV.iconEnabled == false)
            {
                picAPInvoiceGrid.Cursor = Cursors.Default;
                sBtnOverdueAPINVCriteria.Enabled = false;
                sBtnRefresh3.Enabled = false;
            }
            if (myReorderAdvice.iconEnabled == false)
            {
                picReorderAdviceGrid.Cursor = Cursors.Default;
                sBtnReorderAdviceCriteria.Enabled = false;
                sBtnRefresh4.Enabled = false;
            }

            #region New Function

            // Runs before the display setting is processed and before a module link is clicked, so
            // the groups already hold these entries when that happens.
            InitializeNewFunction();

            #endregion                        

            #region Home
            // The user label is formatted from a localized template with the login user ID.
            lblUser.Text = Localizer.GetString(MainEntryStringId.Code_UserID, myUserAuthentication.LoginUserID);
            panHome.Dock = DockStyle.Fill;
            // A new HomeSQL and a new HomeFormHelper are created on every call, so any setting
            // held by an earlier helper is dropped.
            myHomeSQL = new HomeSQL(myDBSetting);
            myHomeFormHelper = new HomeFormHelper();
            // compItem holds the setting when it already has an "@" section. idx is the position
            // of the first "@". ezCustomDefItem records whether the setting contains a space.
            string compItem = "";
            int idx = -1;
            bool ezCustomDefItem = false;
            // The loaded setting must not be null, because StartsWith is called on it next.
            myHomeFormHelper.StringFunctionsSetting = myHomeSQL.GetDisplaySetting();

            // A setting that begins with the marker, such as ":MyFavorite#abc", is cleared to ""
            // and falls to the default branch below, which saves a fresh default string.
            if (myHomeFormHelper.StringFunctionsSetting.StartsWith(":MyFavorite#"))
                myHomeFormHelper.StringFunctionsSetting = "";

            if (myHomeFormHelper.StringFunctionsSetting != "")
            {
                // Makes the whole string end with the marker. For example, "A,B" becomes
                // "A,B:MyFavorite#". If an "@" section exists, the marker is appended after that
                // section too.
                if (!myHomeFormHelper.StringFunctionsSetting.EndsWith(":MyFavorite#"))
                    myHomeFormHelper.StringFunctionsSetting += ":MyFavorite#";

                // The first "@" splits the setting. Text before it is the part that must end with
                // the marker.
                idx = myHomeFormHelper.StringFunctionsSetting.IndexOf("@");
                if (idx == -1)
                {
                    if (!myHomeFormHelper.StringFunctionsSetting.EndsWith(":MyFavorite#"))
                        myHomeFormHelper.StringFunctionsSetting += ":MyFavorite#";
                }
                else
                {
                    // tmp is the text before the first "@". Tracing "A,B@X": after the append
                    // above it is "A,B@X:MyFavorite#", idx is 3 and tmp is "A,B". That gives
                    // "A,B:MyFavorite#@X:MyFavorite#".
                    string tmp = myHomeFormHelper.StringFunctionsSetting.Remove(idx);
                    if (!tmp.EndsWith(":MyFavorite#"))
                    {
                        tmp = tmp + ":MyFavorite#" + myHomeFormHelper.StringFunctionsSetting.Substring(myHomeFormHelper.StringFunctionsSetting.IndexOf("@"));
                        myHomeFormHelper.StringFunctionsSetting = tmp;
                    }
                }

                // A single space anywhere in the setting selects the branch that converts with
                // ConvertToDisplay modes 3 and 1 instead of saving the string as is.
                if (myHomeFormHelper.StringFunctionsSetting.Contains(" "))
                    ezCustomDefItem = true;

                // Recomputed because the insertion above moves the "@". In the "A,B@X" example it
                // moves from index 3 to 15, since ":MyFavorite#" is 12 characters.
                idx = myHomeFormHelper.StringFunctionsSetting.IndexOf("@");
                if (ezCustomDefItem == false)
                {
                    if (idx == -1)
                    {
                        // With no "@" section, the output of ConvertToSaveReportLinkSetting is
                        // appended. That combined string is saved unchanged, and its mode 0
                        // conversion becomes the display setting.
                        string tmp = myHomeFormHelper.StringFunctionsSetting + ConvertToSaveReportLinkSetting();
                        myHomeSQL.SaveIconDisplaySetting(tmp);
                        myHomeFormHelper.StringFunctionsSetting = ConvertToDisplay(tmp, 0);
                    }
                    else
                    {
                        // With an "@" section already present, nothing is appended. The normalized
                        // string is saved as is and converted with mode 0 for display.
                        compItem = myHomeFormHelper.StringFunctionsSetting;
                        myHomeSQL.SaveIconDisplaySetting(compItem);
                        myHomeFormHelper.StringFunctionsSetting = ConvertToDisplay(compItem, 0);
                    }
                }
                else
                {
                    if (idx == -1)
                    {
                        // Space-containing setting without "@": the report link part is appended,
                        // converted with mode 3 before saving, and the saved form is then
                        // converted with mode 0 for display.
                        string tmp = myHomeFormHelper.StringFunctionsSetting + ConvertToSaveReportLinkSetting();
                        string tmp1 = ConvertToDisplay(tmp, 3);
                        myHomeSQL.SaveIconDisplaySetting(tmp1);
                        myHomeFormHelper.StringFunctionsSetting = ConvertToDisplay(tmp1, 0);
                    }
                    else
                    {
                        // Space-containing setting with "@": mode 3 output is saved, but the
                        // display form comes from the unconverted string through mode 1, not from
                        // what was saved.
                        compItem = myHomeFormHelper.StringFunctionsSetting;
                        myHomeSQL.SaveIconDisplaySetting(ConvertToDisplay(compItem, 3));
                        myHomeFormHelper.StringFunctionsSetting = ConvertToDisplay(compItem, 1);
                    }
                }
            }
            else
            {
                // Empty setting: the stored value and the display value come from two separate
                // methods, ConvertToSaveDefaultString and ConvertToDisplayDefaultString, not from
                // converting the saved string.
                myHomeSQL.SaveIconDisplaySetting(ConvertToSaveDefaultString());
                myHomeFormHelper.StringFunctionsSetting = ConvertToDisplayDefaultString();
            }

            // Opens the stored module by calling its link click handler directly with this form as
            // sender and empty event args. There is no default case, so a value outside these six
            // opens nothing here.
            switch (myCriteria.SelectedModule)
            {
                case MainGroup.Home:
                    LinkHome_Click(this, EventArgs.Empty);
                    break;
                case MainGroup.Customer:
                    LinkCustomer_Click(this, EventArgs.Empty);
                    break;
                case MainGroup.Supplier:
                    LinkSupplier_Click(this, EventArgs.Empty);
                    break;
                case MainGroup.Stock:
                    LinkStock_Click(this, EventArgs.Empty);
                    break;
                case MainGroup.BankingGL:
                    LinkBanking_Click(this, EventArgs.Empty);
                    break;
                case MainGroup.MyFavorite:
                    linkMyFavorite_Click(this, EventArgs.Empty);
                    break;
            }
            #endregion

            // Repeats the earlier bank book check after the module handler has run, so these
            // controls end up disabled.
            if (myBankBook.iconEnabled == false)
            {
                picBankBookManagerGrid.Cursor = Cursors.Default;
                sBtnRefresh1.Enabled = false;
            }

            // Same re-check for the overdue receivables panel, including its criteria button.
            if (myOverdueARINV.iconEnabled == false)
            {
                picARInvoiceGrid.Cursor = Cursors.Default;
                sBtnOverdueARINVCriteria.Enabled = false;
                sBtnRefresh2.Enabled = false;
            }

            // Same re-check for the overdue payables panel.
            if (myOverdueAPINV.iconEnabled == false)
            {
                picAPInvoiceGrid.Cursor = Cursors.Default;
                sBtnOverdueAPINVCriteria.Enabled = false;
                sBtnRefresh3.Enabled = false;
            }

            // Same re-check for the reorder advice panel.
            if (myReorderAdvice.iconEnabled == false)
            {
                picReorderAdviceGrid.Cursor = Cursors.Default;
                sBtnReorderAdviceCriteria.Enabled = false;
                sBtnRefresh4.Enabled = false;
            }
            // Focus is set last, after all panels and modules are set up, so the search box has it
            // when the form shows.
            txtSearch.Focus();
        }



        /// <summary>
        /// Keeps only the ids in the comma-separated DisplaySetting that also appear in allFunc,
        /// and returns the result through the ref parameter. For example, DisplaySetting "A,B,C"
        /// with allFunc "B,C,D" becomes "B,C". A null DisplaySetting becomes "". allFunc must not
        /// be null, since it is split without a check.
        /// </summary>
        private void DisplaySettingChecking(ref string DisplaySetting, string allFunc)
        {
            if (DisplaySetting != null)
            {
                // Matching is exact and case-sensitive with no trimming. For example, "A, B"
                // yields " B", which does not match "B". An empty allFunc splits to one empty
                // entry, so every real id is removed.
                string[] arrDis = DisplaySetting.Split(',');
                string[] arrFuncId = allFunc.Split(',');

                for (int i = 0; i < arrDis.Length; i++)
                {
                    string disid = arrDis[i];
                    // A missing id is cleared by setting its first remaining occurrence to null.
                    // Cleared slots no longer match, so a repeated bad id such as "X,A,X" loses
                    // both copies. Repeated valid ids are kept.
                    if (Array.IndexOf<string>(arrFuncId, disid) == -1)
                        Array.Clear(arrDis, Array.IndexOf<string>(arrDis, disid), 1);
                }

                // The list is rebuilt from scratch. Null slots from clearing and empty entries
                // from input such as "A,,B" are both skipped below.
                DisplaySetting = "";

                for (int i = 0; i < arrDis.Length; i++)
                {
                    string str = arrDis[i];
                    if (str != null && str != "")
                        DisplaySetting += (str + ",");
                }

                // Drops the trailing comma left by the join. If nothing survived, the string stays
                // "".
                if (DisplaySetting != "")
                    DisplaySetting = DisplaySetting.Substring(0, DisplaySetting.Length - 1);
            }
            else
                DisplaySetting = "";
        }

    }
}
