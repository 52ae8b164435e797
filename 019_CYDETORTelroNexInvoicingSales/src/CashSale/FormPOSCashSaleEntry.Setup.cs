/*
 * Sets up the POS cash sale entry form around a CashSale document. It binds the document, fits the
 * tax controls and captions to the command's tax settings, loads and saves per-user window
 * settings, hooks and unhooks the document's events, and prepares the MRU lists and remark labels.
 * SetCashSale is the main path. When it gets a different document, it replaces myCashSale and
 * myCashSaleCommand, then runs tax, UDF, lookup, undo, delegate and display setup in order, and
 * ends by running the OnDataBinding script hook. InitRemark assigns myRemarkNameEntity, which
 * InitMRUHelper, SaveMRUHelper and SetupRemark all read, so it has to run before them.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Common;
using MyFilterOption = CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormCashSaleEntry.MyFilterOption;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shows or hides the three footer tax type and tax rate editors using the command's
        /// UseTaxType flag. When a tax display name exists, it rebuilds the grid column captions
        /// and labels from localized templates that take that name. SetCashSale calls it after
        /// myCashSaleCommand is assigned.
        /// </summary>
        private void InitTaxType()
        {
            // With no command yet, every control keeps its designer visibility and caption.
            if (myCashSaleCommand == null) return;
            bool usetaxtype = myCashSaleCommand.UseTaxType;

            labelTaxTypeFooter1.Visible = usetaxtype;
            lookUpEdit_TaxTypeFooter1.Visible = usetaxtype;
            labelTaxTypeFooter2.Visible = usetaxtype;
            lookUpEdit_TaxTypeFooter2.Visible = usetaxtype;
            labelTaxTypeFooter3.Visible = usetaxtype;
            lookUpEdit_TaxTypeFooter3.Visible = usetaxtype;

            labelTaxRateFooter1.Visible = usetaxtype;
            textEditFooter1TaxRate.Visible = usetaxtype;
            labelTaxRateFooter2.Visible = usetaxtype;
            textEditFooter2TaxRate.Visible = usetaxtype;
            labelTaxRateFooter3.Visible = usetaxtype;
            textEditFooter3TaxRate.Visible = usetaxtype;

            // Captions change only when tax types are used and the display name is non-empty.
            // Otherwise the designer captions stay as they are.
            if (usetaxtype && myCashSaleCommand.TaxTypeDisplayName.Length > 0)
            {
                // This one formatted caption is reused for the master and detail tax type columns
                // and for all three footer type labels.
                string taxType = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxCodeDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colTaxType.Caption = taxType;
                colTaxRate.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxRateDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                // Tax amount columns take the raw display name rather than a formatted template.
                colTax.Caption = myCashSaleCommand.TaxTypeDisplayName;
                colLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colTaxAdjustment.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colLocalTaxAdjustment.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colDetailTaxType.Caption = taxType;
                colDetailTaxRate.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxRateDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colDetailTax.Caption = myCashSaleCommand.TaxTypeDisplayName;
                colDetailLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colDetailTaxExportCountry.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxExportCountry, myCashSaleCommand.TaxTypeDisplayName);
                colDetailTaxPermitNo.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxPermitNoDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colDetailTaxAdjustment.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colDetailLocalTaxAdjustment.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                colTaxExportCountry.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxExportCountry, myCashSaleCommand.TaxTypeDisplayName);
                colTaxPermitNo.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxPermitNoDisplayName, myCashSaleCommand.TaxTypeDisplayName);

                label_MasterTax.Text = myCashSaleCommand.TaxTypeDisplayName;
                labelTaxTypeFooter1.Text = taxType;
                labelTaxTypeFooter2.Text = taxType;
                labelTaxTypeFooter3.Text = taxType;
                labelTaxRateFooter1.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxRateDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                labelTaxRateFooter2.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxRateDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                labelTaxRateFooter3.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxRateDisplayName, myCashSaleCommand.TaxTypeDisplayName);
                labelToTaxCurrency.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxCurrencyCode, myCashSaleCommand.TaxTypeDisplayName);
                labelToTaxCurrencyRate.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxCurrencyRate, myCashSaleCommand.TaxTypeDisplayName);
            }

            // The inclusive-tax checkbox depends only on the user's access right. It ignores
            // whether tax types are used.
            ckEdtInclusiveTax.Enabled = myUserAuthentication.AccessRight.IsAccessible(Authentication.AccessRightStringId.CASH_SALE_TAX_INCLUSIVE.ToString());
        }

       
        /// <summary>
        /// Saves the keep-after-save checkbox, the footer panel height and the maximized state
        /// under "FormCSEntry.setting". LoadLocalSetting reads the same key, so the two keys must
        /// stay equal.
        /// </summary>
        private void SaveLocalSetting()
        {
            CashSaleSetting setting = new CashSaleSetting();
            setting.CheckKeepAfterSave = chkedtSaveNew.Checked;
            setting.InstantInfoHeight = panelFooter_Parent.Height;
            setting.MaximizeWindow = (WindowState == FormWindowState.Maximized);
            PersistenceUtil.SaveUserSetting(setting, "FormCSEntry.setting");
        }
        private void LoadLocalSetting()
        {
            CashSaleSetting setting;
            // Any failure to load or cast the stored setting counts as having no saved setting,
            // and the form keeps its defaults.
            try
            {
                setting = (CashSaleSetting)PersistenceUtil.LoadUserSetting("FormCSEntry.setting");
            }
            catch
            {
                setting = null;
            }
            if (setting != null)
            {
                chkedtSaveNew.Checked = setting.CheckKeepAfterSave;
                // The saved height is applied only when the instant-info button's text equals the
                // localized ShowFooter string. SetCashSale uses the same text test to decide
                // whether the splitter is visible.
                if (sbtnShowInstantInfo.Text == Localizer.GetString(CashSaleStringId.Code_ShowFooter))
                    panelFooter_Parent.Height = setting.InstantInfoHeight;
                // A saved false value does not un-maximize the window. It only leaves it as it is.
                if (setting.MaximizeWindow)
                    WindowState = FormWindowState.Maximized;
            }

            try
            {
                // Options come from criteria data stored through myDBSetting. A load failure or a
                // missing entry gives a fresh CashOption, so myCashSaleOption is never null after
                // this method.
                myCashSaleOption = (CashOption)PersistenceUtil.LoadCriteriaData(myDBSetting, "FormCSEntry.Option");
            }
            catch
            {
                myCashSaleOption = null;
            }
            if (myCashSaleOption == null)
                myCashSaleOption = new CashOption();
        }

        /// <summary>
        /// Binds a document to the form. The test is by reference, so passing the current document
        /// again does nothing at all, including no re-binding and no script hook.
        /// </summary>
        private void SetCashSale(CashSale cashSale)
        {
            if (myCashSale != cashSale)
            {
                // Clears the format lookup first so the previous document's format is not left
                // showing. SetDocNoFormatName sets the new document's format further down.
                luEdtDocNoFormat.EditValue = null;

                myCashSale = cashSale;
                // The command must be set before InitTaxType, which returns at once on a null
                // command, and before the many command reads below.
                myCashSaleCommand = cashSale.CashSaleCommand;

                myCashSale.EnableAutoLoadItemDetail = true;
                myCashSale.EnableAutoPrice = true;

                MasterDataBinding();
                gridControlDetail.DataSource = this.myCashSale.DataViewDetail;
                // Detail and package rows always display in Seq order, whatever order the data
                // view holds.
                gvDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                gvPackageDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

                // Save-new is offered only for new documents, and only when the edit option allows
                // it.
                chkedtSaveNew.Visible = (myCashSale.Action == Action.New && myEditOption.ShowProceedNewPOSCashSale);

                // Outstanding is shown for existing documents while the instant-info panel is
                // hidden.
                lblOutstanding.Visible = (myCashSale.Action != Action.New && !myIsInstantInfoShown);
                edtOutstanding.Visible = (myCashSale.Action != Action.New && !myIsInstantInfoShown);

                InitTaxType();

                // Adds user-defined field columns to the detail grid under "CSDTL" and tab pages
                // under "CS", bound to the master table.
                CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gvDetail, "CSDTL");
                udfUtil.SetupTabControl(tabControl1, "CS", myCashSale.DataTableMaster);

                SetupFormInterface();

                RefreshLookupEdit();

                InitUndoManager();
                // InitDelegate subscribes to whatever myCashSale holds now. The previous
                // document's handlers can only be removed by calling UnlinkDelegate before this
                // method replaces the field.
                InitDelegate();

                SetDebtorCodeEditable();

                splitterControl1.Visible = (sbtnShowInstantInfo.Text == Localizer.GetString(CashSaleStringId.Code_ShowFooter));
                // Raises the focus handler by hand so that row-dependent controls refresh. With
                // exactly one row it passes handle 0 as both old and new; otherwise it passes the
                // current focused handle. The sender is null, so the handler must not use it.
                if (gvDetail.DataRowCount == 1)
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(0, 0));
                else
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));

                // The display term can be changed only by users with the bypass-debtor-term-limit
                // right.
                lookUpEditDisplayTerm.Enabled = myUserAuthentication.AccessRight.IsAccessible(Authentication.AccessRightStringId.SALES_BYPASSDEBTORTERMLIMIT.ToString());
                // On a non-edit document with no debtor, the command's default debtor is filled in
                // when one is defined. A first empty detail row is added unless barcode entry is
                // on.
                if (myCashSale.Action != Action.Edit && myCashSaleCommand.DefaultDebtorCodeInCashSale.Length > 0)
                    if (myCashSale.DebtorCode.ToString().Length == 0)
                    {
                        myCashSale.DebtorCode = myCashSaleCommand.DefaultDebtorCodeInCashSale;
                        if (!myEnableBarCode)
                            myCashSale.AddDetail();
                    }

                AdjustCreditSaleButton();

                SetPaymentBold();

                // Each newly bound document starts with the KIV-save flag cleared.
                mySaveInKIV = false;

                // Converts the seconds setting to the timer's milliseconds, so 30 seconds becomes
                // 30000.
                timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds *1000;
                timer1.Start();

                // Builds a new filter option for this document and grid and keeps it in Tag. When
                // the registry flag is set, the two more-header tab pages are excluded from it.
                myFilterOption = new MyFilterOption();
                myFilterOption.Document = myCashSale;
                myFilterOption.GridView = gvDetail;
                this.Tag = myFilterOption;
                if (myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader()))
                {
                    myFilterOption.SetNoFilterTabPage("tabPageMoreHeader");
                    myFilterOption.SetNoFilterTabPage("tabPageMoreHeader2");
                }

                sbtnLeftIndent.Visible = myCashSaleCommand.UseFontStyleInInvoicing;
                sbtnRightIndent.Visible = myCashSaleCommand.UseFontStyleInInvoicing;
                sbtnFontStyle.Visible = myCashSaleCommand.UseFontStyleInInvoicing;

				// Limits both currency lookups to the document's currency. Either builder may be
				// absent.
				if (myPurchaseCurrencyLookupEditBuilder != null) myPurchaseCurrencyLookupEditBuilder.FilterCurrency((string)myCashSale.CurrencyCode);
				if (mySalesCurrencyLookupEditBuilder != null) mySalesCurrencyLookupEditBuilder.FilterCurrency((string)myCashSale.CurrencyCode);

                // Limits branch addresses to the debtor code shown in the lookup text.
                myBranchAddressLookupEdit.FilterBranch(lookUpEditDebtorCode.Text);
                SetDocNoFormatName(myCashSale.DocNoFormatName);

                labelTaxCurrency.Text = myCashSaleCommand.TaxBaseCurrencyCode;

                // The label shows the tax date in fixed day/month/year form with invariant digits,
                // whatever the user's culture.
                lblTaxDateDisplay.Visible = myCashSale.TaxDate.HasValue;
                if (myCashSale.TaxDate.HasValue)
                    lblTaxDateDisplay.Text = Localizer.GetString(CashSaleStringId.Code_TaxDateDisplay, myCashSaleCommand.TaxTypeDisplayName, ((DateTime)myCashSale.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                myIsAllowRunTaxType = myCashSale.IsAllowRunTaxType;
                // The Set Tax Date menu item appears only when the tax base currency code is
                // exactly "MYR".
                if (myCashSaleCommand.TaxBaseCurrencyCode == "MYR")
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                else
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                FormInitialize();
                ReloadInquiryUserControl();
                SetTaxDocNoToolTip();

                // For a new document that reallocates purchases by project, it queues the
                // project-number dialog to open after the current message. This happens only if
                // the window handle exists, because BeginInvoke needs one; otherwise no dialog
                // opens.
                if (myCashSale.Action == Action.New && myCashSale.ReallocatePurchaseByProject && this.IsHandleCreated)
                    BeginInvoke(new MethodInvoker(SelectReallocatePurchaseByProjectNo));

                // Reads the rounding option from the registry. 0 hides the rounding checkbox, 2
                // lets the final-total access right decide whether it is enabled, and any other
                // value enables it.
                if (myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.CashSale5CentsRoundingOption()) == 0)//None
                {
                    ckEdtIsRoundAdj.Visible = false;
                }
                else
                {
                    ckEdtIsRoundAdj.Visible = true;
                    if (myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.CashSale5CentsRoundingOption()) == 2)//Only For Cash Payment
                    {
                        ckEdtIsRoundAdj.Enabled = myUserAuthentication.AccessRight.IsAccessible(Authentication.AccessRightStringId.SALESCASHSALE_FINALTOTAL.ToString());
                    }
                    else//Every Payment
                        ckEdtIsRoundAdj.Enabled = true;
                }

                // The final-total panel follows the document's rounding flag, not the checkbox's
                // enabled state.
                panelFinalTotal.Visible = myCashSale.IsRoundAdj;

                // One argument object is passed to both scripts in turn, first the form's and then
                // the document's, so changes made by the first script are visible to the second.
                FormDataBindingEventArgs dartaArgs = new FormDataBindingEventArgs(this, myCashSale);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { dartaArgs.GetType() }, new object[] { dartaArgs });
                myCashSale.ScriptObject.RunMethod("OnDataBinding", new Type[] { dartaArgs.GetType() }, new object[] { dartaArgs });
            }
        }

        /// <summary>
        /// Shows a modal dialog that edits the "ReallocatePurchaseByProjectNo" column of the master
        /// table, and disposes of it on close.
        /// </summary>
        private void SelectReallocatePurchaseByProjectNo()
        {
            using (FormSelectReallocatePurchaseByProjectNo form = new FormSelectReallocatePurchaseByProjectNo(myDBSetting, myCashSale.DataTableMaster, "ReallocatePurchaseByProjectNo"))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Creates one MRU helper for each of description, reference and the four remarks, each
        /// with its own numeric id. A remark whose settings do not support MRU has its dropdown
        /// items cleared, but its helper is still created.
        /// </summary>
        private void InitMRUHelper()
        {
            myMRUHelperDescription = MRUHelper.Create(myDBSetting, 240, mruEditDescription.Properties);

            myMRUHelperRef = MRUHelper.Create(myDBSetting, 241, mruEdit_Ref.Properties);

            myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 242, mruEdit_Remark1.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
                mruEdit_Remark1.Properties.Items.Clear();

            myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 243, mruEdit_Remark2.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
                mruEdit_Remark2.Properties.Items.Clear();

            myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 244, mruEdit_Remark3.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
                mruEdit_Remark3.Properties.Items.Clear();

            myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 245, mruEdit_Remark4.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
                mruEdit_Remark4.Properties.Items.Clear();
        }

        /// <summary>
        /// Saves the description and reference MRU lists without any check, so InitMRUHelper must
        /// have run first. A remark list is saved only when its remark supports MRU and its helper
        /// exists.
        /// </summary>
        private void SaveMRUHelper()
        {
            myMRUHelperDescription.SaveMRUItems();

            myMRUHelperRef.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(1))
                if (myMRUHelperRemark1 != null)
                    myMRUHelperRemark1.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(2))
                if (myMRUHelperRemark2 != null)
                    myMRUHelperRemark2.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(3))
                if (myMRUHelperRemark3 != null)
                    myMRUHelperRemark3.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(4))
                if (myMRUHelperRemark4 != null)
                    myMRUHelperRemark4.SaveMRUItems();

        }

        /// <summary>
        /// Connects the document's notifications and confirmation requests to form dialogs and
        /// handlers. Each handler added here has a matching removal in UnlinkDelegate, so any new
        /// subscription needs both.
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

            // The tax-change confirmation is attached to the command only when it has none yet, so
            // repeated binding does not stack it. UnlinkDelegate does not remove it.
            if (!myCashSale.Command.IsConfirmChangeTaxTransFormEventExist())
                myCashSale.Command.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

            myCashSale.PauseUndoEvent += new CYDETOR.Application.PauseUndoDelegate(PauseUndo);
            myCashSale.ResumeUndoEvent += new CYDETOR.Application.ResumeUndo2Delegate(ResumeUndo);
            myCashSale.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myCashSale.GeneralConfirmationEvent += new GeneralConfirmationEventHandler(Confirmation);
            myCashSale.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myCashSale.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myCashSale_ShowSerialNumberEntryFormEvent);
            // Price-book conflicts are resolved by a static form method, so no form instance is
            // captured here.
            myCashSale.PriceBookRule.ResolveConflictEvent += FormResolvePriceBookRuleConflict.ResolvePriceBookRuleConflict;
            myCashSale.SalesCreditControl.SalesCreditControlEvent += new SalesCreditControlEventHandler(RunSalesCreditControlEvent);

            // The item replacement handler is attached only when the inquiry control exists.
            if (myUCInquiry != null)
                myUCInquiry.ItemCodeChangeEventHandle += new CYDETOR.TelroNex.Inquiry.UCItemReplacement.ItemCodeChanged(ApplyReplacementFromUC);
        }

        /// <summary>
        /// Removes each handler added by InitDelegate. Removal with a newly created delegate works
        /// because delegates compare equal when they have the same target and method.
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
            myCashSale.PauseUndoEvent -= new CYDETOR.Application.PauseUndoDelegate(PauseUndo);
            myCashSale.ResumeUndoEvent -= new CYDETOR.Application.ResumeUndo2Delegate(ResumeUndo);
            myCashSale.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myCashSale.GeneralConfirmationEvent -= new GeneralConfirmationEventHandler(Confirmation);
            myCashSale.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myCashSale.ShowSerialNumberEntryFormEvent -= new ShowSerialNumberEntryFormEventHandler(myCashSale_ShowSerialNumberEntryFormEvent);
            myCashSale.PriceBookRule.ResolveConflictEvent -= FormResolvePriceBookRuleConflict.ResolvePriceBookRuleConflict;
            myCashSale.SalesCreditControl.SalesCreditControlEvent -= new SalesCreditControlEventHandler(RunSalesCreditControlEvent);

            if (myUCInquiry != null)
                myUCInquiry.ItemCodeChangeEventHandle -= new CYDETOR.TelroNex.Inquiry.UCItemReplacement.ItemCodeChanged(ApplyReplacementFromUC);
        }

        /// <summary>
        /// Wraps the credit control in event arguments and passes them to the form script and then
        /// to the document script, so both can adjust it.
        /// </summary>
        private void RunSalesCreditControlEvent(CreditControl creditControl)
        {
            SetCreditControlEventArgs args = new SetCreditControlEventArgs(this, myCashSale, creditControl);
            myScriptObject.RunMethod("SetCreditControl", new Type[] { args.GetType() }, new object[] { args });
            myCashSale.ScriptObject.RunMethod("SetCreditControl", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Loads the remark names for the "CS" document type. The MRU and remark methods below all
        /// read the entity stored here.
        /// </summary>
        private void InitRemark()
        {
            myRemarkName = RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("CS");
        }

        /// <summary>
        /// Labels the four remark fields with their configured names. It disables the bar button of
        /// each remark without MRU support and never enables any of them again.
        /// </summary>
        private void SetupRemark()
        {
            labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
                this.barButtonItem11.Enabled = false;

            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
                this.barButtonItem12.Enabled = false;

            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
                this.barButtonItem13.Enabled = false;

            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
                this.barButtonItem14.Enabled = false;
        }
    }
}
