/*
 * Supplies the editing behaviour of the purchase return entry form. It copies selected detail
 * rows, pastes clipboard text as XML or tab-delimited rows, and drops carried datasets. It also
 * moves and indents rows, adds items from a search dialog and drives three undo managers. Before
 * saving, it commits pending edits and checks access rights for printed documents, and at the end
 * it tears the form down. The methods share the loaded document in myPurchaseReturn, the gvDetail
 * grid and the undo managers. Two flags are also shared: myLastValidationSuccess, set by the date
 * validator and read by EndDocumentEdit, and mySaveInKIV, set after a KIV save and read by
 * Cleanup. InitUndoManager must run before Undo or ExecuteWithPauseUndo can record anything.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Globalization;
using System.Reflection;
using System.Xml;

using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Card;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraEditors;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
	#region FormPurchaseReturnEntry Class

	public partial class FormPurchaseReturnEntry : XtraForm
	{
        /// <summary>
        /// Builds a dataset that holds only the selected detail rows, for example to carry to
        /// another document, and returns null when nothing is selected.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            int[] selectedRows = this.gvDetail.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                return null;
            }
            else
            {
                // Clone copies only the schema and constraints, so the new dataset starts empty
                // and ends up holding just the rows imported below; the second table is the one
                // filled.
                DataSet dataSet = this.myPurchaseReturn.DataSet.Clone();
                DataTable tableDetail = dataSet.Tables[1];
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    // Group rows and other handles that have no data row give null and are
                    // skipped, so the result can hold fewer rows than were selected.
                    DataRow dataRowDetail = this.gvDetail.GetDataRow(selectedRows[i]);
                    if (dataRowDetail != null)
                    {
                        tableDetail.ImportRow(dataRowDetail);
                    }
                }
                return dataSet;
            }
        }

        /// <summary>
        /// Pastes clipboard text into the document, first as XML and then as tab-delimited text;
        /// wholeDocument is passed unchanged to both importers to choose between importing the
        /// whole document and detail rows only.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject dataObject;
            // Reading the clipboard can throw, so the error is shown and the paste is abandoned
            // before anything changes.
            try
            {
                dataObject = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseReturnStringId.ErrorMessage_Pleasetryagain, ex.Message));
                return;
            }

            // Clipboard content that is not Unicode text is ignored without any message.
            if (dataObject.GetDataPresent(DataFormats.UnicodeText))
            {
                string text = (string)dataObject.GetData(DataFormats.UnicodeText);
                // Grid redraw is batched for the import and always released in the finally block,
                // even when an exception other than the ones handled here escapes.
                this.gvDetail.BeginUpdate();
                try
                {
                    myPurchaseReturn.ImportFromXml(text, wholeDocument); 
                }
                catch (XmlException)
                {
                    // An XmlException means the text is not XML, so the same text is retried as
                    // tab-delimited rows.
                    try
                    {
                        // A false result means the columns did not match the document structure;
                        // nothing is imported and the user is told why.
                        if (!myPurchaseReturn.ImportFromTabDelimitedText(text, wholeDocument))
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(InvoicingStringId.ErrorMessage_CannotPasteStructureMismatch));
                        }
                    }
                    catch (DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
                finally
                {
                    this.gvDetail.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Returns displayText with one leading space for each Indent level on the reference row;
        /// for example Indent 3 and "Cable" give "   Cable", while zero or a negative indent
        /// returns the text unchanged.
        /// </summary>
        private string InitFontIndent(DataRow myReferenceRow, string displayText)
        {
            int indent = CYDETOR.Data.Convert.ToInt32(myReferenceRow["Indent"]);
            if (indent > 0)
            {
                for (int i = 0; i < indent; i++)
                {
                    displayText = displayText.Insert(0, " ");
                }
                return displayText;
            }
            else
            {
                return displayText;
            }
        }

        /// <summary>
        /// Narrows the lookup in the focused cell to values belonging to that row's ItemCode, but
        /// only when the focused column is BatchNo or UOM.
        /// </summary>
        private void FilterItemBatchAndUOM(GridView view)
        {
            if (view.FocusedColumn != null)
            {
                if (view.FocusedColumn != null && (view.FocusedColumn.FieldName == "BatchNo" || view.FocusedColumn.FieldName == "UOM"))
                {
                    DataRow focusedDataRow = view.GetDataRow(view.FocusedRowHandle);
                    if (focusedDataRow != null)
                    {
                        if (view.FocusedColumn.FieldName == "UOM")
                        {
                            // The UOM lookup comes from a builder shared per database setting, so
                            // the filter is applied to that shared builder and not to a control
                            // owned by this form.
                            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(focusedDataRow["ItemCode"].ToString());
                        }
                        else if (this.myBatchNoLookupEdit != null)
                        {
                            this.myBatchNoLookupEdit.FilterItemCode(focusedDataRow["ItemCode"].ToString());
                        }
                    }
                }
            }       
        }

        /// <summary>
        /// Creates one undo manager each for the master, detail and package detail tables and wires
        /// their CanUndoChanged events to the form's undo controls.
        /// </summary>
        private void InitUndoManager()
        {
            System.Data.DataTable masterTable = myPurchaseReturn.DataTableMaster;
            System.Data.DataTable detailTable = myPurchaseReturn.DataTableDetail;
            System.Data.DataTable packageDetailTable = myPurchaseReturn.DataTablePackageDetail;

            this.myMasterRecordUndo = new UndoManager(masterTable, true);
            // Changes to the listed total, footer, tax and rounding fields are left out of what
            // the master manager records.
            this.myMasterRecordUndo.ExcludeFields.Add("Total");
            this.myMasterRecordUndo.ExcludeFields.Add("Footer1Amt");
            this.myMasterRecordUndo.ExcludeFields.Add("Footer2Amt");
            this.myMasterRecordUndo.ExcludeFields.Add("Footer3Amt");
            this.myMasterRecordUndo.ExcludeFields.Add("Footer1LocalAmt");
            this.myMasterRecordUndo.ExcludeFields.Add("Footer2LocalAmt");
            this.myMasterRecordUndo.ExcludeFields.Add("Footer3LocalAmt");
            this.myMasterRecordUndo.ExcludeFields.Add("NetTotal");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalNetTotal");
            this.myMasterRecordUndo.ExcludeFields.Add("Tax");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalTax");
            this.myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            this.myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            this.myMasterRecordUndo.ExcludeFields.Add("RoundAdj");
            this.myMasterRecordUndo.ExcludeFields.Add("FinalTotal");
            // The master manager drives iUndoMaster alone; the detail and package detail managers
            // share one handler and together drive sbtnUndo.
            this.myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;

            this.myDetailRecordUndo = new UndoManager(detailTable, false);
            // The detail manager leaves out changes to its discount, tax, subtotal and rate amount
            // fields.
            this.myDetailRecordUndo.ExcludeFields.Add("DiscountAmt");
            this.myDetailRecordUndo.ExcludeFields.Add("Tax");
            this.myDetailRecordUndo.ExcludeFields.Add("LocalTax");
            this.myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            this.myDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            this.myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            this.myDetailRecordUndo.ExcludeFields.Add("SubTotal");
            this.myDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
            this.myDetailRecordUndo.ExcludeFields.Add("SubTotalExTax");
            this.myDetailRecordUndo.ExcludeFields.Add("SubTotalWithTax");
            this.myDetailRecordUndo.ExcludeFields.Add("Rate");
            this.myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);

            this.myPackageDetailRecordUndo = new UndoManager(packageDetailTable, false);
            // The package detail manager leaves out a similar set of amount fields, including
            // Rate.
            this.myPackageDetailRecordUndo.ExcludeFields.Add("DiscountAmt");
            this.myPackageDetailRecordUndo.ExcludeFields.Add("SubTotalExTax");
            this.myPackageDetailRecordUndo.ExcludeFields.Add("Tax");
            this.myPackageDetailRecordUndo.ExcludeFields.Add("LocalTax");
            this.myPackageDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            this.myPackageDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            this.myPackageDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            this.myPackageDetailRecordUndo.ExcludeFields.Add("SubTotal");
            this.myPackageDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
            this.myPackageDetailRecordUndo.ExcludeFields.Add("Rate");
            this.myPackageDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);

            // The detail undo button is enabled when either detail manager can undo.
            this.sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo || this.myPackageDetailRecordUndo.CanUndo; 


            // Each manager saves the present state and then keeps the current changes, so it
            // starts from the document as it stands when this method runs.
            this.myMasterRecordUndo.SaveState();
            this.myMasterRecordUndo.KeepCurrentChanges();
            this.myDetailRecordUndo.SaveState();
            this.myDetailRecordUndo.KeepCurrentChanges();
            this.myPackageDetailRecordUndo.SaveState();
            this.myPackageDetailRecordUndo.KeepCurrentChanges(); 
        }

        /// <summary>
        /// Moves the focused row up one place, either inside the focused row's package detail grid
        /// or in the main detail grid, and recalculates the net total inside the same update batch.
        /// </summary>
        private void MoveUpRow()
        {
            this.gvDetail.BeginUpdate();
            try
            {
                // GetDetailView returns the child grid of the focused master row at relation index
                // 0, or null when that row has no created child view.
                GridView gridViewPackageDetail = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
                // Rows move inside the package grid only when packages are enabled and the child
                // view exists; otherwise the main grid row moves.
                if (gridViewPackageDetail != null && this.myIsItemPackageEnable)
                {
                    gridViewPackageDetail.BeginUpdate();
                    GridViewUtils.MoveUp(gridViewPackageDetail);
                    gridViewPackageDetail.EndUpdate();
                }
                else
                {
                    GridViewUtils.MoveUp(gvDetail);
                }
                this.myPurchaseReturn.CalcNetTotal();
            }
            finally
            {
                this.gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Mirrors MoveUpRow: moves the focused row down inside the package detail grid when it
        /// applies, otherwise in the main grid, and then recalculates the net total.
        /// </summary>
        private void MoveDownRow()
        {
            this.gvDetail.BeginUpdate();
            try
            {
                GridView gridViewPackageDetail = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
                if (gridViewPackageDetail != null && this.myIsItemPackageEnable)
                {
                    gridViewPackageDetail.BeginUpdate();
                    GridViewUtils.MoveDown(gridViewPackageDetail);
                    gridViewPackageDetail.EndUpdate();
                }
                else
                {
                    GridViewUtils.MoveDown(gvDetail);
                }
                this.myPurchaseReturn.CalcNetTotal();
            }
            finally
            {
                this.gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Sets whether the creditor lookup can be changed, and enables the find button only when
        /// the lookup is both enabled and not read-only.
        /// </summary>
        private void SetCreditorCodeEditable()
        {
            if (this.myPurchaseReturn != null)
            {
                // An empty creditor code is always editable; once a code is set, CanChangeCreditor
                // decides.
                if (this.myPurchaseReturn.CreditorCode.ToString() != "")
                {
                    this.lookUpEditCreditorCode.Enabled = CanChangeCreditor();
                }
                else
                {
                    this.lookUpEditCreditorCode.Enabled = true;
                }

                this.sbtnFindCreditor.Enabled = this.lookUpEditCreditorCode.Enabled && !this.lookUpEditCreditorCode.Properties.ReadOnly;
            }
        }

        /// <summary>
        /// Raises the OnSwitchToEditMode script hook three times, in a fixed order, when a document
        /// is loaded.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (this.myPurchaseReturn != null)
            {
                FormEventArgs e1 = new FormEventArgs(this, this.myPurchaseReturn);
                // The form's script object is called first, then the document's script object with
                // the same arguments.
                this.myScriptObject.RunMethod ("OnSwitchToEditMode", new Type[] {e1.GetType()},
                    new object[] {e1});

                this.myPurchaseReturn.ScriptObject.RunMethod ("OnSwitchToEditMode", new Type[] {e1.GetType()},
                    new object[] {e1});

                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.FormEventArgs e2 = 
					new CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.FormEventArgs (
					this.myPurchaseReturn, this.panelHeader, this.gridControlDetail, this.tabControl1);

                // This second signature takes the sender plus an args object that carries the
                // header panel, the detail grid and the tab control.
                this.myPurchaseReturn.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });
            }
        }

        /// <summary>
        /// Commits any pending cell edit in whichever grid view has focus, which may be the package
        /// detail view. It returns true when there is nothing to commit or when the document is
        /// only being viewed.
        /// </summary>
        private bool EndGridEdit()
        {
            if (this.myPurchaseReturn == null)
            {
                return false;
            }
            if (this.myPurchaseReturn.Action == Action.View)
            {
                return true;
            }

            if (this.gridControlDetail.FocusedView != null)
            {
                DevExpress.XtraGrid.Views.Base.BaseView view = this.gridControlDetail.FocusedView;
                try
                {

                    // An open editor is validated and closed first, so its value is written to the
                    // row before UpdateCurrentRow commits that row.
                    if (view.IsEditing)
                    {
                        if (!view.ValidateEditor())
                        {
                            return false;
                        }
                        view.CloseEditor();
                    }
                    return view.UpdateCurrentRow();
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Commits all pending edits on the form: the focused editor, the last date validation, the
        /// master record bindings and then the grid. It returns false at the first step that fails.
        /// </summary>
        private bool EndDocumentEdit()
        {
            if (this.myPurchaseReturn == null)
            {
                return false;
            }
            if (this.myPurchaseReturn.Action == Action.View)
            {
                return true;
            }

            // The focused control can be a child inside an editor, so the code walks up through
            // its parents to reach the enclosing BaseEdit.
            Control ctrl = this.ActiveControl;

            while (ctrl != null && !(ctrl is BaseEdit))
            {
                ctrl = ctrl.Parent;
            }

            if ((ctrl is BaseEdit) && !(ctrl as BaseEdit).DoValidate())
            {
                return false;
            }

            // myLastValidationSuccess is cleared by dateEditDocDate_Validating when the date falls
            // outside the fiscal year, so an invalid date blocks the commit even after focus has
            // moved on.
            if (!this.myLastValidationSuccess)
            {
                return false;
            }
			
            // EndCurrentEdit pushes the values of controls bound to the master table into the
            // current row, and Refresh redisplays the bound values.
            CurrencyManager mycm = (CurrencyManager)this.BindingContext[myPurchaseReturn.DataTableMaster];

            if (mycm != null)
            {
                mycm.EndCurrentEdit();
                mycm.Refresh();
            }
            return EndGridEdit();
        }

        /// <summary>
        /// Opens the item search dialog and adds one detail row per chosen item, setting its
        /// ItemCode and UOM.
        /// </summary>
        private void ItemSearch()
        {
            if (myPurchaseReturn == null)
            {
                return;
            }

            // timer2 is stopped while the modal dialog is open and restarted afterwards, but an
            // early return when there is no document leaves it untouched.
            timer2.Stop();
            if (myFormItemSearch == null)
            {
                // The search form is created once and reused on later calls; Cleanup disposes it.
                myFormItemSearch = new CYDETOR.TelroNex.Stock.Item.FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.View, CYDETOR.TelroNex.Stock.Item.ItemSearchUOMType.BaseUOM);
            }

            myFormItemSearch.ShowDialog(this);
            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                PurchaseReturnDetail d = null;
                Cursor curCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // Grid updates, undo capture and net total calculation are suspended while rows
                // are added, and restored in the finally block in reverse order.
                myPurchaseReturn.SuspendGridUpdateAndUndo(true);
                myPurchaseReturn.DisableCalcNetTotal();
                try
                {
                    foreach (CYDETOR.TelroNex.Stock.Item.StockItemListElement i in myFormItemSearch.ResultList)
                    {
                        // d holds the result of the last AddDetail call only, so when that call
                        // returns null no row is focused afterwards, even if earlier rows were
                        // added.
                        d = myPurchaseReturn.AddDetail();
                        if (d != null)
                        {
                            d.ItemCode = i.ItemCode;
                            d.UOM = i.UOM;
                        }
                    }
                }
                finally
                {
                    myPurchaseReturn.EnableCalcNetTotal();
                    myPurchaseReturn.ResumeGridUpdateAndUndo(true);
                    Cursor.Current = curCursor;
                }

                if (d != null)
                {
                    CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gvDetail, d.Seq);
                    // The focus handler is called directly with the same old and new handle, so
                    // controls that depend on the focused row refresh for the newly selected row.
                    gvDetail_FocusedRowChanged(gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
                }
            }
            timer2.Start();
        }

        /// <summary>
        /// Tears the form down: it stops the timers, deletes or keeps the temporary document, saves
        /// local settings and detaches data. It then disposes the undo managers, the document, the
        /// timers and the search form.
        /// </summary>
        private void Cleanup()
        {
            timer1.Enabled = false;
            timer2.Enabled = false; 

            // The temporary document and local settings are handled only while the form is still
            // visible. Errors there are written to the error log and not shown, so closing always
            // goes on.
            if (this.Visible)
            {
                try
                {
                    // The temporary copy is kept when the document was saved to the KIV folder and
                    // never deleted in view mode.
                    if (!this.mySaveInKIV && this.myPurchaseReturn.Action != Action.View)
                    {
                        DeleteTempDocument();
                    }
                    SaveLocalSetting();
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }

            if (myFilterOption != null)
            {
				myFilterOption.Document = null;
				myFilterOption.GridView = null;
                this.Tag = null;
                myFilterOption = null;
            }

            // The grid data source and control bindings are cleared before the document is
            // disposed further down.
            this.gridControlDetail.DataSource = null;
            ClearDataBinding(this.Controls);

            if (this.myMasterRecordUndo != null)
            {
                // Removing a newly created delegate works because delegates compare equal when
                // they have the same target and method.
                this.myMasterRecordUndo.CanUndoChanged -= new EventHandler(myMasterRecordUndo_CanUndoChanged);
                this.myMasterRecordUndo.Dispose();
                this.myMasterRecordUndo = null;
            }

            if (this.myDetailRecordUndo != null)
            {
                this.myDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
                this.myDetailRecordUndo.Dispose();
                this.myDetailRecordUndo = null;
            }

            if (this.myPackageDetailRecordUndo != null)
            {
                this.myPackageDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
                this.myPackageDetailRecordUndo.Dispose();
                this.myPackageDetailRecordUndo = null;
            }

            myLastDragDataSet = null;
            if (this.myPurchaseReturn != null)
            {
                // UnlinkDelegate is called before the document is disposed.
                UnlinkDelegate();
                this.myPurchaseReturn.Dispose();
                this.myPurchaseReturn = null;
            }
            this.myPurchaseReturnCommand = null;

            if (timer1 != null) { timer1.Dispose(); }
            if (timer2 != null) { timer2.Dispose(); }
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        private void PasteWholeDocument()
        {
            PasteFromClipboard(true);
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        /// <summary>
        /// Imports the dataset carried by myDocCarrier into the document, either as a whole
        /// document or as detail rows, depending on the carrier's AcceptWholeDocument flag.
        /// </summary>
        private void Drop()
        {
            // This is a reference comparison: when the carried dataset is the same object as
            // myLastDragDataSet, the drop is ignored.
            if (myLastDragDataSet != myDocCarrier.CarriedDataSet)
            {
                try
                {
                    this.gvDetail.BeginUpdate();
                    myPurchaseReturn.ImportFromDataSet(myDocCarrier.CarriedDataSet, myDocCarrier.AcceptWholeDocument);
                }
                finally
                {
                    this.gvDetail.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Opens the purchase invoice range-set form on the focused package detail grid when
        /// packages are enabled and it exists, otherwise on the main detail grid.
        /// </summary>
        private void RangeSet()
        {
            List<string> itemList = new List<string>();
            GridView selectedDetailView = null;

            if (myIsItemPackageEnable)
            {
                selectedDetailView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
            }

            if (selectedDetailView == null)
            {
                selectedDetailView = this.gvDetail;
            }

            // The range-set routine fills itemList, and any entries are joined into one
            // information message; for example "A1" and "B2" become "A1, B2".
            PurchaseInvoice.FormPurchaseInvoiceRangeSet.RangeSet(this, selectedDetailView, myPurchaseReturn, itemList);

            if (itemList.Count > 0)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseReturnStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", itemList.ToArray())));
            }
        }

        /// <summary>
        /// Undoes the last detail and package detail changes; both managers are undone in the same
        /// call when both can undo, and the master record is not touched here.
        /// </summary>
        private void Undo()
        {
            if (this.myPurchaseReturn.Action == Action.View)
            {
                return;
            }
            this.gvDetail.BeginUpdate();
            // Net total calculation is paused during the undo and turned back on in the finally
            // block, together with the grid update.
            myPurchaseReturn.DisableCalcNetTotal();
            try
            {
                if (myDetailRecordUndo.CanUndo)
                {
                    myDetailRecordUndo.Undo();

                }

                if (myPackageDetailRecordUndo.CanUndo)
                {
                    myPackageDetailRecordUndo.Undo();
                }
            }
            finally
            {
                myPurchaseReturn.EnableCalcNetTotal();
                this.gvDetail.EndUpdate();
            }
            // Creditor editability is checked again because the undo may have changed the detail
            // rows.
            SetCreditorCodeEditable();
        }

        /// <summary>
        /// Runs a delegate with capture paused on each undo manager that exists, so the delegate's
        /// changes are not recorded as undo steps.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            if (this.myPurchaseReturn == null)
            {
                return;
            }
            Cursor curCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (this.myMasterRecordUndo != null)
            {
                this.myMasterRecordUndo.PauseCapture();
            }
            if (this.myDetailRecordUndo != null)
            {
                this.myDetailRecordUndo.PauseCapture();
            }
            if (this.myPackageDetailRecordUndo != null)
            {
                this.myPackageDetailRecordUndo.PauseCapture();
            }
            try
            {
                sDelegate();
            }
            catch (DataAccessException ex)
            {
                // A DataAccessException from the delegate is shown to the user; any other
                // exception still passes through the finally block and reaches the caller.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                if (this.myMasterRecordUndo != null)
                {
                    this.myMasterRecordUndo.ResumeCapture();
                    // The state is saved only once the manager reports capture as no longer
                    // paused, so when this runs inside another paused section the snapshot is left
                    // to that outer section.
                    if (!this.myMasterRecordUndo.IsPauseCapture())
                    {
                        this.myMasterRecordUndo.SaveState();
                    }
                }
                if (this.myDetailRecordUndo != null)
                {
                    this.myDetailRecordUndo.ResumeCapture();
                    if (!this.myDetailRecordUndo.IsPauseCapture())
                    {
                        this.myDetailRecordUndo.SaveState();
                    }
                }
                if (this.myPackageDetailRecordUndo != null)
                {
                    this.myPackageDetailRecordUndo.ResumeCapture();
                    if (!this.myPackageDetailRecordUndo.IsPauseCapture())
                    {
                        this.myPackageDetailRecordUndo.SaveState();
                    }
                }
                Cursor.Current = curCursor;
            }
        }

        /// <summary>
        /// Decides whether a report may be printed. The report's Tag must hold a
        /// BeforePreviewDocumentEventArgs, or the cast throws.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }
            // The conditions short-circuit: the stored print count is read only when the
            // printed-document access option is on. The right is checked only for a document that
            // has already been printed, and the denial message is passed in for display.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PR", reportInfo.DocKey) > 0
                && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PRINT", this, Localizer.GetString(TelroNex.BaseStringId.AccessDenied_PrintPrintedDocument)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rule as CheckBeforePrint, applied to export: it checks AllowExport and, for an
        /// already printed document, the export right.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PR", reportInfo.DocKey) > 0
                && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_EXPORT", this, Localizer.GetString(TelroNex.BaseStringId.AccessDenied_ExportPrintedDocument)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the printed-document right before a save that goes on to preview or print. It
        /// uses the document's own PrintCount and does not read the count from the database.
        /// </summary>
        private bool CheckPrintedDocument(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myPurchaseReturn.PrintCount > 0)
            {
                // SaveAndPreview needs the preview right; every other save action needs the print
                // right.
                if (saveAction == CYDETOR.TelroNex.Document.SaveDocumentAction.SaveAndPreview)
                { 
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PREVIEW", this, Localizer.GetString(TelroNex.BaseStringId.AccessDenied_PreviewPrintedDocument)))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PRINT", this, Localizer.GetString(TelroNex.BaseStringId.AccessDenied_PrintPrintedDocument)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds one indent level to each selected detail row, or to the focused row when nothing is
        /// selected; for example 2 becomes 3.
        /// </summary>
        private void IncreaseIndent()
        {
            int[] selectedRows = this.gvDetail.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                selectedRows = new int[] { this.gvDetail.FocusedRowHandle };
            }
            this.gvDetail.BeginUpdate();
            this.myPurchaseReturn.DisableCalcNetTotal();
            try
            {
                foreach (int i in selectedRows)
                {
                    DataRow detailRow = gvDetail.GetDataRow(i);
                    // A handle with no data row, such as a group row or no focused row, is
                    // skipped.
                    if (detailRow != null)
                    {
                        detailRow["Indent"] = CYDETOR.Data.Convert.ToInt16(detailRow["Indent"]) + 1;
                    }
                }
            }
            finally
            {
                this.myPurchaseReturn.EnableCalcNetTotal();
                this.gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Removes one indent level from each selected detail row, or from the focused row when
        /// nothing is selected.
        /// </summary>
        private void DecreaseIndent()
        {
            int[] selectedRows = this.gvDetail.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                selectedRows = new int[] { this.gvDetail.FocusedRowHandle };
            }
            this.gvDetail.BeginUpdate();
            this.myPurchaseReturn.DisableCalcNetTotal();
            try
            {
                foreach (int i in selectedRows)
                {
                    DataRow detailRow = gvDetail.GetDataRow(i);
                    if (detailRow != null)
                    {
                        int indent = CYDETOR.Data.Convert.ToInt16(detailRow["Indent"]);
                        // Values above 1 are decreased, so 3 becomes 2, while 1 or less is cleared
                        // to DBNull and not stored as 0.
                        if (indent > 1)
                        {
                            detailRow["Indent"] = indent - 1;
                        }
                        else
                        {
                            detailRow["Indent"] = DBNull.Value;
                        }
                    }
                }
            }
            finally
            {
                this.myPurchaseReturn.EnableCalcNetTotal();
                this.gvDetail.EndUpdate();
            }
        }

        #region SaveToKIVFolder

        /// <summary>
        /// Commits pending edits and then saves the document to the KIV folder. On success it sets
        /// mySaveInKIV, which tells Cleanup to keep the temporary document.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            if (!EndDocumentEdit())
            {
                return false;
            }
            try
            {
                bool saveSuccess = SaveTempDocument(saveReason);
                if (saveSuccess)
                {
                    this.mySaveInKIV = true;
                }
                return saveSuccess;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Saves the document to the KIV folder unless a save or delete of the temporary document
        /// is already under way. In that case it returns false and does nothing.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (this.myInProcessTempDocument > 0)
            {
                return false;
            }
            // The counter is raised under a lock on the form and always lowered in the finally
            // block, never below zero, even when the save throws.
            lock (this)
            {
                this.myInProcessTempDocument++;
                try
                {
                    this.myPurchaseReturn.SaveToKIVFolder(saveReason);
                }
                finally
                {
                    if (this.myInProcessTempDocument > 0)
                    {
                        this.myInProcessTempDocument--;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes the temporary copy of the document by its DocKey. It raises the same counter
        /// while running, so a KIV save attempted at the same time returns false.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                this.myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, this.myPurchaseReturn.DocKey);
                }
                finally
                {
                    if (this.myInProcessTempDocument > 0)
                    {
                        this.myInProcessTempDocument--;
                    }
                }
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Enables range-set only when the document is editable and at least one detail row is
        /// selected, then refreshes the tax type lookup even when no document is loaded.
        /// </summary>
        private void gvDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (this.myPurchaseReturn != null)
            {
                bool isView = this.myPurchaseReturn.Action == Action.View;

                this.sbtnRangeSet.Enabled = !isView && this.gvDetail.SelectedRowsCount > 0;
            }
            ChangeTaxTypeLookupEdit();
        }

        /// <summary>
        /// Selection in a package detail grid refreshes the tax type lookup, just as it does in the
        /// main grid.
        /// </summary>
        private void gvPackageDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            ChangeTaxTypeLookupEdit();
        }

        /// <summary>
        /// Changing the branch reloads the inquiry user control.
        /// </summary>
        private void lookUpEdit_Branch_EditValueChanged(object sender, EventArgs e)
        {
            ReloadInquiryUserControl();
        }


        /// <summary>
        /// Rejects a document date outside the fiscal year's valid transaction range and records
        /// the result in myLastValidationSuccess for EndDocumentEdit.
        /// </summary>
        private void dateEditDocDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.myPurchaseReturnCommand == null)
            {
                return;
            }
			
            // The sender is expected to be the DateEdit itself; any other sender makes de null.
            DevExpress.XtraEditors.DateEdit de = sender as DevExpress.XtraEditors.DateEdit;

            if (!this.myPurchaseReturnCommand.FiscalYear.IsValidTransactionDate(de.DateTime))
            {
                DateTime from, to;
                // When the valid range is known, the error names its bounds in the user's date
                // format; otherwise a general fiscal year message is shown.
                if (this.myPurchaseReturnCommand.FiscalYear.GetValidTransactionDateRange(out from, out to))
                {
                    de.ErrorText = Localizer.GetString(InvoicingStringId.DateMustFallBetweenFiscalYearDate,
                        myGeneralSetting.FormatDate(from), myGeneralSetting.FormatDate(to));
                }
                else
                {
                    de.ErrorText = Localizer.GetString(InvoicingStringId.DateMustFallBetweenFiscalYear);
                }
                // Cancelling keeps focus in the date editor until the value is corrected.
                e.Cancel = true;
                this.myLastValidationSuccess = false;
            }
            else
            {
                this.myLastValidationSuccess = true;
            }

            
        }

        /// <summary>
        /// After a valid date, refreshes the tax type flag and the DocDate2 and TaxDate labels,
        /// replays the focused row change, and adjusts the window caption.
        /// </summary>
        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            if (this.myPurchaseReturn != null)
            {
                this.myIsAllowRunTaxType = this.myPurchaseReturn.IsAllowRunTaxType;
                // Each label is shown only when its date has a value, and the dates are formatted
                // with a fixed day, month and year pattern that ignores the user's culture.
                this.lblDocDate2Display.Visible = this.myPurchaseReturn.DocDate2.HasValue;
                if (this.myPurchaseReturn.DocDate2.HasValue)
                {
                    lblDocDate2Display.Text = Localizer.GetString(PurchaseReturnStringId.Code_DocDate2Display, 
                        ((DateTime)this.myPurchaseReturn.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                }

                this.lblTaxDateDisplay.Visible = this.myPurchaseReturn.TaxDate.HasValue;
                if (this.myPurchaseReturn.TaxDate.HasValue)
                {
                    this.lblTaxDateDisplay.Text = Localizer.GetString(PurchaseReturnStringId.Code_TaxDateDisplay,
                        this.myPurchaseReturnCommand.TaxTypeDisplayName,
                        ((DateTime)this.myPurchaseReturn.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                }
                // The focus handler is called with the current row as both old and new handle, so
                // row-dependent controls update for the new date.
                this.gvDetail_FocusedRowChanged(gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
            }
            WindowCaptionAdjustment();
        }

        #endregion
    }

	#endregion
}
