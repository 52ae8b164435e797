// Code half of FormPurchaseOrderEntry that its designer half (FormPurchaseOrderEntry.Designer.cs)
// wires and its other code files call, and that exists in none of the project's files: the form's
// event handlers (load, keys, drag and drop, menus, buttons, grid events) and the layout, button,
// footer and caption adjustments. Each is modelled on the same handler of its twins, the cancel
// purchase order, goods received note and cash purchase entries (the file each follows is named
// above it), with the purchase order's own document, command, strings and access rights.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    public partial class FormPurchaseOrderEntry
    {
        /// <summary>
        /// Armed by a mouse press inside a detail row and cleared by mouse-up or when a cell editor
        /// opens, so gvDetail_MouseMove starts a drag only after a row press and not while a cell
        /// is being edited.
        /// </summary>
        private bool myCanDrag;
        /// <summary>
        /// Refreshed from the system option in ShowDocNoFormatLookupEdit; Load and that method use
        /// it to make the location column and purchase location editor read-only.
        /// </summary>
        private bool myFilterByLocation;
        /// <summary>
        /// Stays false until Load has finished setting up, so
        /// bChkItmCalcDiscountOnUnitPrice_CheckedChanged does not write to the order while the form
        /// is still loading; nothing in this file sets it back to false.
        /// </summary>
        private bool myIsFinishLoadForm;
        /// <summary>
        /// Toggled by the instant info button; ReloadInquiryUserControl returns at once while it is
        /// false, so item and row changes do no inquiry work while the panel is hidden.
        /// </summary>
        private bool myIsInstantInfoShown;
        /// <summary>
        /// Designer positions of the location, project and department columns, captured in Load;
        /// SetModuleFeatureAndControlAccessRight hides a column with -1 and later puts it back at
        /// this captured index.
        /// </summary>
        private int myColLocationVisibleIndex;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;
        /// <summary>
        /// Number of temp-document saves or deletes under way; SaveTempDocument declines to start
        /// while it is above zero, and each operation lowers it again in finally without letting it
        /// go below zero.
        /// </summary>
        private int myInProcessTempDocument;
        /// <summary>
        /// Formats the footer totals and rounds the discount values entered in the discount dialog.
        /// </summary>
        private DecimalSetting myDecimalSetting;
        /// <summary>
        /// Set by the drag-drop handler just before Drop runs, because Drop takes no arguments and
        /// reads the carrier from here.
        /// </summary>
        private DocumentCarrier myDocCarrier;
        /// <summary>
        /// The data set this form last put on a drag, from the header or from the rows; Drop
        /// compares the carried set with it by reference and imports nothing when they are the same
        /// object.
        /// </summary>
        private DataSet myLastDragDataSet;
        /// <summary>
        /// Font style window kept for reuse by sbtnFontStyle_Click and recreated only after it has
        /// been disposed.
        /// </summary>
        private FormFontStylePreview myFontStylePreviewForm;
        /// <summary>
        /// Item search window kept between searches; ItemSearch creates it on first use and
        /// restarts timer2 afterwards, whose tick disposes it and clears this field unless another
        /// search stops the timer first.
        /// </summary>
        private CYDETOR.TelroNex.Stock.Item.FormItemSearch myFormItemSearch;
        /// <summary>
        /// Saved layouts of the main and package grids; their LastUpdate stamps decide whether
        /// SetModuleFeatureAndControlAccessRight reapplies column visibility, so both must exist
        /// before that method first runs in Load.
        /// </summary>
        private CustomizeGridLayout myGridLayout;
        private CustomizeGridLayout myPackageGridLayout;
        /// <summary>
        /// Instant info panel, created on first use by CreateUCInquiry and null until then; several
        /// methods check for null before touching it.
        /// </summary>
        private UCInquiry myUCInquiry;
        /// <summary>
        /// Running sums for gvDetail_CustomSummaryCalculate, one per summarised field; each is
        /// zeroed at its own field's Start pass, so a value is only meaningful between that Start
        /// and the matching Finalize.
        /// </summary>
        private decimal myTotalOfTax, myTotalOfLocalTax, myTotalOfSubTotalExTax, myTotalOfSubTotalWithTax, myTotalOfQty, myTotalOfFOCQty,
            myTotalOfSmallestQty, myTotalOfTaxableAmt, myTotalOfSubTotal, myTotalOfLocalSubTotal, myTotalOfLocalTotalCost, myTotalOfDiscountAmt;

        // The six items of the MRU menu edit the lists of the description, reference and the four
        // remarks, in the order the designer lists them (barSubItem6).
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each of these handlers opens the edit window of one MRU list; the list itself is
            // kept and saved by its helper.
            myMRUHelperDescription.EditMRUItems();
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRef.EditMRUItems();
        }

        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark1.EditMRUItems();
        }

        private void barButtonItem11_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark2.EditMRUItems();
        }

        private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark3.EditMRUItems();
        }

        private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark4.EditMRUItems();
        }

        /// <summary>
        /// Transfers outstanding sales order lines into this order (the PO's own transfer window,
        /// FormPurchaseOrderTransferFromSalesOrder), under the PO's transfer-from-S/O right.
        /// </summary>
        private void barBtnTransferFromSO_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The cell being edited is committed first; if that fails the transfer window does not
            // open.
            if (!EndGridEdit())
                return;
            // Without the transfer-from-sales-order right the handler stops here; the check is
            // made with this form as the owner of any message.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_XFER_SO", this))
                return;
            // The window gets this order and the event args type it should use; no dialog result
            // is checked, so whatever the window did to the order stands.
            using (FormPurchaseOrderTransferFromSalesOrder frm = new FormPurchaseOrderTransferFromSalesOrder(myPurchaseOrder, typeof(FormPurchaseOrderTransferFromSalesOrderEventArgs)))
            {
                frm.ShowDialog(this);
            }
            // Lines with a FromDocType make CanChangeCreditor false, so the creditor lookup's
            // enabled state is refreshed once the window closes, whatever the user did there.
            SetCreditorCodeEditable();
        }

        /// <summary>
        /// Transfers outstanding assembly order materials into this order: the window lists the
        /// assembly orders' material lines still to be bought (FormPurchaseOrderTransferFromAO)
        /// and hands the chosen ones to the order's PartialTransferFromAO.
        /// </summary>
        private void barBtnTransferFromAO_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pending cell edits are committed first; a failure ends the handler before the
            // assembly order window opens.
            if (!EndGridEdit())
                return;
            using (FormPurchaseOrderTransferFromAO frm = new FormPurchaseOrderTransferFromAO(myDBSetting))
            {
                // Lines are added only on OK with at least one selected row, and
                // PartialTransferFromAO runs inside ExecuteWithPauseUndo.
                if (frm.ShowDialog(this) == DialogResult.OK && frm.SelectedRows.Length > 0)
                    ExecuteWithPauseUndo(delegate { myPurchaseOrder.PartialTransferFromAO(frm.SelectedRows); });
            }
            // As after the sales order transfer, the creditor lock is re-evaluated against the
            // lines now in the order.
            SetCreditorCodeEditable();
        }

        // Modelled on 019's CancelSO/FormCancelSOEntry.Helpers.cs: the UOM lookup of the focused line
        // lists only its item's UOMs.
        private void FilterItemUOM(GridView view)
        {
            // Acts only while the UOM column is focused and a row is focused; the UOM lookup is
            // then narrowed to that line's item code, and left as it was in every other case.
            if (view.FocusedColumn != null && view.FocusedColumn.FieldName == "UOM")
            {
                DataRow dr = view.GetDataRow(view.FocusedRowHandle);
                if (dr != null)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString());
                }
            }
        }

        /// <summary>
        /// Runs BeforePrintDocument in the form's and the order's scripts; either may stop the
        /// print by clearing AllowPrint.
        /// </summary>
        private bool RunBeforePrintScript(ReportInfo reportInfo)
        {
            // One args object, built from the report's email and fax info, DocKey and database
            // setting, is passed to both scripts in turn, so the order's script sees any
            // AllowPrint change the form's script already made.
            BeforePrintDocumentEventArgs scriptArgs = new BeforePrintDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePrintDocument", new Type[] { scriptArgs.GetType() }, new object[] { scriptArgs });
            myPurchaseOrder.ScriptObject.RunMethod("BeforePrintDocument", new Type[] { scriptArgs.GetType() }, new object[] { scriptArgs });
            // True unless either script cleared AllowPrint; the caller decides what to do with
            // false.
            return scriptArgs.AllowPrint;
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.EditHandlers.cs.
        private void FormPurchaseOrder_DragDrop(object sender, DragEventArgs e) {
            // Only document carriers are taken; the carrier is stored in a field and Drop runs
            // inside ExecuteWithPauseUndo.
            if (e.Data.GetDataPresent(typeof(DocumentCarrier))) {
                myDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                ExecuteWithPauseUndo(new MethodInvoker(Drop));
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.EditHandlers.cs.
        private void FormPurchaseOrder_DragOver(object sender, DragEventArgs e) {
            // A view-mode order refuses every drop; in other modes only document carriers show the
            // copy effect.
            if (myPurchaseOrder.Action == Action.View) {
                e.Effect = DragDropEffects.None; return;
            }
            if (e.Data.GetDataPresent(typeof(DocumentCarrier))) {
                e.Effect = DragDropEffects.Copy;
            }
            else {
                e.Effect = DragDropEffects.None;
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.TransferAndPrintHandlers.cs.
        /// <summary>
        /// Keyboard shortcuts. Ctrl+Shift jumps between tabs in any mode. Edit shortcuts apply only
        /// when the document is not read-only. F2, F8 and Delete apply only when it is read-only.
        /// Most keys act only if their button is enabled and visible, so a shortcut can never do
        /// more than the button allows.
        /// </summary>
        private void FormPurchaseOrder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // Keys are ignored while no order is loaded.
            if (myPurchaseOrder == null)
                return;

            // Each Ctrl+Shift jump selects its tab only if another tab is showing and then focuses
            // that tab's main control: M the detail grid, E the external links, N the note, H the
            // description.
            if (e.Shift && e.Control) {
                if (e.KeyCode == Keys.M) {
                    if (tabControl1.SelectedTabPage != tabPageMain)
                        tabControl1.SelectedTabPage = tabPageMain;
                    gridControlDetail.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.E) {
                    if (tabControl1.SelectedTabPage != tabPageExtLink)
                        tabControl1.SelectedTabPage = tabPageExtLink;
                    externalLinkBox1.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.N) {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                        tabControl1.SelectedTabPage = tabPageNote;
                    memoEditNote.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.H) {
                    if (tabControl1.SelectedTabPage != tabPageMoreHeader)
                        tabControl1.SelectedTabPage = tabPageMoreHeader;
                    mruEditDescription.Focus();
                    e.Handled = true;
                }
            }
            else if (myPurchaseOrder.Action != Action.View) {
                // Keys with no modifier: Insert adds a line, F3, F8 and F7 click the three save
                // buttons, F9 and F12 click item search and range set, and F6 moves focus between
                // the tab content and the header.
                if (!e.Shift && !e.Control && !e.Alt) {
                    if (e.KeyCode == Keys.Insert) {
                        AddNewDetail();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3) {
                        // The save keys click their buttons without a visibility check;
                        // ButtonAdjustment shows those three buttons whenever the order is not in
                        // view mode, which is the only case that reaches this branch.
                        sbtnSave.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F8) {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F7) {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F9 && sbtnItemSearch.Enabled && sbtnItemSearch.Visible) {
                        sbtnItemSearch.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F12 && sbtnRangeSet.Enabled && sbtnRangeSet.Visible) {
                        sbtnRangeSet.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6) {
                        // F6 walks up from the focused control to its tab page: from outside any
                        // tab page it focuses the current tab's main control if that control can
                        // take focus, and from inside one it goes back to the creditor lookup.
                        System.Windows.Forms.Control selected = this.ActiveControl;
                        // Stops at the first XtraTabPage ancestor, or at null when the control has
                        // none.
                        while (!(selected == null || selected is XtraTabPage)) { selected = selected.Parent; }
                        if (selected == null) {
                            if (tabControl1.SelectedTabPage == tabPageMain) {
                                if (gridControlDetail.CanFocus)
                                    gridControlDetail.Focus();
                            }
                            else if (tabControl1.SelectedTabPage == tabPageExtLink) {
                                if (externalLinkBox1.CanFocus)
                                    externalLinkBox1.Focus();
                            }
                            else if (tabControl1.SelectedTabPage == tabPageMoreHeader) {
                                if (mruEditDescription.CanFocus)
                                    mruEditDescription.Focus();
                            }
                            else {
                                if (memoEditNote.CanFocus)
                                    memoEditNote.Focus();
                            }
                        }
                        else {
                            if (lookUpEditCreditorCode.CanFocus)
                                lookUpEditCreditorCode.Focus();
                        }
                    }
                }
                else if (e.Control && e.Alt) {
                    // Ctrl+Alt+A selects every main line and moves focus into the grid.
                    if (e.KeyCode == Keys.A) {
                        gvDetail.SelectAll();
                        gridControlDetail.Focus();
                        e.Handled = true;
                    }
                }
                else if (e.Alt && e.Shift) {
                    // Alt+Shift with the arrow keys moves lines up and down and changes their
                    // indent through the matching buttons.
                    if (e.KeyCode == Keys.Up) {
                        if (sbtnUp.Enabled && sbtnUp.Visible) {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Down) {
                        if (sbtnDown.Enabled && sbtnDown.Visible) {
                            sbtnDown.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Left) {
                        if (sbtnLeftIndent.Enabled && sbtnLeftIndent.Visible) {
                            sbtnLeftIndent.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Right) {
                        if (sbtnRightIndent.Enabled && sbtnRightIndent.Visible) {
                            sbtnRightIndent.PerformClick();
                            e.Handled = true;
                        }
                    }
                }
                else if (e.Control) {
                    // Ctrl shortcuts: Delete removes lines, Insert adds above, Z undoes, F opens
                    // the further description, 1 to 4 toggle instant info, font style, group total
                    // and discount, F9 finds a creditor and P opens item packages.
                    if (e.KeyCode == Keys.Delete && sbtnDeleteDTL.Enabled && sbtnDeleteDTL.Visible) {
                        sbtnDeleteDTL.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Insert) {
                        // Ctrl+Insert inserts a line above the focused one and returns focus to
                        // the grid.
                        InsertDetailBeforeRow();
                        gridControlDetail.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Z && sbtnUndo.Enabled && sbtnUndo.Visible) {
                        sbtnUndo.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F) {
                        // The null event args are not read by that handler, which works from the
                        // focused view instead.
                        repItemBtnEdt_FurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.D1 && sbtnShowInstantInfo.Visible && sbtnShowInstantInfo.Enabled) {
                        sbtnShowInstantInfo.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.D2 && sbtnFontStyle.Enabled && sbtnFontStyle.Visible) {
                        sbtnFontStyle.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.D4 && sbtnDiscount.Enabled && sbtnDiscount.Visible) {
                        sbtnDiscount.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.D3 && sbtnGroupTotal.Enabled && sbtnGroupTotal.Visible) {
                        sbtnGroupTotal.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F9 && sbtnFindCreditor.Enabled && sbtnFindCreditor.Visible) {
                        sbtnFindCreditor.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.P && sbtnItemPackage.Enabled && sbtnItemPackage.Visible) {
                        sbtnItemPackage.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Left && myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0) {
                        // Ctrl+Left and Ctrl+Right collapse and expand the focused line's package
                        // level, only with item packages on and a data row focused (handle 0 or
                        // above).
                        gvDetail.CollapseMasterRow(gvDetail.FocusedRowHandle, 0);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Right && myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0) {
                        gvDetail.ExpandMasterRow(gvDetail.FocusedRowHandle, 0);
                        e.Handled = true;
                    }
                }
            }
            else {
                if (e.KeyCode == Keys.F2 && sbtnEdit.Enabled && sbtnEdit.Visible) {
                    sbtnEdit.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F8 && btnPreview.Enabled && btnPreview.Visible) {
                    btnPreview.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Delete && sbtnDelete.Enabled && sbtnDelete.Visible) {
                    sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
		private void FormPurchaseOrder_Load(object sender, EventArgs e)
		{
            // The loading flag is set for the whole setup and cleared in finally even when a step
            // throws.
            myInFormLoading = true;
            try
            {
                // Local settings are loaded before any control is initialised, so the controls
                // start from them.
                LoadLocalSetting();
                scanBarcodeControl1.Initialize(myDBSetting);

			    InitFormControls();
                SetupRemark();
                // The layout object is created before the column indexes are captured and before
                // SetModuleFeatureAndControlAccessRight, which reads its LastUpdate.
                myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;

                myPackageGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPackageDetail);
                // Column editors are reassigned after both layouts are created.
                ReconnectGridColumnEdit();
                // Applies module and access-right visibility once now; the listeners added below
                // rerun the same method on later changes.
                SetModuleFeatureAndControlAccessRight(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                InvoicingHelper.SetColumnNotReadOnly(gvDetail, colItemCode, new string[]{"FromDocType", "FromDockey"});
                // By this line SetModuleFeatureAndControlAccessRight has run
                // ShowDocNoFormatLookupEdit, which reads the filter option into myFilterByLocation
                // when an order is loaded.
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
                // Both listeners are registered with this form as their owner and call back into
                // the same visibility method.
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(SetModuleFeatureAndControlAccessRight), this);
                myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);

                // Setup is marked done before the creditor handler is attached, so the
                // discount-on-unit-price item writes through from now on.
                myIsFinishLoadForm = true;
                // The creditor handler is attached only now, so values set during setup neither
                // validate the lookup nor filter the branch addresses.
                lookUpEditCreditorCode.EditValueChanged += new EventHandler(lookUpEditCreditorCode_EditValueChanged);
                ReloadInquiryUserControl();
            }
            finally
            {
                myInFormLoading = false;
                // After loading ends, the focused-row handler is replayed for the current line so
                // the controls that depend on it match that line.
                if (gvDetail.FocusedRowHandle >= 0)
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            // Stops myProfiler with the localized first-time-create label.
            myProfiler.Stop(Localizer.GetString(PurchaseOrderStringId.Code_FirstTimeCreateEditWindow));
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void bChkItmCalcDiscountOnUnitPrice_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Ignored until Load finishes, so setting the check item during setup doesn't write
            // into the order.
            if (myIsFinishLoadForm)
            {
                myPurchaseOrder.CalcDiscountOnUnitPrice = bChkItmCalcDiscountOnUnitPrice.Checked;
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
		private void barBtnShowTaxSummary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The summary reads the master, detail and package detail tables of this order.
			FormTaxSummary.ShowTaxSummary(this, myDBSetting, myPurchaseOrder.DataTableMaster, myPurchaseOrder.DataTableDetail, myPurchaseOrder.DataTablePackageDetail, TaxSummaryCallerType.SalesPurchase);
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.TransferAndPrintHandlers.cs.
        /// <summary>
        /// Transfers from a request for quotation. The access right is checked only when the module
        /// setup calls for it. Express edition, or POS stock without the purchase module, bypasses
        /// the check.
        /// </summary>
        private void barBtnTransferFromRQ_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!EndGridEdit())
                return;

            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
                && !(ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable)) {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_XFER_RQ", this)) {
                    return;
                }
            }

            // The transfer window takes the order, the source document kind and two event args
            // types, one for full and one for partial transfers.
            using (FormPurchaseDocumentTransfer frm = new FormPurchaseDocumentTransfer(myDBSetting, myPurchaseOrder, TransferFrom.RequestForQuotation, typeof(FormPurchaseOrderFullTransferEventArgs), typeof(FormPurchaseOrderPartialTransferEventArgs))) {
                frm.ShowDialog(this);
            }
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Opens a fresh font style window each time, while sbtnFontStyle_Click reuses a single
			// one.
			FormFontStylePreview f = new FormFontStylePreview(myDBSetting, this.gvDetail);
			f.Show();
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.TaxAndRoundingHandlers.cs.
		private void barChkItmCalcFormat_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The five rounding items act as a radio group; the clicked item is the one whose
			// Checked state just changed.
			BarCheckItem item = (BarCheckItem)e.Item;
			// The handler is detached from all five items while it sets their Checked states, so
			// those changes don't re-enter it; it is attached again at the end of the method.
			this.barChkItmWholeDocument_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver3.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			
			// Items are enabled only if the registry allows changing the rounding method and the
			// order is not in view mode.
			bool allow = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod())&& myPurchaseOrder.Action!=Action.View;

			// An untick changes nothing here but the clicked item's Enabled state below.
			if (item.Checked) {
				if (item == this.barChkItmWholeDocument_Ver1) {
					// No prompt when the order already uses this method. On confirm the other four
					// are unticked and enabled per allow and the new method is stored; on refusal
					// the clicked item is unticked again.
					if (this.myPurchaseOrder.RoundingMethod != DocumentRoundingMethod.WholeDocumentRounding_Ver1) {
						// Switching to whole-document version 1 shows the plain conversion-loss
						// warning; the other four methods show the increased-loss warning.
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConversionLossWarning, Localizer.GetString(DocumentRoundingMethod.WholeDocumentRounding_Ver1)))) {
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = allow;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = allow;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled =allow;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = allow;
							this.myPurchaseOrder.RoundingMethod = DocumentRoundingMethod.WholeDocumentRounding_Ver1;
						} else
							item.Checked = false;
					}
				} else if (item == this.barChkItmWholeDocument_Ver2) {
					if (this.myPurchaseOrder.RoundingMethod != DocumentRoundingMethod.WholeDocumentRounding_Ver2) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.IncreasedConversionLossWarning, Localizer.GetString(DocumentRoundingMethod.WholeDocumentRounding_Ver2)))) {
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = allow;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = allow;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = allow;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled =allow;
							this.myPurchaseOrder.RoundingMethod = DocumentRoundingMethod.WholeDocumentRounding_Ver2;
						} else
							item.Checked = false;
					}
				} else if (item == this.barChkItmWholeDocument_Ver3) {
					if (this.myPurchaseOrder.RoundingMethod != DocumentRoundingMethod.WholeDocumentRounding_Ver3) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.IncreasedConversionLossWarning, Localizer.GetString(DocumentRoundingMethod.WholeDocumentRounding_Ver3)))) {
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = allow;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = allow;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled =allow;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = allow;
							this.myPurchaseOrder.RoundingMethod = DocumentRoundingMethod.WholeDocumentRounding_Ver3;
						} else
							item.Checked = false;
					}
				} else if (item == this.barChkItmLineByLine_Ver1) {
					if (this.myPurchaseOrder.RoundingMethod != DocumentRoundingMethod.LineByLineRounding_Ver1) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.IncreasedConversionLossWarning, Localizer.GetString(DocumentRoundingMethod.LineByLineRounding_Ver1)))) {
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = allow;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = allow;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = allow;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled =allow;
							this.myPurchaseOrder.RoundingMethod = DocumentRoundingMethod.LineByLineRounding_Ver1;
						} else
							item.Checked = false;
					}
				} else if (item == this.barChkItmLineByLine_Ver2) {
					if (this.myPurchaseOrder.RoundingMethod != DocumentRoundingMethod.LineByLineRounding_Ver2) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.IncreasedConversionLossWarning, Localizer.GetString(DocumentRoundingMethod.LineByLineRounding_Ver2)))) {
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = allow;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = allow;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = allow;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled =allow;
							this.myPurchaseOrder.RoundingMethod = DocumentRoundingMethod.LineByLineRounding_Ver2;
						} else
							item.Checked = false;
					}
				}
			}
			// A ticked item is disabled so another click can't untick it; after a refusal the item
			// is unticked and stays enabled if allowed. Example: confirming line-by-line version 2
			// leaves only that item disabled.
			item.Enabled = !item.Checked&&allow;
			this.barChkItmWholeDocument_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver3.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pending cell edits are committed so the exported text includes them.
            if (!EndGridEdit())
                return;
            
            // The whole order goes to the clipboard as tab-delimited text, and a confirmation
            // message follows.
            WinForms.ClipboardHelper.SetDataObject(myPurchaseOrder.ExportAsTabDelimiterText());

            AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.SavedAsTabDelimited));
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;
			// Selected lines go to the clipboard as XML with schema; with nothing selected the
			// clipboard gets an empty string.
			ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Whole-document copy commits the pending document edit rather than only the grid
			// cell.
			if (!EndDocumentEdit())
				return;
			ClipboardHelper.SetDataObject(myPurchaseOrder.ExportAsXml());
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;
			// Pasting runs inside ExecuteWithPauseUndo and takes only the detail lines from the
			// clipboard.
			ExecuteWithPauseUndo(delegate { PasteItemDetailOnly(); });
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;
			// Passes true to PasteFromClipboard, so ImportFromXml is asked for the whole document.
			ExecuteWithPauseUndo(delegate { PasteWholeDocument(); });
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.EditHandlers.cs.
        private void barSubItem5_Popup(object sender, EventArgs e) {
            // Enabled states are recomputed each time the menu opens: copy needs a selection,
            // while paste and KIV save need an order outside view mode.
            barItemCopySelectedDetails.Enabled = gvDetail.SelectedRowsCount > 0;
            barItemPasteItemDetailOnly.Enabled = !(myPurchaseOrder.Action == Action.View);
            barItemPasteWholeDocument.Enabled = !(myPurchaseOrder.Action == Action.View);
            barBtnSaveInKIV.Enabled = !(myPurchaseOrder.Action == Action.View);
            // The check item is refreshed from the order; this may raise its changed handler,
            // which writes the same value back.
            bChkItmCalcDiscountOnUnitPrice.Checked = myPurchaseOrder.CalcDiscountOnUnitPrice;
        }

        // Modelled on 019's CashSale/FormCashSaleEntry.Rounding.cs.
		/// <summary>
		/// Resync the check marks from the document each time the submenu opens. This covers method
		/// changes made outside the menu.
		/// </summary>
		private void barSubItemRoundingMethod_Popup(object sender, EventArgs e) {
			// These assignments run while the CheckedChanged handler is attached, so each one may
			// raise it. That handler returns without prompting, because the assigned state always
			// matches myPurchaseOrder.RoundingMethod.
			this.barChkItmWholeDocument_Ver1.Checked = this.myPurchaseOrder.RoundingMethod == DocumentRoundingMethod.WholeDocumentRounding_Ver1;
			this.barChkItmWholeDocument_Ver2.Checked = this.myPurchaseOrder.RoundingMethod == DocumentRoundingMethod.WholeDocumentRounding_Ver2;
			this.barChkItmWholeDocument_Ver3.Checked = this.myPurchaseOrder.RoundingMethod == DocumentRoundingMethod.WholeDocumentRounding_Ver3;
			this.barChkItmLineByLine_Ver1.Checked = this.myPurchaseOrder.RoundingMethod == DocumentRoundingMethod.LineByLineRounding_Ver1;
			this.barChkItmLineByLine_Ver2.Checked = this.myPurchaseOrder.RoundingMethod == DocumentRoundingMethod.LineByLineRounding_Ver2;
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.TransferAndPrintHandlers.cs.
        /// <summary>
        /// Copies lines from one or more chosen orders into this one. This only works in New or Edit
        /// mode. An empty selection changes nothing.
        /// </summary>
        private void bbiCopyFromOtherPurchaseOrder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!EndDocumentEdit())
                return;

            // In view mode the handler does nothing after committing edits.
            if (myPurchaseOrder.Action == Action.New || myPurchaseOrder.Action == Action.Edit) {
                using (FormPurchaseOrderSearch f = new FormPurchaseOrderSearch(myDBSetting, myPurchaseOrderCommand)) {
                    f.ShowDialog(this);
                    if (f.DialogResult == DialogResult.OK) {
                        if (f.SelectedDocKeys.Length==0)
                            return;
                        // The grid is unbound while orders are imported and rebound to the detail
                        // view after the loop.
                        gridControlDetail.DataSource = null;
                        for (int i = 0; i < f.SelectedDocKeys.Length; i++) {
                            long docKey = f.SelectedDocKeys[i];
                            // Each chosen key is loaded through the command's View.
                            PurchaseOrder fromOrder = myPurchaseOrder.PurchaseOrderCommand.View(docKey);
                            // Keys whose order cannot be loaded are skipped without a message.
                            if (fromOrder != null) {
                                // Grid painting is held for each imported order and released in
                                // finally.
                                gvDetail.BeginUpdate();
                                try {
                                    // Only the last document is imported with the flag set to
                                    // true. All earlier ones use false. The
                                    // AfterCopyFromOtherDocument hooks run once per copied order.
                                    if (i == (f.SelectedDocKeys.Length - 1))
                                        myPurchaseOrder.ImportFromDataSet(fromOrder.DataSet, true);
                                    else
                                        myPurchaseOrder.ImportFromDataSet(fromOrder.DataSet, false);
                                    // Each copied order raises AfterCopyFromOtherDocument in the
                                    // form's script and then the order's script, with this order
                                    // and the source.
                                    FormPurchaseOrderEntry.AfterCopyFromOtherDocumentEventArgs args = new FormPurchaseOrderEntry.AfterCopyFromOtherDocumentEventArgs(myPurchaseOrder, fromOrder);
                                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                                    myPurchaseOrder.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                                }
                                finally {
                                    gvDetail.EndUpdate();
                                }
                            }
                        }
                        gridControlDetail.DataSource = myPurchaseOrder.DataViewDetail;
                    }
                }
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.TransferAndPrintHandlers.cs.
        /// <summary>
        /// Opens a new order prefilled from this one. The user needs the right to create orders.
        /// Errors from creating or importing are shown as a message.
        /// </summary>
        private void bbiCopyToNewPurchaseOrder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!EndDocumentEdit())
                return;

            try {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_NEW", this))
                    return;

                // AddNew may return null, in which case nothing opens and no message is shown.
                PurchaseOrder newOrder = myPurchaseOrder.PurchaseOrderCommand.AddNew();
                if (newOrder != null) {
                    // The whole data set of this order is imported into the new one with the flag
                    // set to true.
                    newOrder.ImportFromDataSet(myPurchaseOrder.DataSet, true);
                    FormPurchaseOrderEntry.AfterCopyToNewDocumentEventArgs args = new FormPurchaseOrderEntry.AfterCopyToNewDocumentEventArgs(newOrder, myPurchaseOrder);
                    // The form's script runs first, then this order's script, both with the new
                    // order and this one.
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
                    myPurchaseOrder.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
                    // The new order opens in its own entry window; this window and its order stay
                    // as they are.
                    FormPurchaseOrderCmd.StartEntryForm(newOrder);
                }
            }
            catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void bbiPastEntry_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            // A creditor is required; without one an information message is shown and focus goes
            // to the creditor lookup.
            if (!myPurchaseOrder.CreditorCode.HasValue || myPurchaseOrder.CreditorCode == "")
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(PurchaseOrderStringId.InfoMessage_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return;
            }
            // Past entries are listed for this creditor and branch; the window is shown without an
            // owner.
            using (FormPastSaleEntry frm = new FormPastSaleEntry(myDBSetting, false, myPurchaseOrder.CreditorCode, myPurchaseOrder.BranchCode))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // On OK the returned rows become new lines, and the window's ApplyUnitPrice
                    // choice is passed on.
                    ApplyPastPurchase(frm.ResultRows, frm.ApplyUnitPrice);
                }
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            // The cancel right is checked first; a printed order also needs the printed-cancel
            // right when the printed-document policy is on.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_CANCEL", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myPurchaseOrder.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.MessageDescription_PrintedDocumentCannotBeCancelled)))
      	    	return;

            string confirmationMessage = "";
            // The same button cancels or uncancels depending on the current state, and the
            // confirmation names the document number.
            if (myPurchaseOrder.Cancelled)
            {
                confirmationMessage = Localizer.GetString(PurchaseOrderStringId.ConfirmMessage_UncanceledPO, myPurchaseOrder.DocNo);
            }
            else
            {
                confirmationMessage = Localizer.GetString(PurchaseOrderStringId.ConfirmMessage_CancelPO, myPurchaseOrder.DocNo);
            }

            if (AppMessage.ShowConfirmMessage(this, confirmationMessage))
            {
                try
                {
                    // Auto-save is off while the state changes and turned back on in finally, also
                    // when the call throws.
                    DisableAutoSave();
                    try
                    {
                        if (myPurchaseOrder.Cancelled)
                        {
                            myPurchaseOrder.UncancelDocument(myUserAuthentication.LoginUserID);
                            // Each change is logged against document type PO with the user ID and
                            // document number.
                            Activity.Log(myDBSetting, "PO", myPurchaseOrder.DocKey, 0, Localizer.GetString(PurchaseOrderString.UncancelPurchaseOrder, myUserAuthentication.LoginUserID, myPurchaseOrder.DocNo.ToString()));
                        }
                        else
                        {
                            myPurchaseOrder.CancelDocument(myUserAuthentication.LoginUserID);
                            Activity.Log(myDBSetting, "PO", myPurchaseOrder.DocKey, 0, Localizer.GetString(PurchaseOrderString.CancelPurchaseOrder, myUserAuthentication.LoginUserID, myPurchaseOrder.DocNo.ToString()));
                        }
                    }
                    finally
                    {
                        EnableAutoSave();
                    }
                    // All three undo histories are cleared after a successful change, so undo
                    // can't step back across it.
                    myMasterRecordUndo.Reset();
                    myDetailRecordUndo.Reset();
                    myPackageDetailRecordUndo.Reset();
                }
                catch (DBConcurrencyException)
                {
                    // A concurrency conflict is handed to the shared helper and the form is not
                    // refreshed.
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "PO", myPurchaseOrder.DocKey);
                    return;
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                // Reached only after success: the footer, the buttons (cancel button text and
                // cancelled label) and the caption are refreshed.
                FooterAdjustment();
                ButtonAdjustment();
                WindowCaptionAdjustment();
            }
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.EditHandlers.cs.
        private void btnDelete_Click(object sender, EventArgs e) {
            // The delete right comes first; a printed order also needs the printed-delete right
            // when the policy is on.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DELETE", this)) return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myPurchaseOrder.PrintCount > 0) {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeleteHasBeenPrintedDocument)))
                    return;
            }
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseOrderStringId.ConfirmMessage_DeletePO, myPurchaseOrder.DocNo))) {
                // Auto-save is off during the delete and restored in finally on every path.
                DisableAutoSave();
                try {
                    myPurchaseOrder.Delete();
                }
                catch (System.Data.DBConcurrencyException) {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                    return;
                }
                catch (AppException exception) {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                    return;
                }
                finally {
                    EnableAutoSave();
                }
                // The form closes only after a successful delete; errors return and keep it open.
                Close();
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.EditHandlers.cs.
        private void btnEdit_Click(object sender, EventArgs e) {
            // The edit right comes first; a printed order also needs the printed-edit right when
            // the policy is on.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_EDIT", this)) return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myPurchaseOrder.PrintCount > 0) {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.ModifyHasBeenPrintedDocument)))
                    return;
            }
            if (myPurchaseOrder.ToDocType.ToString().Length > 0) {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseOrderSystemOptionPolicy.UseCanEditTransferredDocumentsInOption) {
                    if (!SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseOrderSystemOptionPolicy.CanEditTransferredDocuments) {
                        AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.UnableToModifyDocumentAfterTransf));
                        return;
                    }
                }
                else {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.UnableToModifyDocumentAfterTransf))) return;
                }
            }
            try {
                // After Edit the caption, buttons, creditor lock and script hooks follow, and the
                // focused-row handler is replayed so row-dependent controls match edit mode.
                myPurchaseOrder.Edit();
                WindowCaptionAdjustment();
                ButtonAdjustment();
                SetCreditorCodeEditable();
                SwitchToEditMode();
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                // Logged only when every step above succeeded; an AppException anywhere shows its
                // message instead.
                ActivityStream.Activity.Log(myDBSetting, "PO", myPurchaseOrder.DocKey, 0, Localizer.GetString(PurchaseOrderString.EditedPurchaseOrder, myUserAuthentication.LoginUserID, myPurchaseOrder.DocNo.ToString()), "");
            }
            catch (AppException exception) {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
		private void btnOK_Click(object sender, EventArgs e)
		{
			// A failed save sets DialogResult to None so the form stays open; a good save may go
			// on to a new order.
			if(Save(SaveDocumentAction.Save))
                CheckContinueToNewDocument();
			else
				this.DialogResult = DialogResult.None;
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e)
		{
			// The save-and-new choice is persisted as soon as it changes.
			SaveLocalSetting();
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.TaxAndRoundingHandlers.cs.
        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // Commits the document edit as soon as the tax-inclusive box changes.
            EndDocumentEdit();
        }

        // Modelled on CashPurchase/FormCashPurchaseEntry.TaxAndRoundingHandlers.cs.
		private void ckEdtIsRoundAdj_CheckedChanged(object sender, EventArgs e) {
			EndDocumentEdit();
			// The final total panel follows the rounding adjustment box, and the footer height is
			// recomputed after the change.
			panelFinalTotal.Visible = ckEdtIsRoundAdj.Checked;
			FooterHeightAdjustment();
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void gridControlDetail_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            // Replays the focused-row handler of whichever view took focus, the main lines or a
            // package's lines, so dependent controls follow that view.
            if (e.View == null)
                return;

            if (e.View == gvDetail)
            {
                gvDetail.Focus();
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            else
            {
                gvPackageDetail.Focus();
                gridViewPackage_FocusedRowChanged(gvPackageDetail, new FocusedRowChangedEventArgs(gvPackageDetail.FocusedRowHandle, gvPackageDetail.FocusedRowHandle)); 
            }
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void gvDetail_CalcRowHeight(object sender, RowHeightEventArgs e)
		{
			// Only AppException reaches this outer catch; errors while reading or applying a font
			// style are swallowed by the inner one.
			try
			{
				System.Data.DataRow sDataRow = gvDetail.GetDataRow(e.RowHandle);
				// Rows with a font style get that font's height plus 4 px; e.g. a font 15 px high
				// gives a 19 px row. Rows without one keep the default height.
				if (sDataRow != null && sDataRow["FontStyle"].ToString() != string.Empty)
				{
					try
					{
						FontStyleObject sFontStyleObject = myPurchaseOrderCommand.GetFontStyleObject(sDataRow["FontStyle"].ToString());
						if (sFontStyleObject != null)
						{
							// A copy of the row appearance measures the font and is disposed
							// afterwards.
							using (AppearanceObject sAppearance= new AppearanceObject(this.gvDetail.PaintAppearance.Row))
							{
								sAppearance.Font = sFontStyleObject.Font;
								e.RowHeight = sAppearance.FontHeight + 4;
							}
						}
					}
					catch { }
				}
			}
			catch (AppException exc)
			{
				AppMessage.ShowErrorMessage(this, exc.Message);
			}
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.EditHandlers.cs.
        private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e) {
            if (e.Column.FieldName == "ItemCode") {
                DataRow row = gvDetail.GetDataRow(e.RowHandle);
                // The purchase order has no serial numbers; a new item code refreshes the instant
                // info panel for that item.
                if (row != null)
                    ReloadInquiryUserControl();
            }
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			DataRow sDataRow = gvDetail.GetDataRow(e.RowHandle);

			if (sDataRow == null)
				return;

			// Columns in myDisplayColumnsHashTable show the raw row value as text in place of the
			// grid's formatting.
			if (myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
				e.DisplayText = sDataRow[e.Column.FieldName].ToString();

			// Columns in myNoCustomDrawCellColumnsHashTable keep default drawing from here on.
			if (myNoCustomDrawCellColumnsHashTable.ContainsKey(e.Column.FieldName))
				return;

			try
			{
				if (sDataRow != null)
				{
					// Applies the row's font style to the cell, passing the order's currency rate.
					myPurchaseOrderCommand.DrawFontStyle(sDataRow, false, myPurchaseOrder.CurrencyRate, e);
					// Item code cells of lines with no package key lose their expand button while
					// detail buttons are shown, so only package lines offer expansion.
					if (e.Column.FieldName == "ItemCode"
						&& sDataRow["PackageDocKey"].ToString().Trim().Length == 0
						&& this.gvDetail.OptionsView.ShowDetailButtons)
						((GridCellInfo)e.Cell).CellButtonRect = Rectangle.Empty;
				}
			}
			catch (AppException exc)
			{
				AppMessage.ShowErrorMessage(this, exc.Message);
			}
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.TaxAndRoundingHandlers.cs.
        /// <summary>
        /// Totals are kept in form fields and built in three passes per summary item. Start zeroes
        /// one field, Calculate adds one row to it, and Finalize publishes it. A field name not
        /// listed here gets no total.
        /// </summary>
        private void gvDetail_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            GridSummaryItem totalSummary = (GridSummaryItem)e.Item;
            // A null summary item is ignored.
            if (totalSummary == null) return;
            GridView view = (GridView)sender;
            if (e.SummaryProcess == CustomSummaryProcess.Start)
            {
                if (totalSummary.FieldName == "Tax") { myTotalOfTax = 0; return; }
                if (totalSummary.FieldName == "LocalTax") { myTotalOfLocalTax = 0; return; }
                if (totalSummary.FieldName == "SubTotalExTax") { myTotalOfSubTotalExTax = 0; return; }
                if (totalSummary.FieldName == "SubTotalWithTax") { myTotalOfSubTotalWithTax = 0; return; }
                if (totalSummary.FieldName == "Qty") { myTotalOfQty = 0; return; }
                if (totalSummary.FieldName == "FOCQty") { myTotalOfFOCQty = 0; return; }
                if (totalSummary.FieldName == "SmallestQty") { myTotalOfSmallestQty = 0; return; }
                if (totalSummary.FieldName == "TaxableAmt") { myTotalOfTaxableAmt = 0; return; }
                if (totalSummary.FieldName == "SubTotal") { myTotalOfSubTotal = 0; return; }
                if (totalSummary.FieldName == "LocalSubTotal") { myTotalOfLocalSubTotal = 0; return; }
                if (totalSummary.FieldName == "LocalTotalCost") { myTotalOfLocalTotalCost = 0; return; }
                if (totalSummary.FieldName == "DiscountAmt") { myTotalOfDiscountAmt = 0; return; }
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                DataRow row = view.GetDataRow(e.RowHandle);
                // Lines of DtlType S are left out of every total; e.g. Qty 2 and 3 plus an S line
                // with 5 give a Qty total of 5.
                if (row != null && row["DtlType"].ToString() != "S")
                {
                    if (totalSummary.FieldName == "Tax") { myTotalOfTax += CYDETOR.Data.Convert.ToDecimal(row["Tax"]); return; }
                    if (totalSummary.FieldName == "LocalTax") { myTotalOfLocalTax += CYDETOR.Data.Convert.ToDecimal(row["LocalTax"]); return; }
                    if (totalSummary.FieldName == "SubTotalExTax") { myTotalOfSubTotalExTax += CYDETOR.Data.Convert.ToDecimal(row["SubTotalExTax"]); return; }
                    if (totalSummary.FieldName == "SubTotalWithTax") { myTotalOfSubTotalWithTax += CYDETOR.Data.Convert.ToDecimal(row["SubTotalWithTax"]); return; }
                    if (totalSummary.FieldName == "Qty") { myTotalOfQty += CYDETOR.Data.Convert.ToDecimal(row["Qty"]); return; }
                    if (totalSummary.FieldName == "FOCQty") { myTotalOfFOCQty += CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]); return; }
                    if (totalSummary.FieldName == "SmallestQty") { myTotalOfSmallestQty += CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]); return; }
                    if (totalSummary.FieldName == "TaxableAmt") { myTotalOfTaxableAmt += CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]); return; }
                    if (totalSummary.FieldName == "SubTotal") { myTotalOfSubTotal += CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]); return; }
                    if (totalSummary.FieldName == "LocalSubTotal") { myTotalOfLocalSubTotal += CYDETOR.Data.Convert.ToDecimal(row["LocalSubTotal"]); return; }
                    if (totalSummary.FieldName == "LocalTotalCost") { myTotalOfLocalTotalCost += CYDETOR.Data.Convert.ToDecimal(row["LocalTotalCost"]); return; }
                    if (totalSummary.FieldName == "DiscountAmt") { myTotalOfDiscountAmt += CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]); return; }
                }
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                // Amounts use currency format, the three quantity fields quantity format, and
                // LocalTotalCost cost format.
                if (totalSummary.FieldName == "Tax") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfTax); return; }
                if (totalSummary.FieldName == "LocalTax") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfLocalTax); return; }
                if (totalSummary.FieldName == "SubTotalExTax") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotalExTax); return; }
                if (totalSummary.FieldName == "SubTotalWithTax") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotalWithTax); return; }
                if (totalSummary.FieldName == "Qty") { e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfQty); return; }
                if (totalSummary.FieldName == "FOCQty") { e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfFOCQty); return; }
                if (totalSummary.FieldName == "SmallestQty") { e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfSmallestQty); return; }
                if (totalSummary.FieldName == "TaxableAmt") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfTaxableAmt); return; }
                if (totalSummary.FieldName == "SubTotal") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotal); return; }
                if (totalSummary.FieldName == "LocalSubTotal") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfLocalSubTotal); return; }
                if (totalSummary.FieldName == "LocalTotalCost") { e.TotalValue = myDecimalSetting.FormatCost(myTotalOfLocalTotalCost); return; }
                if (totalSummary.FieldName == "DiscountAmt") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfDiscountAmt); return; }
            }
            return;
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void gvDetail_MouseDown(object sender, MouseEventArgs e)
		{
			// Only a press on a row arms a drag.
			if (this.gvDetail.CalcHitInfo(new Point(e.X, e.Y)).InRow)
				myCanDrag = true;
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void gvDetail_MouseMove(object sender, MouseEventArgs e)
		{
			// With the left button held after an armed press, the order is dragged: the whole data
			// set when no line is selected, otherwise a copy holding only the selected lines.
			if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && myCanDrag)
			{
				// Pending edits are committed first; if that fails no drag starts.
				if (!EndDocumentEdit())
					return;

				if (gvDetail.SelectedRowsCount == 0)
					myLastDragDataSet = myPurchaseOrder.DataSet;
				else
					myLastDragDataSet = GetSelectedDetailsDataSet();

				// Lines drag with false and the header with true as the carrier's second argument;
				// Drop passes the carrier's AcceptWholeDocument on to the import.
				if (myLastDragDataSet != null)
					DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
			}
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void gvDetail_MouseUp(object sender, MouseEventArgs e)
		{
			// Releasing the mouse disarms the drag.
			myCanDrag = false;
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void gvDetail_ShownEditor(object sender, EventArgs e)
		{
			// Opening a cell editor disarms the drag, so selecting text in a cell doesn't start
			// one.
			myCanDrag = false;
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Header undo is ignored in view mode and refused with a message while
			// CanChangeCreditor is false.
			if (myPurchaseOrder.Action == Action.View)
				return;
			if (!CanChangeCreditor())
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseOrderStringId.InfoMessage_UnableUndo));
				return;
			}
			// One step of header undo, only when one is available.
			if (myMasterRecordUndo.CanUndo)
				myMasterRecordUndo.Undo();
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void lookUpEditCreditorCode_QueryPopUp(object sender, CancelEventArgs e)
		{
			if (myPurchaseOrder == null)
				return;
			// The creditor list won't open while any line has a FromDocType, which keeps the
			// current creditor.
			if (!CanChangeCreditor())
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseOrderStringId.InfoMessage_UnableChange));
				e.Cancel = true;
			}
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void panelHeader_MouseDown(object sender, MouseEventArgs e)
		{
			if (!EndDocumentEdit())
				return;
			// A press anywhere on the header drags the whole order after committing edits, with no
			// movement threshold.
			myLastDragDataSet = myPurchaseOrder.DataSet;
			DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void repItemBtnEdt_FurtherDescription_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			if (!EndGridEdit())
				return;

			// The editor opens read-only in view mode.
			bool sEditable = myPurchaseOrder.Action != Action.View;
			GridView sGridView = (gridControlDetail.FocusedView as GridView);
			if (sGridView == null)
				return;

			// Package lines are found in the package detail table by their DtlKey; main lines by
			// the grid's data source row index into the detail view.
			if (sGridView.Name == gvPackageDetail.Name && myIsItemPackageEnable)
			{
				DataRow sDataRow = sGridView.GetDataRow(sGridView.FocusedRowHandle);
				if (sDataRow == null)
					return;
				int sDataSourceRowIndex = CommonFunction.GetDataSourceRowIndexByDtlKey(myPurchaseOrder.DataTablePackageDetail, CYDETOR.Data.Convert.ToInt64(sDataRow["DtlKey"]));
				// A line that can't be found opens nothing.
				if (sDataSourceRowIndex < 0)
					return;
				using (FormRichTextEditor f = new FormRichTextEditor(myDBSetting, myPurchaseOrder.DataTablePackageDetail, sDataSourceRowIndex, "FurtherDescription", "Further Description", sEditable))
					f.ShowDialog(this);
			}
			else
			{
				int sDataSourceRowIndex = gvDetail.GetDataSourceRowIndex(gvDetail.FocusedRowHandle);
				if (sDataSourceRowIndex < 0)
					return;
				using (FormRichTextEditor f = new FormRichTextEditor(myDBSetting, myPurchaseOrder.DataViewDetail, sDataSourceRowIndex, "FurtherDescription", "Further Description", sEditable))
					f.ShowDialog(this);
			}
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void sbtnFontStyle_Click(object sender, EventArgs e)
		{
			// One font style window is reused and recreated after it has been disposed; its
			// changes run under this form's ExecuteWithPauseUndo.
			if (myFontStylePreviewForm == null || myFontStylePreviewForm.IsDisposed)
				myFontStylePreviewForm = new FormFontStylePreview(myDBSetting, this.gvDetail);
			myFontStylePreviewForm.ExecuteWithPauseUndoEvent = new ExecuteWithPauseUndoDelegate(ExecuteWithPauseUndo);
			myFontStylePreviewForm.Show();
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.TransferAndPrintHandlers.cs.
        private void sbtnInsertBefore_Click(object sender, System.EventArgs e) {
            // These line buttons run their action inside ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBeforeRow));
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void sbtnLeftIndent_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(delegate { DecreaseIndent(); });
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.EditHandlers.cs.
        private void sbtnRangeSet_Click(object sender, EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void sbtnRightIndent_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(delegate { IncreaseIndent(); });
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.EditHandlers.cs.
        private void sbtnSelectAll_Click(object sender, EventArgs e) {
            // With item packages on and the focused line's package expanded, only that package's
            // lines are selected; otherwise every main line.
            GridView gridView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (gridView != null && myIsItemPackageEnable) {
                gridView.SelectAll();
            }
            else {
                gvDetail.SelectAll();
            }
            gridControlDetail.Focus();
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void sbtnUndo_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(delegate { Undo(); });
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.EditHandlers.cs.
        private void simpleButtonAdvItemSearch_Click(object sender, EventArgs e) {
            ExecuteWithPauseUndo(ItemSearch);
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.EditHandlers.cs.
        private void simpleButton_ShowInstantInfo_Click(object sender, EventArgs e) {
            // The panel is created on first use.
            if (myUCInquiry == null) {
                CreateUCInquiry();
            }
            myIsInstantInfoShown = !myIsInstantInfoShown;
            // The inquiry panel and the right footer swap visibility, and the splitter follows the
            // panel.
            myUCInquiry.Visible = !myUCInquiry.Visible;
            this.panelFooter_Right.Visible = !this.panelFooter_Right.Visible;
            splitterControl1.Visible = myUCInquiry.Visible;
            ToTaxCurrencyRateAdjustment();
            if (myUCInquiry.Visible) {
                // While the panel shows, the footer height is fixed at 156 and the panel is
                // reloaded; hiding it recomputes the footer through FooterAdjustment.
                panelFooter_Parent.Height = 156;
                this.sbtnShowInstantInfo.Text = Localizer.GetString(PurchaseOrderStringId.Code_ShowFooter);
                ReloadInquiryUserControl();
            }
            else {
                FooterAdjustment();
                this.sbtnShowInstantInfo.Text = Localizer.GetString(PurchaseOrderStringId.Code_ShowInstantInfo);
            }            
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The footer height is recomputed only when the main tab is selected.
            if (e.Page.Name == "tabPageMain")
            {
                FooterHeightAdjustment();
            }
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void textEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
		{
			if (myPurchaseOrder == null)
				return;
			// The currency rate editors follow the new currency.
			AutoEnableCurrencyRateControl();
			if (myPurchaseCurrencyLookupEditBuilder != null)
			{
				// Currencies are filtered to the creditor's currency; a creditor with no currency
				// (null or DBNull) gets an empty filter.
				object sCreditorCurrencyCode = this.lookUpEditCreditorCode.GetColumnValue("CurrencyCode");
				if (sCreditorCurrencyCode == null || sCreditorCurrencyCode == DBNull.Value)
					myPurchaseCurrencyLookupEditBuilder.FilterCurrency("");
				else
					myPurchaseCurrencyLookupEditBuilder.FilterCurrency(sCreditorCurrencyCode.ToString());
			}
			// The tax currency rate is locked when the document's currency is the tax base
			// currency.
			calcEditToTaxCurrencyRate.Properties.ReadOnly = myPurchaseOrderCommand.TaxBaseCurrencyCode == (string)myPurchaseOrder.CurrencyCode;
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the number format list, only while it is visible.
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void textEditInvAddr1_Validated(object sender, EventArgs e)
        {
            // Marks the invoice address as typed by hand once this field is validated.
            if (myPurchaseOrder != null)
                myPurchaseOrder.IsInvoiceAddressEditedManually = true;
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void timer2_Tick(object sender, EventArgs e)
        {
            // A one-shot tick: the timer stops itself, then disposes the cached item search window
            // and clears the field so the next search builds a new one.
            timer2.Stop();

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }

        }

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private void AdjustBottomButtons()
    {
      // Visible buttons are laid out right to left in this array order, each 4 px left of the one
      // before, and hidden ones leave no gap. Example: panel width 600 with two visible 80 px
      // buttons places them at 516 and 432.
      Control[] controls = new Control[] { this.sbtnCancel, this.sbtnSavePrint, this.sbtnSavePreview, this.sbtnSave, this.sbtnDelete, this.sbtnCancelDoc, this.sbtnEdit, 
				this.btnPrint, this.btnPreview };
      int rightPos = this.panelBottom.Width;

      foreach (Control b in controls)
      {
        if (b.Visible)
        {
          rightPos = rightPos - b.Width;
          rightPos = rightPos - 4;
          b.Left = rightPos;
        }
      }
    }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		/// <summary>
		/// Same rules as CheckBeforePrint, but for export, with its own AllowExport flag and access
		/// right.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
				return false;
			// Reads the print count through DocumentHelper by DocKey, not from the loaded order.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", reportInfo.DocKey) > 0
				&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_EXPORT",
					this, Localizer.GetString(BaseStringId.AccessDenied_Export_Printed_Field)))
				return false;
			return true;
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		/// <summary>
		/// Gate applied before printing from the preview. The caller must have put a
		/// BeforePreviewDocumentEventArgs in reportInfo.Tag, or the cast throws. The print-count
		/// lookup and the access-right prompt run only when the printed-document policy is on,
		/// because &amp;&amp; short-circuits left to right.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
				return false;
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", reportInfo.DocKey) > 0
				&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PRINT",
					this, Localizer.GetString(BaseStringId.AccessDenied_Print_Printed_Field)))
				return false;
			return true;
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void CheckContinueToNewDocument()
        {
            // Save-and-new needs the box ticked and visible; when it is off, or AddNew returns
            // null, the form closes.
            if (chkedtSaveNew.Checked && chkedtSaveNew.Visible)
            {
                PurchaseOrder newDoc = myPurchaseOrderCommand.AddNew();
                if (newDoc != null)
                {
                    // The new order replaces the current one in this same window and focus goes to
                    // the first control.
                    SetPurchaseOrder(newDoc);
                    FocusFirstControl();
                    return;
                }
            }
            Close();
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		/// <summary>
		/// Checks the loaded document's own PrintCount instead of querying it by DocKey. Preview
		/// and print need separate rights once the document has been printed. Any other save action
		/// is treated as print.
		/// </summary>
		private bool CheckPrintedDocument(SaveDocumentAction saveAction)
		{
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& myPurchaseOrder.PrintCount > 0)
			{
				if (saveAction == SaveDocumentAction.Preview)
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PREVIEW",
						this, Localizer.GetString(BaseStringId.AccessDenied_Preview_Printed_Field)))
						return false;
				}
				else
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PRINT",
						this, Localizer.GetString(BaseStringId.AccessDenied_Print_Printed_Field)))
						return false;
				}
			}
			return true;
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private void Cleanup()
		{
			// timer1 is stopped before anything else is released.
			timer1.Enabled = false;

			// Temp document removal and local settings run only while the form is visible; nothing
			// is deleted in view mode or after a KIV save.
			if (this.Visible)
			{
				try
				{
					if (!mySaveInKIV && myPurchaseOrder.Action != Action.View)
						DeleteTempDocument();
                    
					SaveLocalSetting();
				}
				catch (Exception error)
				{
					// Failures here go to the error log and are not shown, so closing carries on.
					StandardExceptionHandler.WriteExceptionToErrorLog(error);
				}
			}

			// The filter option drops its links to the order and grid, and the form's Tag is
			// cleared.
			if (myFilterOption != null)
			{
				myFilterOption.Document = null;
				myFilterOption.GridView = null;
				this.Tag = null;
				myFilterOption = null;
			}

			// The grid and every control's data bindings are released before the undo helpers and
			// the order are disposed.
			gridControlDetail.DataSource = null;
        
			ClearDataBinding(this.Controls);
          
			// Each undo helper is unhooked from its CanUndoChanged handler before disposal, and
			// its field is set to null.
			if (myMasterRecordUndo != null)
			{
				myMasterRecordUndo.CanUndoChanged -= new EventHandler(myMasterRecordUndo_CanUndoChanged);
				myMasterRecordUndo.Dispose();
				myMasterRecordUndo = null;
			}

			if (myDetailRecordUndo != null)
			{
				myDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
				myDetailRecordUndo.Dispose();
				myDetailRecordUndo = null;
			}

			if (myPackageDetailRecordUndo != null)
			{
				myPackageDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
				myPackageDetailRecordUndo.Dispose();
				myPackageDetailRecordUndo = null;
			}

			myLastDragDataSet = null;

			// Delegates are unlinked before the order is disposed.
			if (myPurchaseOrder != null)
			{
				UnlinkDelegate();
				myPurchaseOrder.Dispose();
				myPurchaseOrder = null;
			}

			myPurchaseOrderCommand = null;
		}

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private void FooterAdjustment()
    {
      int i;

      // Without the view-cost right, and outside the express edition, all three footer panels
      // hide; otherwise footer settings 1 to 3 set each panel's captions, parameter box and
      // visibility.
      if (!(this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
          LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has))
      {
        this.panelFooter1.Visible = false;
        this.panelFooter2.Visible = false;
        this.panelFooter3.Visible = false;
        this.FooterHeightAdjustment();
      }
      else
      {
        Footer footer = Footer.CreateFooter(this.myDBSetting);

        footer.LoadPurchaseFooter(1);
        this.textEditFooter1Param.Visible = footer.ParamVisible;
        this.labelCaptionFooter1.Text = footer.Caption;
        this.labelParamCaption1.Text = footer.ParamCaption;
        this.panelFooter1.Visible = footer.Enable;

        footer.LoadPurchaseFooter(2);
        this.textEditFooter2Param.Visible = footer.ParamVisible;
        this.labelCaptionFooter2.Text = footer.Caption;
        this.labelParamCaption2.Text = footer.ParamCaption;
        this.panelFooter2.Visible = footer.Enable;

        footer.LoadPurchaseFooter(3);
        this.textEditFooter3Param.Visible = footer.ParamVisible;
        this.labelCaptionFooter3.Text = footer.Caption;
        this.labelParamCaption3.Text = footer.ParamCaption;
        this.panelFooter3.Visible = footer.Enable;

        this.FooterHeightAdjustment();

        // The parameter boxes line up left of the leftmost parameter caption. Example: captions at
        // x 300, 280 and 310 with a 60 px box put all three boxes at 220, and each caption label
        // just left of 220.
        if (this.labelParamCaption1.Location.X <= this.labelParamCaption2.Location.X)
        {
          if (this.labelParamCaption1.Location.X <= this.labelParamCaption3.Location.X)
            i = this.labelParamCaption1.Location.X;
          else
            i = this.labelParamCaption3.Location.X;
        }
        else
        {
          if (this.labelParamCaption2.Location.X <= this.labelParamCaption3.Location.X)
            i = this.labelParamCaption2.Location.X;
          else
            i = this.labelParamCaption3.Location.X;
        }

        i -= this.textEditFooter1Param.Size.Width;
        this.textEditFooter1Param.Location = new Point(i, 0);
        this.textEditFooter2Param.Location = new Point(i, 0);
        this.textEditFooter3Param.Location = new Point(i, 0);

        this.labelCaptionFooter1.Location = new Point(i - this.labelCaptionFooter1.Size.Width, 0);
        this.labelCaptionFooter2.Location = new Point(i - this.labelCaptionFooter2.Size.Width, 0);
        this.labelCaptionFooter3.Location = new Point(i - this.labelCaptionFooter3.Size.Width, 0);
      }

      // This part runs with or without cost rights: the tax rate boxes go left of the leftmost
      // footer caption, then the tax type lookups left of the leftmost tax rate label, by the same
      // rule.
      if (this.labelCaptionFooter1.Location.X <= this.labelCaptionFooter2.Location.X)
      {
        if (this.labelCaptionFooter1.Location.X <= this.labelCaptionFooter3.Location.X)
          i = this.labelCaptionFooter1.Location.X;
        else
          i = this.labelCaptionFooter3.Location.X;
      }
      else
      {
        if (this.labelCaptionFooter2.Location.X <= this.labelCaptionFooter3.Location.X)
          i = this.labelCaptionFooter2.Location.X;
        else
          i = this.labelCaptionFooter3.Location.X;
      }

      i -= this.textEditFooter1TaxRate.Size.Width;
      this.textEditFooter1TaxRate.Location = new Point(i, 0);
      this.textEditFooter2TaxRate.Location = new Point(i, 0);
      this.textEditFooter3TaxRate.Location = new Point(i, 0);

      this.labelTaxRateFooter1.Location = new Point(i - this.labelTaxRateFooter1.Size.Width, 0);
      this.labelTaxRateFooter2.Location = new Point(i - this.labelTaxRateFooter2.Size.Width, 0);
      this.labelTaxRateFooter3.Location = new Point(i - this.labelTaxRateFooter3.Size.Width, 0);

      if (this.labelTaxRateFooter1.Location.X <= this.labelTaxRateFooter2.Location.X)
      {
        if (this.labelTaxRateFooter1.Location.X <= this.labelTaxRateFooter3.Location.X)
          i = this.labelTaxRateFooter1.Location.X;
        else
          i = this.labelTaxRateFooter3.Location.X;
      }
      else
      {
        if (this.labelTaxRateFooter2.Location.X <= this.labelTaxRateFooter3.Location.X)
          i = this.labelTaxRateFooter2.Location.X;
        else
          i = this.labelTaxRateFooter3.Location.X;
      }

      // All three tax type lookups are placed by the third one's width.
      i -= this.lookUpEdit_TaxTypeFooter3.Size.Width;
      this.lookUpEdit_TaxTypeFooter1.Location = new Point(i, 0);
      this.lookUpEdit_TaxTypeFooter2.Location = new Point(i, 0);
      this.lookUpEdit_TaxTypeFooter3.Location = new Point(i, 0);

      this.labelTaxTypeFooter1.Location = new Point(i - this.labelTaxTypeFooter1.Size.Width, 0);
      this.labelTaxTypeFooter2.Location = new Point(i - this.labelTaxTypeFooter2.Size.Width, 0);
      this.labelTaxTypeFooter3.Location = new Point(i - this.labelTaxTypeFooter3.Size.Width, 0);

      this.AutoEnableCurrencyRateControl();
    }

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private void FooterHeightAdjustment()
    {
      // Nothing happens until an order and command are set and the form is visible.
      if (this.myPurchaseOrder == null)
        return;

      if (this.myPurchaseOrderCommand == null)
        return;

      if (!this.Visible)
        return;

      // Sums the heights of the visible footer panels; the tax currency rate panel sets a minimum.
      // Example: total 24 and net total 24 give 48; with a visible 60 px rate panel it becomes 60,
      // and the parent 62.
      int h = 0;
      if (this.panelTotal.Visible)
        h = h + this.panelTotal.Height;

      if (this.panelFooter1.Visible)
        h = h + this.panelFooter1.Height;

      if (this.panelFooter2.Visible)
        h = h + this.panelFooter2.Height;

      if (this.panelFooter3.Visible)
        h = h + this.panelFooter3.Height;

      if (this.panelFooter4_Tax.Visible)
        h = h + this.panelFooter4_Tax.Height;

      if (this.panelNetTotal.Visible)
        h = h + this.panelNetTotal.Height;

      if (this.panelToTaxCurrencyRate.Visible)
      {
        if (h < this.panelToTaxCurrencyRate.Height)
        {
          h = this.panelToTaxCurrencyRate.Height;
        }
      }

      this.panelFooter_Parent.Height = h + 2;
    }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.Save.cs.
        private void InsertDiscountRow()
        {
            if (!EndGridEdit())
                return;

            decimal discount;
            string description;
            // A focused line is needed.
            DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (dr == null)
                return;

            using (FormDiscount formDiscount = new FormDiscount(myDBSetting))
            {
                // On a D line the dialog opens by percent, prefilled with CalcByPercent and the
                // description, and edits that same line.
                if (dr["DtlType"].ToString() == "D")
                {
                    formDiscount.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(dr["CalcByPercent"]);
                    formDiscount.textEditDiscountDescription.Text = dr["Description"].ToString();
                    formDiscount.ByPercent = true;
                    formDiscount.Text = Localizer.GetString(PurchaseOrderStringId.Code_RetrieveDiscount);
                    if (formDiscount.ShowDialog(this) == DialogResult.OK)
                    {
                        // Percent values are rounded as percents, value discounts as currency.
                        discount = myDecimalSetting.RoundPercent(formDiscount.DiscountValue);
                        description = System.Convert.ToString(formDiscount.DiscountDescription);
                        myPurchaseOrder.EditDiscount(dr, description, discount, formDiscount.ByPercent);
                    }
                }
                else if (dr["DtlType"].ToString() == "V")
                {
                    // On a V line the dialog opens by value, prefilled with the negated SubTotal
                    // (a SubTotal of -15 shows 15), and edits that same line.
                    formDiscount.calcEditDiscountPercent.Value = -CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]);
                    formDiscount.textEditDiscountDescription.Text = dr["Description"].ToString();
                    formDiscount.ByPercent = false;
                    formDiscount.Text = Localizer.GetString(PurchaseOrderStringId.Code_RetrieveDiscount);
                    if (formDiscount.ShowDialog(this) == DialogResult.OK)
                    {
                        discount = myDecimalSetting.RoundCurrency(formDiscount.DiscountValue);
                        description = System.Convert.ToString(formDiscount.DiscountDescription);
                        myPurchaseOrder.EditDiscount(dr, description, discount, formDiscount.ByPercent);
                    }
                }
                else
                {
                    // On any other line a new discount line is added after the highest selected
                    // handle, or after the focused row when nothing is selected, with the focused
                    // line's tax type.
                    formDiscount.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(dr["CalcByPercent"]);
                    if (formDiscount.ShowDialog(this) == DialogResult.OK)
                    {
                        int rowHandle = gvDetail.FocusedRowHandle;
                        if (gvDetail.SelectedRowsCount > 0)
                        {
                            ArrayList selectedRows = new ArrayList(gvDetail.GetSelectedRows());
                            selectedRows.Sort();
                            rowHandle = (int)selectedRows[selectedRows.Count - 1];
                        }

                        // The value is rounded by the kind the dialog returned: percent or
                        // currency.
                        discount = CYDETOR.Data.Convert.ToDecimal((object)formDiscount.DiscountValue);
                        description = System.Convert.ToString(formDiscount.DiscountDescription);
                        if (formDiscount.ByPercent)
                            myPurchaseOrder.AddDiscountDetail(description, myDecimalSetting.RoundPercent(discount), dr["TaxType"].ToString(), rowHandle);
                        else
                            myPurchaseOrder.AddValueDiscountDetail(description, myDecimalSetting.RoundCurrency(discount), dr["TaxType"].ToString(), rowHandle);
                    }
                }
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.Editing.cs.
		private void MoveDownRow() {
			gvDetail.BeginUpdate();
			try
			{
				// With item packages on and the focused line's package expanded, the move happens
				// within the package; otherwise among the main lines. The net total is
				// recalculated afterwards.
				GridView detailView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
				if (detailView != null && myIsItemPackageEnable)
				{
					detailView.BeginUpdate();
					CYDETOR.XtraUtils.GridViewUtils.MoveDown(detailView);
					detailView.EndUpdate();
				}
				else
				{
					CYDETOR.XtraUtils.GridViewUtils.MoveDown(this.gvDetail);
				}
				myPurchaseOrder.CalcNetTotal();
			}
			finally {
				this.gvDetail.EndUpdate();
			}
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.Editing.cs.
		private void MoveUpRow() {
			gvDetail.BeginUpdate();
			try
			{
				// Same as MoveDownRow in the other direction.
				GridView detailView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
				if (detailView != null && myIsItemPackageEnable)
				{
					detailView.BeginUpdate();
					CYDETOR.XtraUtils.GridViewUtils.MoveUp(detailView);
					detailView.EndUpdate();
				}
				else
				{
					CYDETOR.XtraUtils.GridViewUtils.MoveUp(this.gvDetail);
				}
				myPurchaseOrder.CalcNetTotal();
			}
			finally {
				this.gvDetail.EndUpdate();
			}
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.Save.cs.
        private void NewSubTotalRow()
        {
            if (!EndGridEdit())
                return;

            gvDetail.BeginUpdate();
            try
            {
                // The subtotal goes after the highest selected handle; e.g. selected 2, 7 and 4
                // sort to 2, 4, 7, so it goes after 7. With no selection the focused row is used.
                int rowHandle = gvDetail.FocusedRowHandle;
                if (gvDetail.SelectedRowsCount > 0)
                {
                    ArrayList selectedRows = new ArrayList(gvDetail.GetSelectedRows());
                    selectedRows.Sort();
                    rowHandle = (int)selectedRows[selectedRows.Count - 1];
                }
                myPurchaseOrder.AddSubTotalDetail(rowHandle);
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.Save.cs.
        private void ReloadInquiryUserControl()
        {
            // Does nothing until the panel exists and is shown.
            if (myUCInquiry == null || (!myIsInstantInfoShown))
                return;

            if (!EndGridEdit())
                return;


            DataRow dr = null;

            // The line comes from the expanded package view when that view has focus, otherwise
            // from the main view.
            GridView gridView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
            if (this.gridControlDetail.FocusedView.Name == this.gvPackageDetail.Name)
            {
                dr = gridView.GetDataRow(gridView.FocusedRowHandle);
            }
            else
            {
                dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }
            // With no line, item and UOM are passed empty and the package key as null; creditor
            // and branch come from the lookups' text.
            if (dr != null)
                myUCInquiry.Reload(dr["ItemCode"].ToString(), dr["UOM"].ToString(), lookUpEditCreditorCode.Text, lookUpEdit_Branch.Text, dr["PackageDocKey"]);
            else
                myUCInquiry.Reload("", "", lookUpEditCreditorCode.Text, lookUpEdit_Branch.Text,null);
        }

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
        private bool SaveTempDocument(string saveReason)
        {
            // Declines while another temp save or delete is running and returns false, so
            // SaveToKIVFolder leaves mySaveInKIV unchanged.
            if (myInProcessTempDocument > 0)
            {
                return false;
            }                      

            // The counter is raised under a lock on the form and lowered in finally, never below
            // zero.
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myPurchaseOrder.SaveToKIVFolder(saveReason);                  
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
           
            return true;
        }

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
        public bool SaveToKIVFolder(string saveReason)
        {
            // Edits are committed first; a failure returns false without saving.
            if (!EndDocumentEdit())
            {
                return false;
            }

            try
            {
                bool savedTemp = SaveTempDocument(saveReason);
                if (savedTemp)
                {
                    // mySaveInKIV makes Cleanup keep the temp document when the form closes.
                    mySaveInKIV = true;
                }
                return savedTemp;
            }
            catch (AppException ex)
            {
                // An AppException from the save is shown and reported as false.
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private void SetCreditorCodeEditable()
		{
            if (myPurchaseOrder != null)
            {
                // With a creditor chosen the lookup is enabled only while no line has a
                // FromDocType; with none it is enabled.
                if (myPurchaseOrder.CreditorCode.ToString() != "")
                    lookUpEditCreditorCode.Enabled = CanChangeCreditor();
                else
                    lookUpEditCreditorCode.Enabled = true;

                // The find-creditor button follows the lookup and also stays off when the lookup
                // is read-only.
                sbtnFindCreditor.Enabled = lookUpEditCreditorCode.Enabled && !lookUpEditCreditorCode.Properties.ReadOnly;
            }
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.Init.cs.
        /// <summary>
        /// The setting is re-read on every call, so the item-code column editor follows the current
        /// registry value.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
                myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new UseLookupEditToInputItemCode());


                if (myUseLookupEditToInputItemCode)
                {
                    // Lookup columns are built once, on first use.
                    if (repItemLkEdt_ItemCode.Columns.Count == 0)
                    {
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                    }

                    colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                    colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                }
                else
                {
                    // Clearing ColumnEdit leaves both item code columns on the grid's default
                    // editor.
                    colItemCode.ColumnEdit = null;
                    colDetailItemCode.ColumnEdit = null;
                }
        }

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private void SetupFormInterface()
    {
      // Tax rate panel visibility is set before FooterAdjustment, which sizes the footer from the
      // visible panels.
      this.ToTaxCurrencyRateAdjustment();
      this.FooterAdjustment();
      this.ButtonAdjustment();
      this.WindowCaptionAdjustment();
    }

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private void ToTaxCurrencyRateAdjustment()
		{
			if (myPurchaseOrderCommand == null)
				return;

      // Cost may be seen with the view-cost right or in the express edition.
      bool isViewCost = this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
        LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has;

      if (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AdvancedCurrency.Enable && isViewCost)
			{
        // With advanced currency and cost view, the panel shows when the different-GST-rate
        // option, tax types and multi currency are all on, or when the tax base currency differs
        // from the local one.
        this.panelToTaxCurrencyRate.Visible = this.myAllowDifferentGSTCurrencyRate && myPurchaseOrderCommand.UseTaxType && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable ||
          (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AdvancedCurrency.Enable && myPurchaseOrderCommand.TaxBaseCurrencyCode != this.myGeneralSetting.LocalCurrencyCode);
        // An empty tax base currency shows the local currency code.
        labelTaxCurrency.Text = myPurchaseOrderCommand.TaxBaseCurrencyCode.Length == 0 ? this.myGeneralSetting.LocalCurrencyCode : myPurchaseOrderCommand.TaxBaseCurrencyCode;
				calcEditToTaxCurrencyRate.Properties.ReadOnly = myPurchaseOrderCommand.TaxBaseCurrencyCode == this.myPurchaseOrder.CurrencyCode;
			}
			else
			{
        this.panelToTaxCurrencyRate.Visible = false;
			}
		}

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private void WindowCaptionAdjustment()
    {
      if (this.myPurchaseOrder == null)
        return;

      this.ShowDocNoFormatLookupEdit();

      try
      {
        string caption = "";

        // View and Edit captions show the document number.
        if (this.myPurchaseOrder.Action == Action.View)
        {
          caption = Localizer.GetString(PurchaseOrderStringId.Code_ViewPO, this.myPurchaseOrder.DocNo);
        }
        else if (this.myPurchaseOrder.Action == Action.Edit)
        {
          caption = Localizer.GetString(PurchaseOrderStringId.Code_EditPO, this.myPurchaseOrder.DocNo);
        }
        else
        {
          caption = Localizer.GetString(PurchaseOrderStringId.Code_NewPO);

          // A new order still numbered <<New>> shows the next number the selected format and date
          // would give; otherwise the number in brackets.
          if (this.myPurchaseOrder.DocNo == "<<New>>")
          {
            Document.Document doc = Document.Document.CreateDocument(this.myDBSetting);
            caption = Localizer.GetString(PurchaseOrderStringId.Code_NextPossibleNo, caption,
              doc.GetDocumentNo("PO", this.luEdtDocNoFormat.Text, (DateTime)this.myPurchaseOrder.DocDate));
          }
          else
          {
            caption = string.Format("{0} - [{1}]", caption, this.myPurchaseOrder.DocNo);
          }
        }

        // Appended: company name with remark, product name and major.minor version.
        caption = string.Format("{0} - {1} - {2} (Ver: {3})",
          caption, this.myPurchaseOrder.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

        this.Text = WinForms.FormHelper.SetUniqueWindowCaption(caption, this);

      }
      catch (AppException ex)
      {
        AppMessage.ShowErrorMessage(ex.Message);
      }
    }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.Editing.cs.
		private void ApplyPastPurchase(DataRow[] rows, bool applyUnitPrice) {
			// Grid updates, undo and net total calculation are held while lines are added and
			// resumed in finally, in reverse order.
			myPurchaseOrder.SuspendGridUpdateAndUndo(true);
			myPurchaseOrder.DisableCalcNetTotal();
			try {
				Array.ForEach(rows, row => {
					PurchaseOrderDetail detail = myPurchaseOrder.AddDetail();
					// AddDetail may return null; that row is then skipped.
					if (detail != null) {
						detail.ItemCode = row["ItemCode"].ToString();
						detail.UOM = row["UOM"].ToString();
						detail.Qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
						detail.Discount = row["Discount"].ToString();
						// The unit price is copied when asked, or when it was changed in the past
						// entry window; e.g. a row whose Original price is 10 and current price 12
						// is copied even with applyUnitPrice false.
						if (applyUnitPrice || !row["UnitPrice"].Equals(row["UnitPrice", DataRowVersion.Original])) {
							detail.UnitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
						}
					}
				});
			} finally {
				myPurchaseOrder.EnableCalcNetTotal();
				myPurchaseOrder.ResumeGridUpdateAndUndo(true);
			}
		}

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private void AutoEnableCurrencyRateControl()
    {
      if (this.myPurchaseOrder == null)
        return;

      // The rate and currency editors are enabled only for a foreign currency.
      if (this.myPurchaseOrder.CurrencyCode != this.myGeneralSetting.LocalCurrencyCode)
      {
        this.calcEditCurrencyRate.Enabled = true;
        this.lookUpEditCurrency.Enabled = true;
      }
      else
      {
        this.calcEditCurrencyRate.Enabled = false;
        this.lookUpEditCurrency.Enabled = false;
      }
    }

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private void ButtonAdjustment()
    {
      if (this.myPurchaseOrder == null)
        return;

      bool readOnly = (this.myPurchaseOrder.Action == Action.View);
      bool hasRow = this.gvDetail.RowCount > 0;

      // SetReadOnly sets every control for the mode first; the lines below then set specific
      // items.
      CYDETOR.Controls.Utils.SetReadOnly(this.Controls, readOnly);

      // The document number is editable only outside view mode and with the edit-docno right.
      this.textEditDocNo.Enabled = !readOnly && this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_EDIT_DOCNO");

      this.barBtnItem_ApplyAddress.Enabled = !readOnly;
      this.barBtnTransferFromRQ.Enabled = !readOnly;
      this.barBtnTransferFromSO.Enabled = !readOnly;
      this.barBtnTransferFromAO.Enabled = !readOnly;

      this.barButtonItem5.Enabled = !readOnly;
			this.barButtonItem3.Enabled = !readOnly;
			this.barButtonItem2.Enabled = !readOnly;
			this.bChkItmCalcDiscountOnUnitPrice.Enabled = !readOnly;

      // Total fields are disabled in every mode here.
      this.calcEditNetTotal.Enabled = false;
      this.calcEditTotal.Enabled = false;
      this.calcEditLocalNetTotal.Enabled = false;
      this.calcEditTax.Enabled = false;
      this.calcEditTaxableAmt.Enabled = false;
      this.calcEditToTaxCurrencyRate.Enabled = !readOnly;

      bool allowChangeRoundingMethod = DBRegistry.Create(this.myDBSetting).GetBoolean(new RegistryID.Misc.AllowChangeDocumentRoundingMethod());
      // A rounding item is enabled only when unticked, the registry allows rounding changes and
      // the order is editable, matching the rounding menu handler.
      this.barChkItmWholeDocument_Ver1.Enabled = !this.barChkItmWholeDocument_Ver1.Checked && allowChangeRoundingMethod && !readOnly;
      this.barChkItmWholeDocument_Ver2.Enabled = !this.barChkItmWholeDocument_Ver2.Checked && allowChangeRoundingMethod && !readOnly;
      this.barChkItmWholeDocument_Ver3.Enabled = !this.barChkItmWholeDocument_Ver3.Checked && allowChangeRoundingMethod && !readOnly;
      this.barChkItmLineByLine_Ver1.Enabled = !this.barChkItmLineByLine_Ver1.Checked && allowChangeRoundingMethod && !readOnly;
      this.barChkItmLineByLine_Ver2.Enabled = !this.barChkItmLineByLine_Ver2.Checked && allowChangeRoundingMethod && !readOnly;

			// Line tools need an editable order with at least one row.
			this.sbtnDeleteDTL.Enabled = !readOnly && hasRow;
			this.sbtnLeftIndent.Enabled = !readOnly && hasRow;
			this.sbtnRightIndent.Enabled = !readOnly && hasRow;
			this.sbtnFontStyle.Enabled = !readOnly && hasRow;

      // View mode shows preview, print, edit, cancel-document and delete; the other modes show the
      // three save buttons.
      this.btnPreview.Visible = readOnly;
      this.btnPrint.Visible = readOnly;
      this.sbtnEdit.Visible = readOnly;
      this.sbtnCancelDoc.Visible = readOnly;
      this.sbtnDelete.Visible = readOnly;

      this.sbtnSave.Visible = !readOnly;
      this.sbtnSavePreview.Visible = !readOnly;
      this.sbtnSavePrint.Visible = !readOnly;

      if (readOnly)
        this.sbtnCancel.Text = Localizer.GetString(PurchaseOrderStringId.Code_Close);
      else
        this.sbtnCancel.Text = Localizer.GetString(PurchaseOrderStringId.Code_Cancel);

      // The cancelled label and the cancel button's text follow the order's Cancelled state.
      this.lblCancelled.Visible = this.myPurchaseOrder.Cancelled;
      if (this.myPurchaseOrder.Cancelled)
        this.sbtnCancelDoc.Text = Localizer.GetString(PurchaseOrderStringId.Code_UncancelDocument);
      else
        this.sbtnCancelDoc.Text = Localizer.GetString(PurchaseOrderStringId.Code_CancelDocument);

      this.navigator1.Visible = readOnly;
    }

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private bool CanChangeCreditor()
    {
      // False once any current detail row has a FromDocType; deleted rows don't count, so deleting
      // the only such line unlocks the creditor.
      if (this.myPurchaseOrder.DataTableDetail.Select("FromDocType IS NOT NULL", "", DataViewRowState.CurrentRows).Length > 0)
        return false;
      return true;
    }

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.Save.cs.
        private void CreateUCInquiry()
        {
            // Built hidden, sized to the footer area and added there; the instant info toggle
            // shows it.
            this.myUCInquiry = new CYDETOR.TelroNex.Inquiry.UserControls.UCInquiry();
            this.myUCInquiry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.myUCInquiry.Location = new System.Drawing.Point(0, 6);
            this.myUCInquiry.Name = "myUCInquiry";
            this.myUCInquiry.Size = new System.Drawing.Size(this.panelFooter_Parent.Width + 2, this.panelFooter_Parent.Height - 8);
            this.myUCInquiry.TabIndex = 2;
            this.myUCInquiry.TabStop = false;
            this.myUCInquiry.Visible = false;
            this.panelFooter_Parent.Controls.Add(this.myUCInquiry);
            // Initialised for purchase inquiries with empty starting values, then loaded for the
            // focused line.
            this.myUCInquiry.Initialize(myDBSetting, "", "", "", "", CYDETOR.TelroNex.Inquiry.InquiryType.Purchase);
            this.ReloadInquiryUserControl();

        }

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private void DecreaseIndent()
		{
			// Acts on the selected rows, or on the focused row when none is selected.
			int[] handles = gvDetail.GetSelectedRows();
			if (handles == null || handles.Length == 0)
				handles = new int[]{gvDetail.FocusedRowHandle};

			gvDetail.BeginUpdate();
			foreach (int handle in handles)
			{
				DataRow detailRow = gvDetail.GetDataRow(handle);
				// Rows without an Indent are left alone; reaching 0 stores DBNull, so an indent of
				// 1 becomes empty rather than 0.
				if (detailRow != null && detailRow["Indent"] != DBNull.Value)
				{
					detailRow["Indent"] = Convert.ToInt16(detailRow["Indent"]) - 1;
					if (Convert.ToInt16(detailRow["Indent"]) == 0) detailRow["Indent"] = DBNull.Value;
				}
			}
			gvDetail.EndUpdate();
		}

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private void DeleteTempDocument()
    {
      // The counter is raised for the delete too, so a temp save requested meanwhile is declined.
      lock (this)
      {
        myInProcessTempDocument++;
        try
        {
          Common.TempDocument.Delete(this.myDBSetting, myPurchaseOrder.DocKey);
        }
        finally
        {
          if (myInProcessTempDocument > 0)
          {
            myInProcessTempDocument--;
          }
        }
      }
    }

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private DataSet GetSelectedDetailsDataSet()
		{
			int[] handles = gvDetail.GetSelectedRows();
			// Null when nothing is selected; the drag then takes the whole order and the copy puts
			// an empty string.
			if (handles== null || handles.Length  == 0)
				return null;

			// Clone copies the schema without rows; the selected lines are imported into the
			// clone's second table, and the first stays empty.
			DataSet dataSetResult = myPurchaseOrder.DataSet.Clone();
			DataTable detailTable = dataSetResult.Tables[1];

			for (int i=0; i < handles.Length; i++)
			{
				DataRow detailRow = gvDetail.GetDataRow(handles[i]);
				if (detailRow != null)
				{
					detailTable.ImportRow(detailRow);
				}
			}

			return dataSetResult;
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private string GetSelectedDetailsXml()
		{
			DataSet dataSet = GetSelectedDetailsDataSet();
			if (dataSet != null)
			{
				StringWriter stringWriter = new StringWriter();
				// The schema is written along with the data.
				dataSet.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
				return stringWriter.ToString();
			}
			else
				return "";
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private void IncreaseIndent()
		{
			int[] handles = gvDetail.GetSelectedRows();
			if (handles == null || handles.Length == 0)
				handles = new int[]{gvDetail.FocusedRowHandle};

			gvDetail.BeginUpdate();
			foreach (int handle in handles)
			{
				DataRow detailRow = gvDetail.GetDataRow(handle);
				if (detailRow != null)
				{
					detailRow["Indent"] = Convert.ToInt16(detailRow["Indent"]) + 1;
				}
			}
			gvDetail.EndUpdate();
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private void InsertDetailBeforeRow()
		{
			if(!EndGridEdit())
				return;

			int rowHandle = gvDetail.FocusedRowHandle;
			// Only on a data row; afterwards the row at the same handle is focused and singly
			// selected, with the first visible column focused.
			if (rowHandle >= 0)
			{
				myPurchaseOrder.InsertDetailBefore(rowHandle);
				gvDetail.FocusedRowHandle = rowHandle;
				gvDetail.ClearSelection();
				gvDetail.SelectRow(rowHandle);
				if (gvDetail.VisibleColumns.Count > 0)
					gvDetail.FocusedColumn = gvDetail.VisibleColumns[0];
			}
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private void PasteItemDetailOnly()
		{
			PasteFromClipboard(false);
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private void PasteWholeDocument()
		{
			PasteFromClipboard(true);
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.PackageAndButtonHandlers.cs.
        private void ReconnectGridColumnEdit()
        {
            // Every column editor is reassigned from the repository items; the item code columns
            // follow the lookup setting.
            if (myUseLookupEditToInputItemCode)
            {
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                colItemCode.ColumnEdit = null;
                colDetailItemCode.ColumnEdit = null;
            }
            // Main item, transferable, print-out and add-to-subtotal columns share the general
            // check box editor.
            colMainItem.ColumnEdit = repItemCkEdt_General;

            colLocation.ColumnEdit = repItemLkEdt_Location;
            colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
            colUOM.ColumnEdit = repItemLkEdt_UOM;
            colTaxType.ColumnEdit = repItemLkEdt_TaxType;
            colTransferable.ColumnEdit = repItemCkEdt_General;
            colPrintOut.ColumnEdit = repItemCkEdt_General;
            colAddToSubTotal.ColumnEdit = repItemCkEdt_General;
            colDetailTaxType.ColumnEdit = repItemLkEdt_TaxType;
            colDetailFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colDetailUOM.ColumnEdit = repItemLkEdt_UOM;
            colDetailPrintOut.ColumnEdit = repItemCkEdt_General;
            colDetailProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDetailDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
        }

        // Modelled on CancelPO/FormCancelPOEntry.AccessRightAndInterface.cs.
    private void SetModuleFeatureAndControlAccessRight(ModuleController controller)
    {
      DBRegistry registry = DBRegistry.Create(this.myDBSetting);

      bool isViewCost;
      // Cost is visible with the view-cost right or in the express edition.
      if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
          LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has)
        isViewCost = true;
      else
        isViewCost = false;

      bool useTaxType = registry.GetBoolean(new RegistryID.Misc.UseTaxType());

      // A section is reapplied when the registry stamp is newer than the saved layout's, or both
      // are zero. Example: module stamp 500 and layout 400 reapply; 300 and 400 keep the saved
      // layout.
      long moduleLastUpdate = registry.GetInt64(new RegistryID.Misc.ModuleLastUpdate());
      bool isModuleSettingUpdated = moduleLastUpdate > this.myGridLayout.LastUpdate || moduleLastUpdate == 0 && this.myGridLayout.LastUpdate == 0;
      bool isModuleSettingPackageUpdated = moduleLastUpdate > this.myPackageGridLayout.LastUpdate || moduleLastUpdate == 0 && this.myPackageGridLayout.LastUpdate == 0;

      if (isModuleSettingUpdated)
      {
        // Columns of disabled modules get VisibleIndex -1 and leave the customization form;
        // enabled ones return to the index captured in Load.
        this.colLocation.VisibleIndex = controller.MultiLocationStock.Enable ? this.myColLocationVisibleIndex : -1;
        this.colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;
        this.colProjNo.VisibleIndex = controller.Project.Enable ? this.myColProjNoVisibleIndex : -1;
        this.colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
        this.colDeptNo.VisibleIndex = controller.Department.Enable ? this.myColDeptNoVisibleIndex : -1;
        this.colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
        if (!controller.FOC.Enable && this.colFOCQty.Visible)
        {
          this.colFOCQty.Visible = false;
        }
        this.colFOCQty.OptionsColumn.ShowInCustomizationForm = controller.FOC.Enable;
      
        // In the express edition the user UOM column shows at index 4 captioned UOM and the UOM
        // column is hidden.
        if (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has)
        {
          colUserUOM.VisibleIndex = 4;
          colUserUOM.Caption = "UOM";
          colUOM.VisibleIndex = -1;
          colUOM.OptionsColumn.ShowInCustomizationForm = false;
        }
      }

      if (isModuleSettingPackageUpdated)
      {
        if (!controller.Project.Enable && this.colDetailProjNo.Visible)
        {
          this.colDetailProjNo.Visible = false;
        }
        this.colDetailProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
        if (!controller.Department.Enable && this.colDetailDeptNo.Visible)
        {
          this.colDetailDeptNo.Visible = false;
        }        
        this.colDetailDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
      }

      // The same stamp rule, against the access-right stamp, decides whether cost columns are
      // reapplied.
      long accessRightLastUpdate = registry.GetInt64(new RegistryID.Misc.AccessRightLastUpdate());
      bool isViewCostAccessRightUpdated = accessRightLastUpdate > this.myGridLayout.LastUpdate || accessRightLastUpdate == 0 && this.myGridLayout.LastUpdate == 0;
      bool isViewCostAccessRightPackageUpdated = accessRightLastUpdate > this.myPackageGridLayout.LastUpdate || accessRightLastUpdate == 0 && this.myPackageGridLayout.LastUpdate == 0;

      if (isViewCostAccessRightUpdated) 
      {
        // Without cost view, price, discount and subtotal columns hide and leave the customization
        // form.
        this.colUnitPrice.Visible = isViewCost;
        if (!isViewCost && this.colSmallestUnitPrice.Visible)
        {
          this.colSmallestUnitPrice.Visible = false;
        }
        this.colDiscount.Visible = isViewCost;
        if (!isViewCost && this.colDiscountAmt.Visible)
        {
          this.colDiscountAmt.Visible = false;
        }
        this.colSubTotal.Visible = isViewCost;
        if (!isViewCost && this.colSubTotalExTax.Visible)
        {
          this.colSubTotalExTax.Visible = false;
        }
        this.colUnitPrice.OptionsColumn.ShowInCustomizationForm = isViewCost;
        this.colSmallestUnitPrice.OptionsColumn.ShowInCustomizationForm = isViewCost;
        this.colDiscount.OptionsColumn.ShowInCustomizationForm = isViewCost;
        this.colDiscountAmt.OptionsColumn.ShowInCustomizationForm = isViewCost;
        this.colSubTotal.OptionsColumn.ShowInCustomizationForm = isViewCost;
        this.colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = isViewCost;
      }

      if (isViewCostAccessRightPackageUpdated)
      {
        this.colDetailUnitPrice.Visible = isViewCost;
        this.colDetailUnitPrice.OptionsColumn.ShowInCustomizationForm = isViewCost;
      }

      // Tax and local currency columns are reapplied when either stamp is newer, and the default
      // layout is saved afterwards.
      if (isModuleSettingUpdated || isViewCostAccessRightUpdated) 
      {
        #region Setting Column For Details
        // The local subtotal column is offered only with multi currency and cost view, and hidden
        // without cost view.
        this.colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable & isViewCost;
        if (!isViewCost && this.colLocalSubTotal.Visible)
        {
          this.colLocalSubTotal.Visible = false;
        }

        // Tax type and rate follow the tax-type setting alone; tax amount and both subtotals also
        // need cost view.
        this.colTaxType.Visible = useTaxType;
        this.colTaxRate.Visible = useTaxType;
        this.colTax.Visible = isViewCost & useTaxType;
        this.colSubTotalExTax.Visible = isViewCost & useTaxType;
        this.colSubTotalWithTax.Visible = isViewCost & useTaxType;
        // With neither cost view nor tax types, taxable amount and tax adjustment hide, and the
        // local tax columns too unless multi currency is on.
        if (!isViewCost && !useTaxType && this.colTaxableAmt.Visible)
        {
          this.colTaxableAmt.Visible = false;
        }
        if (!isViewCost && !useTaxType && this.colTaxAdjustment.Visible)
        {
          this.colTaxAdjustment.Visible = false;
        }
        if (!isViewCost && !useTaxType && !(LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable) && this.colLocalTax.Visible)
        {
          this.colLocalTax.Visible = false;
        }
        if (!isViewCost && !useTaxType && !(LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable) && this.colLocalTaxAdjustment.Visible)
        {
          this.colLocalTaxAdjustment.Visible = false;
        }

        this.colTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
        this.colTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
        this.colTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colSubTotalWithTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colTaxableAmt.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colTaxAdjustment.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colLocalTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable;
        this.colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable;

        if (this.myGridLayout != null)
          this.myGridLayout.SaveDefaultLayoutAndCaption();
        #endregion
      }

      if (isModuleSettingPackageUpdated || isViewCostAccessRightPackageUpdated) 
      {
        #region Setting Column For Package Details
        // Package columns follow the same tax and cost rules as the main ones.
        this.colDetailTaxType.Visible = useTaxType;
        this.colDetailTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
        this.colDetailTaxRate.Visible = useTaxType;
        this.colDetailTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
        this.colDetailTax.Visible = isViewCost & useTaxType;
        this.colDetailTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colDetailTaxableAmt.Visible = isViewCost & useTaxType;
        this.colDetailTaxableAmt.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colDetailTaxAdjustment.Visible = isViewCost & useTaxType;
        this.colDetailTaxAdjustment.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        if (!isViewCost && !useTaxType && !(LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable) && this.colDetailLocalTax.Visible)
        {
          this.colDetailLocalTax.Visible = false;
        }
        this.colDetailLocalTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable;
        if (!isViewCost && !useTaxType && !(LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable) && this.colDetailLocalTaxAdjustment.Visible)
        {
          this.colDetailLocalTaxAdjustment.Visible = false;
        }
        this.colDetailLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable;

        if (this.myPackageGridLayout != null)
          this.myPackageGridLayout.SaveDefaultLayoutAndCaption();

        // Package view options are reset, then the group panel hidden.
        this.gvPackageDetail.OptionsView.Reset();
        this.gvPackageDetail.OptionsView.ShowGroupPanel = false;
        #endregion
      }

      // The package level is attached when packages are licensed or the order already has package
      // lines, so existing ones still show.
      if (controller.ItemPackage.Enable || (myPurchaseOrder != null && this.myPurchaseOrder.DataTablePackageDetail.Rows.Count > 0))
      {
        this.gridControlDetail.LevelTree.Nodes.Clear();
        this.gridControlDetail.LevelTree.Nodes.Add("PackageDetailRelationship", this.gvPackageDetail);
        this.gvDetail.OptionsView.ShowDetailButtons = true;
      }
      else
      {
        this.gridControlDetail.LevelTree.Nodes.Clear();
        this.gvDetail.OptionsView.ShowDetailButtons = false;
      }

      // myIsItemPackageEnable follows the license only, even when the level was attached for
      // existing lines.
      myIsItemPackageEnable = controller.ItemPackage.Enable;
      // Total and net total panels need cost view; the tax footer also needs tax types.
      this.panelTotal.Visible = isViewCost;
      this.panelFooter4_Tax.Visible = isViewCost && useTaxType;
      this.panelNetTotal.Visible = isViewCost;

      // The purchase location shows only with multi-location stock.
      this.lblPurchaseLocation.Visible = controller.MultiLocationStock.Enable;
      this.lookUpEdit_PurchaseLocation.Visible = controller.MultiLocationStock.Enable;

      // The focused-row handler is replayed so row-dependent controls follow the new visibility.
      if (gvDetail.FocusedRowHandle >= 0)
      {
        gvDetail_FocusedRowChanged(null, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
      }

      // The tax rate panel is set before the footer is laid out.
      this.ToTaxCurrencyRateAdjustment();
      this.FooterAdjustment();

      this.ShowDocNoFormatLookupEdit();
    }

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private void SwitchToEditMode()
		{
			if (myPurchaseOrder != null)
			{
				// OnSwitchToEditMode runs three times: in the form's and the order's scripts with
				// the form args, then in the order's script with the form as sender and args
				// holding the header panel, grid and tab control.
				FormEventArgs formEventArgs = new FormEventArgs(this, myPurchaseOrder);
				myScriptObject.RunMethod("OnSwitchToEditMode", new Type[]{formEventArgs.GetType()}, new object[]{formEventArgs});
				myPurchaseOrder.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[]{formEventArgs.GetType()}, new object[]{formEventArgs});

				CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.FormEventArgs scriptEventArgs =
					new CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.FormEventArgs(myPurchaseOrder, panelHeader, gridControlDetail, tabControl1);
				myPurchaseOrder.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[]{typeof(object), scriptEventArgs.GetType()}, new object[]{this, scriptEventArgs});
			}
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		/// <summary>
		/// Steps back detail and package-detail edits together. It does nothing in view mode or
		/// when no document is loaded.
		/// </summary>
		private void Undo()
		{
			if (myPurchaseOrder == null)
				return;
			if (myPurchaseOrder.Action == Action.View)
				return;

			// Each history steps back once if it can; the net total is held until both are done
			// and recalculation resumes in finally.
			gvDetail.BeginUpdate();
			myPurchaseOrder.DisableCalcNetTotal();
			try
			{
				if (myDetailRecordUndo.CanUndo)
					myDetailRecordUndo.Undo();
				if (myPackageDetailRecordUndo.CanUndo)
					myPackageDetailRecordUndo.Undo();
			}
			finally
			{
				myPurchaseOrder.EnableCalcNetTotal();
				gvDetail.EndUpdate();
			}
			// Undoing may remove lines with a FromDocType, so the creditor lock is refreshed.
			SetCreditorCodeEditable();
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.Editing.cs.
		private void ItemSearch() {
			if (this.myPurchaseOrder == null) return;
			// timer2 is stopped so the cached window isn't disposed while in use, and started
			// again at the end.
			timer2.Stop();
			if (myFormItemSearch == null) myFormItemSearch = new CYDETOR.TelroNex.Stock.Item.FormItemSearch(this.myDBSetting, Stock.Item.Action.View, CYDETOR.TelroNex.Stock.Item.ItemSearchUOMType.PurchaseUOM);
			myFormItemSearch.ShowDialog(this);
			if (myFormItemSearch.DialogResult == DialogResult.OK) {
				PurchaseOrderDetail lastDetail = null;
				Cursor currentCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				myPurchaseOrder.SuspendGridUpdateAndUndo(true);
				myPurchaseOrder.DisableCalcNetTotal();
				try {
					// One line per result with item code and UOM; grid, undo and net total are
					// resumed in finally.
					foreach (Stock.Item.StockItemListElement element in myFormItemSearch.ResultList) {
						lastDetail = myPurchaseOrder.AddDetail();
						if (lastDetail != null) {
							lastDetail.ItemCode = element.ItemCode;
							lastDetail.UOM = element.UOM;
						}
					}
				} finally {
					myPurchaseOrder.EnableCalcNetTotal();
					myPurchaseOrder.ResumeGridUpdateAndUndo(true);
					Cursor.Current = currentCursor;
				}
				// Focus moves to the last added line by its Seq and the focused-row handler is
				// replayed.
				if (lastDetail != null) {
					XtraUtils.GridViewUtils.SelectRowBySeq(this.gvDetail, lastDetail.Seq);
					this.gvDetail_FocusedRowChanged(this.gvDetail, new FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
				}
			}
			timer2.Start();
		}

        // Modelled on GoodsReceivedNote/FormGoodsReceivedNoteEntry.Editing.cs.
		private void RangeSet() {
			List<string> listUOMMissingConversionFactor = new List<string>();

			// Range set works on the expanded package's lines when packages are on and one is
			// expanded, otherwise on the main lines.
			GridView viewToUse = null;
			if (myIsItemPackageEnable)
			{
				viewToUse = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
			}
			if (viewToUse == null)
				viewToUse = gvDetail;

			FormPurchaseOrderRangeSet.RangeSet(this, viewToUse, this.myPurchaseOrder, listUOMMissingConversionFactor);

			// Items whose UOM was not set are listed comma separated in one message.
			if (listUOMMissingConversionFactor.Count > 0)
				AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseOrderStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", listUOMMissingConversionFactor.ToArray())));
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		/// <summary>
		/// Only imports when the carried data set differs from the last one seen, so a repeated
		/// drop event for the same drag does not add the lines twice.
		/// </summary>
		private void Drop()
		{
			if (myLastDragDataSet != myDocCarrier.CarriedDataSet)
			{
				try
				{
					// Grid painting is held during the import and released in finally.
					gvDetail.BeginUpdate();
					myPurchaseOrder.ImportFromDataSet(myDocCarrier.CarriedDataSet, myDocCarrier.AcceptWholeDocument);
				}
				finally
				{
					gvDetail.EndUpdate();
				}
			}
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
        private void ShowDocNoFormatLookupEdit()
        {
            if (myPurchaseOrder == null)
                return;

            try
            {
                // The document number follows the same rule as in ButtonAdjustment.
                textEditDocNo.Enabled = (myPurchaseOrder.Action != Action.View &&
                    myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_EDIT_DOCNO"));

                // The number format picker shows only for an unsaved <<New>> number and with the
                // change-format right.
                luEdtDocNoFormat.Visible = ((string)myPurchaseOrder.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_CHANGE_DOCNO_FORMAT"));

                //Filter By Location
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                // The location editors lock when filtering by the user's location is on.
                lookUpEdit_PurchaseLocation.Enabled = !myFilterByLocation;
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(exception.Message);
            }
        }

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private void InvokeAccessRightChanged()
		{
			// Access-right changes rerun the whole visibility method with the current module
			// controller.
			SetModuleFeatureAndControlAccessRight(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditHandlers.cs.
		private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
		{
			// The lookup is validated at once; EndDocumentEdit is queued with BeginInvoke so it
			// runs after this event returns.
			this.lookUpEditCreditorCode.DoValidate();
			base.BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));
			// Branch addresses are filtered by the creditor's text.
			if (myBranchAddressLookupEdit != null)
				myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);
		}

        // Modelled on CancelPO/FormCancelPOEntry.EditCommands.cs.
		private void PasteFromClipboard(bool wholeDocument)
		{
			IDataObject clipboardData;
			try
			{
				// Clipboard read failures show a try-again message with the error.
				clipboardData = Clipboard.GetDataObject();
			}
			catch (Exception error)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_Pleasetryagain, error.Message));
				return;
			}

			// Only Unicode text is read, and it is handed on as XML.
			if (clipboardData.GetDataPresent(DataFormats.UnicodeText))
			{
				string xml = (string)clipboardData.GetData(DataFormats.UnicodeText);
				try
				{
					gvDetail.BeginUpdate();
					// The grid is unbound during the import and rebound in finally, whatever the
					// outcome.
					gridControlDetail.DataSource = null;
					// The flag from the menu item is passed on: true for whole document, false for
					// lines only.
					myPurchaseOrder.ImportFromXml(xml, wholeDocument);
				}
				catch (XmlException)
				{ }	// Simply ignore any data format errors in the XML.
				finally
				{
					gridControlDetail.DataSource = myPurchaseOrder.DataViewDetail;
					gvDetail.EndUpdate();
				}
			}
		}
    }
}
