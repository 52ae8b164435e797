/*
 * Drives the stock transfer entry form's screen state: which buttons are enabled or visible, the
 * window caption, and which grid columns show. Each of these depends on the document's action
 * (view, edit or new), its row count, the module flags and the user's access rights. The load
 * handler sets this up in a fixed order. It saves the column indices, applies the module features,
 * builds the grid layout and editors, registers listeners, then applies control state. Module and
 * access-right listeners queue their work through BeginInvoke, so it runs later on the form's UI
 * thread. InitDelegate and UnlinkDelegate attach and detach the same set of document event
 * handlers, and both need myStockTransfer set. Detail rows are added and inserted through
 * ExecuteWithPauseUndo.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using DevExpress.Utils;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.ViewInfo;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using GridViewUtils = CYDETOR.TelroNex.XtraUtils.GridViewUtils;
using CYDETOR.TelroNex.SerialNumber2;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    public partial class FormStockTransferEntry : DevExpress.XtraEditors.XtraForm
    {
        #region add undo action
        /// <summary>
        /// Keeps the undo button in step with the undo stack, so it is only clickable while there
        /// is something to undo.
        /// </summary>
        private void myDetailRecordUndo_CanUndoChanged( object sender, EventArgs e )
        {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }
        #endregion

        #region 调整按钮状态，根据编辑状态或单身记录数
        /// <summary>
        /// Delete, move up, move down, insert-before and select-all all need an editable document
        /// and at least one detail row. In edit mode with an empty grid all five are disabled. Add
        /// is handled in SetControlState, because adding is valid on an empty grid.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool isViewStatus = this.myStockTransfer.Action == StockTransferAction.View;
            bool hasRows = this.gridViewStockDetail.RowCount > 0;

            sbtnDeleteDTL.Enabled = (! isViewStatus) && hasRows;
            sbtnUp.Enabled = (! isViewStatus) && hasRows;
            sbtnDown.Enabled = (! isViewStatus) && hasRows;
            sbtnInsertBefore.Enabled = (! isViewStatus) && hasRows;

            sbtnSelectAll.Enabled = (! isViewStatus) && hasRows;
        }
        #endregion

        #region 调整窗体下方按钮位置
        /// <summary>
        /// The array order is the right-to-left order on screen. Each visible button is placed left
        /// of the previous one with a 4-pixel gap, starting from panel2's right edge. Hidden
        /// buttons are skipped, so no gaps appear. Example: panel width 600 and a 75-wide Cancel
        /// gives Left 521; the next visible 75-wide button gets 442.
        /// </summary>
        private void AdjustBottomButtons()
        {
            System.Windows.Forms.Control[] btns = new System.Windows.Forms.Control[] { sbtnCancel, sbtnSavePrint, 
                sbtnSavePreview, sbtnSave, sbtnDelete, sbtnCancelDoc, sbtnEdit, btnPrint, btnPreview };

            int leftPosition = panel2.Width;
            foreach (System.Windows.Forms.Control btn in btns)
            {
                if (btn.Visible)
                {
                    leftPosition = leftPosition - btn.Width;
                    leftPosition = leftPosition - 4;
                    btn.Left = leftPosition;
                }
            }
        }
        #endregion
        #region 根据当前状态刷新界面显示 - SetControlState()

        /// <summary>
        /// Re-applies every mode-dependent setting from myStockTransfer.Action and Cancelled. Call
        /// it after the action or the cancelled flag changes.
        /// </summary>
        private void SetControlState()
        {
            bool isViewStatus = this.myStockTransfer.Action == StockTransferAction.View;

            // One call switches all child controls between read-only and editable. The record
            // navigator is only useful while browsing saved documents.
            CYDETOR.Controls.Utils.SetReadOnly(Controls, isViewStatus);
            navigator.Visible = isViewStatus;

            // These two are enabled purely by access right. Their visibility is set further down
            // by mode.
            sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PRINT");

            sbtnAddDTL.Enabled = !isViewStatus;
            sbtnItemSearch.Enabled = !isViewStatus;
            // Range set works on the selected rows, so it also needs a non-empty selection.
            sbtnRangeSet.Enabled = (!isViewStatus) && this.gridViewStockDetail.SelectedRowsCount > 0;
            SetDetailButtonState();

            // The view set (preview, print, edit, cancel document, delete) and the edit set (save,
            // save-preview, save-print) are never visible at the same time.
            btnPreview.Visible = isViewStatus;
            btnPrint.Visible = isViewStatus;
            sbtnEdit.Visible = isViewStatus;
            sbtnCancelDoc.Visible = isViewStatus;
            sbtnDelete.Visible = isViewStatus;
            sbtnSave.Visible = !isViewStatus;
            sbtnSavePreview.Visible = !isViewStatus;
            sbtnSavePrint.Visible = !isViewStatus;

            // In view mode nothing is pending, so the button closes rather than discards.
            if (isViewStatus)
            {
                sbtnCancel.Text = Localizer.GetString(StockTransferStringId.Code_Close);
            }
            else
            {
                sbtnCancel.Text = Localizer.GetString(StockTransferStringId.Code_Cancel);
            }

            // The same button cancels or un-cancels the document, and its label follows the
            // current state.
            this.lblCancelled.Visible = this.myStockTransfer.Cancelled;
            if (this.myStockTransfer.Cancelled)
            {
                sbtnCancelDoc.Text = Localizer.GetString(StockTransferStringId.Code_UncancelDocument);
            }
            else
            {
                sbtnCancelDoc.Text = Localizer.GetString(StockTransferStringId.Code_CancelDocument);
            }

            // Done last; SetWindowCaption also refreshes the doc-no format editor and the cost
            // columns.
            SetWindowCaption();
        }

        /// <summary>
        /// Registered as the access-right listener in the load handler. Both updates are queued
        /// rather than run inside the notification.
        /// </summary>
        private void InvokeAccessRightChanged()
        {
            BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
            BeginInvoke(new MethodInvoker(ControlShowTotalCost));
        }

        /// <summary>
        /// Does nothing while no document is loaded.
        /// </summary>
        private void ShowDocNoFormatLookupEdit()
        {
            if (this.myStockTransfer == null)
                return;

            // The "<<New>>" document number marks an unsaved document. The format picker only
            // makes sense before a number is assigned, and it also needs its own right. Editing
            // the number box is governed by a separate right.
            luEdtDocNoFormat.Visible = (string)this.myStockTransfer.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("STK_XFER_CHANGE_DOCNO_FORMAT");
            txtEdtStockTransferNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_XFER_EDIT_DOCNO");
        }

        /// <summary>
        /// Only acts outside the express edition, and only when POS stock is disabled or stock is
        /// enabled.
        /// </summary>
        private void ControlShowTotalCost()
        {
            if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has)
            {
                if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.POSStock.Enable ||
                    ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.Stock.Enable)
                {
                    bool showCost = myUserAuthentication.AccessRight.IsAccessible("STK_XFER_SHOW_TOTAL") &&
                                    myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
                    // When both rights are held, only the footer height is set, and the method
                    // returns before touching the columns. Their visibility therefore stays
                    // whatever it already was.
                    if (showCost)
                    {
                        myFooterHeight = 31;
                        return;
                    }
                    // Without the rights the cost columns are hidden and removed from the column
                    // chooser, and the footer collapses.
                    colUnitCost.Visible = showCost;
                    colUnitCost.OptionsColumn.ShowInCustomizationForm = showCost;
                    colSubTotal.Visible = showCost;
                    colSubTotal.OptionsColumn.ShowInCustomizationForm = showCost;
                    myFooterHeight = 0;
                }
            }
        }


        /// <summary>
        /// The caption is built as mode prefix + number part, then " - company - product (Ver: x)".
        /// </summary>
        private void SetWindowCaption()
        {
            if (this.myStockTransfer == null)
                return;

            // Refreshing these here keeps them current whenever the caption is rebuilt, because
            // SetControlState ends with this call.
            ShowDocNoFormatLookupEdit();
            ControlShowTotalCost();

            string ret;
            // For an unsaved document, shows the next number the "ST" series would produce. That
            // number comes from the format chosen in luEdtDocNoFormat and the document date.
            if ((string)this.myStockTransfer.DocNo == "<<New>>")
            {
                CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                ret = Localizer.GetString(StockTransferStringId.Code_NextPossibleNo, document.GetDocumentNo("ST", luEdtDocNoFormat.Text, (DateTime)this.myStockTransfer.DocDate));
            }
            else
                ret = Localizer.GetString(StockTransferStringId.Code_StockTransferDocNo, this.myStockTransfer.DocNo);

            // Anything other than View or Edit gets the "new" prefix.
            if (myStockTransfer.Action == StockTransferAction.View)
                ret = Localizer.GetString(StockTransferStringId.Code_ViewStockTransfer) + ret;

            else if (myStockTransfer.Action == StockTransferAction.Edit)
                ret = Localizer.GetString(StockTransferStringId.Code_EditStockTransfer) + ret;

            else
                ret = Localizer.GetString(StockTransferStringId.Code_NewStockTransfer) + ret;

            ret = string.Format("{0} - {1} - {2} (Ver: {3})", ret, myStockTransfer.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
                OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

            // The text goes through FormHelper.SetUniqueWindowCaption before it is assigned.
            this.Text = FormHelper.SetUniqueWindowCaption(ret, this);
        }

        /// <summary>
        /// The controller argument is not used. SetModuleFeature reads the current controller
        /// itself, and the call is queued onto the form's message loop.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// For the batch, project and department columns, a disabled module stores the column's
        /// current VisibleIndex and hides it with -1. An enabled module restores the stored index.
        /// ShowInCustomizationForm follows the same flag, so users cannot re-add a disabled column.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;

            if (!controller.BatchNo.Enable)
            {
                this.myColBatchNoVisibleIndex = this.colBatchNo.VisibleIndex;
                this.colBatchNo.VisibleIndex = -1;
            }
            else
                this.colBatchNo.VisibleIndex = this.myColBatchNoVisibleIndex;
            this.colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;

            if (!controller.Project.Enable)
            {
                this.myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
                this.colProjNo.VisibleIndex = -1;
            }
            else
                this.colProjNo.VisibleIndex = this.myColProjNoVisibleIndex;
            this.colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

            if (!controller.Department.Enable)
            {
                this.myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;
                this.colDeptNo.VisibleIndex = -1;
            }
            else
                this.colDeptNo.VisibleIndex = this.myColDeptNoVisibleIndex;
            this.colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

            // In the load handler this call comes before CustomizeGridLayout is constructed there,
            // so it only saves once myGridLayout has been assigned.
            if (this.myGridLayout != null)
                this.myGridLayout.SaveDefaultLayout();
        }
        #endregion

        #region 事件代码
        /// <summary>
        /// The order matters. Column indices are captured before SetModuleFeature may hide the
        /// columns, and listeners are added only after the editors are wired. SetControlState comes
        /// after InitFormControls.
        /// </summary>
        private void FormStockTransferEntry_Load( object sender, EventArgs e )
        {
            LoadLocalSetting();
            // These designer indices are what SetModuleFeature restores when a module is enabled
            // later.
            this.myColBatchNoVisibleIndex = this.colBatchNo.VisibleIndex;
            this.myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
            this.myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;
            SetModuleFeature();
            this.myGridLayout = new CustomizeGridLayout(this.myDBSetting, this.Name, this.gridViewStockDetail);

            ReconnectGridColumnEdit();
            // Both listeners are registered with the form as owner, and each callback queues its
            // work with BeginInvoke.
            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);
            this.scanBarcodeControl1.Initialize(myDBSetting);

            InitFormControls();
            SetControlState();
            // Simulates a click so the instant-info panel's handler runs once at startup.
            this.sbtnShowInstantInfo.PerformClick();	// 即时资料栏显示

            myProfiler.Stop(Localizer.GetString(StockTransferStringId.Code_CreateEditWindow));
        }

        /// <summary>
        /// 重新指定Grid的编辑器
        /// </summary>
        private void ReconnectGridColumnEdit()
        {
            // A null ColumnEdit makes the grid fall back to its default text editor for item
            // codes.
            if (this.myUseLookupEditToInputItemCode)
                this.colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
            else
                this.colItemCode.ColumnEdit = null;

            this.colFurtherDescription.ColumnEdit = this.repItemBtnEdt_FurtherDescription;
            this.colProjNo.ColumnEdit = this.repItemLkEdt_ProjNo;
            this.colPrintOut.ColumnEdit = this.repItemCkEdt_General;
            this.colBatchNo.ColumnEdit = this.repItemLkEdt_ItemBatch;
            this.colDeptNo.ColumnEdit = this.repItemLkEdt_Dept;
            this.colUOM.ColumnEdit = this.repItemLkEdt_ItemUOM;
        }

        /// <summary>
        /// 准备好各个LookupEdit
        /// </summary>
        private void SetupLookupEdit()
        {
            // Builders are obtained per database setting. The item code lookup is built only when
            // that input mode is on, and only if it has no columns yet; column count serves as the
            // "already built" marker.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemUOM, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemBatch, myDBSetting);
            if (this.myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count == 0)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.leFromLoc.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.leToLoc.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_Dept, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockTransferDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, myDBSetting);
        }

        private void UnlinkLookupEditEventHandlers()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemUOM);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemBatch);
            // Mirrors SetupLookupEdit. The item code editor is only unlinked if it was built, and
            // the form-level editors are checked for null first.
            if (this.repItemLkEdt_ItemCode.Columns.Count > 0)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemCode);
            if (this.leFromLoc != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.leFromLoc.Properties);
            if (this.leToLoc != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.leToLoc.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_Dept);
            if (this.luEdtDocNoFormat != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockTransferDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
        }

        /// <summary>
        /// An AppException from any refresh is shown as an error message and the remaining
        /// refreshes are skipped. Other exceptions propagate.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(this.repItemLkEdt_ItemUOM);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.Refresh(this.repItemLkEdt_ItemBatch);
                if (this.myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count > 0)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(this.repItemLkEdt_ItemCode);

                // Both location editors are refreshed in a single builder call.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(this.leFromLoc.Properties, this.leToLoc.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(this.repItemLkEdt_ProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repItemLkEdt_Dept);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockTransferDocNoFormatLookupEditBuilder.Refresh(this.luEdtDocNoFormat.Properties);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Field names are registered with their format category (currency, cost, quantity), and
        /// then InitControls applies the registrations to the form's controls.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting);
            util.AddField("Total", "Currency");
            util.AddField("UnitCost", "Cost");

            util.AddField("Qty", "Quantity");
            util.AddField("UnitCost", "Cost");
            util.AddField("SubTotal", "Currency");

            util.InitControls(this);

            #region 调整toolTip2013-5-14

            this.sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Code_AddDetailRecord);
            this.sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Code_InsertDetailRecord);
            this.sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Code_DeleteDetailRecord);
            this.sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Code_MoveUp);
            this.sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Code_MoveDown);
            this.sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Code_Undo);
            this.sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.Code_SelectAll);
            this.sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.Code_RangeSet);
            this.sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.Code_ItemSearch);

            this.sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.Code_ShowHideInfo);
            this.sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Code_Save);
            this.sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.Code_PreviewAfterSave);
            this.sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.Code_PrintAfterSave);

            this.sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Code_Cancel);
            #endregion

            // SetupRemark runs after the tooltips are assigned.
            SetupRemark();
        }

        /// <summary>
        /// Each subscription here has a matching removal in UnlinkDelegate. Removal works with
        /// fresh delegate instances because delegates with the same target and method compare
        /// equal.
        /// </summary>
        private void InitDelegate()
        {
            this.myStockTransfer.ConfirmChangingItemCodeEvent += new ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
            this.myStockTransfer.LocationChangedEvent += new ConfirmChangingLocationEventHandler(MasterLocationChanged);
            this.myStockTransfer.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            this.myStockTransfer.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myStockTransfer_ShowSerialNumberEntryFormEvent);
            this.myStockTransfer.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
        }

        /// <summary>
        /// Selects the named format only when the lookup's data source contains it and it differs
        /// from the current text. A missing data source or an unknown name leaves the editor
        /// unchanged.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName)
        {
            DataTable dataTable = (DataTable)this.luEdtDocNoFormat.Properties.DataSource;
            if (dataTable == null)
                return;

            // With a primary key the name is found through Rows.Find. Otherwise the Name column is
            // filtered, with the value passed through ToSingleQuoteString before it is placed
            // inside the quotes.
            if (dataTable.PrimaryKey.Length > 0)
            {
                if (dataTable.Rows.Find(docNoFormatName) != null &&
                    this.luEdtDocNoFormat.Text != docNoFormatName)
                    this.luEdtDocNoFormat.EditValue = docNoFormatName;
            }
            else
            {
                if (dataTable.Select("Name = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length > 0 &&
                    this.luEdtDocNoFormat.Text != docNoFormatName)
                    this.luEdtDocNoFormat.EditValue = docNoFormatName;
            }
        }

        /// <summary>
        /// The entry form is opened through BeginInvoke, so it appears after the raising document
        /// code has returned.
        /// </summary>
        private void myStockTransfer_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKey);
        }

        /// <summary>
        /// Finds the detail row by DtlKey and returns if it is gone. Only items with serial numbers
        /// go further.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            DataRow[] rows = myStockTransfer.DataTableDetail.Select("DtlKey = " + dtlKey.ToString());
            if (rows.Length == 0)
                return;

            DataRow row = rows[0];
            if (row != null && InvoicingHelper.HasSerialNo(this.myDBSetting, row["ItemCode"].ToString()))
            {
                // The same args object is passed first to the form's script and then to the
                // document's script. Either can set Handled to suppress the entry form, and before
                // the start date it is never shown.
                BeforePromptSerialNumberEntryEventArgs args = new BeforePromptSerialNumberEntryEventArgs(this, this.myStockTransfer, dtlKey);
                myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { args.GetType() }, new object[] { args });
                this.myStockTransfer.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { args.GetType() }, new object[] { args });

                if (!args.Handled && !myIsBeforeStartDate)
                    ShowSerialNumberEntryForm(row);
            }
        }

        private void UnlinkDelegate()
        {
            this.myStockTransfer.ConfirmChangingItemCodeEvent -= new ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
            this.myStockTransfer.LocationChangedEvent -= new ConfirmChangingLocationEventHandler(MasterLocationChanged);
            this.myStockTransfer.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            this.myStockTransfer.ShowSerialNumberEntryFormEvent -= new ShowSerialNumberEntryFormEventHandler(myStockTransfer_ShowSerialNumberEntryFormEvent);
            this.myStockTransfer.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
        }

        /// <summary>
        /// 询问是否允许修改产品编号
        /// </summary>
        /// <returns></returns>
        private bool ItemCodeChanged(long dtlKey, string itemCode)
        {
            if (myStockTransfer.DataTableSerialNo.Select("DtlKey =" + dtlKey.ToString()).Length > 0)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockTransferStringId.ConfirmMessage_ItemCodeChanged)))
                    return false;
            }
            return true;
        }

        private void ToggleSerialNumberButtonVisibility(string itemCode)
        {
            // Shown only for serialised items, and never before the start date.
            this.sbtnSerialNo.Visible = InvoicingHelper.HasSerialNo(this.myDBSetting, itemCode) && !myIsBeforeStartDate;
        }

        /// <summary>
        /// 询问是否允许修改产品货仓
        /// </summary>
        /// <returns></returns>
        private bool MasterLocationChanged(long dtlKey, string location)
        {
            if (myStockTransfer.DataTableSerialNo.Rows.Count > 0)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockTransferStringId.ConfirmMessage_LocationChanged)))
                    return false;
            }
            return true;
        }
        #endregion

        private void FocusFirstControl()
        {
            this.mruEdtDescription.Focus();
        }

        /// <summary>
        /// If the pending grid edit cannot be committed, nothing is added. Switching to the main
        /// tab makes the new row visible, and it is then selected by its Seq.
        /// </summary>
        private void AddNewDetail()
        {
            if (!EndGridEdit())
                return;
            if (tabControl1.SelectedTabPage != this.tabPageMain)
                tabControl1.SelectedTabPage = this.tabPageMain;

            StockTransferDetail detail = myStockTransfer.AddDetail();
            GridViewUtils.SelectRowBySeq(gridViewStockDetail, detail.Seq);
        }

        private void btnAdd_Click( object sender, EventArgs e )
        {
            // Runs through ExecuteWithPauseUndo rather than calling AddNewDetail directly.
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        private void InsertDetailBefore()
        {
            if (!EndGridEdit())
                return;
            // A negative handle means no data row is focused, so nothing is inserted.
            int handle = gridViewStockDetail.FocusedRowHandle;
            if (handle >= 0)
            {
                myStockTransfer.InsertDetailBefore(handle);
                // After the insert, the row at the same handle is focused and made the only
                // selection, and the first visible column takes focus for typing.
                gridViewStockDetail.FocusedRowHandle = handle;
                gridViewStockDetail.ClearSelection();
                gridViewStockDetail.SelectRow(handle);
                if (gridViewStockDetail.VisibleColumns.Count > 0)
                    gridViewStockDetail.FocusedColumn = gridViewStockDetail.VisibleColumns[0];
            }
        }

        private void simpleButton1_Click( object sender, EventArgs e )
        {
            // This button's click inserts before the focused row, also through
            // ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
        }
    }
}
