/*
 * Drives the stock adjustment entry window's setup and its mode-dependent control state. The load
 * handler records the default positions of the optional grid columns and applies module-based
 * column visibility. It then re-attaches grid cell editors and registers listeners for module and
 * access-right changes; those listeners re-run the visibility routines on the UI thread through
 * BeginInvoke. SetControlState switches buttons between view and edit modes and finishes with
 * SetWindowCaption, which also re-applies the document-number format picker and the cost display.
 * InitDelegate and UnlinkDelegate hook the adjustment document's events to confirmation prompts
 * and to serial-number entry, and the detail-line routines end grid editing before they change
 * rows.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Controls;
using System.Data;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Controls;
using CYDETOR.Utils;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.TelroNex.WinForms;


namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    public partial class FormStockAdjustmentEntry : XtraForm
    {
        #region Delegates for "StockAdjustment" Objects

        // Set Object-Related Controls' State
        private void SetControlState()
        {
            // View is the only read-only mode; Edit, New or any other Action value leaves the
            // controls editable.
            bool isView = (myStockAdjustment.Action == StockAdjustmentAction.View);
            CYDETOR.Controls.Utils.SetReadOnly(base.Controls, isView);

            // The navigator and the view-mode buttons (preview, print, edit, cancel document,
            // delete) show only when viewing, while the three save buttons show only otherwise, so
            // the two groups are never visible together.
            navigator.Visible = isView;
            // Save-and-preview and save-and-print are enabled by access rights alone, whatever the
            // mode; their visibility is set separately below.
            sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DOC_REPORT_PRINT");
            sbtnAddDTL.Enabled = !isView;
            sbtnItemSearch.Enabled = !isView;
            // Range set also needs at least one selected detail row, e.g. with 0 selected rows it
            // stays disabled even while editing.
            sbtnRangeSet.Enabled = !isView && gridViewStockDetail.SelectedRowsCount > 0;

            SetDetailButtonState();

            btnPreview.Visible = isView;
            btnPrint.Visible = isView;
            sbtnEdit.Visible = isView;
            sbtnCancelDoc.Visible = isView;
            sbtnDelete.Visible = isView;

            sbtnSave.Visible = !isView;
            sbtnSavePreview.Visible = !isView;
            sbtnSavePrint.Visible = !isView;

            // The same button reads Close when viewing and Cancel when editing or creating.
            if (isView)
            {
                sbtnCancel.Text = Localizer.GetString(StockAdjustmentStringId.Code_Close);
            }
            else
            {
                sbtnCancel.Text = Localizer.GetString(StockAdjustmentStringId.Code_Cancel);
            }

            // The cancelled label and the cancel-document button both follow Cancelled, so for a
            // cancelled document the button offers to uncancel it instead.
            lblCancelled.Visible = myStockAdjustment.Cancelled;
            if (myStockAdjustment.Cancelled)
            {
                sbtnCancelDoc.Text = Localizer.GetString(StockAdjustmentStringId.Code_UncancelDocument);
            }
            else
            {
                sbtnCancelDoc.Text = Localizer.GetString(StockAdjustmentStringId.Code_CancelDocument);
            }

            // The caption refresh comes last and also re-applies the doc-no format picker and the
            // cost column settings.
            SetWindowCaption();
        }

        /// <summary>
        /// Access-right listener callback; the work is posted with BeginInvoke so the controls are
        /// changed on the form's UI thread after the current message, and the two calls run in the
        /// order they were posted.
        /// </summary>
        void InvokeAccessRightChanged()
        {
            BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
            BeginInvoke(new MethodInvoker(ControlShowTotalCost));
        }

        private void ShowDocNoFormatLookupEdit()
        {
            // Does nothing until a document is attached, since a listener or caption refresh can
            // call this early.
            if (myStockAdjustment == null)
                return;
            try
            {
                // The format picker shows only while DocNo is still the "<<New>>" marker and the
                // user may change the format, so a numbered document never shows it.
                luEdtDocNoFormat.Visible = (string)myStockAdjustment.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_CHANGE_DOCNO_FORMAT");
                txtEdtStockAdjustmentNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_EDIT_DOCNO");
                // The location filter option is re-read on each call and kept in
                // myFilterByLocation, which the load handler also applies to colLocation.
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                // With filtering by the current user's location on, the location column cannot be
                // edited in the grid.
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            }
            catch (AppException appEx)
            {
                // An AppException is shown as a message instead of propagating, so the caption
                // refresh and listener callers carry on.
                AppMessage.ShowErrorMessage(appEx.Message);
            }
        }
        private void ControlShowTotalCost()
        {
            // Nothing here changes in the Express edition, and also nothing changes when POS stock
            // is enabled without full stock, e.g. POSStock on and Stock off skips the block.
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable ||
                    LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Stock.Enable)
                {
                    // Both rights are required: one to show totals and one to view costs.
                    bool enable = myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_SHOW_TOTAL") &&
                        myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");

                    if (enable)
                    {
                        // With both rights only the footer height is set to 31; the Visible
                        // settings of the cost columns are left as they are.
                        myFooterHeight = 31;
                    }
                    else
                    {
                        // Lacking either right, unit cost and subtotal are hidden, removed from
                        // the column customization list, and the footer gets height 0.
                        colUnitCost.Visible = enable;
                        colUnitCost.OptionsColumn.ShowInCustomizationForm = enable;
                        colSubTotal.Visible = enable;
                        colSubTotal.OptionsColumn.ShowInCustomizationForm = enable;
                        myFooterHeight = 0;
                    }
                }
            }
        }

        private void SetWindowCaption()
        {
            if (myStockAdjustment == null)
                return;

            // Every caption refresh re-applies the format picker and cost display, so a mode
            // change picks up current rights and options.
            ShowDocNoFormatLookupEdit();
            ControlShowTotalCost();

            string windowCaption;
            // For an unnumbered document the caption shows the number that GetDocumentNo gives for
            // type "SA", the currently chosen format text and the document date.
            if ((string)myStockAdjustment.DocNo == "<<New>>")
            {
                CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                string docNo = doc.GetDocumentNo("SA", luEdtDocNoFormat.Text, (DateTime)myStockAdjustment.DocDate);
                windowCaption = Localizer.GetString(StockAdjustmentStringId.Code_NextPossibleNo, docNo);
            }
            else
                windowCaption = Localizer.GetString(StockAdjustmentStringId.Code_StockAdjustmentDocNo, myStockAdjustment.DocNo);

            // The mode prefix goes in front: View, Edit, or New for any other action.
            if (myStockAdjustment.Action == StockAdjustmentAction.View)
                windowCaption = Localizer.GetString(StockAdjustmentStringId.Code_ViewStockAdjustment) + windowCaption;
            else if (myStockAdjustment.Action == StockAdjustmentAction.Edit)
                windowCaption = Localizer.GetString(StockAdjustmentStringId.Code_EditStockAdjustment) + windowCaption;
            else
                windowCaption = Localizer.GetString(StockAdjustmentStringId.Code_NewStockAdjustment) + windowCaption;

            // The final caption reads "<mode and number> - <company name with remark> - <product
            // name> (Ver: <version>)".
            windowCaption = string.Format("{0} - {1} - {2} (Ver: {3})", windowCaption,
                myStockAdjustment.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
                OEM.GetCurrentOEM().ProductName,
                CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            // The helper receives this form together with the text, and its result becomes the
            // window caption.
            this.Text = FormHelper.SetUniqueWindowCaption(windowCaption, this);
        }

        #endregion

        /// <summary>
        /// Module-controller listener; the controller argument is not used, and SetModuleFeature
        /// re-reads the current settings after being posted to the UI thread.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }


        private void SetModuleFeature()
        {
            TelroNex.Controller.ModuleController moduleController = TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // Each optional column follows one pattern: module off stores the current VisibleIndex
            // and hides the column with -1, module on restores the stored index. E.g. location at
            // index 3 with the module off gives myColLocationVisibleIndex = 3 and VisibleIndex =
            // -1; turning the module on sets it back to 3.
            if (!moduleController.MultiLocationStock.Enable)
            {
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                colLocation.VisibleIndex = -1; //Just to tell layout control we dont want to that column
            }
            else
            {
                colLocation.VisibleIndex = myColLocationVisibleIndex; // Just to let layout control know we want it back
            }

            // While the module is off the column is also left out of the customization form, so
            // the user cannot add it back by hand.
            colLocation.OptionsColumn.ShowInCustomizationForm = moduleController.MultiLocationStock.Enable;

            if (!moduleController.BatchNo.Enable)
            {
                myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
                colBatchNo.VisibleIndex = -1; //Just to tell layout control we dont want to that column
            }
            else
            {
                colBatchNo.VisibleIndex = myColBatchNoVisibleIndex; // Just to let layout control know we want it back
            }

            colBatchNo.OptionsColumn.ShowInCustomizationForm = moduleController.BatchNo.Enable;

            if (!moduleController.Project.Enable)
            {
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                colProjNo.VisibleIndex = -1; //Just to tell layout control we dont want to that column
            }
            else
            {
                colProjNo.VisibleIndex = myColProjNoVisibleIndex; // Just to let layout control know we want it back
            }

            colProjNo.OptionsColumn.ShowInCustomizationForm = moduleController.Project.Enable;

            if (!moduleController.Department.Enable)
            {
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                colDeptNo.VisibleIndex = -1; //Just to tell layout control we dont want to that column
            }
            else
            {
                colDeptNo.VisibleIndex = myColDeptNoVisibleIndex; // Just to let layout control know we want it back
            }

            colDeptNo.OptionsColumn.ShowInCustomizationForm = moduleController.Department.Enable;
            // myGridLayout is still null during the first call from the load handler, so only
            // later calls store the adjusted layout as the default.
            if (myGridLayout != null)
            {
                myGridLayout.SaveDefaultLayout();
            }
        }

        #region Events

        // Events
        private void FormStockAdjustmentEntry_Load(object sender, EventArgs e)
        {
            // Local settings are loaded before anything reads the column positions or the lookup
            // options below.
            LoadLocalSetting();
            // The starting positions are captured before SetModuleFeature hides anything, so
            // enabling a module later can restore a column that began hidden.
            myColLocationVisibleIndex = colLocation.VisibleIndex;
            myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
            myColProjNoVisibleIndex = colProjNo.VisibleIndex;
            myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
            // Runs before the grid layout object exists, so this first pass saves no default
            // layout.
            SetModuleFeature();
            myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gridViewStockDetail);

            // Runs right after the layout object is created, so the cell editors are re-attached
            // after any layout it applies.
            ReconnectGridColumnEdit();
            // Applies the location read-only flag as it stands now; ShowDocNoFormatLookupEdit
            // refreshes it later from the system option.
            colLocation.OptionsColumn.ReadOnly = myFilterByLocation;

            // Both listeners are registered with this form as owner, so module or access-right
            // changes reach the form while it is open.
            TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
            myUserAuthentication.AccessRight.AddListener(InvokeAccessRightChanged, this);

            scanBarcodeControl1.Initialize(myDBSetting);
            InitFormControls();
            SetControlState();
            // Simulates a click so that the instant-info button's own handler runs once at
            // start-up.
            sbtnShowInstantInfo.PerformClick();

            // Stops the timing that covers the creation of this window.
            myProfiler.Stop(Localizer.GetString(StockAdjustmentStringId.ShowMessage_CreateEditWindow));
        }

        private void ReconnectGridColumnEdit()
        {
            //
            // Restore Grid Columns' ColumnEdit being overwritten by GridLayout.Load
            //
            if (myUseLookupEditToInputItemCode)
            {
                // When item codes are typed without a lookup, a null ColumnEdit leaves the column
                // with the grid's default editor.
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                colItemCode.ColumnEdit = null;
            }
            colLocation.ColumnEdit = repItemLkEdt_Location;
            colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colPrintOut.ColumnEdit = repItemCkEdt_General;
            colBatchNo.ColumnEdit = repItemLkEdt_ItemBatch;
            colDeptNo.ColumnEdit = repItemLkEdt_Dept;
            colUOM.ColumnEdit = repItemLkEdt_ItemUOM;
        }

        private void SetupLookupEdit()
        {
            try
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder).BuildLookupEdit(repItemLkEdt_ItemUOM, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder).BuildLookupEdit(repItemLkEdt_ItemBatch, myDBSetting);
                // The item-code lookup is built only when it is in use and still has no columns,
                // so a second call does not build it again.
                if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                }
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder).BuildLookupEdit(repItemLkEdt_Location, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).BuildLookupEdit(repItemLkEdt_ProjNo, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).BuildLookupEdit(repItemLkEdt_Dept, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockAdjustmentDocNoFormatLookupEditBuilder).BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
            }
            catch (DataAccessException ex)
            {
                // A data access failure is reported, and the builders after the failing one are
                // skipped for this call.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void UnlinkLookupEditEventHandlers()
        {
            ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder).UnlinkEventHandlers(repItemLkEdt_ItemUOM);
            ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder).UnlinkEventHandlers(repItemLkEdt_ItemBatch);

            // The item-code lookup is unlinked only if it was built, which is known from it having
            // columns.
            if (repItemLkEdt_ItemCode.Columns.Count > 0)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemCode);
            }
            ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder).UnlinkEventHandlers(repItemLkEdt_Location);
            ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).UnlinkEventHandlers(repItemLkEdt_ProjNo);
            ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).UnlinkEventHandlers(repItemLkEdt_Dept);
            // Of all the editors, only the format picker is checked for null before its handlers
            // are unlinked.
            if (luEdtDocNoFormat != null)
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockAdjustmentDocNoFormatLookupEditBuilder).UnlinkEventHandlers(luEdtDocNoFormat.Properties);
            }
        }

        private void RefreshLookupEdit()
        {
            try
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder).Refresh(repItemLkEdt_ItemUOM);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder).Refresh(repItemLkEdt_ItemBatch);
                // The item-code lookup is refreshed only when it is in use and has already been
                // built.
                if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count > 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
                }
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder).Refresh(repItemLkEdt_Location);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).Refresh(repItemLkEdt_ProjNo);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).Refresh(repItemLkEdt_Dept);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockAdjustmentDocNoFormatLookupEditBuilder).Refresh(luEdtDocNoFormat.Properties);
            }
            catch (DataAccessException ex)
            {
                // As in SetupLookupEdit, a failing refresh is reported and the remaining refreshes
                // in this call are skipped.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void InitFormControls()
        {
            FormControlUtil utils = new FormControlUtil(myDBSetting);
            // Each AddField pairs a field name with a category name, and InitControls then applies
            // the registered pairs to this form's controls.
            utils.AddField("Total", "Currency");
            utils.AddField("UnitCost", "Cost");
            utils.AddField("Qty", "Quantity");
            utils.AddField("UnitCost", "Cost");
            utils.AddField("SubTotal", "Currency");
            utils.InitControls(this);

            // Tooltips are taken from the localizer, so they follow the current language.
            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.ToolTips_AddNewDetailLine);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.ToolTips_InsertDetailLineBefore);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.ToolTips_DeleteDetailLine);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.ToolTips_MoveUp);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.ToolTips_MoveDown);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.ToolTips_Undo);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.ToolTips_SelectAll);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.ToolTips_RangeSet);
            sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.ToolTips_ItemSearch);
            sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.ToolTips_ShowInstantInfoPanel);
            sbtnSave.ToolTip = Localizer.GetString(BaseStringId.ToolTips_SaveAndClose);
            sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.ToolTips_SaveAndPreview);
            sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.ToolTips_SaveAndPrint);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.ToolTips_Close);
            // The remark setup runs after the field formatting and tooltips.
            SetupRemark();
        }

        private void InitDelegate()
        {
            // These five subscriptions are removed one for one in UnlinkDelegate, so adding one
            // here needs a matching removal there or the handler stays attached to the document.
            myStockAdjustment.ConfirmChangingItemCodeEvent += ItemCodeChanged;
            myStockAdjustment.ValueChangedEvent += ValueChanged;
            myStockAdjustment.ConfirmSerialNumberQuantityNotMatchEvent += SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
            myStockAdjustment.ShowSerialNumberEntryFormEvent += myStockAdjustment_ShowSerialNumberEntryFormEvent;
            myStockAdjustment.SetDocNoFormatEvent += SetDocNoFormatName;
        }

        private void SetDocNoFormatName(string docNoFormatName)
        {
            // With no data source yet, the requested format cannot be looked up and is ignored.
            DataTable dt = (DataTable)luEdtDocNoFormat.Properties.DataSource;
            if (dt == null)
                return;

            // DataTable.Rows.Find needs a primary key, so tables without one are searched by the
            // Name column with a quoted filter instead.
            if (dt.PrimaryKey.Length > 0)
            {
                // The format is set only if it exists and differs from the current text, so
                // setting the same name again does not raise a change.
                if (dt.Rows.Find(docNoFormatName) != null && luEdtDocNoFormat.Text != docNoFormatName)
                {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
            else
            {
                if (dt.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length > 0)
                {
                    if (luEdtDocNoFormat.Text != docNoFormatName)
                    {
                        luEdtDocNoFormat.EditValue = docNoFormatName;
                    }
                }
            }

        }

        private void myStockAdjustment_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            // Posted with BeginInvoke so the serial-number form opens on the UI thread after the
            // code that raised the event has returned.
            BeginInvoke(new CYDETOR.TelroNex.Invoicing.ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKey);
        }

        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            // The detail row is found by DtlKey; when no row matches, e.g. the line was removed,
            // nothing is shown.
            DataRow[] rows = myStockAdjustment.DataTableDetail.Select("DtlKey = " + dtlKey.ToString());
            if (rows.Length == 0)
                return;

            DataRow dr = rows[0];
            // Only items that use serial numbers get the prompt.
            if (dr != null && CYDETOR.TelroNex.Invoicing.InvoicingHelper.HasSerialNo(myDBSetting, dr["ItemCode"].ToString()))
            {
                BeforePromptSerialNumberEntryEventArgs eventArgs = null;
                eventArgs = new BeforePromptSerialNumberEntryEventArgs(this, myStockAdjustment, dr);
                // The hook runs first on the form's script object and then on the document's;
                // either can set Handled to stop the built-in entry form.
                myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                myStockAdjustment.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

                // The prompt is also skipped when myIsBeforeStartDate is set.
                if (!eventArgs.Handled && !myIsBeforeStartDate)
                    ShowSerialNumberEntryForm(dr);
            }
        }

        private void UnlinkDelegate()
        {
            myStockAdjustment.ConfirmChangingItemCodeEvent -= ItemCodeChanged;
            myStockAdjustment.ValueChangedEvent -= ValueChanged;
            myStockAdjustment.ConfirmSerialNumberQuantityNotMatchEvent -= SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
            myStockAdjustment.ShowSerialNumberEntryFormEvent -= myStockAdjustment_ShowSerialNumberEntryFormEvent;
            myStockAdjustment.SetDocNoFormatEvent -= SetDocNoFormatName;
        }

        /// <summary>
        /// Returns whether the item-code change may go ahead: with serial numbers already entered
        /// for the line the user must confirm, otherwise it returns true without asking.
        /// </summary>
        private bool ItemCodeChanged(long dtlKey, string itemCode)
        {
            if (myStockAdjustment.DataTableSerialNo.Select("DtlKey =" + dtlKey.ToString()).Length > 0)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_ItemCodeChanged)))
                    return false;
            }
            return true;
        }

        private void ToggleSerialNumberButtonVisibility(string itemCode)
        {
            // The serial-number button shows only for items that use serial numbers, and never
            // when myIsBeforeStartDate is set.
            sbtnSerialNo.Visible = CYDETOR.TelroNex.Invoicing.InvoicingHelper.HasSerialNo(myDBSetting, itemCode) && !myIsBeforeStartDate;
        }

        /// <summary>
        /// Same rule as ItemCodeChanged for other value changes: a line that already has serial
        /// numbers needs the user's confirmation.
        /// </summary>
        private bool ValueChanged(long dtlKey, string itemCode)
        {
            if (myStockAdjustment.DataTableSerialNo.Select("DtlKey =" + dtlKey.ToString()).Length > 0)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_ValueChanged)))
                    return false;
            }
            return true;

        }

        #endregion

        #region Routines

        private void FocusFirstControl()
        {
            mruEdtDescription.Focus();
        }

        private void AddNewDetail()
        {
            // A pending cell edit must end without error first; if it cannot, no line is added.
            if (!EndGridEdit())
                return;

            // Switches to the main tab so the new line is visible in the detail grid.
            if (tabControl1.SelectedTabPage != tabPageMain)
                tabControl1.SelectedTabPage = tabPageMain;

            StockAdjustmentDetail detail = myStockAdjustment.AddDetail();
            // The new line is selected through its Seq value.
            GridViewUtils.SelectRowBySeq(gridViewStockDetail, detail.Seq);
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The add runs through ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        private void InsertDetailBefore()
        {
            if (!EndGridEdit())
                return;

            int rowHandle = gridViewStockDetail.FocusedRowHandle;
            // Only a real data row has a handle of 0 or more; a negative focused handle inserts
            // nothing.
            if (rowHandle >= 0)
            {
                myStockAdjustment.InsertDetailBefore(rowHandle);
                // After the insert the same handle is focused again, it becomes the only selected
                // row, and focus moves to the first visible column.
                gridViewStockDetail.FocusedRowHandle = rowHandle;
                gridViewStockDetail.ClearSelection();
                gridViewStockDetail.SelectRow(rowHandle);

                if (gridViewStockDetail.VisibleColumns.Count > 0)
                    gridViewStockDetail.FocusedColumn = gridViewStockDetail.VisibleColumns[0];
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The insert-before button also runs its routine through ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
        }

        
        #endregion
    }
}
