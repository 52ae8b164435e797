/*
 * Prepares the cancel-purchase-order entry form: it sets formats and tooltips on its controls,
 * builds the lookup editors, sets up remark labels and their recent-entry lists, and saves or
 * restores window settings. SetCancelPO does the main work. When it gets a different document it
 * rebinds the master fields and the detail grid. It then calls InitTaxType, SetupFormInterface,
 * RefreshLookupEdit, InitUndoManager and InitDelegate, and finally raises the OnDataBinding script
 * hooks. InitRemark fills myRemarkNameEntity, which SetupRemark, InitMRUHelper and SaveMRUHelper
 * all read. SetupLookupEdit creates the branch and currency builders that SetCancelPO filters.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Application;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Utils;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.XtraUtils;
using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    public partial class FormCancelPOEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shows or hides the tax-type footer editors and renames the tax columns and labels. All
        /// of these settings come from the current cancel-PO command.
        /// </summary>
        private void InitTaxType()
        {
            // Nothing can be configured until a document has supplied its command; SetCancelPO
            // assigns myCancelPOCommand before it calls this method.
            if (myCancelPOCommand == null)
            {
                return;
            }
            CYDETOR.Data.DBRegistry.Create(myDBSetting);

            // Is using Tax Type for Display
            bool useTaxType = myCancelPOCommand.UseTaxType;
            // One flag drives all twelve footer labels and editors, so the tax-type and tax-rate
            // footer is either fully shown or fully hidden.
            this.labelTaxTypeFooter1.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter1.Visible = useTaxType;
            this.labelTaxTypeFooter2.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter2.Visible = useTaxType;
            this.labelTaxTypeFooter3.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter3.Visible = useTaxType;
            this.labelTaxRateFooter1.Visible = useTaxType;
            this.textEditFooter1TaxRate.Visible = useTaxType;
            this.labelTaxRateFooter2.Visible = useTaxType;
            this.textEditFooter2TaxRate.Visible = useTaxType;
            this.labelTaxRateFooter3.Visible = useTaxType;
            this.textEditFooter3TaxRate.Visible = useTaxType;
            // Captions are renamed only when tax types are in use and the display name is
            // non-empty; otherwise the captions set in the designer stay. Each caption is a
            // localized template filled with the display name.
            if (useTaxType && myCancelPOCommand.TaxTypeDisplayName.Length > 0)
            {
                // Change Tax Type DisplayName
                string taxCaption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCodeDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                // The header grid and the detail grid get the same captions, so both sets of tax
                // columns read alike.
                this.colTaxType.Caption = taxCaption;
                this.colTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                this.colTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                this.colLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                this.colTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                this.colLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myCancelPOCommand.TaxTypeDisplayName);

                this.colDetailTaxType.Caption = taxCaption;
                this.colDetailTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                this.colDetailTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                this.colDetailLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                this.colDetailTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                this.colDetailLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myCancelPOCommand.TaxTypeDisplayName);

                // The plain tax label gets the raw display name, while the footer labels use the
                // localized templates.
                this.labelTax.Text = myCancelPOCommand.TaxTypeDisplayName;
                this.labelTaxTypeFooter1.Text = taxCaption;
                this.labelTaxTypeFooter2.Text = taxCaption;
                this.labelTaxTypeFooter3.Text = taxCaption;
                this.labelTaxRateFooter1.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                this.labelTaxRateFooter2.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myCancelPOCommand.TaxTypeDisplayName);
                this.labelTaxRateFooter3.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myCancelPOCommand.TaxTypeDisplayName);

                this.labelToTaxCurrency.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyCode, myCancelPOCommand.TaxTypeDisplayName);
                this.labelToTaxCurrencyRate.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyRate, myCancelPOCommand.TaxTypeDisplayName);
            }

            // This access check runs whatever the tax-type flag is, so the inclusive-tax checkbox
            // is enabled only for users holding that right.
            this.ckEdtInclusiveTax.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Invoice_Purchase_CancelPO_Amount_InclusiveTax.ToString());
        }

        /// <summary>
        /// Registers field names against format categories, then applies them to every matching
        /// control on the form in a single pass.
        /// </summary>
        private void InitFormControls()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("SubQty", "Quantity");
            formControlUtil.AddField("SmallestQty", "Quantity");
            formControlUtil.AddField("FOCQty", "Quantity");
            formControlUtil.AddField("UnitPrice", "PurchasePrice");
            formControlUtil.AddField("SmallestUnitPrice", "PurchasePrice");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("TotalExTax", "Currency");
            formControlUtil.AddField("DiscountAmt", "Currency");
            formControlUtil.AddField("SubTotal", "Currency");
            formControlUtil.AddField("LocalSubTotal", "Currency");
            formControlUtil.AddField("SubTotalExTax", "Currency");
            formControlUtil.AddField("SubTotalWithTax", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("ExTax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("TaxCurrencyTax", "Currency");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("Footer1Amt", "Currency");
            formControlUtil.AddField("Footer2Amt", "Currency");
            formControlUtil.AddField("Footer3Amt", "Currency");
            formControlUtil.AddField("Footer1Param", "PurchaseFooter1Param");
            formControlUtil.AddField("Footer2Param", "PurchaseFooter2Param");
            formControlUtil.AddField("Footer3Param", "PurchaseFooter3Param");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("DeliveryDate", "Date");
            formControlUtil.AddField("TaxableAmt", "Currency");
            formControlUtil.AddField("LocalTaxableAmt", "Currency");
            formControlUtil.AddField("TaxCurrencyTaxableAmt", "Currency");
            formControlUtil.AddField("TaxAdjustment", "Currency");
            formControlUtil.AddField("LocalTaxAdjustment", "Currency");
            formControlUtil.AddField("ExtraDiscountAmt", "Currency");
            formControlUtil.AddField("TaxRate", "Percent");
            formControlUtil.AddField("Footer1TaxRate", "Percent");
            formControlUtil.AddField("Footer2TaxRate", "Percent");
            formControlUtil.AddField("Footer3TaxRate", "Percent");
            // InitControls must come after all the AddField calls; a field registered later would
            // not be formatted by this pass.
            formControlUtil.InitControls(this);

            // Button Tooltip
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.InfoMessage_Button_ToolTip_DeleteDTLRecord);
            // Tooltip texts come from the localizer, so they follow the current UI language.
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.InfoMessage_Button_ToolTip_Undo);
            sbtnFindCreditor.ToolTip = Localizer.GetString(BaseStringId.InfoMessage_Button_ToolTip_FindCreditor);
            sbtnSave.ToolTip = Localizer.GetString(BaseStringId.InfoMessage_Button_ToolTip_Save_F8);
            sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.InfoMessage_Button_ToolTip_SaveAndPreview);
            sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.InfoMessage_Button_ToolTip_SaveAndPrint);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.InfoMessage_Button_ToolTip_Cancel);
        }

        /// <summary>
        /// Saves the keep-after-save checkbox and the maximized state under a fixed setting name.
        /// LoadLocalSetting reads that same name, so the two strings must stay equal.
        /// </summary>
        private void SaveLocalSetting()
        {
            CancelPOSetting setting = new CancelPOSetting();
            setting.CheckKeepAfterSave = chkedtSaveNew.Checked;
            // Only the maximized state is recorded; a normal or minimized window is both stored as
            // false.
            setting.MaximizeWindow = (this.WindowState == FormWindowState.Maximized);
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(setting, "FormPOEntry.setting");
        }

        private void LoadLocalSetting()
        {
            CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.CancelPOSetting setting;
            try
            {
                // Any failure during load or cast, such as a missing or incompatible setting,
                // leaves setting null, and the form keeps its defaults.
                setting = (CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.CancelPOSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("FormPOEntry.setting");
            }
            catch
            {
                setting = null;
            }
            if (setting != null)
            {
                this.chkedtSaveNew.Checked = setting.CheckKeepAfterSave;
                // A saved maximized flag maximizes the window; a false flag leaves the current
                // state alone instead of restoring it.
                if (setting.MaximizeWindow)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
        }

        /// <summary>
        /// Binds the form to a cancel-PO document. The comparison is by reference, so passing the
        /// document already shown does nothing.
        /// </summary>
        private void SetCancelPO(CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.CancelPO cancelPO)
        {
            if (myCancelPO != cancelPO)
            {
                // The doc-number format editor is cleared before the switch, so the previous
                // document's format does not carry over.
                this.luEdtDocNoFormat.EditValue = null;

                this.myCancelPO = cancelPO;
                // The command must be taken from the new document before InitTaxType runs, because
                // that method returns early when the command is null.
                this.myCancelPOCommand = this.myCancelPO.CancelPOCommand;
                this.myCancelPO.EnableAutoLoadItemDetail = true;

                // Master fields are bound first, then the detail grid gets the document's detail
                // view, sorted ascending by Seq.
                MasterDataBinding();
                this.gridControlDetail.DataSource = this.myCancelPO.DataViewDetail;
                this.gvDetail.Columns["Seq"].SortOrder = ColumnSortOrder.Ascending;
                // The keep-after-save option is shown only for new documents, and only when the
                // edit option allows proceeding to a new entry.
                this.chkedtSaveNew.Visible = (this.myCancelPO.Action == Action.New && this.myEditOption.ShowProceedNewCancelPO);
                InitTaxType();
                // User-defined fields are added to both detail grids under the same detail key,
                // and to the tab control against the master table.
                CYDETOR.TelroNex.UDF.UDFUtil udfUtil =
                    new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                udfUtil.SetupGrid(this.gvDetail, "XPDTL");
                udfUtil.SetupGrid(this.gvPackageDetail, "XPDTL");
                udfUtil.SetupTabControl(this.tabControl1, "XP", this.myCancelPO.DataTableMaster);
                SetupFormInterface();
                RefreshLookupEdit();

                // The undo manager is set up before the event handlers are attached to the new
                // document.
                InitUndoManager();
                InitDelegate();
                SetCreditorCodeEditable();
                // The focused-row handler is called by hand so that row-dependent controls match
                // the grid. With exactly one row it passes handle 0 for both the previous and new
                // row; otherwise it passes the current focused handle twice.
                if (this.gvDetail.DataRowCount == 1)
                {
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(0, 0));
                }
                else
                {
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
                }
                // The auto-save timer runs in milliseconds, so the seconds setting is multiplied
                // by 1000; for example, 30 seconds gives an interval of 30000.
                this.mySaveInKIV = false;
                this.timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                this.timer1.Enabled = true;

                // The filter option links this document and the detail view, and it is stored in
                // the form's Tag.
                this.myFilterOption = new MyFilterOption();
                this.myFilterOption.Document = this.myCancelPO;
                this.myFilterOption.GridView = this.gvDetail;
                this.Tag = this.myFilterOption;
                // When the registry flag is set, the more-header tab page is excluded from the
                // filter.
                if (myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader()))
                {
                    myFilterOption.SetNoFilterTabPage("tabPageMoreHeader");
                }


                // Font Style
                sbtnLeftIndent.Visible = this.myCancelPOCommand.UseFontStyleInInvoicing;
                sbtnRightIndent.Visible = this.myCancelPOCommand.UseFontStyleInInvoicing;
                sbtnFontStyle.Visible = this.myCancelPOCommand.UseFontStyleInInvoicing;

                // Filter - Currency Right By User
                this.myPurchaseCurrencyLookupEditBuilder.FilterCurrency(myCancelPO.CurrencyCode);
                this.myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);

                //Check Access right
                sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DOC_REPORT_PREVIEW");     //Preview
                sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DOC_REPORT_PRINT");     //Print
                lookUpEditDisplayTerm.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Common_DisplayTerm.ToString());   //Display Term


                SetDocNoFormatName(this.myCancelPO.DocNoFormatName);

                // The document's tax-type permission is cached in a form field for later use.
                this.myIsAllowRunTaxType = this.myCancelPO.IsAllowRunTaxType;

                // SDK
                FormInitialize();
                // The script hooks run last, so scripts see a fully bound form. The form's script
                // object runs first, then the document's, and both get the same event arguments.
                FormCancelPOEntry.FormDataBindingEventArgs e = new FormCancelPOEntry.FormDataBindingEventArgs(this, myCancelPO);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
                myCancelPO.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });

            }
        }

        /// <summary>
        /// Creates a recent-entry helper for the description, reference and four remark editors,
        /// each with its own numeric id. For remarks without recent-entry support the item list is
        /// cleared, but the helper is still created.
        /// </summary>
        private void InitMRUHelper()
        {
            myMRUHelperDescription = MRUHelper.Create(myDBSetting, 370, mruEditDescription.Properties);
            myMRUHelperRef = MRUHelper.Create(myDBSetting, 371, mruEdit_Ref.Properties);

            myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 372, mruEdit_Remark1.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false)
            {
                mruEdit_Remark1.Properties.Items.Clear();
            }
            myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 373, mruEdit_Remark2.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false)
            {
                mruEdit_Remark2.Properties.Items.Clear();
            }
            myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 374, mruEdit_Remark3.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false)
            {
                mruEdit_Remark3.Properties.Items.Clear();
            }
            myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 375, mruEdit_Remark4.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false)
            {
                mruEdit_Remark4.Properties.Items.Clear();
            }
        }

        /// <summary>
        /// Saves the description and reference lists every time. A remark list is saved only when
        /// that remark supports recent entries and its helper is not null.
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
        /// Loads the remark names for the XP document key. SetupRemark, InitMRUHelper and
        /// SaveMRUHelper read the resulting entity, so this must run before them.
        /// </summary>
        private void InitRemark()
        {
            this.myRemarkName = CYDETOR.TelroNex.Common.RemarkName.Create(myDBSetting);
            this.myRemarkNameEntity = myRemarkName.GetRemarkName("XP");
        }

        /// <summary>
        /// Sets the four remark captions from the entity. The bar button for each remark without
        /// recent-entry support is disabled: remark 1 uses barButtonItem7, 2 uses barButtonItem9, 3
        /// uses barButtonItem8 and 4 uses barButtonItem10.
        /// </summary>
        private void SetupRemark()
        {
            this.labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            this.labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            this.labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            this.labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false)
            {
                this.barButtonItem7.Enabled = false;
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false)
            {
                this.barButtonItem9.Enabled = false;
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false)
            {
                this.barButtonItem8.Enabled = false;
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false)
            {
                this.barButtonItem10.Enabled = false;
            }
        }

        /// <summary>
        /// Attaches form handlers to the current document's events. It is called from SetCancelPO
        /// after myCancelPO is replaced, so the handlers go to the newly bound document.
        /// </summary>
        private void InitDelegate()
        {
            this.myCancelPO.GridBeginUpdateEvent += new BeginGridUpdateEventHandler(GridBeginUpdate);
            this.myCancelPO.GridEndUpdateEvent += new EndGridUpdateEventHandler(GridEndUpdate);
            this.myCancelPO.ErrorOccurDuringTransferEvent += new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            this.myCancelPO.ConfimUpdatePriceBookRulesEvent += new ConfimUpdatePriceBookRulesEventHandler(ConfirmUpdateDetailByPriceBook);
            this.myCancelPO.ConfirmNotSameMainAddressEvent += new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            this.myCancelPO.ConfirmInactiveItemCodeEvent += new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            this.myCancelPO.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            this.myCancelPO.PauseUndoEvent += new PauseUndoDelegate(PauseUndo);
            this.myCancelPO.ResumeUndoEvent += new ResumeUndo2Delegate(ResumeUndo);
            this.myCancelPO.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
            this.myCancelPO.GeneralConfirmationEvent += new GeneralConfirmationEventHandler(Confirmation);
            // Over-transfer confirmation is handled by a static CommonFunction method, not by this
            // form.
            this.myCancelPO.ConfirmOverTransferedQtyEvent += new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
        }
        /// <summary>
        /// Removes the handlers with new delegate instances. This works because delegates compare
        /// equal when they share a target and a method.
        /// </summary>
        private void UnlinkDelegate()
        {
            this.myCancelPO.GridBeginUpdateEvent -= new BeginGridUpdateEventHandler(GridBeginUpdate);
            this.myCancelPO.GridEndUpdateEvent -= new EndGridUpdateEventHandler(GridEndUpdate);
            this.myCancelPO.ErrorOccurDuringTransferEvent -= new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            this.myCancelPO.ConfimUpdatePriceBookRulesEvent -= new ConfimUpdatePriceBookRulesEventHandler(ConfirmUpdateDetailByPriceBook);
            this.myCancelPO.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            this.myCancelPO.PauseUndoEvent -= new PauseUndoDelegate(PauseUndo);
            this.myCancelPO.ResumeUndoEvent -= new ResumeUndo2Delegate(ResumeUndo);
            this.myCancelPO.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
            this.myCancelPO.GeneralConfirmationEvent -= new GeneralConfirmationEventHandler(Confirmation);
            this.myCancelPO.ConfirmOverTransferedQtyEvent -= new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
        }

        /// <summary>
        /// Builds each lookup editor from the shared builder set for this database setting. Each
        /// builder is cast to LookupEditBuilderEx before use.
        /// </summary>
        private void SetupLookupEdit()
        {
            try
            {
                CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx lookupEdit =
                    (CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CancelPODocNoFormatLookupEditBuilder;
                lookupEdit.BuildLookupEdit(this.luEdtDocNoFormat.Properties, myDBSetting);

                // Builders for grid columns are applied to repository items, so every cell in that
                // column shares one editor.
                lookupEdit = (CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder;
                lookupEdit.BuildLookupEdit(this.repItemLkEdt_UOM, myDBSetting);

                lookupEdit = (CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder;
                lookupEdit.BuildLookupEdit(this.lookUpEditAgent.Properties, myDBSetting);

                lookupEdit = (CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder;
                lookupEdit.BuildLookupEdit(this.lookUpEditCreditorCode.Properties, myDBSetting);

                lookupEdit = (CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder;
                lookupEdit.BuildLookupEdit(this.lookUpEditDisplayTerm.Properties, myDBSetting);

                lookupEdit = (CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder;
                lookupEdit.BuildLookupEdit(this.repItemLkEdt_Location, myDBSetting);

                lookupEdit = (CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder;
                lookupEdit.BuildLookupEdit(this.repItemLkEdt_ProjNo, myDBSetting);

                lookupEdit = (CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder;
                lookupEdit.BuildLookupEdit(this.repItemLkEdt_DeptNo, myDBSetting);

                // One tax-type builder serves the detail grid's tax column and all three footer
                // tax-type editors.
                lookupEdit = (CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder;
                lookupEdit.BuildLookupEdit(this.repItemLkEdt_TaxType, myDBSetting);
                lookupEdit.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter1.Properties, myDBSetting);
                lookupEdit.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter2.Properties, myDBSetting);
                lookupEdit.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter3.Properties, myDBSetting);

                // The location builder is fetched again for the header purchase-location editor,
                // separate from the grid column's editor.
                lookupEdit = (CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder;
                lookupEdit.BuildLookupEdit(this.lookUpEdit_PurchaseLocation.Properties, myDBSetting);
                // The branch builder starts with an empty filter; SetCancelPO later narrows it by
                // creditor code.
                this.myBranchAddressLookupEdit = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.BranchAddressLookupEditBuilder("");
                this.myBranchAddressLookupEdit.BuildLookupEdit(this.lookUpEdit_Branch.Properties, myDBSetting);
                // The currency builder is seeded with the currency text currently in the editor.
                this.myPurchaseCurrencyLookupEditBuilder = new PurchaseCurrencyLookupEditBuilder(textEditCurrencyCode.Text);
                this.myPurchaseCurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrency.Properties, myDBSetting);
            }
            catch (AppException exception)
            {
                // An AppException raised partway through is shown as an error message, and any
                // editors after the failing one are left unbuilt.
                CYDETOR.Application.AppMessage.ShowErrorMessage(exception.Message);
            }
        }
    }
}
