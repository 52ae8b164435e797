/*
 * Builds the home form's function and report entries and restores the saved icon layout when the
 * form starts. Initialize first disables the dashboard panels whose iconEnabled flag is off. It
 * then calls InitializeNewFunction to register entries in the module groups and in
 * MyFavoriteGroup. Next it reads the stored layout string through HomeSQL, normalizes it, writes
 * it back and hands a display form of it to HomeFormHelper. Finally it opens the page of the
 * module held in myCriteria and focuses the search box. DisplaySettingChecking is a separate
 * helper that filters a comma-separated setting against a comma-separated list of allowed names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.MainPageOrganizer;
using CYDETOR.TelroNex.Authentication;
using DevExpress.Utils;

using CYDETOR.Utils;
using CYDETOR.TelroNex.Controller.FunctionVisibility;

namespace CYDETOR.TelroNex.HomePage
{
	public partial class FormHome : Form
	{
		/// <summary>
		/// Each of the four new functions is added twice: once to its module group and once to
		/// MyFavoriteGroup. Both copies share the same caption, icon (index 0 to 3 in
		/// ImageCollectionNewIcon) and visibility flag, so they show or hide together.
		/// </summary>
		private void InitializeNewFunction()
		{
			MainPage.CustomerGroup.AddFunction(Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis), this.ImageCollectionNewIcon.Images[0], true, myFunctionVisibility.Sales.IsMultiDimensionalSalesAnalysisVisible);
			MainPage.MyFavoriteGroup.AddFunction(Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis), this.ImageCollectionNewIcon.Images[0], true, myFunctionVisibility.Sales.IsMultiDimensionalSalesAnalysisVisible);
			MainPage.SupplierGroup.AddFunction(Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis), this.ImageCollectionNewIcon.Images[1], true, myFunctionVisibility.Purchase.IsMultiDimensionalPurchaseAnalysisVisible);
			MainPage.MyFavoriteGroup.AddFunction(Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis), this.ImageCollectionNewIcon.Images[1], true, myFunctionVisibility.Purchase.IsMultiDimensionalPurchaseAnalysisVisible);
			MainPage.StockGroup.AddFunction(Localizer.GetString(MainEntryStringId.StockAssemblyOrder), this.ImageCollectionNewIcon.Images[2], true, myFunctionVisibility.Stock.IsStockAssemblyOrderVisible);
			MainPage.MyFavoriteGroup.AddFunction(Localizer.GetString(MainEntryStringId.StockAssemblyOrder), this.ImageCollectionNewIcon.Images[2], true, myFunctionVisibility.Stock.IsStockAssemblyOrderVisible);
			MainPage.BankingGLGroup.AddFunction(Localizer.GetString(MainEntryStringId.CashTransaction), this.ImageCollectionNewIcon.Images[3], true, myFunctionVisibility.GL.IsCashBookEntryVisible);
			MainPage.MyFavoriteGroup.AddFunction(Localizer.GetString(MainEntryStringId.CashTransaction), this.ImageCollectionNewIcon.Images[3], true, myFunctionVisibility.GL.IsCashBookEntryVisible);

			// The two-element array makes the loop body run once for CustomerGroup and once for
			// MyFavoriteGroup, so both get the same 28 sales reports in the same order. Each
			// report's visibility comes from its flag in myFunctionVisibility.Sales.
			foreach (FunctionGroup fg in new FunctionGroup[] { MainPage.CustomerGroup, MainPage.MyFavoriteGroup })
			{
				fg.AddReport(Localizer.GetString(MainEntryStringId.TopBottomSalesRanking), myFunctionVisibility.Sales.IsTopBottomSalesRankingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.SalesAgentContributionReport), myFunctionVisibility.Sales.IsSalesAgentContributionVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.QuotationListingReport), myFunctionVisibility.Sales.IsQuotationListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.QuotationDetailListingReport), myFunctionVisibility.Sales.IsQuotationDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingQuotationListingReport), myFunctionVisibility.Sales.IsOutstandingQuotationListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingQuotationDetailListingReport), myFunctionVisibility.Sales.IsOutstandingQuotationDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.SalesOrderListingReport), myFunctionVisibility.Sales.IsSalesOrderListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.SalesOrderDetailListingReport), myFunctionVisibility.Sales.IsSalesOrderDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingSalesOrderListingReport), myFunctionVisibility.Sales.IsOutstandingSalesOrderListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingSalesOrderDetailListingReport), myFunctionVisibility.Sales.IsOutstandingSalesOrderDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.DeliveryOrderListingReport), myFunctionVisibility.Sales.IsDeliveryOrderListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.DeliveryOrderDetailListingReport), myFunctionVisibility.Sales.IsDeliveryOrderDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderListingReport), myFunctionVisibility.Sales.IsOutstandingDeliveryOrderListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderDetailListingReport), myFunctionVisibility.Sales.IsOutstandingDeliveryOrderDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.InvoiceListingReport), myFunctionVisibility.Sales.IsInvoiceListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.InvoiceDetailListingReport), myFunctionVisibility.Sales.IsInvoiceDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.CashSaleListingReport), myFunctionVisibility.Sales.IsCashSaleListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.CashSaleDetailListingReport), myFunctionVisibility.Sales.IsCashSaleDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.CreditNoteListingReport), myFunctionVisibility.Sales.IsCreditNoteListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.CreditNoteDetailListingReport), myFunctionVisibility.Sales.IsCreditNoteDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.DebitNoteListingReport), myFunctionVisibility.Sales.IsDebitNoteListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.DebitNoteDetailListingReport), myFunctionVisibility.Sales.IsDebitNoteDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.CancelSOListingReport), myFunctionVisibility.Sales.IsCancelSOListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.CancelSODetailListingReport), myFunctionVisibility.Sales.IsCancelSODetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.DeliveryReturnListingReport), myFunctionVisibility.Sales.IsDeliveryReturnListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.DeliveryReturnDetailListingReport), myFunctionVisibility.Sales.IsDeliveryReturnDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.ConsignmentListingReport), myFunctionVisibility.Sales.IsConsignmentListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.ConsignmentDetailListingReport), myFunctionVisibility.Sales.IsConsignmentDetailListingVisible);
			}

			// Same pattern for purchasing: SupplierGroup and MyFavoriteGroup both receive these 24
			// reports, gated by the flags in myFunctionVisibility.Purchase.
			foreach (FunctionGroup fg in new FunctionGroup[] { MainPage.SupplierGroup, MainPage.MyFavoriteGroup })
			{
				fg.AddReport(Localizer.GetString(MainEntryStringId.RequestQuotationListingReport), myFunctionVisibility.Purchase.IsRequestQuotationListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.RequestQuotationDetailListingReport), myFunctionVisibility.Purchase.IsRequestQuotationDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingRequestQuotationListingReport), myFunctionVisibility.Purchase.IsOutstandingRequestQuotationListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingRequestQuotationDetailListingReport), myFunctionVisibility.Purchase.IsOutstandingRequestQuotationDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.PurchaseOrderListingReport), myFunctionVisibility.Purchase.IsPurchaseOrderListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.PurchaseOrderDetailListingReport), myFunctionVisibility.Purchase.IsPurchaseOrderDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderListingReport), myFunctionVisibility.Purchase.IsOutstandingPurchaseOrderListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderDetailListingReport), myFunctionVisibility.Purchase.IsOutstandingPurchaseOrderDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.GoodsReceivedNoteListingReport), myFunctionVisibility.Purchase.IsGoodsReceivedNoteListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.GoodsReceivedNoteDetailListingReport), myFunctionVisibility.Purchase.IsGoodsReceivedNoteDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteListingReport), myFunctionVisibility.Purchase.IsOutstandingGoodsReceivedNoteListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport), myFunctionVisibility.Purchase.IsOutstandingGoodsReceivedNoteDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.PurchaseInvoiceListingReport), myFunctionVisibility.Purchase.IsPurchaseInvoiceListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.PurchaseInvoiceDetailListingReport), myFunctionVisibility.Purchase.IsPurchaseInvoiceDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.CashPurchaseListingReport), myFunctionVisibility.Purchase.IsCashPurchaseListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.CashPurchaseDetailListingReport), myFunctionVisibility.Purchase.IsCashPurchaseDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.PurchaseReturnListingReport), myFunctionVisibility.Purchase.IsPurchaseReturnListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.PurchaseReturnDetailListingReport), myFunctionVisibility.Purchase.IsPurchaseReturnDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.CancelPOListingReport), myFunctionVisibility.Purchase.IsCancelPOListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.CancelPODetailListingReport), myFunctionVisibility.Purchase.IsCancelPODetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.GoodsReturnListingReport), myFunctionVisibility.Purchase.IsGoodsReturnListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.GoodsReturnDetailListingReport), myFunctionVisibility.Purchase.IsGoodsReturnDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.SupplierConsignmentListingReport), myFunctionVisibility.Purchase.IsSupplierConsignmentListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport), myFunctionVisibility.Purchase.IsSupplierConsignmentDetailListingVisible);
			}
			// Same pattern for stock: StockGroup and MyFavoriteGroup both receive these 14
			// reports, gated by the flags in myFunctionVisibility.Stock.
			foreach (FunctionGroup fg in new FunctionGroup[] { MainPage.StockGroup, MainPage.MyFavoriteGroup })
			{
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockAdjustmentListingReport), myFunctionVisibility.Stock.IsStockAdjustmentListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockAdjustmentDetailListingReport), myFunctionVisibility.Stock.IsStockAdjustmentDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockIssueListingReport), myFunctionVisibility.Stock.IsStockIssueListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockIssueDetailListingReport), myFunctionVisibility.Stock.IsStockIssueDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockReceiveListingReport), myFunctionVisibility.Stock.IsStockReceiveListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockReceiveDetailListingReport), myFunctionVisibility.Stock.IsStockReceiveDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockWriteOffListingReport), myFunctionVisibility.Stock.IsStockWriteOffListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockWriteOffDetailListingReport), myFunctionVisibility.Stock.IsStockWriteOffDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockTransferListingReport), myFunctionVisibility.Stock.IsStockTransferListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockTransferDetailListingReport), myFunctionVisibility.Stock.IsStockTransferDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockUOMConversionListingReport), myFunctionVisibility.Stock.IsStockUOMConversionListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockUOMConversionDetailListingReport), myFunctionVisibility.Stock.IsStockUOMConversionDetailListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockUpdateCostListingReport), myFunctionVisibility.Stock.IsStockUpdateCostListingVisible);
				fg.AddReport(Localizer.GetString(MainEntryStringId.StockUpdateCostDetailListingReport), myFunctionVisibility.Stock.IsStockUpdateCostDetailListingVisible);
			}
		}

		/// <summary>
		/// Reads myBankBook, myOverdueARINV, myOverdueAPINV, myReorderAdvice, myUserAuthentication,
		/// myDBSetting and myCriteria without null checks, so all of them must be set before this
		/// runs.
		/// </summary>
		public void Initialize()
		{
			// For each panel whose iconEnabled is false, the grid picture gets the default cursor
			// and the panel's buttons are disabled. The bank book panel has only a refresh button;
			// the other three also lose their criteria button.
			if (!myBankBook.iconEnabled)
			{
				picBankBookManagerGrid.Cursor = Cursors.Default;
				sBtnRefresh1.Enabled = false;
			}
			if (!myOverdueARINV.iconEnabled)
			{
				picARInvoiceGrid.Cursor = Cursors.Default;
				sBtnOverdueARINVCriteria.Enabled = false;
				sBtnRefresh2.Enabled = false;
			}
			if (!myOverdueAPINV.iconEnabled)
			{
				picAPInvoiceGrid.Cursor = Cursors.Default;
				sBtnOverdueAPINVCriteria.Enabled = false;
				sBtnRefresh3.Enabled = false;
			}
			if (!myReorderAdvice.iconEnabled)
			{
				picReorderAdviceGrid.Cursor = Cursors.Default;
				sBtnReorderAdviceCriteria.Enabled = false;
				sBtnRefresh4.Enabled = false;
			}
			// The function and report entries are registered before the stored layout is read and
			// before any module page is opened by the switch below.
			InitializeNewFunction();
			lblUser.Text = Localizer.GetString(MainEntryStringId.Code_UserID, myUserAuthentication.LoginUserID);
			panHome.Dock = DockStyle.Fill;
			// The same HomeSQL instance both reads the stored layout and saves it back on every
			// path below, so it must be created before GetDisplaySetting is called.
			myHomeSQL = new HomeSQL(myDBSetting);
			myHomeFormHelper = new HomeFormHelper();
			string displaySetting = "";
			int seperateNum = -1;
			bool hasSpace = false;
			myHomeFormHelper.StringFunctionsSetting = myHomeSQL.GetDisplaySetting();
			// A stored string that begins with the favorites marker has nothing before it, so it
			// is treated as if nothing were stored and falls through to the default layout in the
			// else branch.
			if (myHomeFormHelper.StringFunctionsSetting.StartsWith(":MyFavorite#"))
			{
				myHomeFormHelper.StringFunctionsSetting = "";
			}
			if (myHomeFormHelper.StringFunctionsSetting != "")
			{
				// The marker is appended to the end when missing, so from here on the string ends
				// with ":MyFavorite#".
				if (!myHomeFormHelper.StringFunctionsSetting.EndsWith(":MyFavorite#"))
				{
					myHomeFormHelper.StringFunctionsSetting += ":MyFavorite#";
				}
				// When an "@" is present, the part before it must also end with the marker. Trace:
				// "A,B@X,Y" becomes "A,B@X,Y:MyFavorite#" in the step above, then
				// "A,B:MyFavorite#@X,Y:MyFavorite#" here. If that part already ends with the
				// marker, the string is left unchanged.
				int seperateNumLink = myHomeFormHelper.StringFunctionsSetting.IndexOf("@");
				if (seperateNumLink == -1)
				{
					if (!myHomeFormHelper.StringFunctionsSetting.EndsWith(":MyFavorite#"))
					{
						myHomeFormHelper.StringFunctionsSetting += ":MyFavorite#";
					}
				}
				else
				{
					string strTmp = myHomeFormHelper.StringFunctionsSetting.Remove(seperateNumLink);
					if (!strTmp.EndsWith(":MyFavorite#"))
					{
						strTmp += ":MyFavorite#" + myHomeFormHelper.StringFunctionsSetting.Substring(myHomeFormHelper.StringFunctionsSetting.IndexOf("@"));
						myHomeFormHelper.StringFunctionsSetting = strTmp;
					}
				}
				// Whether the string contains a space and whether it contains "@" select one of
				// four paths below. Each path saves one string through SaveIconDisplaySetting and
				// assigns another to StringFunctionsSetting.
				if (myHomeFormHelper.StringFunctionsSetting.Contains(" "))
				{
					hasSpace = true;
				}
				seperateNum = myHomeFormHelper.StringFunctionsSetting.IndexOf("@");
				if (!hasSpace)
				{
					// Without "@", the report-link part from ConvertToSaveReportLinkSetting is
					// appended. The combined string is saved as it is, and its FUNC conversion
					// becomes the displayed setting.
					if (seperateNum == -1)
					{
						string newSetting = myHomeFormHelper.StringFunctionsSetting + ConvertToSaveReportLinkSetting();
						myHomeSQL.SaveIconDisplaySetting(newSetting);
						myHomeFormHelper.StringFunctionsSetting = ConvertToDisplay(newSetting, (int)GetTypeOfDisplay.FUNC);
					}
					else
					{
						// With "@", the string is saved exactly as normalized above and only
						// converted to FUNC for display.
						displaySetting = myHomeFormHelper.StringFunctionsSetting;
						myHomeSQL.SaveIconDisplaySetting(displaySetting);
						myHomeFormHelper.StringFunctionsSetting = ConvertToDisplay(displaySetting, (int)GetTypeOfDisplay.FUNC);
					}
				}
				else
				{
					// When a space is present, the ALL conversion is saved instead of the raw
					// string. Without "@", the report links are appended first, and the FUNC view
					// is taken from the already converted string.
					if (seperateNum == -1)
					{
						string tmpSetting = myHomeFormHelper.StringFunctionsSetting + ConvertToSaveReportLinkSetting();
						string newSetting = ConvertToDisplay(tmpSetting, (int)GetTypeOfDisplay.ALL);
						myHomeSQL.SaveIconDisplaySetting(newSetting);
						myHomeFormHelper.StringFunctionsSetting = ConvertToDisplay(newSetting, (int)GetTypeOfDisplay.FUNC);
					}
					else
					{
						// With both a space and "@", the ALL conversion is saved, but the
						// displayed setting is the REPORT conversion of the unconverted string.
						// This is the only path that displays REPORT rather than FUNC.
						displaySetting = myHomeFormHelper.StringFunctionsSetting;
						myHomeSQL.SaveIconDisplaySetting(ConvertToDisplay(displaySetting, (int)GetTypeOfDisplay.ALL));
						myHomeFormHelper.StringFunctionsSetting = ConvertToDisplay(displaySetting, (int)GetTypeOfDisplay.REPORT);
					}
				}
			}
			else
			{
				// An empty stored value, including one cleared by the marker check above, is
				// replaced by defaults. One default string is saved and a separately built default
				// string is displayed.
				myHomeSQL.SaveIconDisplaySetting(ConvertToSaveDefaultString());
				myHomeFormHelper.StringFunctionsSetting = ConvertToDisplayDefaultString();
			}
			// Calling the link handler directly with EventArgs.Empty opens the saved module's page
			// as if its link had been clicked. A SelectedModule value outside these six cases
			// opens no page.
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
			// The panel checks run again after the module handler has run. Whatever the handler
			// set on these cursors and buttons, a panel whose iconEnabled is false ends up with
			// the default cursor and disabled buttons.
			if (!myBankBook.iconEnabled)
			{
				picBankBookManagerGrid.Cursor = Cursors.Default;
				sBtnRefresh1.Enabled = false;
			}
			if (!myOverdueARINV.iconEnabled)
			{
				picARInvoiceGrid.Cursor = Cursors.Default;
				sBtnOverdueARINVCriteria.Enabled = false;
				sBtnRefresh2.Enabled = false;
			}
			if (!myOverdueAPINV.iconEnabled)
			{
				picAPInvoiceGrid.Cursor = Cursors.Default;
				sBtnOverdueAPINVCriteria.Enabled = false;
				sBtnRefresh3.Enabled = false;
			}
			if (!myReorderAdvice.iconEnabled)
			{
				picReorderAdviceGrid.Cursor = Cursors.Default;
				sBtnReorderAdviceCriteria.Enabled = false;
				sBtnRefresh4.Enabled = false;
			}
			// Focus is set last, after the module page has been opened, so it lands on the search
			// box.
			txtSearch.Focus();
		}

		/// <summary>
		/// Removes from the comma-separated DisplaySetting every entry not found in allFunc and
		/// writes the result back through ref. Surviving entries keep their order and duplicates.
		/// allFunc is split without a null check, so it must not be null. Example: "A,X,B,A" with
		/// allFunc "A,B,C" becomes "A,B,A".
		/// </summary>
		private void DisplaySettingChecking(ref string DisplaySetting, string allFunc)
		{
			if (DisplaySetting != null)
			{
				String[] DisplaySettings = DisplaySetting.Split(',');
				String[] allFuncs = allFunc.Split(',');
				foreach (string s in DisplaySettings)
				{
					if (Array.IndexOf<string>(allFuncs, s) == -1)
					{
						// Clearing sets the slot to null rather than shortening the array, so the
						// array keeps its length while the foreach runs. IndexOf finds the first
						// match. With a repeated unknown entry, the first visit nulls the first
						// copy and a later visit finds the next copy, so every copy is removed.
						Array.Clear(DisplaySettings, Array.IndexOf<string>(DisplaySettings, s), 1);
					}
				}
				// The string is rebuilt from the non-null, non-empty slots, each followed by a
				// comma. Empty entries from ",," or a leading comma are dropped even when allFunc
				// contains an empty name.
				DisplaySetting = "";
				foreach (string s in DisplaySettings)
				{
					if ((s != null) && (s != ""))
					{
						DisplaySetting += s + ",";
					}
				}
				if (DisplaySetting != "")
				{
					// Drops the trailing comma: "A,B," becomes "A,B". When no entry survived, the
					// string stays "".
					DisplaySetting = DisplaySetting.Substring(0, DisplaySetting.Length - 1);
				}
			}
			else
			{
				// A null setting comes back as "", so callers always receive a string they can
				// split or compare.
				DisplaySetting = "";
			}
		}
	}
}
