/*
 * Handles the main window's menu clicks, timers, tray notification icon and teardown for FormMain,
 * where most handlers just forward to a same-purpose method on myMainFormHelper. A few handlers
 * work inline: relaunching the executable for another account book, switching the product edition,
 * opening help, retitling General Ledger captions and applying menu font and spacing settings. Two
 * timers poll through myDBSetting, one for pending credit-control approvals and one for global
 * price changes that are due, and raise a modal prompt over this form when rows come back. Both
 * timers switch themselves off while they run and back on in their finally blocks, and the
 * credit-control one also uses the myInCheckPendingCreditControl flag to block overlapping checks.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.PlugIn;

using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.BusinessFlow;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.HomePage;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.TelroNex.Stock.GlobalPriceChange;

using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;

using System.Diagnostics;

using CYDETOR.Localization;



namespace CYDETOR.TelroNex.MainEntry
{
	public partial class FormMain : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Like most handlers below, this passes the click straight to myMainFormHelper without
        /// checks of its own, so behaviour and access checks live in the helper method.
        /// </summary>
        private void barBtnSalesAgentExpenses_ItemClick( object sender, ItemClickEventArgs e )
        {
            myMainFormHelper.SalesAgentExpenses();
        }
        private void barBtnBatchNoTransInquiry_ItemClick(object sender, ItemClickEventArgs e)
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
        private void barBtnPostingAccountGroupMaintenance_ItemClick( object sender, ItemClickEventArgs e )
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
        private void barBtnItemBOM_ItemClick( object sender, ItemClickEventArgs e )
        {
            myMainFormHelper.ItemBOMMaintenance();
        }
        private void barBtnLoginToNewAccountBook_ItemClick( object sender, ItemClickEventArgs e )
        {
            // ExitApplication runs only after the user confirms leaving the current account book.
            if( CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(MainEntryStringId.ConfirmMsg_ExitCurrentAccountBook) ) )
                ExitApplication();

            // Rebuilds the command line from the original startup arguments so the new process
            // starts with the same options; each argument is wrapped in double quotes and joined
            // by single spaces, e.g. {"a", "b c"} becomes "a" "b c", keeping arguments with spaces
            // intact.
            StringBuilder sb = new StringBuilder( 100 );
            foreach(string s in Startup.Default.ProgramStartupArgs)
            {
                if(sb.Length > 0)
                    sb.Append(" ");
                sb.AppendFormat( "\"{0}\"", s );
            }
            // Starts a second copy of the same executable rather than reusing this process.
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
        private void barBtnNotification_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ShowNotificationInbox();
        }
        private void barBtnManageNotificationMessages_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ManageNotificationMessages();
        }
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
		/// <summary>
		/// Forwards to myMainFormHelper like its neighbours; the handler adds nothing beyond the
		/// call.
		/// </summary>
		private void barBtnPASync_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMainFormHelper.PASync();
		}
		private void barBtnPAProfileMaintenance_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMainFormHelper.PAProfileMaintenance();
		}
        private void barBtnNetworkUsersMonitor_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.NetworkUsersMonitor();
        }
        private void barBtnDebtorCollectionByAgent_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorCollectionByAgent();
        }
        private void barBtnChequeListing_ItemClick(object sender, ItemClickEventArgs e)
        {
			myMainFormHelper.ChequeListing();
        }
        private void barBtnMultiDimensionalLedgerAnalysis_ItemClick(object sender, ItemClickEventArgs e)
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
		private void barBtnItemPriceByLocation_ItemClick( object sender, ItemClickEventArgs e )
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
		private void barBtnProductEdition_ItemClick( object sender, ItemClickEventArgs e )
		{
			// The dialog opens with the current edition preselected and is disposed by the using
			// block after it closes.
			using( FormChooseEdition form = new FormChooseEdition( Controller.CurrentApplicationEdition.Edition ) )
			{
				// Cancelling the dialog leaves everything as it was.
				if( form.ShowDialog() != DialogResult.OK )
					return;

				string error;
				// SetApplicationEdition reports failure through its out message, which is shown as
				// is; the home page header is then not refreshed.
				if(!Controller.CurrentApplicationEdition.SetApplicationEdition(form.SelectedEdition, out error))
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(error);
					return;
				}
				// The header update is marshalled to the thread that owns myHomePage when needed,
				// so the call works whichever thread reaches this point.
				if (myHomePage.InvokeRequired)
					myHomePage.Invoke(new MethodInvoker(myHomePage.UpdateApplicationEditionHeader));
				else
					myHomePage.UpdateApplicationEditionHeader();
			}
		}
		private void barBtnImportAll_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportAll() ;
		}
		private void barBtnExportAsXmlFormat_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ExportAsXmlFormat();
		}
		private void barBtnImportThirdPartyXml_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportThirdPartyXml();
		}
		private void barBtnUnrealizedGainLoss_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.UnrealizedGainLoss();
		}
		private void barBtnExportSSP_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ExportAll();
		}
		private void barBtnExportDataForConsolidatedFinancialReport_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ExportDataForConsolidatedFinancialReport();
		}
		private void barBtnImportStockItem_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportStockItem();
		}
		private void barBtnImportStockItemPriceBook_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportStockItemPriceBook();
		}
		private void barBtnImportCashBook_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportGLCashBook();
		}
		private void barBtnImportJournalEntry_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportGLJournalEntry();
		}
		private void barBtnImportARInvoice_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportARInvoice();
		}
		private void barBtnImportARDN_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportARDN();
		}
		private void barBtnImportARCN_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportARCN();
		}
		private void barBtnImportARPayment_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportARPayment();
		}
		private void barBtnImportAPInvoice_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportAPInvoice();
		}
		private void barBtnImportAPDN_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportAPDN();
		}
		private void barBtnImportAPCN_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportAPCN();
		}
		private void barBtnImportAPPayment_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportAPPayment();
		}
		private void barBtnImportMultiDimensionalPriceBookRule_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ImportMultiDimensionalPriceBookRule();
		}
		private void barBtnProjectProfitMarginReport_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ProjectProfitMargin();
		}

		/// <summary>
		/// Each help handler runs its worker through Invoke; called from the UI thread, as a menu
		/// click is, Invoke runs the delegate at once and waits for it.
		/// </summary>
		private void barBtnHelpSearch_ItemClick( object sender, ItemClickEventArgs e )
		{
            Invoke(new MethodInvoker(HelpSearch));
		}
        private void HelpSearch()
        {
			// HelpNavigator.Find opens the help file on its search page; the namespace value comes
			// from Help.HelpProvider, shared by the three help workers.
			System.Windows.Forms.Help.ShowHelp(this, Help.HelpProvider.HelpFileNamespace, HelpNavigator.Find);
        }

		private void barBtnContents_ItemClick( object sender, ItemClickEventArgs e )
		{
            Invoke(new MethodInvoker(HelpContents));
		}
        void HelpContents()
        {
			// Same help file as HelpSearch, opened on its table of contents.
			System.Windows.Forms.Help.ShowHelp(this, Help.HelpProvider.HelpFileNamespace, HelpNavigator.TableOfContents); 

        }
		void HelpIndex()
		{
			// Opens the help file's index rather than its contents or search page.
			System.Windows.Forms.Help.ShowHelpIndex(this, Help.HelpProvider.HelpFileNamespace);
		}
		private void barBtnIndex_ItemClick( object sender, ItemClickEventArgs e )
        {
            Invoke(new MethodInvoker(HelpIndex));
		}

		private void barBtnTelroNexForum_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.OpenTelroNexForum();
		}
		
		private void barBtnLearningTelroNexAccountingOnYouTube_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMainFormHelper.OpenLearningTelroNexOnYouTube();
		}
		
		private void barBtnAbout_ItemClick( object sender, ItemClickEventArgs e )
		{
			// The about box receives the current database setting, and the using block disposes it
			// once the modal dialog closes.
			using( FormAbout form = new FormAbout( myDBSetting ) )
			{
				form.ShowDialog();
			}			
		}

        private void barBtnUDLMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.UDLMaintenance();
        }
		private void barBtnSystemOptionPolicy_ItemClick( object sender, ItemClickEventArgs e )
		{
			// Unlike most handlers here, this calls a method on the form itself rather than on
			// myMainFormHelper.
			SystemOptionPolicy();
		}

		private void barBtnGenerateIAF_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.GenerateIRASAuditFile();
		}

		private void barBtnCheckItemPackageDetailInquiry_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.CheckItemPackageDetailInquiry();
		}

		private void barBtnChangeSerialNumber_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ChangeSerialNumber();
		}

		private void barBtnTopBottomPurchaseRanking_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.TopBottomPurchaseRanking();
		}

		private void barBtnChangeItemUOMRate_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ChangeItemUOMRate();
		}

		private void barBtnChangePaymentMethod_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ChangePaymentMethod();
		}
		private void barBtnSerialNoNotMatchInquiry_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.SerialNoQtyNotMatchInquiry();
		}
		#region Notification

		private void notifMonitor_Callback(object sender, Notification.CallbackEventArgs e)
		{
			// The tray icon is shown only while the monitor reports at least one unread
			// notification and is hidden again when the count drops to zero.
			notifyIcon1.Visible = e.UnreadNotif > 0;
		}

		private void notifyIcon1_Click(object sender, EventArgs e)
		{
			// Clicking the tray icon opens the same inbox as the Notification menu item.
			myMainFormHelper.ShowNotificationInbox();
		}

		#endregion

		private void timer1_Tick(object sender, EventArgs e)
		{
			// The first four checks leave the timer running, so the check is retried on the next
			// tick once the module controller exists, remote credit control is enabled and the
			// user's auto-check option is on.
			if (myModuleControl.ModuleController == null)
				return;

			if (!myModuleControl.ModuleController.RemoteCreditControl.Enable)
				return;

			if (!myUserAuthentication.AutoCheckPendingCreditControl)
				return;

			// Guards against a second check starting while one is still showing its dialog, since
			// ShowDialog and DoEvents keep processing messages.
			if (myInCheckPendingCreditControl)
				return;

			myInCheckPendingCreditControl = true;

			// The timer is stopped while the query and the dialog run so ticks do not pile up
			// behind the modal window; the finally block restarts it.
			timer1.Enabled = false;
			try
			{
				// Fetches pending items through the approval form's own static query; an empty or
				// null table means nothing is shown.
				DataTable pendingCreditControlTable = CYDETOR.TelroNex.Invoicing.FormApproveCreditControl.GetPendingCreditControlTable( myDBSetting );
				if( pendingCreditControlTable != null && pendingCreditControlTable.Rows.Count > 0 )
				{
					// Brings the main window forward and lets it repaint before the modal approval
					// dialog appears over it.
					Activate();
					System.Windows.Forms.Application.DoEvents();
                    using (CYDETOR.TelroNex.Invoicing.FormApproveCreditControl form = new CYDETOR.TelroNex.Invoicing.FormApproveCreditControl(myDBSetting, pendingCreditControlTable))
					{
						// TopMost plus this form as owner keeps the approval dialog above other
						// windows until it is closed.
						form.TopMost = true;
						form.ShowDialog(this);
					}
				}
			}
			catch
			{ }
			finally
			{
				// Runs whether the check succeeded, threw or showed nothing; any exception above
				// is swallowed, so a failed query just waits for the next tick.
				myInCheckPendingCreditControl = false;
				timer1.Enabled = true;
			}
		}

		private void timer2_Tick( object sender, EventArgs e )
		{
			// Users without this access right never get the prompt; the timer is switched off and
			// this handler does not turn it back on.
			if (!myUserAuthentication.AccessRight.IsAccessible("TOOLS_GPC_PROMPT"))
			{
				timer2.Enabled = false;
				return;
			}

			timer2.Enabled = false;
			try
			{
				// Truncates the current time to the whole minute, e.g. 10:15:42.300 becomes
				// 10:15:00, and that value is bound to the ? parameter.
				DateTime now = new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0 );
				// Selects price changes not yet applied (Updated='F') whose scheduled
				// ChangeDateTime is at or before the current minute.
				DataTable dt = myDBSetting.GetDataTable( "SELECT DocKey, Name, ChangeDateTime, Updated, LastModified, LastModifiedUserID, CreatedTimeStamp, CreatedUserID FROM GlobalPriceChange WHERE Updated='F' AND ChangeDateTime<=?", false, now );
				if (dt.Rows.Count > 0)
				{
					// Same pattern as the credit-control check: raise the main window, let it
					// repaint, then show a topmost modal prompt owned by this form.
					Activate();
					System.Windows.Forms.Application.DoEvents();
					using (FormGlobalPriceChangePrompt form = new FormGlobalPriceChangePrompt(myDBSetting, dt))
					{
						form.TopMost = true;
						form.ShowDialog(this);
					}
				}
			}
			catch
			{
			}
			finally
			{
				// Reschedules the next tick for the coming minute boundary, whether or not the
				// query failed.
				DateTime now = new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0 );
				// The int cast applies to TotalSeconds before the multiply: at 10:15:42.300 the
				// gap to 10:16:00 is 17.7 s, cast to 17, giving 17000 ms; with under one second
				// left the result is 0.
				int totalMilliSecond = (int) (now.AddMinutes( 1 ) - DateTime.Now).TotalSeconds * 1000;
				// A zero or negative gap falls back to one second, so the timer is never given an
				// interval below 1000 ms.
				timer2.Interval = totalMilliSecond > 0 ? totalMilliSecond : 1000;
				timer2.Enabled = true;
			}
		}
        /// <summary>
        /// Runs on every opening of the GL menu, so a change to the UseNewFRSFormat registry flag
        /// shows the next time the menu opens.
        /// </summary>
        private void barMenuGL_Popup(object sender, EventArgs e)
        {
            //Change to new financial report statement format
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
            {
                // Only English captions are rewritten; other UI languages keep whatever captions
                // the three items already had.
                if (DBRegistry.Create(myDBSetting).GetBoolean(new UseNewFRSFormat()))
                {
                    // The & in each caption marks that item's keyboard access letter, and both
                    // caption sets keep the same letters on the first two items.
                    barBtnProfitLossStatement.Caption = "Statement of Com&prehensive Income";
                    barBtnBalanceSheetStatement.Caption = "Stat&ement of Financial Position";
                    barBtnCashFlowStatement.Caption = "Statement of Cash Flows";
                }
                else
                {
                    barBtnProfitLossStatement.Caption = "&Profit and Loss Statement";
                    barBtnBalanceSheetStatement.Caption = "Balance Sh&eet Statement";
                    barBtnCashFlowStatement.Caption = "Cash Flow Statement";
                }
                
            }
            
        }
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
		private void barButtonNegSNInq_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.NegativeSerialNumberInquiry();
		}
		private void barBtnAddressMaintenance_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.AddressMaintenance();
		}
		private void barBtnAuditTrailListing_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.AuditTrailListing();
		}
		private void barBtnManageARBadDebt_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ManageARBadDebt();
		}
		private void barBtnGSTProcessor_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.GSTProcessor();
		}
		private void barBtnManageAPBadDebt_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ManageAPBadDebt();
		}
		private void barBtnBonusPointAdjustment_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.BonusPointAdjustment();
		}

		private void barBtnGift_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.Gift();
		}

		private void FormMain_Shown( object sender, EventArgs e )
		{
			// Gives scripts a hook once the window is first shown; passing the parameter types
			// lets RunMethod look up FormShown by its signature.
			FormShownEventArgs args = new FormShownEventArgs( this );
			myScriptObject.RunMethod("FormShown", new Type[]{args.GetType()}, args);
		}

		private void barBtnCustomizeMainMenu_ItemClick( object sender, ItemClickEventArgs e )
		{
			// The dialog opens with the current font-size choice and menu gap, so a cancel changes
			// nothing.
			using (FormCustomizeMenu form = new FormCustomizeMenu(myBarManagerSetting.UseLargeMenuFontSize, myBarManagerSetting.MenuGap))
			{
				if (form.ShowDialog() != DialogResult.OK)
					return;

				// New values are stored in myBarManagerSetting before being applied, which is the
				// object saved below.
				myBarManagerSetting.UseLargeMenuFontSize = form.UseLargeMenuFontSize;
				myBarManagerSetting.MenuGap = form.MenuGap;
				Font f;
				// Large menus use 12 pt Tahoma and normal menus 8 pt Tahoma.
				if (myBarManagerSetting.UseLargeMenuFontSize)
					f = new Font( "Tahoma", 12, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
				else
					f = new Font( "Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
				// Applying the font to the default BarAndDockingController's bar, main menu and
				// submenu appearances affects every bar that uses that default controller.
				DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.BarAppearance.SetFont( f );
				DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.MainMenuAppearance.SetFont( f );
				DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.SubMenu.AppearanceMenu.SetFont( f );
				// The gap setting is applied as the horizontal indent of bar1 items.
				bar1.BarItemHorzIndent = myBarManagerSetting.MenuGap;
				// The static ThreadForm flag carries the font choice beyond this form.
				ThreadForm.UseLargeMenuFontSize = form.UseLargeMenuFontSize;
				try
				{
					// A failed save is ignored, so the new look still applies for this session but
					// may be gone at the next start.
					PersistenceUtil.SaveUserSetting( myBarManagerSetting, "MainFormBarManager.setting" );
				}
				catch
				{ }
			}
		}
		private void barBtnGSTInstantInfo_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.GSTInstantInfo();
		}
		private void barBtnTaxTransactionAuditTrail_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.TaxTransactionAuditTrail();
		}

		private void barBtnTaxTransactionChangedTracking_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.TaxTransactionChangedTracking();
		}

		private void barBtnGSTPartialExemptionMaint_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.GSTPartialExemption();
		}

		private void barBtnMonthlyTaxableAmountAnalysis_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.MonthlyTaxableAmountAnalysis();
		}

		private void barBtnGSTCapitalGoodsMaint_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.GSTCapitalGoodsMaintenance();
		}

		private void barBtnGSTCapitalGoodsAdjSchedule_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.GSTCapitalGoodsAdjustmentSchedule();
		}
		private void barBtnWithholdingTaxMaintenance_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.WithholdingTaxMaintenance();
		}
		private void barBtnChangeWithholdingTaxCode_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ChangeWithholdingTaxCode();
		}
		private void barBtnSSTProcessor_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.SSTProcessor();
		}
		private void barBtnSSTInstantInfo_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMainFormHelper.SSTInstantInfo();
		}

		private void barBtnSST02AGenerator_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.SST02AGenerator();
		}
		private void barBtnTariffMaintenance_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.TariffMaintenance();
		}
		private void barBtnChangeTariffCode_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.ChangeTariffCode();
		}
		private void barBtnTaxPaymentCollection_ItemClick( object sender, ItemClickEventArgs e )
		{
			myMainFormHelper.TaxPaymentCollection();
		}

        private void BarBtnOutstandingServiceTaxListing_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.OutstandingServiceTaxListing();
        }

        protected override void Dispose( bool disposing )
		{
			// Clearing this static delegate stops the message filter from calling back into this
			// form after it is gone.
			CYDETOR.Application.OpenMainPageMessageFilter.OpenGSTInstantInfoDelegate = null;
			try
			{
				// Plug-in menu and system report removal are wrapped so a failure there does not
				// stop the rest of the disposal.
				PlugInManager.DefaultPlugInManager.UninstallAllPlugInMenu();
				PlugInManager.RemoveAllSystemReport();
			}
			catch
			{
			}
			// Standard dispose pattern: designer components are released only on an explicit
			// dispose, then the base form does its own cleanup.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
