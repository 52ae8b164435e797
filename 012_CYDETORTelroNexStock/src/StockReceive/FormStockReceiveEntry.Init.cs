/*
 * Sets up and refreshes the stock receive entry form: which buttons show and which controls are
 * read-only, the window caption, grid column editors and lookups, and hooks to the document's
 * events. The Load handler runs first: it saves the grid column positions, applies licensed-module
 * visibility, builds the grid layout helper and registers listeners for module and access-right
 * changes. Those listeners post their work back through BeginInvoke, which re-runs
 * SetModuleFeature or the document-number and cost display. SetControlState switches the form
 * between view and edit, and calls SetWindowCaption, which in turn re-applies the document-number
 * and cost settings. Detail rows are added or inserted through ExecuteWithPauseUndo, after any
 * pending grid edit has been committed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Misc;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Stock.StockReceive {
    public partial class FormStockReceiveEntry : XtraForm{

        /// <summary>
        /// Derives the whole layout from one flag, whether the document is in View action. View
        /// shows the navigator, preview/print, edit, cancel-document and delete buttons. Edit and
        /// new show the save variants and the detail-entry buttons instead. Range set also needs at
        /// least one selected grid row, so it stays disabled on an empty selection even in edit
        /// mode.
        /// </summary>
        private void SetControlState(){
            bool isViewMode = myStockReceive.Action == StockReceiveAction.View;

            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, isViewMode);
            this.navigator.Visible = isViewMode;
            // Save-and-preview and save-and-print are gated by access rights on their own, apart
            // from their visibility, which depends only on the mode.
            this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DOC_REPORT_PREVIEW");
            this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DOC_REPORT_PRINT");

            this.sbtnAddDTL.Enabled = !isViewMode;
            this.sbtnItemSearch.Enabled = !isViewMode;
            this.sbtnRangeSet.Enabled = !isViewMode && this.gridViewStockDetail.SelectedRowsCount > 0;
            SetDetailButtonState();

            this.btnPreview.Visible = isViewMode;
            this.btnPrint.Visible = isViewMode;
            this.sbtnEdit.Visible = isViewMode;
            this.sbtnCancelDoc.Visible = isViewMode;
            this.sbtnDelete.Visible = isViewMode;
            this.sbtnSave.Visible = !isViewMode;
            this.sbtnSavePreview.Visible = !isViewMode;
            this.sbtnSavePrint.Visible = !isViewMode;

            if (isViewMode) {
                // The same button closes the form in View mode and discards changes in edit mode,
                // so only its label changes.
                this.sbtnCancel.Text = Localizer.GetString(StockReceiveStringId.Code_Close);
            } else {
                this.sbtnCancel.Text = Localizer.GetString(StockReceiveStringId.Code_Cancel);
            }

            // The cancel-document button toggles: on a cancelled document it offers to uncancel,
            // otherwise to cancel.
            this.lblCancelled.Visible = myStockReceive.Cancelled;
            if (myStockReceive.Cancelled) {
                this.sbtnCancelDoc.Text = Localizer.GetString(StockReceiveStringId.Code_UncancelDocument);
            } else {
                this.sbtnCancelDoc.Text = Localizer.GetString(StockReceiveStringId.Code_CancelDocument);
            }

            SetWindowCaption();
        }

        /// <summary>
        /// Access-right listener callback. The two updates are queued through BeginInvoke, so they
        /// run on the form's message loop after the notification returns, not inside it.
        /// </summary>
        void InvokeAccessRightChanged(){
            this.BeginInvoke(new MethodInvoker(this.ShowDocNoFormatLookupEdit));
            this.BeginInvoke(new MethodInvoker(this.ControlShowTotalCost));
        }

        private void ShowDocNoFormatLookupEdit(){
            // Returns early when no document is loaded yet.
            if (myStockReceive == null) { return; }
            try{
                // The number-format picker only appears while the document number is still the
                // "<<New>>" placeholder, since a saved document already has its number. The user
                // must also hold the change-format right.
                this.luEdtDocNoFormat.Visible = myStockReceive.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("STK_RCV_CHANGE_DOCNO_FORMAT");
                this.txtEdtStockReceiveNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_RCV_EDIT_DOCNO");
                // Reloads the location-filter option each time it runs. When filtering by the
                // user's location is on, the grid's location column becomes read-only.
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            }catch (AppException ex){
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// The Express edition skips this whole block, so cost columns and footer height are left
        /// unchanged there. Otherwise the footer is 31 pixels when the user holds both the
        /// show-total and view-cost rights. Without either right, the unit cost and subtotal
        /// columns are hidden, removed from the column chooser, and the footer height is set to 0.
        /// </summary>
        private void ControlShowTotalCost() {
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has) {
                bool showCost = myUserAuthentication.AccessRight.IsAccessible("STK_RCV_SHOW_TOTAL") &&
                    myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
                if (showCost) {
                    myFooterHeight = 31;
                } else {
                    colUnitCost.Visible = showCost;
                    colUnitCost.OptionsColumn.ShowInCustomizationForm = showCost;
                    colSubTotal.Visible = showCost;
                    colSubTotal.OptionsColumn.ShowInCustomizationForm = showCost;
                    myFooterHeight = 0;
                }
            }
        }

        /// <summary>
        /// Builds the caption as mode prefix + document part + " - company - product (Ver:
        /// major.minor)". For a new document the document part is the next possible number. It
        /// comes from the "SR" document type, the selected format text and the document date, and
        /// may differ from the number assigned at save. Calling the two display methods first means
        /// every caption refresh also re-applies the format picker and cost visibility.
        /// </summary>
        private void SetWindowCaption(){

            if (myStockReceive == null) { return; }

            ShowDocNoFormatLookupEdit();
            ControlShowTotalCost();
            string caption;

            if (myStockReceive.DocNo == "<<New>>")
            {
                Document.Document docTemp = Document.Document.CreateDocument(myDBSetting);
                caption = Localizer.GetString(StockReceiveStringId.Code_NextPossibleNo, docTemp.GetDocumentNo("SR", luEdtDocNoFormat.Text, myStockReceive.DocDate));
            } 
            else
            {
                caption = Localizer.GetString(StockReceiveStringId.Code_StockReceiveDocNo, myStockReceive.DocNo);
            }

            // Any action other than View or Edit gets the New prefix.
            if (myStockReceive.Action == StockReceiveAction.View){
                caption = Localizer.GetString(StockReceiveStringId.Code_ViewStockReceive) + caption;
            }else if (myStockReceive.Action == StockReceiveAction.Edit){
                caption = Localizer.GetString(StockReceiveStringId.Code_EditStockReceive) + caption;
            }else {
                caption = Localizer.GetString(StockReceiveStringId.Code_NewStockReceive) + caption;
            }

            caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption,
                myStockReceive.Command.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

            // The helper may change the caption to make it unique among open windows, so the form
            // uses its return value.
            this.Text = WinForms.FormHelper.SetUniqueWindowCaption(caption, this);
        }

        /// <summary>
        /// Module-change listener callback. The controller argument is not used, because
        /// SetModuleFeature reads the current module state itself and is deferred through
        /// BeginInvoke.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller){
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Hides or restores the location, batch, project and department columns according to the
        /// licensed modules. Before hiding a column (VisibleIndex -1), its current position is
        /// saved in the matching field so a later enable can put it back. The column chooser entry
        /// follows the module flag.
        /// </summary>
        private void SetModuleFeature() {
            ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            if (!moduleController.MultiLocationStock.Enable) {
                myColLocationVisibleIndex = this.colLocation.VisibleIndex;
                this.colLocation.VisibleIndex = -1;
            }else {
                this.colLocation.VisibleIndex = myColLocationVisibleIndex;
            }
            this.colLocation.OptionsColumn.ShowInCustomizationForm = moduleController.MultiLocationStock.Enable;

            if (!moduleController.BatchNo.Enable) {
                myColBatchNoVisibleIndex = this.colBatchNo.VisibleIndex;
                this.colBatchNo.VisibleIndex = -1;
            }else {
                this.colBatchNo.VisibleIndex = myColBatchNoVisibleIndex;
            }
            this.colBatchNo.OptionsColumn.ShowInCustomizationForm = moduleController.BatchNo.Enable;

            if (!moduleController.Project.Enable) {
                myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
                this.colProjNo.VisibleIndex = -1;
            }else {
                this.colProjNo.VisibleIndex = myColProjNoVisibleIndex;
            }
            this.colProjNo.OptionsColumn.ShowInCustomizationForm = moduleController.Project.Enable;

            if (!moduleController.Department.Enable) {
                myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;
                this.colDeptNo.VisibleIndex = -1;
            }else {
                this.colDeptNo.VisibleIndex = myColDeptNoVisibleIndex;
            }
            this.colDeptNo.OptionsColumn.ShowInCustomizationForm = moduleController.Department.Enable;

            // Saves the adjusted columns as the default layout once the layout helper exists.
            // During Load this call happens before the helper is created, so nothing is saved
            // there.
            if (myGridLayout != null) { myGridLayout.SaveDefaultLayout(); }
        }
        
        //Form Events
        #region Form Events
        private void FormStockReceiveEntry_Load(object sender, EventArgs e) {
            // Order matters: local settings are loaded first, then the designer column positions
            // are recorded. The first SetModuleFeature call can then restore them if a module is
            // enabled.
            LoadLocalSetting();
            myColLocationVisibleIndex = this.colLocation.VisibleIndex;
            myColBatchNoVisibleIndex = this.colBatchNo.VisibleIndex;
            myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
            myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;

            SetModuleFeature();
            // The layout helper is created after module visibility is applied, so its layout
            // starts from the adjusted columns.
            myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, this.gridViewStockDetail);
            ReconnectGridColumnEdit();
            colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            // Both listeners are registered with the form as owner. Later module or access-right
            // changes re-run the deferred updates above.
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
            myUserAuthentication.AccessRight.AddListener(InvokeAccessRightChanged, this);
            scanBarcodeControl1.Initialize(myDBSetting);
            InitFormControls();
            SetControlState();
            // Simulates a click so the instant-info panel's handler runs once at startup.
            sbtnShowInstantInfo.PerformClick();
        }

        /// <summary>
        /// Assigns each grid column its repository editor. The item code column gets the lookup
        /// only when lookup input is enabled. Otherwise its editor is cleared, and the grid uses
        /// its default editor for that column.
        /// </summary>
        private void ReconnectGridColumnEdit() {
            if (myUseLookupEditToInputItemCode) {
                this.colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
            }else {
                this.colItemCode.ColumnEdit = null;
            }
            this.colLocation.ColumnEdit = this.repItemLkEdt_Location;
            this.colFurtherDescription.ColumnEdit = this.repItemBtnEdt_FurtherDescription;
            this.colProjNo.ColumnEdit = this.repItemLkEdt_ProjNo;
            this.colPrintOut.ColumnEdit = this.repItemCkEdt_General;
            this.colBatchNo.ColumnEdit = this.repItemLkEdt_ItemBatch;
            this.colDeptNo.ColumnEdit = this.repItemLkEdt_Dept;
            this.colUOM.ColumnEdit = this.repItemLkEdt_ItemUOM;
        }

        /// <summary>
        /// Builds the data and behaviour of each lookup. The item-code lookup is built only when
        /// lookup input is on and it has no columns yet, so an already built lookup is not rebuilt.
        /// </summary>
        private void SetupLookupEdit(){
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemUOM, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemBatch, myDBSetting);
            if (myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count==0) {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_Location, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_Dept, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockReceiveDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, myDBSetting);
        }

        /// <summary>
        /// Mirrors SetupLookupEdit. The item-code lookup is unlinked only if it has columns, which
        /// is how the code tells that it was built. The number-format lookup is checked for null
        /// before its properties are touched.
        /// </summary>
        private void UnlinkLookupEditEventHandlers(){
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemUOM);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemBatch);
            if (repItemLkEdt_ItemCode.Columns.Count > 0) {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemCode);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Location);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Dept);
            if(this.luEdtDocNoFormat != null) {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockReceiveDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
            }
        }

        /// <summary>
        /// Reloads every lookup's data from its builder. The item-code lookup is only refreshed
        /// when it is enabled and built. An AppException from any builder is shown to the user, and
        /// the remaining refreshes are skipped.
        /// </summary>
        private void RefreshLookupEdit(){
            try{
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_ItemUOM);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.Refresh(repItemLkEdt_ItemBatch);
                if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count>0){
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
                }
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(repItemLkEdt_Location);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repItemLkEdt_ProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repItemLkEdt_Dept);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockReceiveDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Registers each bound field with a format category (date, currency, cost, quantity), then
        /// applies the formats to the form's controls in one InitControls call.
        /// </summary>
        private void InitFormControls() {
            FormControlUtil formCtrl = new FormControlUtil(myDBSetting);

            formCtrl.AddField("DocDate", "Date");
            formCtrl.AddField("Total", "Currency");

            formCtrl.AddField("UnitCost", "Cost");
            formCtrl.AddField("Qty", "Quantity");
            formCtrl.AddField("UnitCost", "Cost");
            formCtrl.AddField("SubTotal", "Currency");
            
            formCtrl.InitControls(this);

            this.sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Tip_AddNewDetail);
            this.sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Tip_InsertDetailBefore);
            this.sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Tip_RemoveSelDetail);
            this.sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Tip_MoveDetailUp);
            this.sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Tip_MoveDetailDown);
            this.sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Tip_UndoDetail);
            this.sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.Tip_SelectAllDetail);
            this.sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.Tip_CreateRangeSet);
            this.sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.Tip_RangeSetFromSearch);
            this.sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.Tip_ShowInstantInfo);
            this.sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Tip_Save);
            this.sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.Tip_SavePreview);
            this.sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.Tip_SavePrint);
            this.sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Tip_Cancel);

            SetupRemark();
            
        }
        /// <summary>
        /// Subscribes the form to the document's item-code confirmation, serial-number mismatch,
        /// serial-entry and number-format events. UnlinkDelegate removes them with new delegate
        /// instances, which works because delegates compare equal by target and method.
        /// </summary>
        private void InitDelegate() {
            myStockReceive.ConfirmChangingItemCodeEvent += new ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
            myStockReceive.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myStockReceive.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myStockReceive_ShowSerialNumberEntryFormEvent);
            myStockReceive.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
        }
        /// <summary>
        /// Selects the given number format in the picker only when the format exists in its table
        /// and is not already displayed. With a primary key, the lookup uses Rows.Find on that key.
        /// Otherwise it filters the Name column, with quotes in the name escaped for the filter
        /// expression. If the picker has no data source, nothing happens.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName)
        {
            DataTable dtbl = (DataTable)luEdtDocNoFormat.Properties.DataSource;
            if (dtbl == null)
            {
                return;
            }

            if (dtbl.PrimaryKey.Length > 0)
            {
                if (dtbl.Rows.Find(docNoFormatName) != null && luEdtDocNoFormat.Text != docNoFormatName)
                {
                    this.luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
            else
            {
                if (dtbl.Select("Name = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length > 0
                    && luEdtDocNoFormat.Text != docNoFormatName)
                {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
        }
        /// <summary>
        /// Defers the serial-number form through BeginInvoke, so it opens after the document
        /// finishes raising the event.
        /// </summary>
        private void myStockReceive_ShowSerialNumberEntryFormEvent(long dtlKey) {
            this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKey);
        }
        /// <summary>
        /// Finds the detail by DtlKey and stops if no row matches. Serial entry applies only to
        /// items with serial numbers. The same argument object goes to the form's script, then to
        /// the document's script. If either sets Handled, the built-in form is not shown. It is
        /// also skipped while myIsBeforeStartDate is set.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey) {
            DataRow[] foundRows = myStockReceive.DataTableDetail.Select("DtlKey = " + dtlKey.ToString());
            if (foundRows.Length == 0) {
                return;
            }

            DataRow detailRow = foundRows[0];
            if (detailRow != null && InvoicingHelper.HasSerialNo(myDBSetting, detailRow["ItemCode"].ToString())) {
                var beforePromptSerialNumberEntryArgs = new BeforePromptSerialNumberEntryEventArgs(this, myStockReceive, detailRow);

                this.myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { beforePromptSerialNumberEntryArgs.GetType() },
                        new object[] { beforePromptSerialNumberEntryArgs });

                myStockReceive.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { beforePromptSerialNumberEntryArgs.GetType() },
                    new object[] { beforePromptSerialNumberEntryArgs });

                if (!beforePromptSerialNumberEntryArgs.Handled && !myIsBeforeStartDate)
                {
                    ShowSerialNumberEntryForm(detailRow);
                }
            }
        }
        private void UnlinkDelegate() {
            myStockReceive.ConfirmChangingItemCodeEvent -= new ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
            myStockReceive.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myStockReceive.ShowSerialNumberEntryFormEvent -= new ShowSerialNumberEntryFormEventHandler(myStockReceive_ShowSerialNumberEntryFormEvent);
            myStockReceive.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
        }

        /// <summary>
        /// Handler for the document's item-code change confirmation. It returns false only when the
        /// detail already has serial-number rows and the user declines the prompt. A detail without
        /// serial rows always allows the change.
        /// </summary>
        private bool ItemCodeChanged(long dtlKey, string itemCode) {
            if (myStockReceive.DataTableSerialNo.Select("DtlKey =" + dtlKey.ToString()).Length > 0) {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockReceiveStringId.ConfirmMessage_ItemCodeChanged))) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The serial-number button is shown only for serial-tracked items, and never while
        /// myIsBeforeStartDate is set, matching the condition in ShowSerialNumberEntryFormEvent.
        /// </summary>
        private void ToggleSerialNumberButtonVisibility(string itemCode) {
            this.sbtnSerialNo.Visible = InvoicingHelper.HasSerialNo(myDBSetting, itemCode) && !myIsBeforeStartDate;
        }

        private void FocusFirstControl() {
            this.mruEdtDescription.Focus();
        }

        /// <summary>
        /// Stops if the pending grid edit can't be committed. It switches to the main tab so the
        /// grid is visible, then selects the new detail by its Seq number instead of by row handle.
        /// </summary>
        private void AddNewDetail() {
            if (!EndGridEdit()) { return; }
            if (this.tabControl1.SelectedTabPage != tabPageMain) {
                this.tabControl1.SelectedTabPage = tabPageMain;
            }

            StockReceiveDetail detail = myStockReceive.AddDetail();
            GridViewUtils.SelectRowBySeq(this.gridViewStockDetail, detail.Seq);
        }
        
        /// <summary>
        /// Runs the add through ExecuteWithPauseUndo, so the add is wrapped by the undo pause
        /// logic.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e){
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        /// <summary>
        /// Negative row handles, such as no focused data row, do nothing. After the insert, the
        /// same handle is focused and becomes the only selected row. Focus moves to the first
        /// visible column, if there is one.
        /// </summary>
        private void InsertDetailBefore() {
            if (!EndGridEdit()) { return; }
            int rowHandle = this.gridViewStockDetail.FocusedRowHandle;
            if (rowHandle >= 0) {
                myStockReceive.InsertDetailBefore(rowHandle);
                gridViewStockDetail.FocusedRowHandle = rowHandle;
                gridViewStockDetail.ClearSelection();
                gridViewStockDetail.SelectRow(rowHandle);
                if(gridViewStockDetail.VisibleColumns.Count > 0) {
                    gridViewStockDetail.FocusedColumn = gridViewStockDetail.VisibleColumns[0];
                }
            }
        }

        /// <summary>
        /// Insert-before button handler. Like the add button, it goes through ExecuteWithPauseUndo.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
        }
        #endregion
    }
}
