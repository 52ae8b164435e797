/*
 * Configures the cash sale entry form around a cash sale document and its command settings.
 * SetCashSale is the hub: when a different document arrives it rebinds the master fields and
 * detail grid, applies tax captions, user-defined fields, access rights, default debtor, rounding
 * and auto-save. It then subscribes the form's handlers to the document's events and lets both
 * script objects react to the binding. InitDelegate and UnlinkDelegate add and remove the same
 * handler set. LoadLocalSetting and SaveLocalSetting persist per-user window state and options.
 * InitRemark must run before InitMRUHelper, SaveMRUHelper and SetupRemark, which all read the
 * remark entity it fills.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        #region [Tax Type]

        /// <summary>
        /// Shows or hides the footer tax type and rate editors according to the command's
        /// UseTaxType flag, then retitles the tax-related grid columns and labels. Each caption is
        /// a localized template filled with the command's tax type display name. Nothing happens at
        /// all while myCashSaleCommand is null, so calling this before a document is assigned
        /// leaves the designer state untouched.
        /// </summary>
        private void InitTaxType()
        {
            if (myCashSaleCommand == null)
                return;

            bool useTax = myCashSaleCommand.UseTaxType;

            // Footer tax type & rate
            this.labelTaxTypeFooter1.Visible = useTax;
            this.lookUpEdit_TaxTypeFooter1.Visible = useTax;
            this.labelTaxTypeFooter2.Visible = useTax;
            this.lookUpEdit_TaxTypeFooter2.Visible = useTax;
            this.labelTaxTypeFooter3.Visible = useTax;
            this.lookUpEdit_TaxTypeFooter3.Visible = useTax;

            this.labelTaxRateFooter1.Visible = useTax;
            this.textEditFooter1TaxRate.Visible = useTax;
            this.labelTaxRateFooter2.Visible = useTax;
            this.textEditFooter2TaxRate.Visible = useTax;
            this.labelTaxRateFooter3.Visible = useTax;
            this.textEditFooter3TaxRate.Visible = useTax;

            // Captions are rewritten only when tax is in use and a display name exists; with tax
            // off or an empty name, the columns and labels keep whatever text they already had,
            // while the visibility changes above still apply.
            if (useTax == true && myCashSaleCommand.TaxTypeDisplayName.Length > 0)
            {
                // Built once and reused for the master column, the detail column and all three
                // footer type labels, so they always read the same.
                string taxCodeDisplayName = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxCodeDisplayName, myCashSaleCommand.TaxTypeDisplayName);

                colTaxType.Caption = taxCodeDisplayName;
                colTaxRate.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxRateDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colTaxAdjustment.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colLocalTaxAdjustment.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myCashSaleCommand.TaxTypeDisplayName);

                colDetailTaxType.Caption = taxCodeDisplayName;
                colDetailTaxRate.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxRateDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colDetailTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colDetailLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colDetailTaxExportCountry.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxExportCountry, myCashSaleCommand.TaxTypeDisplayName);
                colDetailTaxPermitNo.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxPermitNoDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colDetailTaxAdjustment.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colDetailLocalTaxAdjustment.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myCashSaleCommand.TaxTypeDisplayName);

                colTaxExportCountry.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxExportCountry, myCashSaleCommand.TaxTypeDisplayName);
                colTaxPermitNo.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxPermitNoDisplayName, myCashSaleCommand.TaxTypeDisplayName);

                label_MasterTax.Text = myCashSaleCommand.TaxTypeDisplayName;

                this.labelTaxTypeFooter1.Text = taxCodeDisplayName;
                this.labelTaxTypeFooter2.Text = taxCodeDisplayName;
                this.labelTaxTypeFooter3.Text = taxCodeDisplayName;

                this.labelTaxRateFooter1.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxRateDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                this.labelTaxRateFooter2.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxRateDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                this.labelTaxRateFooter3.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxRateDisplayName, myCashSaleCommand.TaxTypeDisplayName);

                this.labelToTaxCurrency.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxCurrencyCode, myCashSaleCommand.TaxTypeDisplayName);
                this.labelToTaxCurrencyRate.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxCurrencyRate, myCashSaleCommand.TaxTypeDisplayName);
            }

            // Runs whether or not tax is in use: the inclusive-tax checkbox depends only on the
            // user's access right, not on UseTaxType.
            this.ckEdtInclusiveTax.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_PASS_INCL_TAX.ToString());
        }

        #endregion

        #region [Save / Load Local Setting]

        /// <summary>
        /// Stores the keep-after-save choice, the footer panel height and whether the window is
        /// maximized for the current user. The key here must match the one LoadLocalSetting reads,
        /// or saved values are never found again.
        /// </summary>
        private void SaveLocalSetting()
        {
            CashSaleSetting theSetting = new CashSaleSetting();
            theSetting.CheckKeepAfterSave = chkedtSaveNew.Checked;
            theSetting.InstantInfoHeight = panelFooter_Parent.Height;
            theSetting.MaximizeWindow = this.WindowState == FormWindowState.Maximized;

            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(theSetting, "FormCSEntry.setting");
        }

        /// <summary>
        /// Restores the per-user settings written by SaveLocalSetting and loads the form's cash
        /// option. Any failure while reading either value is treated as if nothing were stored, so
        /// a missing or unreadable setting falls back to the current control state.
        /// </summary>
        private void LoadLocalSetting()
        {
            CashSaleSetting theSetting;
            try
            {
                theSetting = (CashSaleSetting)TelroNex.PersistenceUtil.LoadUserSetting("FormCSEntry.setting");
            }
            catch
            {
                theSetting = null;
            }
            if (theSetting != null)
            {
                this.chkedtSaveNew.Checked = theSetting.CheckKeepAfterSave;
                // The saved footer height is applied only when the instant-info toggle button
                // currently carries the localized Code_ShowFooter text; in any other button state
                // the panel height stays as it is.
                if (this.sbtnShowInstantInfo.Text == Localizer.GetString(CashSaleStringId.Code_ShowFooter))
                {
                    this.panelFooter_Parent.Height = theSetting.InstantInfoHeight;
                }

                // Only maximizes; a saved false never un-maximizes a window that is already
                // maximized.
                if (theSetting.MaximizeWindow)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }

            try
            {
                // Read through the database setting rather than the user setting store, so this
                // option follows the database connection, unlike the window settings above.
                myCashSaleOption = (CashOption)PersistenceUtil.LoadCriteriaData(myDBSetting, "FormCSEntry.Option");
            }
            catch
            {
                myCashSaleOption = null;
            }

            // After this check myCashSaleOption is never null, so later code can use it without
            // testing.
            if (myCashSaleOption == null)
            {
                myCashSaleOption = new CashOption();
            }
        }

        #endregion

        #region [Assign Permanent Object]

        /// <summary>
        /// Binds the form to a cash sale document. The whole body runs only when a different
        /// instance is passed; passing the document already shown does nothing, so a rebind needs a
        /// new object. The steps are ordered: the document and command fields are set first because
        /// nearly every later call, from InitTaxType to the scripts, reads them.
        /// </summary>
        private void SetCashSale(CashSale cashSale)
        {
            if (myCashSale != cashSale)
            {
                // Cleared before the new document is bound so the previous document's number
                // format does not carry over; SetDocNoFormatName later sets it from the new
                // document.
                this.luEdtDocNoFormat.EditValue = null;

                myCashSale = cashSale;
                myCashSaleCommand = cashSale.CashSaleCommand;

                // Turned on for every document assigned here, so entering an item code fills in
                // item details and prices automatically.
                myCashSale.EnableAutoLoadItemDetail = true;
                myCashSale.EnableAutoPrice = true;

                /***** Set Data Binding for Master Form ******/
                MasterDataBinding();

                // bind detail from grid from datasource
                this.gridControlDetail.DataSource = myCashSale.DataViewDetail;

                // Sorting both detail views by Seq makes rows display in their stored sequence
                // rather than in data source order.
                gvDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                gvPackageDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;


                // The proceed-to-new checkbox only makes sense for a document not yet saved, and
                // only when the edit option allows it.
                chkedtSaveNew.Visible = myCashSale.Action == Action.NotExist && myEditOption.ShowProceedNewCashSale;
                // Outstanding amount is shown for saved documents, and only while the instant info
                // panel is hidden.
                this.lblOutstanding.Visible = myCashSale.Action != Action.NotExist && !myIsInstantInfoShown;
                this.edtOutstanding.Visible = myCashSale.Action != Action.NotExist && !myIsInstantInfoShown;
                InitTaxType();

                // User-defined fields are added to both detail grids under the same detail key,
                // and to the tab control using the master table, so custom fields appear on both
                // levels.
                UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gvDetail, "CSDTL");
                udfUtil.SetupGrid(gvPackageDetail, "CSDTL");
                udfUtil.SetupTabControl(tabControl1, "CS", myCashSale.DataTableMaster);

                SetupFormInterface();

                RefreshLookupEdit();

                InitUndoManager();
                InitDelegate();

                SetDebtorCodeEditable();

                splitterControl1.Visible = this.sbtnShowInstantInfo.Text == Localizer.GetString(CashSaleStringId.Code_ShowFooter);
                // Simulates a focus change so the detail-dependent controls update at once. With
                // exactly one row the handler is told row 0 is focused; otherwise it gets the
                // grid's current focused handle for both previous and new row.
                if (gvDetail.DataRowCount == 1)
                {
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(0, 0));
                }
                else
                {
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }

                bbiProfitCalculator.Enabled = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_PROFIT_CALCULATOR");
                lookUpEditDisplayTerm.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SALES_TERM.ToString());


                // Default debtor is applied only to documents not being modified, only when the
                // command has a default code and only when the document has no debtor yet, so an
                // existing debtor is never overwritten.
                if (myCashSale.Action != Action.Modify)
                {
                    if (myCashSaleCommand.DefaultDebtorCodeInCashSale.Length > 0)
                    {
                        if (myCashSale.DebtorCode.ToString().Length == 0)
                        {
                            myCashSale.DebtorCode = (DBString)myCashSaleCommand.DefaultDebtorCodeInCashSale;

                            // Without barcode entry a first empty detail line is added for typing;
                            // in barcode mode no line is added here.
                            if (!myEnableBarCode)
                            {
                                myCashSale.AddDetail();
                            }
                        }
                    }
                }

                AdjustCreditSaleButton();
                this.panelControlBigNetTotal.Visible = myCashSaleCommand.ShowBigNetTotal;

                SetPaymentBold();

                // Resets the KIV save flag and starts auto-save. The setting is in seconds and the
                // timer needs milliseconds: 30 seconds becomes an interval of 30000.
                mySaveInKIV = false;
                this.timer1.Interval = TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                this.timer1.Start();

                // The filter option links the document and its detail grid and is exposed through
                // the form's Tag for code that reads it from there.
                myFilterOption = new MyFilterOption();
                myFilterOption.Document = myCashSale;
                myFilterOption.GridView = gvDetail;
                this.Tag = myFilterOption;

                // When the registry says not to tab into the extra header pages, both of them are
                // excluded from the filter's tab order.
                if (myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader()))
                {
                    myFilterOption.SetNoFilterTabPage("tabPageMoreHeader");
                    myFilterOption.SetNoFilterTabPage("tabPageMoreHeader2");
                }

                this.sbtnLeftIndent.Visible = myCashSaleCommand.UseFontStyleInInvoicing;
                this.sbtnRightIndent.Visible = myCashSaleCommand.UseFontStyleInInvoicing;
                this.sbtnFontStyle.Visible = myCashSaleCommand.UseFontStyleInInvoicing;

                // The currency lookups are narrowed to the document's currency only when their
                // builders exist; each null builder is skipped.
                if (myPurchaseCurrencyLookupEditBuilder != null)
                    myPurchaseCurrencyLookupEditBuilder.FilterCurrency(myCashSale.CurrencyCode);
                if (mySalesCurrencyLookupEditBuilder != null)
                    mySalesCurrencyLookupEditBuilder.FilterCurrency(myCashSale.CurrencyCode);

                myBranchAddressLookupEdit.FilterBranch(lookUpEditDebtorCode.Text);

                SetDocNoFormatName(myCashSale.DocNoFormatName);

                labelTaxCurrency.Text = myCashSaleCommand.TaxBaseCurrencyCode;

                // The tax date label shows only when the document has a tax date. The date is
                // formatted with the invariant culture so the day, month and year stay
                // slash-separated in every locale.
                lblTaxDateDisplay.Visible = myCashSale.TaxDate.HasValue;
                if (myCashSale.TaxDate.HasValue)
                {
                    lblTaxDateDisplay.Text = Localizer.GetString(CashSaleStringId.Code_TaxDateDisplay, myCashSaleCommand.TaxTypeDisplayName, myCashSale.TaxDate.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }

                myIsAllowRunTaxType = myCashSale.IsAllowRunTaxType;

                // The set-tax-date menu item is shown only when the tax base currency code equals
                // "MYR" exactly, and hidden for every other code.
                if (myCashSaleCommand.TaxBaseCurrencyCode == "MYR")
                {
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                FormInitialize();

                ReloadInquiryUserControl();
                SetTaxDocNoToolTip();

                // Opening the reallocation dialog is queued through BeginInvoke so it appears
                // after the current binding finishes. This happens only for new documents that
                // reallocate purchase by project, and only when the window handle exists;
                // otherwise the dialog is not opened from here.
                if ((myCashSale.Action == Action.NotExist) && (myCashSale.ReallocatePurchaseByProject == true) && this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(SelectReallocatePurchaseByProjectNo));
                }

                #region Round Off

                // The registry option is read twice. Any nonzero value shows the rounding
                // checkbox; only value 2 makes enabling depend on the user's right to change
                // rounding, while every other nonzero value leaves it enabled.
                if (myDBReg.GetInt32(new TelroNex.RegistryID.Misc.CashSale5CentsRoundingOption()) == 0) //no round
                    ckEdtIsRoundAdj.Visible = false;
                else
                {
                    ckEdtIsRoundAdj.Visible = true;

                    if (myDBReg.GetInt32(new TelroNex.RegistryID.Misc.CashSale5CentsRoundingOption()) == 2) //optional round
                        ckEdtIsRoundAdj.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SALES_CHANGE_ROUND_ADJ.ToString());
                    else
                        ckEdtIsRoundAdj.Enabled = true;
                }
                #endregion
                // The final total panel follows the document's rounding flag as it stands at
                // binding time.
                panelFinalTotal.Visible = myCashSale.IsRoundAdj;

                // Binding is announced to the form's script first and then to the document's own
                // script, passing the same event arguments to both.
                FormDataBindingEventArgs theFormDataBindingEventArgs = new FormDataBindingEventArgs(this, myCashSale);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { theFormDataBindingEventArgs.GetType() }, new object[] { theFormDataBindingEventArgs });
                myCashSale.ScriptObject.RunMethod("OnDataBinding", new Type[] { theFormDataBindingEventArgs.GetType() }, new object[] { theFormDataBindingEventArgs });
            }
        }

        /// <summary>
        /// Shows the project number selection dialog modally over this form for the current master
        /// table; the using block disposes the dialog once it closes.
        /// </summary>
        private void SelectReallocatePurchaseByProjectNo()
        {
            using (FormSelectReallocatePurchaseByProjectNo form = new FormSelectReallocatePurchaseByProjectNo(myDBSetting, myCashSale.DataTableMaster, "ReallocatePurchaseByProjectNo"))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Creates a most-recently-used helper for the description, reference and four remark
        /// editors, each under its own fixed number. Requires InitRemark to have run, because it
        /// reads myRemarkNameEntity.
        /// </summary>
        private void InitMRUHelper()
        {
            myMRUHelperDescription = MRUHelper.Create(myDBSetting, 240, mruEditDescription.Properties);
            myMRUHelperRef = MRUHelper.Create(myDBSetting, 241, mruEdit_Ref.Properties);
            myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 242, mruEdit_Remark1.Properties);
            // A remark that does not support MRU still gets a helper, but its drop-down list is
            // emptied so no earlier entries are offered.
            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
            {
                mruEdit_Remark1.Properties.Items.Clear();
            }
            myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 243, mruEdit_Remark2.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
            {
                mruEdit_Remark2.Properties.Items.Clear();
            }
            myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 244, mruEdit_Remark3.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
            {
                mruEdit_Remark3.Properties.Items.Clear();
            }
            myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 245, mruEdit_Remark4.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
            {
                mruEdit_Remark4.Properties.Items.Clear();
            }
        }

        /// <summary>
        /// Persists the MRU lists. Description and reference are always saved and so must have been
        /// created by InitMRUHelper; a remark list is saved only when that remark supports MRU and
        /// its helper exists.
        /// </summary>
        private void SaveMRUHelper()
        {
            myMRUHelperDescription.SaveMRUItems();
            myMRUHelperRef.SaveMRUItems();
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) && myMRUHelperRemark1 != null)
            {
                myMRUHelperRemark1.SaveMRUItems();
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) && myMRUHelperRemark2 != null)
            {
                myMRUHelperRemark2.SaveMRUItems();
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) && myMRUHelperRemark3 != null)
            {
                myMRUHelperRemark3.SaveMRUItems();
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) && myMRUHelperRemark4 != null)
            {
                myMRUHelperRemark4.SaveMRUItems();
            }
        }

        /// <summary>
        /// Connects the form to the current document's events: grid update brackets, confirmations,
        /// credit and overdue limit checks, undo pause and resume, serial numbers and price book
        /// conflicts. The handlers attach to whatever myCashSale refers to at call time, which is
        /// why SetCashSale calls this only after assigning the new document.
        /// </summary>
        private void InitDelegate()
        {
            myCashSale.GridBeginUpdateEvent += new BeginGridUpdateEventHandler(GridBeginUpdate);
            myCashSale.GridEndUpdateEvent += new EndGridUpdateEventHandler(GridEndUpdate);
            myCashSale.ShowMasterBonusPointControlsEvent += new ToggleVisibilityEventHandler(ShowMasterBonusPointControls);
            myCashSale.ShowDetailBonusPointControlsEvent += new ToggleVisibilityEventHandler(ShowDetailBonusPointControls);
            myCashSale.ReloadInquiryUserControlEvent += new ReloadInquiryUserControlEventHandler(ReloadInquiryUserControl);
            myCashSale.InvalidAccountNoEvent += new InvalidAccountNoEventHandler(InvalidAccountNo);
            myCashSale.EnterTotalCostEvent += new EnterTotalCostEventHandler(FillTotalCost);
            myCashSale.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(FormViolateCreditLimit.DefaultCreditLimitControlEvent);
            myCashSale.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(FormViolateOverdueLimit.DefaultOverdueLimitControlEvent);
            myCashSale.ConfirmOverPaymentEvent += new ConfirmOverPaymentEventHandler(ConfirmOverPayment);
            myCashSale.ErrorOccurDuringTransferEvent += new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            myCashSale.ConfirmOverTransferedQtyEvent += new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            myCashSale.ConfimUpdatePriceBookRulesEvent += new ConfimUpdatePriceBookRulesEventHandler(ConfirmUpdateDetailByPriceBook);
            myCashSale.ConfirmNotSameMainAddressEvent += new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            myCashSale.ConfirmNotSameDeliveryAddressEvent += new ConfirmNotSameAddressEventHandler(ConfirmNotSameDeliveryAddress);
            myCashSale.ConfirmInactiveItemCodeEvent += new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            myCashSale.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            // The tax transaction confirmation is attached to the shared command object only when
            // no handler is there yet, so repeated binding does not stack duplicate handlers on
            // it.
            if (myCashSale.Command.IsConfirmChangeTaxTransFormEventExist() == false)
                myCashSale.Command.ConfirmChangeTaxTransFormEvent += new Invoicing.ConfirmChangeTaxTransFormEventHandler(TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
            myCashSale.PauseUndoEvent += new PauseUndoDelegate(PauseUndo);
            myCashSale.ResumeUndoEvent += new ResumeUndo2Delegate(ResumeUndo);
            myCashSale.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myCashSale.GeneralConfirmationEvent += new GeneralConfirmationEventHandler(Confirmation);
            myCashSale.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myCashSale.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myCashSale_ShowSerialNumberEntryFormEvent);
            myCashSale.PriceBookRule.ResolveConflictEvent += new ResolveConflictEventHandler(TelroNex.Invoicing.Sales.MultiDimensionalPriceBook.FormResolvePriceBookRuleConflict.ResolvePriceBookRuleConflict);
            myCashSale.SalesCreditControl.SalesCreditControlEvent += new SalesCreditControlEventHandler(RunSalesCreditControlEvent);
            // The inquiry control link is made only when that control exists.
            if (myUCInquiry != null)
            {
                myUCInquiry.ItemCodeChangeEventHandle += new TelroNex.Inquiry.UCItemReplacement.ItemCodeChanged(ApplyReplacementFromUC);
            }
        }

        /// <summary>
        /// Removes the handlers InitDelegate added. Creating new delegate instances works because
        /// delegates compare equal by target and method. It acts on the current myCashSale, so once
        /// another document has replaced it the previous document keeps its subscriptions.
        /// </summary>
        private void UnlinkDelegate()
        {
            myCashSale.GridBeginUpdateEvent -= new BeginGridUpdateEventHandler(GridBeginUpdate);
            myCashSale.GridEndUpdateEvent -= new EndGridUpdateEventHandler(GridEndUpdate);
            myCashSale.ShowMasterBonusPointControlsEvent -= new ToggleVisibilityEventHandler(ShowMasterBonusPointControls);
            myCashSale.ShowDetailBonusPointControlsEvent -= new ToggleVisibilityEventHandler(ShowDetailBonusPointControls);
            myCashSale.ReloadInquiryUserControlEvent -= new ReloadInquiryUserControlEventHandler(ReloadInquiryUserControl);
            myCashSale.InvalidAccountNoEvent -= new InvalidAccountNoEventHandler(InvalidAccountNo);
            myCashSale.EnterTotalCostEvent -= new EnterTotalCostEventHandler(FillTotalCost);
            myCashSale.ViolateCreditLimitEvent -= new ViolateCreditLimitEventHandler(FormViolateCreditLimit.DefaultCreditLimitControlEvent);
            myCashSale.ViolateOverdueLimitEvent -= new ViolateOverdueLimitEventHandler(FormViolateOverdueLimit.DefaultOverdueLimitControlEvent);
            myCashSale.ConfirmOverPaymentEvent -= new ConfirmOverPaymentEventHandler(ConfirmOverPayment);
            myCashSale.ErrorOccurDuringTransferEvent -= new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            myCashSale.ConfirmOverTransferedQtyEvent -= new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            myCashSale.ConfimUpdatePriceBookRulesEvent -= new ConfimUpdatePriceBookRulesEventHandler(ConfirmUpdateDetailByPriceBook);
            myCashSale.ConfirmNotSameMainAddressEvent -= new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            myCashSale.ConfirmNotSameDeliveryAddressEvent -= new ConfirmNotSameAddressEventHandler(ConfirmNotSameDeliveryAddress);
            myCashSale.ConfirmInactiveItemCodeEvent -= new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            myCashSale.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            myCashSale.PauseUndoEvent -= new PauseUndoDelegate(PauseUndo);
            myCashSale.ResumeUndoEvent -= new ResumeUndo2Delegate(ResumeUndo);
            myCashSale.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myCashSale.GeneralConfirmationEvent -= new GeneralConfirmationEventHandler(Confirmation);
            myCashSale.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myCashSale.ShowSerialNumberEntryFormEvent -= new ShowSerialNumberEntryFormEventHandler(myCashSale_ShowSerialNumberEntryFormEvent);
            myCashSale.PriceBookRule.ResolveConflictEvent -= new ResolveConflictEventHandler(TelroNex.Invoicing.Sales.MultiDimensionalPriceBook.FormResolvePriceBookRuleConflict.ResolvePriceBookRuleConflict);
            myCashSale.SalesCreditControl.SalesCreditControlEvent -= new SalesCreditControlEventHandler(RunSalesCreditControlEvent);
            if (myUCInquiry != null)
            {
                myUCInquiry.ItemCodeChangeEventHandle -= new TelroNex.Inquiry.UCItemReplacement.ItemCodeChanged(ApplyReplacementFromUC);
            }
        }

        /// <summary>
        /// Wraps the credit control from the document in event arguments and forwards it to the
        /// form's script and then to the document's script, so either script can adjust the credit
        /// control settings.
        /// </summary>
        private void RunSalesCreditControlEvent(CreditControl creditControl)
        {
            SetCreditControlEventArgs theEventArgs = new SetCreditControlEventArgs(this, myCashSale, creditControl);
            myScriptObject.RunMethod("SetCreditControl", new Type[] { theEventArgs.GetType() }, new object[] { theEventArgs });
            myCashSale.ScriptObject.RunMethod("SetCreditControl", new Type[] { theEventArgs.GetType() }, new object[] { theEventArgs });
        }

        #endregion

        #region [RemarkName]
        /// <summary>
        /// Loads the remark name settings and picks the entry for cash sales; InitMRUHelper,
        /// SaveMRUHelper and SetupRemark all depend on the entity set here.
        /// </summary>
        private void InitRemark()
        {
            myRemarkName = RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("CS");
        }

        /// <summary>
        /// Labels the four remark editors with their configured names and disables the matching bar
        /// button for each remark that does not support MRU. Buttons are only ever disabled here,
        /// never re-enabled.
        /// </summary>
        private void SetupRemark()
        {
            labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
            {
                this.barButtonItem11.Enabled = false;
            }
            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
            {
                this.barButtonItem12.Enabled = false;
            }
            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
            {
                this.barButtonItem13.Enabled = false;
            }
            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
            {
                this.barButtonItem14.Enabled = false;
            }
        }
        #endregion
    }
}
