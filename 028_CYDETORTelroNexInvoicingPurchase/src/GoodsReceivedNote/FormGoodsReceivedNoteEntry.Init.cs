/*
 * Sets up the goods received note entry form and binds a document to it. SetGoodsReceivedNote is
 * the main path: when a different document arrives, it stores the document and its command object,
 * then binds the master and detail data. It then applies tax captions, user-defined fields,
 * lookups, undo, event handlers, focus, the autosave timer, filter options and access rights, and
 * finally runs the script hooks. Order matters because InitTaxType, InitDelegate and the
 * font-style buttons read myGoodsReceivedNote or myGoodsReceivedNoteCommand, so those fields must
 * be assigned first. Window preferences are saved and loaded under one per-user setting name, and
 * MRU helpers keep recent entries for the description, reference and four remark editors.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Const;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SerialNumber2;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    public partial class FormGoodsReceivedNoteEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Private Methods

        /// <summary>
        /// Reads the registry flag into myUseLookupEditToInputItemCode and switches both item-code
        /// grid columns between a shared lookup editor and the grid's default editor.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
                myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new UseLookupEditToInputItemCode());


                if (myUseLookupEditToInputItemCode)
                {
                    // The lookup columns are built only while the editor has none, so calling this
                    // method again reuses the existing layout instead of adding another set of
                    // columns.
                    if (repItemLkEdt_ItemCode.Columns.Count == 0)
                    {
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                    }

                    colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                    colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                }
                else
                {
                    // A null ColumnEdit makes the grid fall back to its default in-place editor,
                    // so item codes are typed as plain text.
                    colItemCode.ColumnEdit = null;
                    colDetailItemCode.ColumnEdit = null;
                }
        }

        /// <summary>
        /// Writes an activity record only when the document is opened for Edit or View; any other
        /// action, such as New, logs nothing. Each entry carries the "GR" tag and the DocKey, and
        /// its message is filled with the login user ID and the document number.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, GoodsReceivedNote goodsReceivedNote)        
        {
            if (goodsReceivedNote.Action == Action.Edit)
            {
                Activity.Log(dbSetting, 
                             "GR",
                             goodsReceivedNote.DocKey, 
                             0, 
                             Localizer.GetString(GoodsReceivedNoteString.ViewGoodsReceivedNoteInEditMode, myUserAuthentication.LoginUserID, goodsReceivedNote.DocNo.ToString()),
                             ""
                             );
            }
            else if (goodsReceivedNote.Action == Action.View)
            {
                Activity.Log(dbSetting, 
                             "GR",
                             goodsReceivedNote.DocKey, 
                             0, 
                             Localizer.GetString(GoodsReceivedNoteString.ViewGoodsReceivedNote, myUserAuthentication.LoginUserID, goodsReceivedNote.DocNo.ToString()),
                             ""
                             );
            }
        }

        /// <summary>
        /// Builds two sets of column field names that are looked up by key. The values are empty
        /// placeholders, so only whether a key is present matters. Fresh tables are created on each
        /// call, so calling again does not hit Hashtable's duplicate-key exception.
        /// </summary>
        private void InitHashTables()
        {
            myDisplayColumnsHashTable = new Hashtable();
            myDisplayColumnsHashTable.Add("ItemCode", ""); 
            myDisplayColumnsHashTable.Add("UOM", ""); 
            myDisplayColumnsHashTable.Add("Location", ""); 
            myDisplayColumnsHashTable.Add("ProjNo", ""); 
            myDisplayColumnsHashTable.Add("DeptNo", ""); 
            myDisplayColumnsHashTable.Add("BatchNo", ""); 
            
            myNoCustomDrawCellColumnsHashTable = new Hashtable();
            myNoCustomDrawCellColumnsHashTable.Add("FurtherDescription", ""); 
            myNoCustomDrawCellColumnsHashTable.Add("ForConsignment", ""); 
            myNoCustomDrawCellColumnsHashTable.Add("Transferable", ""); 
            myNoCustomDrawCellColumnsHashTable.Add("AddToSubTotal", ""); 
            myNoCustomDrawCellColumnsHashTable.Add("PrintOut", ""); 
            myNoCustomDrawCellColumnsHashTable.Add("MainItem", ""); 
        }

        /// <summary>
        /// Passes the bound document, the header panel, the detail grid and the tab control to the
        /// document's OnFormInitialize script hook so that a script can adjust the layout. It does
        /// nothing while no document is bound.
        /// </summary>
        private void FormInitialize()
        {
            if(myGoodsReceivedNote != null)
            {
                CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.FormInitializeEventArgs e = new CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.FormInitializeEventArgs(myGoodsReceivedNote, panelHeader, gridControlDetail, tabControl1);
                // The explicit Type array selects the script method by its signature (object
                // sender, event args), matching the two values passed.
                myGoodsReceivedNote.ScriptObject.RunMethod("OnFormInitialize", new Type[]{typeof(object), e.GetType()}, new object[]{this, e});
            }
        }

        /// <summary>
        /// Shows or hides the three footer tax-type and tax-rate editor pairs according to the
        /// command's UseTaxType. It returns at once when no command is set, because every setting
        /// here comes from that command.
        /// </summary>
        private void InitTaxType()
        {
            if(myGoodsReceivedNoteCommand == null)
                return;

            DBRegistry reg = DBRegistry.Create(myDBSetting);

            bool useTaxType = myGoodsReceivedNoteCommand.UseTaxType;

            labelTaxTypeFooter1.Visible = useTaxType;
            lookUpEdit_TaxTypeFooter1.Visible = useTaxType;

            labelTaxTypeFooter2.Visible = useTaxType;
            lookUpEdit_TaxTypeFooter2.Visible = useTaxType;

            labelTaxTypeFooter3.Visible = useTaxType;
            lookUpEdit_TaxTypeFooter3.Visible = useTaxType;

            labelTaxRateFooter1.Visible = useTaxType;
            textEditFooter1TaxRate.Visible = useTaxType;

            labelTaxRateFooter2.Visible = useTaxType;
            textEditFooter2TaxRate.Visible = useTaxType;

            labelTaxRateFooter3.Visible = useTaxType;
            textEditFooter3TaxRate.Visible = useTaxType;
            
            // Captions are replaced only when tax types are used and a display name is configured.
            // With an empty TaxTypeDisplayName, the designer captions stay as they are, although
            // the visibility above has already been applied.
            if (useTaxType
                && myGoodsReceivedNoteCommand.TaxTypeDisplayName.Length > 0)
            {
                // The tax-type caption is built once and reused for the master column, the detail
                // column and all three footer labels.
                string m = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCodeDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                colTaxType.Caption = m;
                colTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                colTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                colLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                colTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                colLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);

                colDetailTaxType.Caption = m;
                colDetailTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                colDetailTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                colDetailLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                colDetailTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                colDetailLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);

                labelTax.Text = myGoodsReceivedNoteCommand.TaxTypeDisplayName;

                labelTaxTypeFooter1.Text = m;
                labelTaxTypeFooter2.Text = m;
                labelTaxTypeFooter3.Text = m;

                labelTaxRateFooter1.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                labelTaxRateFooter2.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                labelTaxRateFooter3.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                labelToTaxCurrency.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyCode, myGoodsReceivedNoteCommand.TaxTypeDisplayName);
                labelToTaxCurrencyRate.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyRate, myGoodsReceivedNoteCommand.TaxTypeDisplayName); ;
            }

            // The inclusive-tax checkbox depends only on the edit-tax access right, not on
            // UseTaxType.
            bool canEditTax = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GoodsReceivedNote_EditTax.ToString());
            ckEdtInclusiveTax.Enabled = canEditTax;
        }

        /// <summary>
        /// Registers each field name with a format category (Quantity, Currency, Cost, Percent,
        /// Date and so on). InitControls then formats the matching controls of this form, so every
        /// AddField call must come before it.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("Qty", "Quantity");

            formControlUtil.AddField("SubQty", "Quantity");
            formControlUtil.AddField("SmallestQty", "Quantity");
            formControlUtil.AddField("UnitPrice", "PurchasePrice");
            formControlUtil.AddField("SmallestUnitPrice", "PurchasePrice");
            formControlUtil.AddField("DiscountAmt", "Currency");
            formControlUtil.AddField("SubTotal", "Currency");
            formControlUtil.AddField("LocalSubTotal", "Currency");
            formControlUtil.AddField("SubTotalExTax", "Currency");
            formControlUtil.AddField("SubTotalWithTax", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("ExTax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("TaxCurrencyTax", "Currency");
            formControlUtil.AddField("FOCQty", "Quantity");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("LocalCharges", "Cost");
            formControlUtil.AddField("ForeignCharges", "Cost");
            formControlUtil.AddField("Duty", "Currency");
            formControlUtil.AddField("CNAmt", "Currency");
            formControlUtil.AddField("Footer1Amt", "Currency");
            formControlUtil.AddField("Footer2Amt", "Currency");
            formControlUtil.AddField("Footer3Amt", "Currency");
            formControlUtil.AddField("Footer1Param", "PurchaseFooter1Param");
            formControlUtil.AddField("Footer2Param", "PurchaseFooter2Param");
            formControlUtil.AddField("Footer3Param", "PurchaseFooter3Param");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("TotalExTax", "Currency");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("OurPODate", "Date");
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

            // Applies the registered formats to this form's controls. Any field added after this
            // call would not be formatted.
            formControlUtil.InitControls(this);

            // Tooltips for the toolbar buttons come from localized strings, so they follow the
            // current language.
            this.sbtnAddDTL.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_AddDetail);
            this.sbtnInsertBefore.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_InsertBefore);
            this.sbtnDeleteDTL.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_DeleteDetail);
            this.sbtnUp.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_MoveUp);
            this.sbtnDown.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_MoveDown);
            this.sbtnUndo.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_Undo);
            this.sbtnSelectAll.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_SelectAll);
            this.sbtnRangeSet.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_RangeSet);
            this.sbtnItemSearch.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_ItemSearch);
            this.sbtnItemPackage.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_ItemPackage);

            this.sbtnFindCreditor.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_FindCreditor);
            this.sbtnShowInstantInfo.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_ShowHideFooter);
            this.sbtnSave.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_Save);
            this.sbtnSavePreview.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_SaveAndPreview);
            this.sbtnSavePrint.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_SaveAndPrint);
            this.sbtnCancel.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_Cancel);

            this.sbtnLeftIndent.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_LeftIndent);
            this.sbtnRightIndent.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_RightIndent);
            this.sbtnFontStyle.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_FontSettings);
            this.sbtnSerialNo.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_InsertSerialLine);
            this.sbtnDiscount.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_InsertDiscountLine);
            this.sbtnGroupTotal.ToolTip = Localizer.GetString(TelroNex.BaseStringId.Name_InsertGroupTotal);
        }

        /// <summary>
        /// Saves three preferences: keep-after-save, footer panel height, and whether the window is
        /// maximized. LoadLocalSetting reads the same "FormGREntry.setting" name, so the two names
        /// must stay identical.
        /// </summary>
        private void SaveLocalSetting()
        {
            GoodsReceivedNoteSetting setting = new GoodsReceivedNoteSetting();
            setting.CheckKeepAfterSave = this.chkedtSaveNew.Checked;
            setting.InstantInfoHeight = panelFooter_Parent.Height;
            setting.MaximizeWindow = this.WindowState == FormWindowState.Maximized;
            PersistenceUtil.SaveUserSetting(setting, "FormGREntry.setting");
        }

        /// <summary>
        /// Restores the saved preferences. Any failure while loading or casting is caught and
        /// treated as "no setting", which keeps the designer defaults.
        /// </summary>
        private void LoadLocalSetting()
        {
            GoodsReceivedNoteSetting setting;
            try
            {
                setting = (GoodsReceivedNoteSetting)PersistenceUtil.LoadUserSetting("FormGREntry.setting");
            }
            catch
            {
                setting = null;
            }

            if (setting != null)
            {
                this.chkedtSaveNew.Checked = setting.CheckKeepAfterSave;
                // The footer state is inferred from the show/hide button's caption. Height is
                // restored only when the caption equals the localized show-footer text, the same
                // test that later decides whether the splitter is visible.
                if (this.sbtnShowInstantInfo.Text == Localizer.GetString(GoodsReceivedNoteStringId.Code_ShowFooter))
                {
                    this.panelFooter_Parent.Height = setting.InstantInfoHeight;
                }

                // Maximizes only when the saved flag is set; a false flag leaves the current
                // window state unchanged.
                if (setting.MaximizeWindow)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
        }

        /// <summary>
        /// Rebinds the whole form only when a different document instance is passed; passing the
        /// same instance does nothing. The doc-no format editor is cleared first and then set again
        /// near the end by SetDocNoFormatName from the new document.
        /// </summary>
        private void SetGoodsReceivedNote(CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNote goodsReceivedNote)
        {
            if (myGoodsReceivedNote != goodsReceivedNote)
            {
                this.luEdtDocNoFormat.EditValue = null;
                this.myGoodsReceivedNote = goodsReceivedNote;
                // The command must be assigned here, before InitTaxType (which returns early on
                // null) and before the font-style buttons that read its settings.
                this.myGoodsReceivedNoteCommand = myGoodsReceivedNote.GoodsReceivedNoteCommand;
                // Turns on automatic item-detail loading and automatic pricing on the newly bound
                // document.
                this.myGoodsReceivedNote.EnableAutoLoadItemDetail = true;
                this.myGoodsReceivedNote.EnableAutoPrice = true;

                MasterDataBinding();
                gridControlDetail.DataSource = myGoodsReceivedNote.DataViewDetail;
                // Sorting both grids ascending by Seq shows detail rows in their stored sequence.
                gvDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                gvPackageDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

                // The save-and-new checkbox appears only for new documents, and only when the edit
                // option allows it.
                chkedtSaveNew.Visible = myGoodsReceivedNote.Action == Action.New && myEditOption.ShowProceedNewGoodsReceivedNote;

                this.InitTaxType();

                // User-defined fields are added to both detail grids from the "GRDTL" definitions
                // and to the tab control from the "GR" definitions for the master table.
                UDFUtil utilUDF = new UDFUtil(myDBSetting);
                utilUDF.SetupGrid(gvDetail, "GRDTL");
                utilUDF.SetupGrid(gvPackageDetail, "GRDTL");
                utilUDF.SetupTabControl(tabControl1, "GR", myGoodsReceivedNote.DataTableMaster);

                this.SetupFormInterface();
                this.RefreshLookupEdit();

                this.InitUndoManager();
                // Subscribes the form to the newly bound document's events. It runs once for each
                // new document, because rebinding the same instance returns early above.
                this.InitDelegate();
                this.SetCreditorCodeEditable();

                splitterControl1.Visible = sbtnShowInstantInfo.Text == Localizer.GetString(GoodsReceivedNoteStringId.Code_ShowFooter);

                // Calls the focused-row handler directly so that controls depending on the current
                // row refresh right after binding. With exactly one row it forces row handle 0;
                // otherwise it passes the current focused handle as both the previous and the new
                // handle.
                if (gvDetail.DataRowCount == 1)
                {
                    gvDetail_FocusedRowChanged(null, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(0, 0));
                }
                else
                {
                    gvDetail_FocusedRowChanged(null, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }

                mySaveInKIV = false;
                // The setting is in seconds and the timer interval is in milliseconds; for
                // example, 30 seconds gives an interval of 30000.
                this.timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                this.timer1.Enabled = true;

                // The filter option ties this document to the detail view and is stored in the
                // form's Tag. When the registry flag is set, the "more header" tab page is
                // excluded from filter tabbing.
                myFilterOption = new MyFilterOption();
                myFilterOption.Document = myGoodsReceivedNote;
                myFilterOption.GridView = this.gvDetail;
                this.Tag = myFilterOption;

                if (myDBReg.GetBoolean(new DoNotTabIntoMoreHeader()))
                {
                    myFilterOption.SetNoFilterTabPage("tabPageMoreHeader");
                }

                // The indent and font-style buttons are shown only when the command enables font
                // styles in invoicing.
                this.sbtnLeftIndent.Visible = myGoodsReceivedNoteCommand.UseFontStyleInInvoicing;
                this.sbtnRightIndent.Visible = myGoodsReceivedNoteCommand.UseFontStyleInInvoicing;
                this.sbtnFontStyle.Visible = myGoodsReceivedNoteCommand.UseFontStyleInInvoicing;

                // Narrows the currency lookup to the document's currency and the branch-address
                // lookup to the creditor code currently shown in the editor.
                myPurchaseCurrencyLookupEditBuilder.FilterCurrency(myGoodsReceivedNote.CurrencyCode);
                myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);

                // Save-and-preview and save-and-print are each enabled by their own report access
                // right.
                this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PREVIEW");
                this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PRINT");

                this.lookUpEditDisplayTerm.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.PurchaseGoodsReceivedNote_EditDisplayTerm.ToString());
                
                SetDocNoFormatName(myGoodsReceivedNote.DocNoFormatName);

                myIsAllowRunTaxType = myGoodsReceivedNote.IsAllowRunTaxType;

                // The form-initialize script hook runs after all built-in setup, so a script sees
                // the controls already configured.
                FormInitialize();

                if (myGoodsReceivedNote.DataTableMaster.Rows[0]["ToDocKey"].ToString().Length > 0)
                {
                    gvDetail.Appearance.Empty.BackColor = AppConst.FullTransferredItemColor;
                    gvDetail.Appearance.Row.BackColor = AppConst.FullTransferredItemColor;
                }
                else
                {
                    gvDetail.Appearance.Row.BackColor = Color.Transparent;
                    gvDetail.Appearance.Empty.BackColor = Color.White;
                }

                ReloadInquiryUserControl();

                // The same event args go first to the form's script object and then to the
                // document's script object.
                FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myGoodsReceivedNote);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
                myGoodsReceivedNote.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
            }
        }

        /// <summary>
        /// Creates an MRU helper for the description, the reference and each of the four remark
        /// editors, each helper with its own numeric ID. A remark's drop-down items are cleared
        /// when that remark does not support MRU, but its helper is still created.
        /// </summary>
        private void InitMRUHelper()
        {
            myMRUHelperDescription = MRUHelper.Create(myDBSetting, 320, this.mruEditDescription.Properties);
            myMRUHelperRef = MRUHelper.Create(myDBSetting, 321, this.mruEdit_Ref.Properties);
            myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 322, this.mruEdit_Remark1.Properties);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
                this.mruEdit_Remark1.Properties.Items.Clear();

            myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 323, this.mruEdit_Remark2.Properties);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
                this.mruEdit_Remark2.Properties.Items.Clear();

            myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 324, this.mruEdit_Remark3.Properties);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
                this.mruEdit_Remark3.Properties.Items.Clear(); ;

            myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 325, this.mruEdit_Remark4.Properties);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
                this.mruEdit_Remark4.Properties.Items.Clear();
        }

        /// <summary>
        /// Saves recent entries. Description and reference are always saved without a null check,
        /// so InitMRUHelper must have run first. Each remark is saved only when it supports MRU and
        /// its helper exists.
        /// </summary>
        private void SaveMRUHelper()
        {
            myMRUHelperDescription.SaveMRUItems();
            myMRUHelperRef.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(1) && myMRUHelperRemark1 != null)
                myMRUHelperRemark1.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(2) && myMRUHelperRemark2 != null)
                myMRUHelperRemark2.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(3) && myMRUHelperRemark3 != null)
                myMRUHelperRemark3.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(4) && myMRUHelperRemark4 != null)
                myMRUHelperRemark4.SaveMRUItems();
        }

        /// <summary>
        /// Connects the document's events to handlers on this form. These include grid update
        /// brackets, inquiry reload, the various confirmations, credit and overdue limit checks,
        /// transfer errors, undo pause and resume, doc-no format changes, and serial number
        /// prompts.
        /// </summary>
        private void InitDelegate()
        {
            myGoodsReceivedNote.GridBeginUpdateEvent += new BeginGridUpdateEventHandler(this.GridBeginUpdate);
            myGoodsReceivedNote.GridEndUpdateEvent += new EndGridUpdateEventHandler(this.GridEndUpdate);
            myGoodsReceivedNote.ReloadInquiryUserControlEvent += new ReloadInquiryUserControlEventHandler(ReloadInquiryUserControl);
            myGoodsReceivedNote.ConfirmChangeEvent += new ConfirmChangeEventHandler(ConfirmChange);
            // The credit-limit, overdue-limit, over-transfer and serial-number handlers are static
            // members of other classes, not methods of this form.
            myGoodsReceivedNote.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(FormViolateCreditLimit.DefaultCreditLimitControlEvent);
            myGoodsReceivedNote.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(FormViolateOverdueLimit.DefaultOverdueLimitControlEvent);
            myGoodsReceivedNote.ErrorOccurDuringTransferEvent += new ShowMessageEventHandler(this.DisplayErrorMsgFromTransfer);
            myGoodsReceivedNote.ConfimUpdatePriceBookRulesEvent += new ConfimUpdatePriceBookRulesEventHandler(this.ConfirmUpdateDetailByPriceBook);
            myGoodsReceivedNote.ConfirmOverTransferedQtyEvent += new ConfirmOverTransferedQtyEventHandler(CYDETOR.TelroNex.Invoicing.CommonFunction.ConfirmOverTransferQtyForm);
            myGoodsReceivedNote.ConfirmNotSameMainAddressEvent += new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            myGoodsReceivedNote.ConfirmInactiveItemCodeEvent += new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            myGoodsReceivedNote.ConfirmApplyDefaultTaxCodeEvent +=new ConfirmApplyDefaultTaxCodeEventHandler(this.ConfirmApplyDefaultTaxCode);
            // Lets the document pause and resume this form's undo handling through PauseUndo and
            // ResumeUndo.
            myGoodsReceivedNote.PauseUndoEvent += new CYDETOR.Application.PauseUndoDelegate(PauseUndo);
            myGoodsReceivedNote.ResumeUndoEvent += new CYDETOR.Application.ResumeUndo2Delegate(ResumeUndo);
            
            myGoodsReceivedNote.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
            
            myGoodsReceivedNote.GeneralConfirmationEvent += new GeneralConfirmationEventHandler(Confirmation);
            myGoodsReceivedNote.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myGoodsReceivedNote.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myGoodsReceivedNote_ShowSerialNumberEntryFormEvent);
        }
        #endregion
    }
}
