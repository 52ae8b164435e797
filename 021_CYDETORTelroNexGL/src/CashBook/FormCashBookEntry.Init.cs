/*
 * Binds one cash book document, either a receipt or a payment voucher, to the entry form and
 * shapes the form around it. SetCashBook is the entry point: for a new document object it hooks
 * table events, binds the grids, and picks labels, lookups, report types and tax-type editors by
 * document type. It then builds undo managers, applies access rights and runs the form and
 * document script hooks. SetControlState derives read-only state and button visibility from the
 * document's Action, and SetWindowCaption predicts the next document number while the number is
 * still "<<New>>". myLastSupplyPurchase is shared between calls and records whether the supply
 * ("S") or purchase ("P") tax-type builder is linked to the shared grid editor. The two Invoke
 * methods queue their work with BeginInvoke.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Data.SqlTypes;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.CashBook
{

    public partial class FormCashBookEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Switches the form to another cash book document and reconfigures every control that
        /// depends on it; passing the object already shown does nothing.
        /// </summary>
        private void SetCashBook(CashBook newCashBook)
        {
            // The reference comparison skips the whole setup when the same document is passed
            // again, so its ColumnChanged handlers are not added twice.
            if (myCashBook != newCashBook)
            {
                // Receipts are looked up as "OR" and payments as "PV"; a key above zero makes the
                // view-source button visible further down.
                myPosPostingDocKey = CYDETOR.TelroNex.POSHelper.GetPosPostingDocumentKey(myDBSetting, newCashBook.DocType == CashBookType.CashReceipt ? "OR" : "PV", newCashBook.DocKey);
				CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(myDBSetting);

				luEdtDocNoFormat.EditValue = null;
                labelBankBalance.Visible = false;
                // myCashBook is assigned before BindingMasterData and before the grids get their
                // data sources, because both read from the new document's tables.
                myCashBook = newCashBook;
                myCashBook.DataTableDetail.ColumnChanged += new System.Data.DataColumnChangeEventHandler(DataTableDetail_ColumnChanged);
				BindingMasterData();

				myPaymentGridControl.DataSource = myCashBook.DataTablePayment;
				// Payment and detail grids sort by Seq ascending, so row 0 of the payment grid is
				// the lowest Seq; SetWindowCaption relies on this when it reads the first payment
				// method.
				gridViewPayment.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                
				myGridControl.DataSource = myCashBook.DataTableDetail;
				gridViewCashBookDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				gridViewCashBookIGDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

				// The "proceed with new" checkbox only appears for new documents, and only when
				// the edit option allows it.
				chkedtNextRecord.Visible = ((myCashBook.Action == CashBookAction.New) && myEditOption.ShowProceedNewCashBookEntry);
				viewSourceButton.Visible = myPosPostingDocKey > 0;

                myIsCashPayment = myCashBook.DocType == CashBookType.CashPayment;

                if (myCashBook.DocType == CashBookType.CashPayment)
                {
					lblPayment.Text = Localizer.GetString(CashBookStringId.Code_PaymentVoucher);
                    lblPayment.ForeColor = Color.Red;
					lblDescription.Text = Localizer.GetString(CashBookStringId.Code_PayTo);
					// Payments and receipts use different MRU lists (1 and 2) for the deal-with
					// editor, so each type keeps its own recent names.
					myMRUHelper = TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, 1, this.mruEditDealWith.Properties);
					chkedtNextRecord.Text = Localizer.GetString(CashBookStringId.Code_ProceedWithNewPaymentVoucher);
					btnPreview.ReportType = "Payment Voucher";
					btnPreview.SetDBSetting(this.myDBSetting);
					btnPrint.ReportType = "Payment Voucher";
					btnPrint.SetDBSetting(this.myDBSetting);
					// Payments take the auto IG setting from the UseTaxType registry flag;
					// receipts force it off, so the IG-from-AP-invoice button is hidden for them.
					enableAutoIG = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                }
                else
                {
					lblPayment.Text = Localizer.GetString(CashBookStringId.Code_ReceiptVoucher);
                    lblPayment.ForeColor = Color.Blue;
					lblDescription.Text = Localizer.GetString(CashBookStringId.Code_ReceiveFrom);
					myMRUHelper = TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, 2, this.mruEditDealWith.Properties);
					chkedtNextRecord.Text = Localizer.GetString(CashBookStringId.Code_ProceedWithNewReceiptVoucher);
					btnPreview.ReportType = "Official Receipt";
					btnPreview.SetDBSetting(this.myDBSetting);
					btnPrint.ReportType = "Official Receipt";
					btnPrint.SetDBSetting(this.myDBSetting);
					enableAutoIG = false;
				}
				sbtnIGFromAPInvoice.Visible = enableAutoIG;
                this.mruEditDealWith.Left = this.lblDescription.Left + this.lblDescription.Width;
                // Puts the editor right after its label and stretches it to a right edge of 370 px
                // at 96 DPI, scaled by AutoScaleDimensions. At 144 DPI the edge becomes round(1.5
                // × 370) = 555, so with Left = 100 the width is 455.
                this.mruEditDealWith.Width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 370f)) - this.mruEditDealWith.Left;
				SetControlState();
				InitUndoManager();
				InitDelegate();

                if (myCashBook.DocType == CashBookType.CashReceipt)
                {
					mySalesCurrencyRateLookupEditBuilder.BuildLookupEdit(this.luEdtCurrencyRate.Properties, myDBSetting);
                    // The tax-type grid editor is shared by both document types. The builder is
                    // only rebuilt when the type changes, and the other builder's handlers are
                    // unlinked first so that only one set is attached.
                    if (myLastSupplyPurchase != "S")
                    {
                        if (myLastSupplyPurchase == "P")
                        {
                            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditTaxType);
                        }
						CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);
						myLastSupplyPurchase = "S";
                    }
					CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashReceiptDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, myDBSetting);
					CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(helpProvider, this, "Cash_Book_Entry.htm#gl016");
				}
                else
                {
					myPurchaseCurrencyRateLookupEditBuilder.BuildLookupEdit(this.luEdtCurrencyRate.Properties, myDBSetting);

					// Mirrors the receipt branch: it switches the shared tax-type editor to the
					// purchase builder and records "P".
					if (myLastSupplyPurchase != "P")
					{
						if (myLastSupplyPurchase == "S")
						{
							CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditTaxType);
						}
						CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);
						this.myLastSupplyPurchase = "P";
					}

					
					CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashPaymentDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, myDBSetting);
					CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(helpProvider, this, "Cash_Book_Entry.htm#gl017");
				}
				// Runs after the builders above have filled the currency-rate and doc-no-format
				// lookups.
				RefreshLookupEdit();
				ControlCurrencyRateLookupEdit();
				// Payment column changes can change the predicted document number when the number
				// format follows the payment method, so this handler refreshes the caption.
				myCashBook.DataTablePayment.ColumnChanged += DataTablePayment_ColumnChanged;

				//Force Add
				if (myCashBook.Action == CashBookAction.New && myCashBook.PaymentCount == 0)
				{
					// A new document with no payment line gets one. The shadow table is recreated
					// afterwards so that it is built from the data set that already holds the
					// added row.
					AddNewPayment();
					myCashBook.Command.RecreateShadowTable(myCashBook.myDataSet);
				}

				// If any payment row has IsRCHQ = 'T', the RCHQ columns are forced visible;
				// otherwise the saved myShowRCHQCols preference decides.
				System.Data.DataRow[] rows = myCashBook.DataTablePayment.Select("IsRCHQ = 'T'");
				if (rows == null || rows.Length == 0)
				{
					barShowRCHQCols.Checked = myShowRCHQCols;
				}
				else
				{
					barShowRCHQCols.Checked = true;
				}
				ShowRCHQCols(barShowRCHQCols.Checked);

				// In the same way, any non-empty PaymentBy value forces that column visible over
				// the myShowPaymentBy preference.
				rows = myCashBook.DataTablePayment.Select("PaymentBy <> ''");
				if (rows == null || rows.Length == 0)
				{
					gridColumnPaymentBy.Visible = myShowPaymentBy;
				}
				else
				{
					gridColumnPaymentBy.Visible = true;
				}


				// User-defined fields are added to the detail grid under "CBDTL" and to the tab
				// control under "CB", bound to the master table.
				UDFUtil util = new UDFUtil(myDBSetting);
                util.SetupGrid(gridViewCashBookDetail, "CBDTL");
				util.SetupTabControl(tabControl1, "CB", myCashBook.DataTableMaster);

                mySaveInKIV = false;
                // AutoSaveSeconds is converted to milliseconds for the timer; for example, 30
                // seconds gives an interval of 30000.
                timer1.Interval = (CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000);
                timer1.Enabled = true;

                // The filter option that carries this document is stored in the form's Tag, where
                // other code can reach the document through the form.
                myFilterOption = new MyFilterOption();
                myFilterOption.Document = myCashBook;
                base.Tag = myFilterOption;

                // The cast assumes DocDate holds a value at this point.
                myLastDocDate = (System.DateTime)myCashBook.DocDate;
                labelTaxCurrency.Text = myCashBook.Command.myTaxBaseCurrencyCode;
                // The tax-currency panel shows in two cases. The first needs different GST rates
                // allowed, tax types in use and the multi-currency module licensed. The second
                // needs advanced currency licensed and a tax base currency that differs from local
                // currency.
                panelToTaxCurrency.Visible =
						((reg.GetBoolean(new RegistryID.Misc.AllowDifferentGSTCurrencyRate())
						&& reg.GetBoolean(new RegistryID.Misc.UseTaxType())
						&& LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
						||
						(LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable
						&& myCashBook.Command.myTaxBaseCurrencyCode != myCashBook.Command.LocalCurrencyCode));


                SetCurrencyRateReadControl();

				string taxTypeDisplayName = reg.GetString(new RegistryID.Misc.TaxTypeDisplayName());
                // The tax date label only appears when TaxDate is set. The date is formatted as
                // day/month/four-digit year with the invariant culture, whatever the UI culture
                // is.
                lblTaxDateDisplay.Visible = (myCashBook.TaxDate != null);
                if (myCashBook.TaxDate != null)
					lblTaxDateDisplay.Text = Localizer.GetString(CashBookStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myCashBook.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                // Each access right unlocks its matching columns in the detail grid, the IG detail
                // grid and the bank-charge columns. Tax-type editing also requires the document's
                // IsAllowRunTaxType.
                bool canRunGSTCode = myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_CB_RUN_GST_CODE.ToString());
                bool canInclGST = myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_CB_MODIFY_INCLUSIVE_GST.ToString());
                bool canGSTRate = myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_CB_MODIFY_GST_RATE.ToString());
                bool canGSTAdjustment = myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_CB_MODIFY_GST_ADJUSTMENT.ToString());
                this.colTaxAdjustment.OptionsColumn.AllowEdit = canGSTAdjustment;
                colLocalTaxAdjustment.OptionsColumn.AllowEdit = canGSTAdjustment;
                colIGTaxAdjustment.OptionsColumn.AllowEdit = canGSTAdjustment;
                colIGLocalTaxAdjustment.OptionsColumn.AllowEdit = canGSTAdjustment;

                gridColumnBankChargeTaxRate.OptionsColumn.AllowEdit = canGSTRate;
                this.colTaxRate.OptionsColumn.AllowEdit = canGSTRate;
                this.colIGTaxRate.OptionsColumn.AllowEdit = canGSTRate;

                ckEdtInclusiveTax.Enabled = canInclGST;
                colInclusiveTax.OptionsColumn.AllowEdit = canInclGST;

                gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && canRunGSTCode;
                colTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && canRunGSTCode;
                this.colIGTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && canRunGSTCode;
                sbtnIGFromAPInvoice.Enabled = myCashBook.Action != CashBookAction.View && myCashBook.IsAllowRunTaxType;

				// The set-tax-date menu item is only visible when the tax base currency code is
				// exactly "MYR".
				if (myCashBook.Command.TaxBaseCurrencyCode == "MYR")
				{
					iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				}
				else
				{
					iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				}
				
				myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
				myMouseDownHelper.Init(gridViewPayment);
				myMouseDownHelper.Init(gridViewCashBookIGDetail);
                // Script hooks run last, after every control is configured. OnDataBinding runs on
                // the form's script object first, then on the document's script object, and both
                // receive the same argument object.
                this.FormInitialize();

                FormDataBindingEventArgs param = new FormDataBindingEventArgs(this, myCashBook);
                myScriptObject.RunMethod("OnDataBinding", new System.Type[] { param.GetType() }, new object[] { param });
                myCashBook.ScriptObject.RunMethod("OnDataBinding", new System.Type[] { param.GetType() }, new object[] { param });
			}
        }

		/// <summary>
		/// Gives the document's script a chance to change the header panel, the detail grid and the
		/// tab control; it does nothing when no document is loaded.
		/// </summary>
		private void FormInitialize()
		{
			if (myCashBook != null)
            {
                CYDETOR.TelroNex.GL.CashBook.FormInitializeEventArgs param = new CYDETOR.TelroNex.GL.CashBook.FormInitializeEventArgs(myCashBook, this.panelHeader, this.myGridControl, this.tabControl1);
                myCashBook.ScriptObject.RunMethod("OnFormInitialize", new System.Type[] { typeof(object), param.GetType() }, new object[] { this, param });
			}
		}

		private void DataTablePayment_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			// Only PaymentMethod and Seq trigger a caption refresh, since the predicted number
			// reads the payment method of the first row by Seq.
			if (e.Column.ColumnName == "PaymentMethod" || e.Column.ColumnName == "Seq") SetWindowCaption();
		}

        /// <summary>
        /// The three CanUndoChanged handlers keep each undo button's Enabled state in step with its
        /// manager.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, System.EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, System.EventArgs e)
        {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        private void myPaymentDetailRecordUndo_CanUndoChanged(object sender, System.EventArgs e)
        {
            sbtnPaymentUndo.Enabled = myPaymentDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// The header description MRU is always created. The grid description MRU, and its menu
        /// item, depend on a registry flag, and the business-name MRU also needs colTaxBName to be
        /// offered in the customization form; otherwise both menu items are hidden.
        /// </summary>
        private void InitMRUHelper()
        {
			myDescriptionMRUHelper = TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, 4, mruEditDescription.Properties);
			if (CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.MRU.EnableCashBookEntryGridDescriptionMRU()))
			{
				myGridDescriptionMRUHelper = TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, 50, this.repositoryItemMRUEditDescription);
				this.colDescription.ColumnEdit = this.repositoryItemMRUEditDescription;
				iEditGridDescriptionMRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				if (colTaxBName.OptionsColumn.ShowInCustomizationForm)
				{
					myGridBusinessNameMRUHelper = TelroNex.XtraUtils.MRUHelper.Create(this.myDBSetting, 52, this.repositoryItemMRUEditBusinessName);
					this.colTaxBName.ColumnEdit = this.repositoryItemMRUEditBusinessName;
					this.iEditGridBusinessNameMRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				}
				else
				{
					this.iEditGridBusinessNameMRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				}
			}
			else
			{
				iEditGridDescriptionMRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				this.iEditGridBusinessNameMRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
        }

        /// <summary>
        /// Builds one undo manager per table: master, detail and payment. The fields listed in
        /// ExcludeFields are totals and tax amounts; the payment manager lists none.
        /// </summary>
        private void InitUndoManager()
        {
            //undo for master
            DataTable dtMaster = myCashBook.DataTableMaster;
            DataTable dtDetail = myCashBook.DataTableDetail;
            DataTable dtPayment = myCashBook.DataTablePayment;

            // The master manager is created with true as its second argument, while the detail and
            // payment managers use false.
            myMasterRecordUndo = new CYDETOR.Application.UndoManager(dtMaster, true);
            myMasterRecordUndo.ExcludeFields.Add("TotalPayment");
            myMasterRecordUndo.ExcludeFields.Add("Total");
            myMasterRecordUndo.ExcludeFields.Add("LocalTotal");
            myMasterRecordUndo.ExcludeFields.Add("Tax");
            myMasterRecordUndo.ExcludeFields.Add("LocalTax");
			myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            myMasterRecordUndo.ExcludeFields.Add("NetTotal");
            myMasterRecordUndo.ExcludeFields.Add("LocalNetTotal");
            myMasterRecordUndo.ExcludeFields.Add("TotalExTax");
            myMasterRecordUndo.ExcludeFields.Add("LocalTotalExTax");
            myMasterRecordUndo.ExcludeFields.Add("TaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
			myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            // Each handler is attached before the button state is set once directly, so the button
            // matches the manager from the start.
            myMasterRecordUndo.CanUndoChanged += new System.EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            //undo for detail
            myDetailRecordUndo = new CYDETOR.Application.UndoManager(dtDetail, false);
            myDetailRecordUndo.ExcludeFields.Add("AmountExTax");
            myDetailRecordUndo.ExcludeFields.Add("AmountWithTax");
            myDetailRecordUndo.ExcludeFields.Add("LocalAmount");
            myDetailRecordUndo.CanUndoChanged += new System.EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;


            //undo for payment
            myPaymentDetailRecordUndo = new CYDETOR.Application.UndoManager(dtPayment, false);
            myPaymentDetailRecordUndo.CanUndoChanged += new System.EventHandler(myPaymentDetailRecordUndo_CanUndoChanged);
            sbtnPaymentUndo.Enabled = myPaymentDetailRecordUndo.CanUndo;

            // SaveState and KeepCurrentChanges run only after all three managers exist and their
            // handlers are attached, so any CanUndo change these calls raise reaches the buttons.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
            myPaymentDetailRecordUndo.SaveState();
            myPaymentDetailRecordUndo.KeepCurrentChanges();

        }

        /// <summary>
        /// Each row-level detail button needs edit mode and at least one row. With an empty grid in
        /// Edit, delete, up, down, insert-before and select-all stay disabled, while Add stays
        /// enabled through SetControlState.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool isView = myCashBook.Action == CashBookAction.View;
            bool hasRow = gridViewCashBookDetail.RowCount > 0;

            sbtnDeleteDTL.Enabled = !isView && hasRow;
            sbtnUp.Enabled = !isView && hasRow;
            sbtnDown.Enabled = !isView && hasRow;
            sbtnInsertBefore.Enabled = !isView && hasRow;
            sbtnSelectAll.Enabled = !isView && hasRow;
        }
		/// <summary>
		/// Lays out the visible buttons from panel2's right edge towards the left, in array order,
		/// with a 4 px gap; hidden buttons take no space. With a width of 800 and a 75 px Cancel,
		/// Cancel gets Left = 721, and the next visible 75 px button gets 642.
		/// </summary>
		private void AdjustBottomButtons()
		{
			System.Windows.Forms.Control [] ctlList = new Control[]{sbtnCancel,
											  sbtnSavePrint,
											  sbtnSavePreview,
											  sbtnSave,
											  sbtnDelete,
											  sbtnCancelDoc,
											  sbtnEdit,
											  btnPrint,
											  btnPreview
											 };

			int previousLeft = panel2.Width;
			foreach(Control ctl in ctlList)
			{
				if(ctl.Visible)
				{
				previousLeft -= ctl.Width;
				previousLeft -= 4;
				ctl.Left = previousLeft;
				}
			}
		}

        /// <summary>
        /// View is the only read-only Action. View shows the navigator, Edit, Cancel Document,
        /// Delete, Print and Preview, while New and Edit show the Save buttons instead.
        /// </summary>
        private void SetControlState()
        {
            bool canEdit = (myCashBook.Action != CashBookAction.View);

			CYDETOR.Controls.Utils.SetReadOnly(this.Controls, !canEdit);

			this.gridViewCashBookIGDetail.OptionsBehavior.ReadOnly = !canEdit;

            navigator.Visible = !canEdit;
            // Save-preview and save-print are enabled by access right alone; their visibility is
            // set separately below from canEdit.
            sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT");

            sbtnAddDTL.Enabled = !(myCashBook.Action == CashBookAction.View);
			// Range Set also needs at least one selected detail row.
			sbtnRangeSet.Enabled = !(myCashBook.Action == CashBookAction.View) && (gridViewCashBookDetail.SelectedRowsCount > 0);
			sbtnIGFromAPInvoice.Enabled = (myCashBook.Action != CashBookAction.View) && myCashBook.IsAllowRunTaxType;
			iSetTaxDate.Enabled = !(myCashBook.Action == CashBookAction.View);
            SetDetailButtonState();

            int payCount = gridViewPayment.RowCount;

            sbtnAddPayment.Enabled = canEdit;
            sbtnDeletePayment.Enabled = canEdit && (payCount > 0);
            
            btnPreview.Visible = !canEdit;
            btnPrint.Visible = !canEdit;

            sbtnEdit.Visible = !canEdit;
            sbtnCancelDoc.Visible = !canEdit;
            sbtnDelete.Visible = !canEdit;
            sbtnSave.Visible = canEdit;
            sbtnSavePreview.Visible = canEdit;
            sbtnSavePrint.Visible = canEdit;
            if (canEdit)
				sbtnCancel.Text = Localizer.GetString(CashBookStringId.Code_Cancel);
            else
				sbtnCancel.Text = Localizer.GetString(CashBookStringId.Code_Close);

            lblCancelled.Visible = myCashBook.Cancelled;
            if (myCashBook.Cancelled)
            	sbtnCancelDoc.Text = Localizer.GetString(CashBookStringId.Code_UncancelDocument);
            else
            	sbtnCancelDoc.Text = Localizer.GetString(CashBookStringId.Code_CancelDocument);

            
            bool allowDocRoundingMethodChange = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            // Each rounding-method item is only enabled when it is not the one already checked,
            // the registry allows changing the method, and the document is editable.
            barChkItmWholeDocument_Ver1.Enabled = !barChkItmWholeDocument_Ver1.Checked && allowDocRoundingMethodChange && canEdit;
            barChkItmWholeDocument_Ver2.Enabled = !barChkItmWholeDocument_Ver2.Checked && allowDocRoundingMethodChange && canEdit;
            barChkItmWholeDocument_Ver3.Enabled = !barChkItmWholeDocument_Ver3.Checked && allowDocRoundingMethodChange && canEdit;
            barChkItmLineByLine_Ver1.Enabled = !barChkItmLineByLine_Ver1.Checked && allowDocRoundingMethodChange && canEdit;
            barChkItmLineByLine_Ver2.Enabled = !barChkItmLineByLine_Ver2.Checked && allowDocRoundingMethodChange && canEdit;

            // The caption refresh also updates the doc-no format lookup's visibility through
            // UpdateFromAccessRightChanged.
            this.SetWindowCaption();

            TurnRCHQAmountColumnVisibility();
        }

		/// <summary>
		/// Queues the access-right refresh on the form's UI thread and returns at once without
		/// waiting for it.
		/// </summary>
		private void InvokeAccessRightChanged()
		{
			this.BeginInvoke(new System.Windows.Forms.MethodInvoker(UpdateFromAccessRightChanged));
		}

		/// <summary>
		/// The doc-no format lookup is shown only in one case. The document must still be
		/// "&lt;&lt;New&gt;&gt;", the user must have the change-format right, and the number must
		/// not follow the payment method.
		/// </summary>
		private void UpdateFromAccessRightChanged()
		{
			if (myCashBook == null)
				return;
			luEdtDocNoFormat.Visible = ((string)myCashBook.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("GL_CB_CHANGE_DOCNO_FORMAT") && !myCashBook.IsDocNoFormatFollowPaymentMethod);
			txtEdtDocNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("GL_CB_EDIT_DOCNO");
		}

		/// <summary>
		/// Builds the caption from the action word, the voucher title and a number part, then
		/// appends the company name, product name and version. SetUniqueWindowCaption produces the
		/// final text.
		/// </summary>
		private void SetWindowCaption()
		{
			if (myCashBook == null)
				return;

			string docNo = "";
			UpdateFromAccessRightChanged();

			// An unsaved document shows the next possible number instead of a real one.
			if (string.Compare((string)myCashBook.DocNo, "<<New>>") == 0)
			{
				Document.Document document = Document.Document.CreateDocument(myDBSetting);
				// When the number follows the payment method, the preview is taken from the first
				// payment row's method; an empty method leaves docNo empty so the branch below is
				// used.
				if (myCashBook.IsDocNoFormatFollowPaymentMethod && gridViewPayment.RowCount > 0)
				{
					string paymentMethod = gridViewPayment.GetRowCellValue(0, gridColumnPaymentMethod).ToString();
					if (paymentMethod.Length > 0)
					{
						string no = document.GetDocumentNo(paymentMethod, myCashBook.DocType == CashBookType.CashPayment, (System.DateTime)myCashBook.DocDate);
						docNo = Localizer.GetString(CashBookStringId.Code_NextPossibleNo, no);
					}
				}
				// This fallback uses "OR" or "PV" together with the format chosen in the doc-no
				// format lookup.
				if (docNo.Length == 0)
				{
					if (myCashBook.DocType == CashBookType.CashReceipt)
						docNo = Localizer.GetString(CashBookStringId.Code_NextPossibleNo, document.GetDocumentNo("OR", (string)luEdtDocNoFormat.Text, (System.DateTime)myCashBook.DocDate));
					else
						docNo = Localizer.GetString(CashBookStringId.Code_NextPossibleNo, document.GetDocumentNo("PV", (string)luEdtDocNoFormat.Text, (System.DateTime)myCashBook.DocDate));
				}
			}
			else
			{
				// A saved document shows its number as " - [number]".
				docNo = string.Format(" - [{0}]", myCashBook.DocNo);
			}

			string formCaption = "";

			string pvORTitle;

			if (myCashBook.DocType == CashBookType.CashPayment)
			{
				pvORTitle = Localizer.GetString(CashBookStringId.Code_PaymentVoucher);
			}
			else
			{
				pvORTitle = Localizer.GetString(CashBookStringId.Code_ReceiptVoucher);
			}


			if (myCashBook.Action == CashBookAction.View)
				formCaption = Localizer.GetString(CashBookStringId.Code_View) + pvORTitle + docNo;
			else if (myCashBook.Action == CashBookAction.Edit)
				formCaption = Localizer.GetString(CashBookStringId.Code_Edit)  + pvORTitle + docNo;
			else
				formCaption = Localizer.GetString(CashBookStringId.Code_New) + pvORTitle + docNo;

			formCaption = string.Format("{0} - {1} - {2} (Ver: {3})", formCaption, myGeneralSetting.CompanyProfile.CompanyNameWithRemark, CYDETOR.Application.OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			this.Text = (CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(formCaption, this));

			luEdtDocNoFormat.Visible = ((string)myCashBook.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("GL_CB_CHANGE_DOCNO_FORMAT") && !myCashBook.IsDocNoFormatFollowPaymentMethod);
		}

        /// <summary>
        /// Queues SetModuleFeature on the UI thread with BeginInvoke; the controller argument is
        /// not passed on.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(SetModuleFeature));
        }


	}
}
