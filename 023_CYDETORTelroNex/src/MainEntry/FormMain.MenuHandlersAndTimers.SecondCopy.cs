/*
 * Connects the main window's menu bar buttons to the functions they open. Most handlers only
 * forward to a method on myMainFormHelper, while a few do their own work: relaunching the program
 * for another account book, choosing the product edition, opening the help file, and saving menu
 * font and spacing settings. Two timers poll the database. One looks for pending credit control
 * approvals and uses a flag so only one check runs at a time; the other looks for due global price
 * changes and resets itself to fire near the next minute boundary. The GL menu popup changes the
 * financial statement captions, and Dispose removes static hooks and plug-in menus before
 * releasing components.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;

using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.TelroNex.GST;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.HomePage;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.GL.ChequeListing;
using CYDETOR.TelroNex.GL.MultiDimensionalLedgerAnalysis;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.UnrealizedGainLoss;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.CommonAccounting;

using CYDETOR.TelroNex.BusinessFlow;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.GL.CashBook;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.Utils;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.RegistryID.Misc;


using CYDETOR.TelroNex.Common;
using System.Diagnostics;

using CYDETOR.TelroNex.Notification;

namespace CYDETOR.TelroNex.MainEntry
{
	public partial class FormMain : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Like most handlers in this file, it takes no data from the click arguments and passes no
        /// arguments to the helper, which opens the matching function.
        /// </summary>
        void barBtnSalesAgentExpenses_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SalesAgentExpenses();
        }

        void barBtnBatchNoTransInquiry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BatchNoTransactionInquiry();
        }

        private void barBtnExpiredItemBatch_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ExpiredItemBatch();
        }

        private void barBtnDocumentItemTransaction_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DocumentItemTransactionListing();
        }

        private void barBtnChangeItemBatch_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeItemBatch();
        }

        private void barBtnPostingAccountGroupMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PostingAccountGroupMaintenance();
        }

        private void barBtnLYBalance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.LastYearBalanceMaintenance();
        }

        private void barBtnChangeSalesAgent_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeSalesAgent();
        }

        private void barBtnChangePurchaseAgent_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangePurchaseAgent();
        }

        private void barBtnItemOpeningBalance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ItemOpeningBalance();
        }

        private void barBtnItemPriceBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PriceBookMaintenance();
        }

        private void barBtnItemBOM_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ItemBOMMaintenance();
        }

        /// <summary>
        /// Asks the user to confirm leaving the current account book and calls ExitApplication only
        /// on a yes. It then builds a command line and starts the executable again.
        /// </summary>
        private void barBtnLoginToNewAccountBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            if(AppMessage.ShowConfirmMessage(
                Localizer.GetString(MainEntryStringId.ConfirmMsg_ExitCurrentAccountBook)))
            {
                ExitApplication();
            }
            // Rebuilds the startup arguments of this process as one command line. Each argument is
            // wrapped in double quotes and separated by a single space, so an argument that
            // contains spaces stays one argument. For example, arguments a and b c become "a" "b
            // c". With no arguments the string is empty.
            StringBuilder sb = new StringBuilder(100);
            foreach(string s in Startup.Default.ProgramStartupArgs)
            {
                if (sb.Length > 0) sb.Append(" ");
                sb.AppendFormat("\"{0}\"", s);
            }
            // Starts a second process of the same executable with the rebuilt arguments.
            Process.Start(System.Windows.Forms.Application.ExecutablePath, sb.ToString());
        }

		private void barBtnIPWByConsignment_ItemClick(object sender, ItemClickEventArgs e)
		{
            myMainFormHelper.InventoryPhysicalWorksheetByConsignment();
		}

        private void barBtnActivityStream_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ActivityStream();
        }

        /// <summary>
        /// Opens the same notification inbox that notifyIcon1_Click opens from the tray icon.
        /// </summary>
        private void barBtnNotification_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ShowNotificationInbox();
        }

        private void barBtnManageNotificationMessages_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ManageNotificationMessages();
        }

        #region ItemClick event handlers
        /// <summary>
        /// The purchase price history button uses the general PriceHistory helper method.
        /// </summary>
        private void barBtnPurchasePriceHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PriceHistory();
        }

        private void barBtnPrintBarCode_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMainFormHelper.PrintBarCode();
		}

        private void barBtnGlobalPriceChange_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.GlobalPriceChange();
        }

    	private void barBtnFOCQtyAnalysisByDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
            myMainFormHelper.FOCQuantityAnalysisByDocument();
		}

        private void barBtnPASync_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PASync();
        }

        private void barBtnPAProfileMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PAProfileMaintenance();
        }
        private void barBtnNetworkUsersMonitor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.NetworkUsersMonitor();
        }

        private void barBtnDebtorCollectionByAgent_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorCollectionByAgent();
        }

        private void barBtnChequeListing_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.ChequeListing();
        }

        private void barBtnMultiDimensionalLedgerAnalysis_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.MultiDimensionalLedgerAnalysis();
        }

        private void barBtnManageFiscalYear_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ManageFiscalYear();
        }

        private void barBtnItemPriceByCurrency_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ItemPriceByCurrency();
        }

        private void barBtnItemPriceByLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ItemPriceByLocation();
        }

        private void barBtnDebtorMaintenance2_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorMaint();
        }

        private void barBtnCreditorMaintenance2_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CreditorMaint();
        }

        private void barBtnViewJournalSummary_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.JournalSummary();
        }

        /// <summary>
        /// The chooser opens with the current edition selected. The edition is written back only
        /// when the dialog returns OK, and cancelling leaves it unchanged.
        /// </summary>
        private void barBtnProductEdition_ItemClick(object sender, ItemClickEventArgs e)
		{
			using(FormChooseEdition dialog = new FormChooseEdition(Controller.CurrentApplicationEdition.Edition))
			{
				if(dialog.ShowDialog() == DialogResult.OK)
				{
					Controller.CurrentApplicationEdition.Edition = dialog.SelectedEdition;
                    // The home page header may belong to another thread. When InvokeRequired is
                    // true, the refresh is sent to that control's thread with Invoke; otherwise it
                    // runs directly on this thread.
                    if(myHomePage.InvokeRequired)
                    {
                        myHomePage.Invoke(new MethodInvoker(myHomePage.UpdateApplicationEditionHeader));
                    }
                    else
                    {
                        myHomePage.UpdateApplicationEditionHeader();
                    }
				}
			}
		}

        private void barBtnImportAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportAll();
        }
        private void barBtnExportAsXmlFormat_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ExportAsXmlFormat();
        }
        private void barBtnImportThirdPartyXml_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportThirdPartyXml();
        }
        private void barBtnUnrealizedGainLoss_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.UnrealizedGainLoss();
        }
        /// <summary>
        /// This export button calls the ExportAll helper method.
        /// </summary>
        private void barBtnExportSSP_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ExportAll();
        }
        
        private void barBtnExportDataForConsolidatedFinancialReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ExportDataForConsolidatedFinancialReport();
        }
        private void barBtnImportStockItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportStockItem();
        }
        private void barBtnImportStockItemPriceBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportStockItemPriceBook();
        }
        private void barBtnImportCashBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportGLCashBook();
        }
        private void barBtnImportJournalEntry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportGLJournalEntry();
        }
        private void barBtnImportARInvoice_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportARInvoice();
        }
        private void barBtnImportARDN_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportARDN();
        }
        private void barBtnImportARCN_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportARCN();
        }
        private void barBtnImportARPayment_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportARPayment();
        }
        private void barBtnImportAPInvoice_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportAPInvoice();
        }
        private void barBtnImportAPDN_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportAPDN();
        }
        private void barBtnImportAPCN_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportAPCN();
        }
        private void barBtnImportAPPayment_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportAPPayment();
        }
        private void barBtnImportMultiDimensionalPriceBookRule_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportMultiDimensionalPriceBookRule();
        }
        private void barBtnProjectProfitMarginReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ProjectProfitMargin();
        }
        /// <summary>
        /// The help handlers run their help call through this.Invoke, so it runs on the form's
        /// thread. When the click already comes on that thread, Invoke runs the delegate
        /// synchronously before returning.
        /// </summary>
        private void barBtnHelpSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Invoke(new System.Windows.Forms.MethodInvoker(this.HelpSearch));
        }

        private void HelpSearch()
        {
            // HelpNavigator.Find opens the help file at its search page. HelpContents and
            // HelpIndex use the same help file namespace and open it at the table of contents and
            // the index.
            System.Windows.Forms.Help.ShowHelp(this, CYDETOR.TelroNex.Help.HelpProvider.HelpFileNamespace, HelpNavigator.Find);
        }

        private void barBtnContents_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Invoke(new MethodInvoker(this.HelpContents));
        }

        private void HelpContents()
        {
            System.Windows.Forms.Help.ShowHelp(this, CYDETOR.TelroNex.Help.HelpProvider.HelpFileNamespace, HelpNavigator.TableOfContents);
        }

        private void HelpIndex()
        {
            System.Windows.Forms.Help.ShowHelpIndex(this, CYDETOR.TelroNex.Help.HelpProvider.HelpFileNamespace);
        }

        private void barBtnIndex_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Invoke(new MethodInvoker(this.HelpIndex));
        }

        private void barBtnTelroNexForum_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OpenTelroNexForum();
        }

        private void barBtnLearningTelroNexAccountingOnYouTube_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OpenLearningTelroNexOnYouTube();
        }

        /// <summary>
        /// The About dialog receives the database setting and is shown modally. The using block
        /// disposes it once it closes.
        /// </summary>
        private void barBtnAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FormAbout formAbout = new FormAbout(myDBSetting))
            {
                formAbout.ShowDialog();
            }
        }

        private void barBtnUDLMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.UDLMaintenance();
        }

        /// <summary>
        /// Unlike its neighbours, this handler calls SystemOptionPolicy on the form itself rather
        /// than on myMainFormHelper.
        /// </summary>
        private void barBtnSystemOptionPolicy_ItemClick(object sender, ItemClickEventArgs e)
        {
            SystemOptionPolicy();
        }

        #endregion
        /// <summary>
        /// The IAF button generates the IRAS audit file through the helper.
        /// </summary>
        private void barBtnGenerateIAF_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.GenerateIRASAuditFile();
        }
        private void barBtnCheckItemPackageDetailInquiry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CheckItemPackageDetailInquiry();
        }

        private void barBtnChangeSerialNumber_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeSerialNumber();
        }

        private void barBtnTopBottomPurchaseRanking_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.TopBottomPurchaseRanking();
        }

        private void barBtnChangeItemUOMRate_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeItemUOMRate();
        }

        private void barBtnChangePaymentMethod_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangePaymentMethod();
        }

        private void barBtnSerialNoNotMatchInquiry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SerialNoQtyNotMatchInquiry();
        }

        /// <summary>
        /// The notification monitor reports an unread count. The tray icon is visible only while
        /// that count is above zero and is hidden again when it falls to zero.
        /// </summary>
        private void notifMonitor_Callback(object sender, CallbackEventArgs e)
        {
            this.notifyIcon1.Visible = e.UnreadNotif > 0;
        }

        /// <summary>
        /// Clicking the tray icon opens the same inbox as the notification menu button.
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            myMainFormHelper.ShowNotificationInbox();
        }

        /// <summary>
        /// Each guard returns without changing the timer. No check runs if there is no module
        /// controller, if remote credit control is disabled, if the user has not turned on
        /// automatic checks of pending credit control, or if a check is already running.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (myModuleControl.ModuleController == null)
                return;
            if (!myModuleControl.ModuleController.RemoteCreditControl.Enable)
                return;
            if (!myUserAuthentication.AutoCheckPendingCreditControl)
                return;
            if (myInCheckPendingCreditControl)
                return;

            // The flag is set and the timer is stopped before the query. ShowDialog below keeps
            // processing messages while the dialog is open, so without this a later tick could
            // start a second check and open a second approval dialog.
            myInCheckPendingCreditControl = true;
            timer1.Enabled = false;

            try
            {
                // Gets the pending credit control entries. A null table or one with no rows means
                // nothing is shown.
                DataTable table = FormApproveCreditControl.GetPendingCreditControlTable(myDBSetting);
                if (table != null && table.Rows.Count > 0)
                {
                    // Activates the main window and processes pending messages before showing the
                    // dialog. The dialog is owned by this form and set TopMost so it appears in
                    // front of other windows.
                    this.Activate();
                    System.Windows.Forms.Application.DoEvents();

                    using (FormApproveCreditControl dialog = new FormApproveCreditControl(myDBSetting, table))
                    {
                        dialog.TopMost = true;
                        dialog.ShowDialog(this);
                    }
                }
            }
            catch { }
            finally
            {
                // The finally block clears the flag and restarts the timer even when the query or
                // dialog throws. The empty catch swallows those errors, so polling continues on
                // the next interval.
                myInCheckPendingCreditControl = false;
                timer1.Enabled = true;
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The prompt needs the TOOLS_GPC_PROMPT access right. Without it the timer is disabled
            // here, and this handler never turns it back on.
            if (myUserAuthentication.AccessRight.IsAccessible("TOOLS_GPC_PROMPT"))
            {
                // The timer is stopped while the query and any dialog run, so a slow tick cannot
                // overlap the next one.
                timer2.Enabled = false;
                DateTime now;
                try
                {
                    now = DateTime.Now;
                    // Drops the seconds and smaller parts of the current time. At 10:15:42 the
                    // cutoff becomes 10:15:00, so a change set for 10:15:30 waits for a later
                    // tick.
                    now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
                    // Selects price changes still flagged Updated='F' whose scheduled time is at
                    // or before the cutoff minute. The cutoff is passed as the query parameter.
                    DataTable table = myDBSetting.GetDataTable("SELECT * FROM GlobalPriceChange WHERE Updated='F' AND ChangeDateTime<=?", false, now);
                    if (table.Rows.Count > 0)
                    {
                        this.Activate();
                        System.Windows.Forms.Application.DoEvents();

                        using (CYDETOR.TelroNex.Stock.GlobalPriceChange.FormGlobalPriceChangePrompt dialog = new CYDETOR.TelroNex.Stock.GlobalPriceChange.FormGlobalPriceChangePrompt(myDBSetting, table))
                        {
                            dialog.TopMost = true;
                            dialog.ShowDialog(this);
                        }
                    }
                }
                catch { }
                finally
                {
                    // Recomputes the current minute after the work is done, because a dialog may
                    // have stayed open for several minutes.
                    now = DateTime.Now;
                    now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
                    // The interval is the time left until the next minute boundary. The int cast
                    // applies to TotalSeconds before the multiplication, so only whole seconds
                    // count. At 10:15:42.3 there are 17.7 seconds to 10:16:00, which truncates to
                    // 17 and gives 17000 ms, so the next tick comes at about 10:15:59.3.
                    int interval = (int)(now.AddMinutes(1.0d) - DateTime.Now).TotalSeconds * 1000;
                    // When less than one second is left, the truncated value is 0, so the interval
                    // falls back to 1000 ms. A Windows Forms Timer interval must be greater than
                    // zero.
                    this.timer2.Interval = interval > 0 ? interval : 1000;

                    // The timer is restarted in finally, so a failed query or dialog does not stop
                    // later checks.
                    timer2.Enabled = true;
                }
            }
            else
            {
                timer2.Enabled = false;
            }
        }
		#region Popup event handlers
		/// <summary>
		/// Runs each time the GL menu opens, so a change to the UseNewFRSFormat registry value
		/// shows up the next time the menu opens. Captions are changed only when the UI language is
		/// English; other languages keep their existing captions.
		/// </summary>
		private void barMenuGL_Popup(object sender, System.EventArgs e)
		{
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
            {
                if (DBRegistry.Create(myDBSetting).GetBoolean(new UseNewFRSFormat()))
                {
                    // The ampersand marks the keyboard mnemonic letter in each caption.
                    barBtnProfitLossStatement.Caption = "Statement of Com&prehensive Income";
                    barBtnBalanceSheetStatement.Caption = "Stat&ement of Financial Position";
                    barBtnCashFlowStatement.Caption = "Statement of Cash Flows";
                }
                else
                {
                    // When the registry value is false, the captions go back to the profit and
                    // loss, balance sheet and cash flow wording.
                    barBtnProfitLossStatement.Caption = "&Profit and Loss Statement";
                    barBtnBalanceSheetStatement.Caption = "Balance Sh&eet Statement";
                    barBtnCashFlowStatement.Caption = "Cash Flow Statement";
                }
            }
        }
		#endregion

        private void barBtnMemberMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.MemberMaintenance();
        }

        private void barBtnMemberTypeMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.MemberTypeMaintenance();
        }

        private void barBtnRaceMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.RaceMaintenance();
        }

        private void barBtnImportDebtor_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportDebtor();
        }

        private void barBtnImportCreditor_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportCreditor();
        }

        private void barBtnImportMember_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ImportMember();
        }

        private void barButtonNegSNInq_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.NegativeSerialNumberInquiry();
        }

        private void barBtnAddressMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AddressMaintenance();
        }

        private void barBtnAuditTrailListing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AuditTrailListing();
        }

        private void barBtnManageARBadDebt_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ManageARBadDebt();
        }

        private void barBtnGSTProcessor_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.GSTProcessor();
        }

        private void barBtnManageAPBadDebt_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ManageAPBadDebt();
        }

        private void barBtnBonusPointAdjustment_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BonusPointAdjustment();
        }

        private void barBtnGift_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.Gift();
        }

        /// <summary>
        /// Gives the form's script object a chance to run after the window first appears. It calls
        /// the script method FormShown with a parameter type list that matches the argument
        /// object's type, so the script method is looked up by that signature.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            FormShownEventArgs args = new FormShownEventArgs(this);
            myScriptObject.RunMethod("FormShown", new Type[] { args.GetType() }, args);
        }

        /// <summary>
        /// The dialog starts with the current font size choice and menu gap. Nothing changes unless
        /// it returns OK.
        /// </summary>
        private void barBtnCustomizeMainMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FormCustomizeMenu dialog = new FormCustomizeMenu(this.myBarManagerSetting.UseLargeMenuFontSize, this.myBarManagerSetting.MenuGap))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // On OK, the choices are first saved into myBarManagerSetting. That object is
                    // both the source of the bar indent below and the object written to the
                    // settings file.
                    this.myBarManagerSetting.UseLargeMenuFontSize = dialog.UseLargeMenuFontSize;
                    this.myBarManagerSetting.MenuGap = dialog.MenuGap;
                    // A large menu font means Tahoma at 12 points, and the normal font is Tahoma
                    // at 8 points.
                    Font font = dialog.UseLargeMenuFontSize ? new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0) : new Font("Tahoma", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                    // The font is set on the appearance of the default bar and docking controller.
                    // It covers bars, the main menu and submenus, so it affects every bar that
                    // uses the default controller, not only this form.
                    BarAndDockingController.Default.AppearancesBar.BarAppearance.SetFont(font);
                    BarAndDockingController.Default.AppearancesBar.MainMenuAppearance.SetFont(font);
                    BarAndDockingController.Default.AppearancesBar.SubMenu.AppearanceMenu.SetFont(font);
                    // The menu gap sets the horizontal indent between items on bar1.
                    this.bar1.BarItemHorzIndent = this.myBarManagerSetting.MenuGap;
                    // ThreadForm.UseLargeMenuFontSize is a static setting, so it carries the font
                    // choice beyond this form.
                    ThreadForm.UseLargeMenuFontSize = dialog.UseLargeMenuFontSize;
                    try
                    {
                        // Saves the settings to MainFormBarManager.setting for the user. A failed
                        // save is ignored, so the new look stays in effect for this session but is
                        // not stored.
                        PersistenceUtil.SaveUserSetting(this.myBarManagerSetting, "MainFormBarManager.setting");
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// The GST and withholding tax handlers from here on call the helper through an explicit
        /// this qualifier, which behaves the same as the unqualified calls above.
        /// </summary>
        private void barBtnGSTInstantInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.GSTInstantInfo();
        }

        private void barBtnTaxTransactionAuditTrail_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.TaxTransactionAuditTrail();
        }

        private void barBtnTaxTransactionChangedTracking_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.TaxTransactionChangedTracking();
        }

        private void barBtnGSTSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.GSTSettings();
        }

        private void barBtnGSTPartialExemptionMaint_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.GSTPartialExemption();
        }

        private void barBtnMonthlyTaxableAmountAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.MonthlyTaxableAmountAnalysis();
        }

        private void barBtnGSTCapitalGoodsMaint_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.GSTCapitalGoodsMaintenance();
        }

        private void barBtnGSTCapitalGoodsAdjSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.GSTCapitalGoodsAdjustmentSchedule();
        }

        private void barBtnWithholdingTaxMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.WithholdingTaxMaintenance();
        }

        private void barBtnChangeWithholdingTaxCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.ChangeWithholdingTaxCode();
        }



        /// <summary>
        /// Clears the static GST instant info delegate first, so OpenMainPageMessageFilter no
        /// longer holds a delegate set for this form. Plug-in menu removal and system report
        /// removal are wrapped in a try with an empty catch, so a failure there does not stop
        /// disposal. Components are disposed only when disposing is true, and base.Dispose runs
        /// last in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            OpenMainPageMessageFilter.OpenGSTInstantInfoDelegate = null;

            try
            {
                CYDETOR.TelroNex.PlugIn.PlugInManager.DefaultPlugInManager.UninstallAllPlugInMenu();
                CYDETOR.TelroNex.PlugIn.PlugInManager.RemoveAllSystemReport();
            }
            catch { }

            if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
