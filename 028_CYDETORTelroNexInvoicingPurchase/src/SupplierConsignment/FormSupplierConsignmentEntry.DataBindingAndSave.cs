/*
 * Backs the supplier consignment entry form: it binds the consignment's master table to the header
 * editors, builds, refreshes and unlinks the lookup editors, and switches controls between view
 * and edit mode. It also hides or shows grid columns by licensed module, adds or inserts detail
 * rows, and saves. Most methods read the shared myConsignment, whose Action decides read-only
 * mode, plus myDBSetting and myUserAuthentication. SetupLookupEdit has to run before
 * RefreshLookupEdit or UnlinkLookupEditEventHandlers, because those use what it built.
 * SetControlState ends by calling SetDetailButtonState and SetWindowCaption. Save runs script
 * hooks, then validation, then persistence, and can finish with a print or preview.
 */
#region Using Directives

using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.Localization;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
	public partial class FormSupplierConsignmentEntry : DevExpress.XtraEditors.XtraForm
	{
        #region Populate Purchase Data to UI Method

        /// <summary>
        /// Rebinds every header editor to a column of the consignment's master DataTable. The
        /// earlier bindings are cleared first because WinForms throws if a second Binding targets
        /// the same property of a control, so the clear has to stay ahead of the Add calls.
        /// </summary>
        private void BindingMasterData()
        {
            ControlsHelper.ClearDataBinding(this.Controls);
            this.lookUpEdit_Branch.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "BranchCode"));
            this.lookUpEditCreditorCode.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "CreditorCode"));
            this.textEditCreditorName.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "CreditorName"));
            this.textEditInvAddr1.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "InvAddr1"));
            this.textEditInvAddr2.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "InvAddr2"));
            this.textEditInvAddr3.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "InvAddr3"));
            this.textEditInvAddr4.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "InvAddr4"));

            this.txtEdtDocNo.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "DocNo"));
            this.txtEdtSupplierDONo.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "SupplierDONo"));
            this.dateEdtDate.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "DocDate"));
            this.lookUpEditAgent.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "PurchaseAgent"));
            this.lookUpEditShipVia.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "ShipVia"));
            this.textEditShipInfo.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "ShipInfo"));
            // The note is bound through Rtf rather than EditValue, so the Note column holds rich
            // text markup.
            this.memoEdtNote.DataBindings.Add(new Binding("Rtf", myConsignment.DataTableMaster, "Note"));

            this.mruEditDescription.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "Description"));
            this.mruEdit_Ref.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "Ref"));
            this.textEditRefDocNo.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "RefDocNo"));
            this.mruEdit_Remark1.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "Remark1"));
            this.mruEdit_Remark2.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "Remark2"));
            this.mruEdit_Remark3.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "Remark3"));
            this.mruEdit_Remark4.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "Remark4"));
            this.textEditAttention.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "Attention"));
            this.textEditPhone1.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "Phone1"));
            this.textEditFax1.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "Fax1"));
            this.externalLinkBox1.DataBindings.Add(new Binding("Links", myConsignment.DataTableMaster, "ExternalLink"));

            this.textEdtNetTotal.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "NetTotal"));
            // This editor's bindings are cleared again directly before the Add, so it ends up with
            // exactly one EditValue binding.
            this.lookUpEdit_PurchaseLocation.DataBindings.Clear();
            this.lookUpEdit_PurchaseLocation.DataBindings.Add(new Binding("EditValue", myConsignment.DataTableMaster, "PurchaseLocation"));
        }

        #endregion

        #region LookupEdit Helper

        /// <summary>
        /// Each builder comes from DefaultLookupEditBuilder.GetOrCreate(myDBSetting) and configures
        /// either a header editor's Properties or a grid repository item, giving it its data source
        /// and handlers.
        /// </summary>
        private void SetupLookupEdit()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(this.lookUpEditCreditorCode.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.BuildLookupEdit(this.lookUpEditAgent.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(this.lookUpEditShipVia.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_Location, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_Dept, myDBSetting);
            // The item-code lookup is built only when that input mode is on and the repository
            // item has no columns yet. A column count above zero marks it as already built, and
            // the unlink and refresh methods test that same marker.
            if (myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count == 0)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);
            }

            // Details
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemUOM, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemBatch, myDBSetting);

            // The branch address builder is created for each form and kept in a field, so
            // RefreshLookupEdit can later narrow the branches to the selected creditor.
            myBranchAddressLookupEdit = new BranchAddressLookupEditBuilder("");
            this.myBranchAddressLookupEdit.BuildLookupEdit(this.lookUpEdit_Branch.Properties, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplierConsignmentDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_PurchaseLocation.Properties, myDBSetting);
        }

        /// <summary>
        /// Detaches the handlers that SetupLookupEdit attached, going builder by builder over the
        /// same editors and repository items.
        /// </summary>
        private void UnlinkLookupEditEventHandlers()
        {
            if (this.lookUpEditCreditorCode != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditCreditorCode.Properties);
            }
            if (this.lookUpEditAgent != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditAgent.Properties);
            }

            if (this.lookUpEditShipVia != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditShipVia.Properties);
            }

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_Location);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_Dept);
            // The item lookup is unlinked whenever it has columns, whatever
            // myUseLookupEditToInputItemCode is now, because the column count shows whether it was
            // ever built.
            if (this.repItemLkEdt_ItemCode.Columns.Count > 0)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemCode);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemUOM);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemBatch);

            if (luEdtDocNoFormat != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplierConsignmentDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
            }

            if (lookUpEdit_PurchaseLocation != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_PurchaseLocation.Properties);
            }
        }

        /// <summary>
        /// Reloads the lookup data of the editors built in SetupLookupEdit. A DataAccessException
        /// is shown to the user instead of propagating, and any refreshes after the failing one are
        /// skipped for this call.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.Refresh(this.lookUpEditCreditorCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.Refresh(this.lookUpEditAgent.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.Refresh(this.lookUpEditShipVia.Properties);
                // A single location refresh covers both the grid's location repository item and
                // the header purchase location editor.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(this.repItemLkEdt_Location, this.lookUpEdit_PurchaseLocation.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(this.repItemLkEdt_ProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repItemLkEdt_Dept);
                if (myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count > 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(this.repItemLkEdt_ItemCode);
                }
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(this.repItemLkEdt_ItemUOM);
                // The branch list is filtered by the consignment's current creditor code. This is
                // skipped while either the builder or the consignment does not exist yet.
                if (myBranchAddressLookupEdit != null && myConsignment != null)
                {
                    myBranchAddressLookupEdit.FilterBranch(myConsignment.CreditorCode);
                }
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplierConsignmentDocNoFormatLookupEditBuilder.Refresh(this.luEdtDocNoFormat.Properties);
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        #endregion

        #region Locate out-of-screen control

        /// <summary>
        /// Row-level buttons are enabled only when the document is editable and the grid holds at
        /// least one row. For example, view mode with 5 rows disables them all, and edit mode with
        /// 0 rows disables them too.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool bReadOnly = myConsignment.Action == SupplierConsignmentAction.View;
            bool bHasRecord = this.gvDetail.RowCount > 0;
            this.sbtnDeleteDTL.Enabled = !bReadOnly && bHasRecord;
            this.sbtnUp.Enabled = !bReadOnly && bHasRecord;
            this.sbtnDown.Enabled = !bReadOnly && bHasRecord;
            this.sbtnInsertBefore.Enabled = !bReadOnly && bHasRecord;
            this.sbtnSelectAll.Enabled = !bReadOnly && bHasRecord;
        }
        
        /// <summary>
        /// Lays the buttons out from the panel's right edge leftward, in array order, leaving a
        /// 4-pixel gap. Hidden buttons are skipped and take no space. For example, with a panel
        /// width of 800, a 75-wide Cancel gets Left 721, and a following 90-wide visible button
        /// gets 721-90-4 = 627.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] oArray = new Control[] { this.sbtnCancel ,
                this.sbtnSavePrint, this.sbtnSavePreview, this.sbtnSave, this.sbtnDelete ,
                this.sbtnCancelDoc, this.sbtnEdit, this.btnPrint, this.btnPreview};

            int workingWidth = this.panelproceednext.Width;
            int gap = 4;
            foreach (Control item in oArray)
            {
                if (item.Visible)
                {
                    workingWidth -= item.Width;
                    workingWidth -= gap;
                    item.Left = workingWidth;
                }
            }
        }

        #endregion

        #region Window State

        /// <summary>
        /// Applies read-only mode to all controls first, then overrides specific controls. Changing
        /// the order would let SetReadOnly undo those overrides.
        /// </summary>
        private void SetControlState()
        {
            // Enable or Disable or Hide or Show
            bool bReadOnly = (myConsignment.Action == SupplierConsignmentAction.View);
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, bReadOnly);

            // The document number can be edited only outside view mode and only with the
            // INV_PURCHASE_CSGN_EDIT_DOCNO access right.
            this.txtEdtDocNo.Enabled = !bReadOnly && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_EDIT_DOCNO");
            this.navigator.Visible = bReadOnly;
            // These enabled states depend on access rights alone. Whether the buttons are visible
            // is decided further down by the mode.
            this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PREVIEW");
            this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PRINT");

            this.sbtnAddDTL.Enabled = !bReadOnly;
            this.sbtnItemSearch.Enabled = !bReadOnly;
            this.sbtnFindCreditor.Enabled = !bReadOnly;
            // Range set also needs at least one selected grid row, so it depends on the selection
            // at the moment this runs.
            this.sbtnRangeSet.Enabled = !bReadOnly && gvDetail.SelectedRowsCount > 0;

            // The view-mode buttons (preview, print, edit, cancel document, delete) and the save
            // buttons are shown in opposite modes, so only one group is visible at a time.
            this.btnPreview.Visible = bReadOnly;
            this.btnPrint.Visible = bReadOnly;
            this.sbtnEdit.Visible = bReadOnly;
            this.sbtnCancelDoc.Visible = bReadOnly;
            this.sbtnDelete.Visible = bReadOnly;
            this.sbtnSave.Visible = !bReadOnly;
            this.sbtnSavePreview.Visible = !bReadOnly;
            this.sbtnSavePrint.Visible = !bReadOnly;

            this.SetDetailButtonState();
            if (bReadOnly)
            {
                this.sbtnCancel.Text = Localizer.GetString(SupplierConsignmentStringId.Code_Close);
            }
            else
            {
                this.sbtnCancel.Text = Localizer.GetString(SupplierConsignmentStringId.Code_Cancel);
            }

            // Indicator
            lblCancelled.Visible = myConsignment.Cancelled;
            // The same button cancels or uncancels the document, and its caption follows the
            // current Cancelled flag.
            if (myConsignment.Cancelled)
            {
                this.sbtnCancelDoc.Text = Localizer.GetString(SupplierConsignmentStringId.Code_UncancelDocument);
            }
            else
            {
                this.sbtnCancelDoc.Text = Localizer.GetString(SupplierConsignmentStringId.Code_CancelDocument);
            }

            // Title
            SetWindowCaption();
        }

        /// <summary>
        /// Builds the caption from the mode, the document number, the company name, the product
        /// name and the major.minor version. Nothing happens while no consignment is loaded.
        /// </summary>
        private void SetWindowCaption()
        {
            if (myConsignment == null)
            {
                return;
            }
            string formCaption;

            // View and Edit get their own captions. Any other action falls through to the
            // new-document caption.
            if (myConsignment.Action == SupplierConsignmentAction.View)
            {
                formCaption = Localizer.GetString(SupplierConsignmentStringId.Code_ViewConsignment);
            }
            else if (myConsignment.Action == SupplierConsignmentAction.Edit)
            {
                formCaption = Localizer.GetString(SupplierConsignmentStringId.Code_EditConsignment);
            }
            else
            {
                formCaption = Localizer.GetString(SupplierConsignmentStringId.Code_NewConsignment);
            }

            // The "<<New>>" document number means no number has been assigned yet. The caption
            // then shows the next possible number, computed for document type "SG" from the format
            // chosen in luEdtDocNoFormat and the document date.
            if (myConsignment.DocNo == "<<New>>")
            {
                Document.Document document = Document.Document.CreateDocument(myDBSetting);
                formCaption = Localizer.GetString(SupplierConsignmentStringId.Code_NextPossibleNo, formCaption, document.GetDocumentNo(
                    "SG", this.luEdtDocNoFormat.Text, myConsignment.DocDate));
            }
            else
            {
                // A numbered document shows as "caption - [DocNo]".
                formCaption = string.Format("{0} - [{1}]", formCaption, myConsignment.DocNo);
            }

            formCaption = string.Format("{0} - {1} - {2} (Ver: {3})", formCaption,
                myGeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName,
                CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            // The composed caption goes through FormHelper.SetUniqueWindowCaption with this form
            // before it is assigned.
            this.Text = FormHelper.SetUniqueWindowCaption(formCaption, this);
            // The document-number format editor is updated each time the caption is rebuilt.
            ShowDocNoFormatLookupEdit();
        }

        #endregion // Window State

        #region License

        /// <summary>
        /// The controller argument is not used. BeginInvoke queues SetModuleFeature on the form's
        /// UI thread, so it runs later on that thread whichever thread raised the notification.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// For batch, project and department, a disabled module saves the column's current
        /// VisibleIndex, hides the column with -1 and removes it from the customization form, and
        /// an enabled module restores the saved index. For example, colProjNo at index 5 with
        /// projects disabled stores 5, and re-enabling projects puts it back at 5.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController moduleConstroller = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
            if (!moduleConstroller.BatchNo.Enable)
            {
                this.myColBatchNoVisibleIndex = this.colBatchNo.VisibleIndex;
                this.colBatchNo.VisibleIndex = -1;
                this.colBatchNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.colBatchNo.VisibleIndex = this.myColBatchNoVisibleIndex;
                this.colBatchNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            if (!moduleConstroller.Project.Enable)
            {
                this.myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
                this.colProjNo.VisibleIndex = -1;
                this.colProjNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.colProjNo.VisibleIndex = this.myColProjNoVisibleIndex;
                this.colProjNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            if (!moduleConstroller.Department.Enable)
            {
                this.myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;
                this.colDeptNo.VisibleIndex = -1;
                this.colDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.colDeptNo.VisibleIndex = this.myColDeptNoVisibleIndex;
                this.colDeptNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            // The purchase location label and editor are shown only when multi-location stock is
            // licensed.
            this.lblPurchaseLocation.Visible = moduleConstroller.MultiLocationStock.Enable;
            this.lookUpEdit_PurchaseLocation.Visible = moduleConstroller.MultiLocationStock.Enable;

            // After the columns change, the default grid layout is saved, provided a layout object
            // exists.
            if (myGridLayout != null)
	        {
		        myGridLayout.SaveDefaultLayout();
	        }
        }

        #endregion

        #region Perform Action

        /// <summary>
        /// Commits any pending grid edit, then switches to the detail tab. Both the form script and
        /// the document script then get the same BeforeAddDetail arguments, and either one can set
        /// Cancel to stop the add.
        /// </summary>
        private void AddNewDetail()
        {
            if (!EndGridEdit())
            {
                return;
            }
            if (tabControl1.SelectedTabPageIndex != 0)
            {
                tabControl1.SelectedTabPageIndex = 0; // 0 is the Detail tab
            }
            // Script - BeforeAddDetail - CurrentForm
            FormBeforeAddDetailEventArgs fae = new FormBeforeAddDetailEventArgs(this, myConsignment);
            myScriptObject.RunMethod("BeforeAddDetail", new Type[]{fae.GetType()}, new object[]{fae});

            // Script - BeforeAddDetail - Document
            myConsignment.ScriptObject.RunMethod("BeforeAddDetail", new Type[]{fae.GetType()}, new object[]{fae});

            if (!fae.Cancel)
            {
                SupplierConsignmentDetail newDetail = myConsignment.AddDetail();
                // The new row is located by its Seq, not by its position, and then selected.
                GridViewUtils.SelectRowBySeq(this.gvDetail, newDetail.Seq);
            }
        }

        /// <summary>
        /// Uses the focused row handle as the index at which the consignment inserts a detail. A
        /// negative handle means no data row is focused, so nothing is inserted.
        /// </summary>
        private void InsertDetailBefore()
        {
            if (!EndGridEdit())
            {
                return;
            }
            int detailIndex = this.gvDetail.FocusedRowHandle;
            if (detailIndex < 0) // No current editing detail
                return;
            myConsignment.InsertDetailBefore(detailIndex);
            // The same handle is focused again and made the only selected row, and editing starts
            // from the first visible column.
            this.gvDetail.FocusedRowHandle = detailIndex;
            this.gvDetail.ClearSelection();
            this.gvDetail.SelectRow(detailIndex);
            if (this.gvDetail.VisibleColumns.Count > 0)
            {
                this.gvDetail.FocusedColumn = this.gvDetail.VisibleColumns[0];
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Returns false when no consignment is loaded, when it is view-only, or when
        /// EndDocumentEdit fails. Otherwise it returns true only once the save and any print or
        /// preview complete without a caught exception.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction)
        {
            if (myConsignment == null)
            {
                return false;
            }
            if (myConsignment.Action == SupplierConsignmentAction.View)
            {
                return false;
            }
            if (!EndDocumentEdit())
            {
                return false;
            }

            bool saveSuccess = false;
            // Lets pending UI messages run before the save logic starts.
            System.Windows.Forms.Application.DoEvents();

            // When myIsBeforeStartDate is set, the serial-number mismatch confirmation is detached
            // for this save. The finally block attaches it again, including after early returns
            // and exceptions.
            if (myIsBeforeStartDate)
            {
                myConsignment.ConfirmSerialNumberQuantityNotMatchEvent -= CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
            }

            // Script - BeforeSave - CurrentForm
            FormBeforeSaveEventArgs fse = new FormBeforeSaveEventArgs(this, myConsignment);
            // The form script runs BeforeSave first, then the document script, and both receive
            // the same arguments.
            myScriptObject.RunMethod("BeforeSave", new Type[] { fse.GetType() }, new object[] { fse });

            // Script - BeforeSave - Document
            myConsignment.ScriptObject.RunMethod("BeforeSave", new Type[] { fse.GetType() }, new object[] { fse });

            try
            {
                // Only a modified document is validated and persisted. An unmodified one goes
                // straight to print or preview and still counts as a successful save.
                if (myConsignment.IsModified())
                {
                    // A trailing blank line is removed before validation, so it does not trip the
                    // checks or get stored.
                    CheckToDeleteLastEmptyItem();
                    if (!CheckFormFields())
                    {
                        return false;
                    }
                    if (!CheckNoDetailItem())
                    {
                        return false;
                    }
                    // The MRU lists and the last description are updated only after
                    // myConsignment.Save returns without throwing.
                    myConsignment.Save();
                    SaveMRUHelper();
                    SaveLastDescription();
                }

                // The default SaveDocumentAction means a plain save. Any other value asks for a
                // print or preview after the save.
                if (saveAction != default(SaveDocumentAction))
                {
                    PrintPreviewAfterSave(saveAction);
                }

                saveSuccess = true;
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict is passed to DocumentEditHelper with the SupplierCSGN
                // table name and the document key, and the method returns false. Exceptions other
                // than DBConcurrencyException and AppException propagate to the caller.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "SupplierCSGN", myConsignment.DocKey);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                if (myIsBeforeStartDate)
                {
                    myConsignment.ConfirmSerialNumberQuantityNotMatchEvent += CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
                }
            }
            return saveSuccess;
        }

        /// <summary>
        /// Deletes the last valid detail row when it has no item code, an empty description and a
        /// quantity of zero. For example, ItemCode null, Description "" and Qty 0 is deleted, while
        /// the same row with Qty 1 is kept. The row is indexed by DetailCount-1 within
        /// GetValidDetailRows, so that array must match DetailCount.
        /// </summary>
        private void CheckToDeleteLastEmptyItem()
        {
            if (myConsignment.DetailCount > 0)
            {
                DataRow rowDetail = myConsignment.GetValidDetailRows()[myConsignment.DetailCount - 1];
                if (rowDetail != null && rowDetail["ItemCode"] == DBNull.Value &&
                    rowDetail["Description"].ToString().Length == 0 &&
                    CYDETOR.Data.Convert.ToDecimal(rowDetail["Qty"]) == 0)
                {
                    rowDetail.Delete();
                }
            }
        }

        private bool CheckFormFields()
        {
            // A creditor counts as missing when EditValue is DBNull or the editor text is empty.
            // The user is told, focus moves to the creditor editor, and the save stops.
            if (this.lookUpEditCreditorCode.EditValue == DBNull.Value || this.lookUpEditCreditorCode.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(SupplierConsignmentStringId.InfoMessage_CreditorCode));
                this.lookUpEditCreditorCode.Focus();
                return false;
            }
            // Required user-defined fields are checked across the SupplierCSGN master and
            // SupplierCSGNDTL detail data, and a failure stops the save.
            if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myConsignment.DataTableMaster,
                myConsignment.DataTableDetail, "SupplierCSGN", "SupplierCSGNDTL", 
                this.tabControl1, myConsignment.GetValidDetailRows(), this.gvDetail))
            {
                 return false; 
            }
            return true;
        }

        /// <summary>
        /// When there are no detail rows, the user must confirm before saving. Declining returns
        /// false, and accepting lets a document with zero details be saved.
        /// </summary>
        private bool CheckNoDetailItem()
        {
            if (myConsignment.DetailCount < 1 && !AppMessage.ShowConfirmMessage(this,
                Localizer.GetString(SupplierConsignmentStringId.Code_Confirm),
                Localizer.GetString(SupplierConsignmentStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
