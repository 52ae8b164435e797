/*
 * Helpers for the purchase invoice entry form that move data between the detail grid, the
 * clipboard, drag-and-drop carriers, modal dialogs and the document held in myPurchaseInvoice.
 * Bulk changes such as past purchases, item search, paste and drop are bracketed by
 * SuspendGridUpdateAndUndo/DisableCalcNetTotal or by gvDetail.BeginUpdate/EndUpdate, and the
 * closing calls sit in finally blocks. Three UndoManagers watch the master, detail and package
 * detail tables; InitUndoManager builds them and Cleanup unhooks and disposes them together with
 * the document, timers and search form. EndDocumentEdit validates the focused editor, then commits
 * the header binding, then calls EndGridEdit, so pending edits reach the tables before a caller
 * uses them. Access rights, module flags and system options decide which editors, buttons and
 * landed-cost columns are enabled or visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using CYDETOR.XtraUtils;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock.Item;

using CYDETOR.Misc;
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    public partial class FormPurchaseInvoiceEntry : DevExpress.XtraEditors.XtraForm
    {

        #region Utilities for UI and Data

        /// <summary>
        /// Adds one new detail for each given row, copying ItemCode, UOM, Qty and Discount.
        /// UnitPrice is copied when applyUnitPrice is true or when the row's current UnitPrice
        /// differs from its Original version. Example: applyUnitPrice false, Original 10.00,
        /// current 9.50, so 9.50 is copied; current still 10.00, so UnitPrice is left as the new
        /// detail has it. When applyUnitPrice is false, every row must have an Original version,
        /// because DataRow throws when that version is read from a row without one.
        /// </summary>
        private void ApplyPastPurchase(DataRow[] rows, bool applyUnitPrice)
        {
            // Grid refresh, undo recording and net total calculation stay paused for the whole
            // batch instead of running once per added row; the finally block turns them back on in
            // reverse order even if an assignment throws.
            myPurchaseInvoice.SuspendGridUpdateAndUndo(true);
            myPurchaseInvoice.DisableCalcNetTotal();
            try
            {
                Array.ForEach<DataRow>(rows, delegate(DataRow row)
                    {
                        PurchaseInvoiceDetail myNewRecord = myPurchaseInvoice.AddDetail();
                        // AddDetail may return null; the source row is then skipped and nothing is
                        // reported.
                        if (myNewRecord != null)
                        {
                            myNewRecord.ItemCode = row["ItemCode"].ToString();
                            myNewRecord.UOM = row["UOM"].ToString();
                            myNewRecord.Qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                            myNewRecord.Discount = row["Discount"].ToString();
                            if (applyUnitPrice || !row["UnitPrice"].Equals(row["UnitPrice", DataRowVersion.Original]))
                            {
                                myNewRecord.UnitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
                            }
                        }
                    });
            }
            finally
            {
                myPurchaseInvoice.EnableCalcNetTotal();
                myPurchaseInvoice.ResumeGridUpdateAndUndo(true);
            }
        }

        /// <summary>
        /// Sets the enabled and visible state of the document number editors and the location editors according to the action, access rights and system options
        /// </summary>
        private void ShowDocNoFormatLookupEdit()
        {
            if (myPurchaseInvoice == null) return;
            try
            {
                // The number text box can be edited only outside View action and only with the
                // INV_PURCHASE_PI_EDIT_DOCNO right.
                textEditDocNo.Enabled = myPurchaseInvoice.Action != CYDETOR.TelroNex.Invoicing.Action.View &&
                                        myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT_DOCNO");
                // The format lookup is shown only while DocNo equals the literal "<<New>>" and the
                // user holds the change-format right.
                luEdtDocNoFormat.Visible = (string)myPurchaseInvoice.DocNo == "<<New>>" &&
                                           myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_CHANGE_DOCNO_FORMAT");
                // When the option to filter by the current user's location is on, the header
                // location lookup is disabled and the grid's Location column is made read-only.
                // The flag is also kept in myFilterByLocation.
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                lookUpEdit_PurchaseLocation.Enabled = !myFilterByLocation;
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            }
            catch (CYDETOR.Application.AppException ex)
            {
                // Only AppException is caught here; the message is shown, and any assignments
                // after the failing one are skipped for this call.
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Serializes the selected detail rows, with schema, into an XML string, and returns an
        /// empty string when no row is selected. WriteSchema puts the table definitions into the
        /// text, so DataSet.ReadXml can rebuild the tables from the string alone.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet ds = GetSelectedDetailsDataSet();
            if (ds != null)
            {
                StringWriter xmlSw = new StringWriter();
                ds.WriteXml(xmlSw, XmlWriteMode.WriteSchema);
                return xmlSw.ToString();
            }
            return "";
        }

        private DataSet GetSelectedDetailsDataSet()
        {
            // Returns null when nothing is selected, which GetSelectedDetailsXml turns into an
            // empty string.
            int[] selectedRows = gvDetail.GetSelectedRows();

            if (selectedRows == null || selectedRows.Length == 0) return null;

            // Clone copies tables, columns and constraints but no rows, so the result's master
            // table stays empty and only the selected rows are added. The table at index 1 of the
            // document's DataSet is the one that receives them.
            DataSet ds = myPurchaseInvoice.DataSet.Clone();
            DataTable dtDetail = ds.Tables[1];

            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow rowSelected = gvDetail.GetDataRow(selectedRows[i]);
                // Handles that are not data rows, such as group rows, give null and are skipped.
                if (rowSelected != null)
                {
                    dtDetail.ImportRow(rowSelected);
                }
            }
            return ds;
        }

        /// <summary>
        /// Pastes clipboard text into the document, passing wholeDocument through to the import
        /// calls. Text is first parsed as XML; an XmlException makes the method fall back to
        /// tab-delimited import, and a false return from that import shows a structure-mismatch
        /// message. Other exceptions propagate after the grid update is ended.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject dataObject;
            try
            {
                // Reading the clipboard can throw, for example while another process holds it; the
                // error is shown and nothing is pasted.
                dataObject = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_Pleasetryagain, ex.Message));
                return;
            }

            // Only Unicode text is handled; any other clipboard content is ignored without a
            // message.
            if (dataObject != null && dataObject.GetDataPresent(DataFormats.UnicodeText))
            {
                string copiedText = (string)dataObject.GetData(DataFormats.UnicodeText);

                gvDetail.BeginUpdate();
                try
                {
                    // A successful XML import may bring a rounding method with it, so the rounding
                    // menu check marks are synchronised with the document right after.
                    myPurchaseInvoice.ImportFromXml(copiedText, wholeDocument);

                    // Update the checked state of "Whole Document" item
                    barChkItmWholeDocument_Ver1.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver1;
                    barChkItmWholeDocument_Ver2.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver2;
                    barChkItmWholeDocument_Ver3.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver3;
                    barChkItmLineByLine_Ver1.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.LineByLine;
                    barChkItmLineByLine_Ver2.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver2;
                }
                catch (XmlException)
                {
                    try
                    {
                        // Reached only when the text is not valid XML; a DataAccessException from
                        // this second attempt is shown rather than rethrown.
                        if (!myPurchaseInvoice.ImportFromTabDelimitedText(copiedText, wholeDocument))
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(InvoicingStringId.ErrorMessage_CannotPasteStructureMismatch));
                        }
                    }
                    catch (DataAccessException ex2)
                    {
                        AppMessage.ShowErrorMessage(this, ex2.Message);
                    }
                }
                finally
                {
                    // Runs on every path, so the grid leaves update mode even when the import
                    // throws.
                    gvDetail.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Prefixes displayText with one space per level of the row's Indent value. Example: Indent
        /// 3 and "Bolt" give "   Bolt". Zero or negative Indent returns the text unchanged.
        /// </summary>
        private string InitFontIndent(DataRow myReferenceRow, string displayText)
        {
            int i = CYDETOR.Data.Convert.ToInt32(myReferenceRow["Indent"]);
            if (i > 0)
            {
                for (int j = 0; j < i; j++)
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
        /// Narrows a lookup to the focused row's item before it is edited, and acts only when the
        /// focused column is BatchNo or UOM and the focused handle maps to a data row. The UOM case
        /// filters the builder returned by GetOrCreate for this database setting by ItemCode. The
        /// batch case filters by ItemCode and the document date, and is skipped when
        /// myBatchNoLookupEdit is null.
        /// </summary>
        private void FilterItemBatchAndUOM(GridView view)
        {
            if (view.FocusedColumn != null)
            {
                if (view.FocusedColumn.FieldName == "BatchNo" || view.FocusedColumn.FieldName == "UOM")
                {
                    DataRow myDetailRow = view.GetDataRow(view.FocusedRowHandle);
                    if (myDetailRow != null)
                    {
                        if (view.FocusedColumn.FieldName == "UOM")
                        {
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(myDetailRow["ItemCode"].ToString());
                        }
                        else
                        {
                            if (myBatchNoLookupEdit != null)
                                myBatchNoLookupEdit.FilterItemCode(myDetailRow["ItemCode"].ToString(), dateEditDocDate.DateTime);
                        }
                    }
                }
            }
        }


        #endregion

        #region Undo/Redo Methods

        /// <summary>
        /// Creates one UndoManager for each of the document's master, detail and package detail
        /// tables, and must run after those tables exist. The amount, tax, total and rate columns
        /// are handed to ExcludeFields on each manager.
        /// </summary>
        private void InitUndoManager()
        {
            // Initialize UndoManager
            DataTable dtMaster = myPurchaseInvoice.DataTableMaster;
            DataTable dtDetail = myPurchaseInvoice.DataTableDetail;
            DataTable dtPackageDetail = myPurchaseInvoice.DataTablePackageDetail;
            
            myMasterRecordUndo = new UndoManager(dtMaster, true);
            myMasterRecordUndo.ExcludeFields.Add("Total");
            myMasterRecordUndo.ExcludeFields.Add("Footer1Amt");
            myMasterRecordUndo.ExcludeFields.Add("Footer2Amt");
            myMasterRecordUndo.ExcludeFields.Add("Footer3Amt");
            myMasterRecordUndo.ExcludeFields.Add("Footer1LocalAmt");
            myMasterRecordUndo.ExcludeFields.Add("Footer2LocalAmt");
            myMasterRecordUndo.ExcludeFields.Add("Footer3LocalAmt");
            myMasterRecordUndo.ExcludeFields.Add("NetTotal");
            myMasterRecordUndo.ExcludeFields.Add("LocalNetTotal");
            myMasterRecordUndo.ExcludeFields.Add("Tax");
            myMasterRecordUndo.ExcludeFields.Add("LocalTax");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            myMasterRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("RoundAdj");
            myMasterRecordUndo.ExcludeFields.Add("FinalTotal");
            // The master manager's CanUndo drives iUndoMaster on its own, separately from the
            // detail undo button.
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            // The master manager gets true as its second argument and both detail managers get
            // false.
            myDetailRecordUndo = new UndoManager(dtDetail, false);
            myDetailRecordUndo.ExcludeFields.Add("DiscountAmt");
            myDetailRecordUndo.ExcludeFields.Add("Tax");
            myDetailRecordUndo.ExcludeFields.Add("LocalTax");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            myDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            myDetailRecordUndo.ExcludeFields.Add("SubTotal");
            myDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
            myDetailRecordUndo.ExcludeFields.Add("SubTotalExTax");
            myDetailRecordUndo.ExcludeFields.Add("SubTotalWithTax");
            myDetailRecordUndo.ExcludeFields.Add("Rate");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);

            myPackageDetailRecordUndo = new UndoManager(dtPackageDetail, false);
            myPackageDetailRecordUndo.ExcludeFields.Add("DiscountAmt");
            myPackageDetailRecordUndo.ExcludeFields.Add("SubTotalExTax");
            myPackageDetailRecordUndo.ExcludeFields.Add("Tax");
            myPackageDetailRecordUndo.ExcludeFields.Add("LocalTax");
            myPackageDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            myPackageDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myPackageDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            myPackageDetailRecordUndo.ExcludeFields.Add("SubTotal");
            myPackageDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
            myPackageDetailRecordUndo.ExcludeFields.Add("Rate");
            // The package manager reuses the detail handler, so a change in either detail manager
            // reaches the same handler as the shared undo button.
            myPackageDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);

            // The button is enabled when either the detail or the package detail manager has
            // something to undo.
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo | myPackageDetailRecordUndo.CanUndo;

            // SaveState and KeepCurrentChanges run on all three managers only after their
            // exclusions and handlers are in place.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();

            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();

            myPackageDetailRecordUndo.SaveState();
            myPackageDetailRecordUndo.KeepCurrentChanges();
        }


        #endregion

        /// <summary>
        /// Selects the named format in the lookup only when the data source contains that name and
        /// the lookup does not already show it, so EditValue is not reassigned needlessly. Nothing
        /// happens when the lookup has no data source.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName)
        {
            DataTable docNoFormatDatasource = (DataTable)luEdtDocNoFormat.Properties.DataSource;
            if (docNoFormatDatasource == null) return;
            // With a primary key, Rows.Find looks the name up in the key column, so the key must
            // hold the format names. Without one, the method falls back to a Select filter on the
            // Name column, with the value passed through ToSingleQuoteString.
            if (docNoFormatDatasource.PrimaryKey.Length != 0)
            {
                if (docNoFormatDatasource.Rows.Find(docNoFormatName) != null && luEdtDocNoFormat.Text != docNoFormatName)
                {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
            else
            {
                if (docNoFormatDatasource.Select("Name = '" + docNoFormatName.ToSingleQuoteString() + "'").Length != 0 && luEdtDocNoFormat.Text != docNoFormatName)
                {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
        }

        #region SubMethod for Commands

        /// <summary>
        /// Moves the focused row up one place. When item packages are enabled and the focused
        /// detail row has a child view at relation index 0, the row moves inside that child view;
        /// otherwise the main gvDetail row moves. The net total is recalculated after the move, and
        /// the outer EndUpdate runs in finally.
        /// </summary>
        private void MoveUpRow()
        {
            gvDetail.BeginUpdate();
            try
            {
                GridView myFocusedView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
                if (myFocusedView != null && myIsItemPackageEnable)
                {
                    myFocusedView.BeginUpdate();
                    CYDETOR.XtraUtils.GridViewUtils.MoveUp(myFocusedView);
                    myFocusedView.EndUpdate();
                }
                else
                    CYDETOR.XtraUtils.GridViewUtils.MoveUp(gvDetail);
                myPurchaseInvoice.CalcNetTotal();
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Same flow as MoveUpRow, but moves the row down one place in the package child view or in
        /// gvDetail.
        /// </summary>
        private void MoveDownRow()
        {
            gvDetail.BeginUpdate();
            try
            {
                GridView myFocusedView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
                if (myFocusedView != null && myIsItemPackageEnable)
                {
                    myFocusedView.BeginUpdate();
                    CYDETOR.XtraUtils.GridViewUtils.MoveDown(myFocusedView);
                    myFocusedView.EndUpdate();
                }
                else
                    CYDETOR.XtraUtils.GridViewUtils.MoveDown(gvDetail);
                myPurchaseInvoice.CalcNetTotal();
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Does nothing when there is no document. An empty creditor code always leaves the lookup
        /// enabled. Once a creditor is set, CanChangeCreditor decides. The find button follows the
        /// lookup, and is enabled only when the lookup is enabled and not read-only.
        /// </summary>
        private void SetCreditorCodeEditable()
        {
            if (myPurchaseInvoice != null)
            {
                if (myPurchaseInvoice.CreditorCode.ToString() != "")
                    lookUpEditCreditorCode.Enabled = CanChangeCreditor();
                else
                    lookUpEditCreditorCode.Enabled = true;
                sbtnFindCreditor.Enabled = lookUpEditCreditorCode.Enabled && !lookUpEditCreditorCode.Properties.ReadOnly;
            }
        }

        /// <summary>
        /// Raises the script events for switching the document to edit mode
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myPurchaseInvoice != null)
            {
                // Raise the event when switch action to edit mode
                FormEventArgs myFormEventArgs = new FormEventArgs(this, myPurchaseInvoice);
                // The same event name is run three times: on the form's script with FormEventArgs,
                // on the document's script with the same arguments, and then on the document's
                // script with a sender plus invoice arguments. The Type arrays select which
                // signature is called.
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { myFormEventArgs.GetType() }, new object[] { myFormEventArgs });
                myPurchaseInvoice.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { myFormEventArgs.GetType() }, new object[] { myFormEventArgs });

                // Raise the event with the header panel, detail grid and tab control
                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.FormEventArgs myInvoiceFormEventArgs = new CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.FormEventArgs(myPurchaseInvoice, panelHeader, gridControlDetail, tabControl1);
                // This second argument type carries the header panel, detail grid and tab control,
                // so a script handling this form of the event can reach those controls.
                myPurchaseInvoice.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), myInvoiceFormEventArgs.GetType() }, new object[] { this, myInvoiceFormEventArgs });
            }
        }
        #endregion

        #region Support methods
        /// <summary>
        /// Commits the focused grid view's pending edit. Returns false when there is no document,
        /// true in View action or when no view has focus, false when editor validation fails, and
        /// otherwise the result of UpdateCurrentRow. Any exception during the commit is swallowed
        /// and reported as false.
        /// </summary>
        private bool EndGridEdit()
        {
            if (myPurchaseInvoice == null) return false;
            if (myPurchaseInvoice.Action == Action.View) return true;
            if (this.gridControlDetail.FocusedView != null)
            {
                BaseView myBaseView = this.gridControlDetail.FocusedView;
                try
                {
                    if (myBaseView.IsEditing)
                    {
                        if (!myBaseView.ValidateEditor()) return false;
                        myBaseView.CloseEditor();
                    }
                    return myBaseView.UpdateCurrentRow();
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Commits all pending edits before a save or command. Returns false when the document is
        /// missing, when the focused editor fails DoValidate, or when myLastValidationSuccess is
        /// false. Otherwise it pushes the header binding into DataTableMaster and finishes with
        /// EndGridEdit, so header values are committed before the grid's.
        /// </summary>
        private bool EndDocumentEdit()
        {
            if (myPurchaseInvoice == null) return false;
            if (myPurchaseInvoice.Action == Action.View) return true;

            // Focus often sits in an inner control of a DevExpress editor, so the walk climbs the
            // parent chain to the nearest BaseEdit, and stops at null when no ancestor is one.
            Control myFocusedControl = this.ActiveControl;
            while (myFocusedControl != null && !(myFocusedControl is BaseEdit))
                myFocusedControl = myFocusedControl.Parent;
            if (myFocusedControl is BaseEdit && !(myFocusedControl as BaseEdit).DoValidate())
            {
                return false;
            }
            if (!myLastValidationSuccess) return false;

            // EndCurrentEdit writes the values of the bound header editors into the master row,
            // and Refresh makes those editors show the committed values.
            CurrencyManager myDocMasterManager = (CurrencyManager)this.BindingContext[myPurchaseInvoice.DataTableMaster];
            if (myDocMasterManager != null)
            {
                myDocMasterManager.EndCurrentEdit();
                myDocMasterManager.Refresh();
            }

            return EndGridEdit();
        }

        /// <summary>
        /// Opens the item search and adds one detail, with ItemCode and UOM, for each chosen item.
        /// timer2 is stopped while the modal dialog is open and started again afterwards. The
        /// search form is created on first use, kept for later calls and disposed in Cleanup.
        /// </summary>
        private void ItemSearch()
        {
            if (myPurchaseInvoice == null) return;

            timer2.Stop();
            if (myFormItemSearch == null)
            {
                myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.Find, ItemSearchUOMType.BaseUOM);
            }
            myFormItemSearch.ShowDialog(this);
            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                PurchaseInvoiceDetail myLastRecord = null;
                Cursor myOriginalCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // As in ApplyPastPurchase, grid updates, undo recording and net total calculation
                // stay paused for the batch, and are resumed in finally along with the original
                // cursor.
                myPurchaseInvoice.SuspendGridUpdateAndUndo(true);
                myPurchaseInvoice.DisableCalcNetTotal();
                try
                {
                    foreach (StockItemListElement item in myFormItemSearch.ResultList)
                    {
                        myLastRecord = myPurchaseInvoice.AddDetail();
                        if (myLastRecord != null)
                        {
                            myLastRecord.ItemCode = item.ItemCode;
                            myLastRecord.UOM = item.UOM;
                        }
                    }
                }
                finally
                {
                    myPurchaseInvoice.EnableCalcNetTotal();
                    myPurchaseInvoice.ResumeGridUpdateAndUndo(true);
                    Cursor.Current = myOriginalCursor;
                }
                // Focuses the last added detail by its Seq; nothing is refocused when no detail
                // was added.
                if (myLastRecord != null)
                {
                    CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gvDetail, myLastRecord.Seq);
                    gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle)); // Show the rate of the selected item
                }
            }

            timer2.Start();
        }

        /// <summary>
        /// Recomputes whether landed cost is available: the LandingCost module must be enabled, and
        /// the user must be able to view cost, through Express edition, through POSStock enabled
        /// without Purchase, or through SYS_BHV_VIEW_COST. Nothing changes unless the result
        /// differs from myIsEnabledLandedCost.
        /// </summary>
        private void ToggleLandedCost()
        {
            DBRegistry myRegistry = DBRegistry.Create(myDBSetting);
            bool myIsAccessRightAccessible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has ||
                                              (ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable) ||
                                              myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
            bool myEnableLandedCost = ModuleControl.GetOrCreate(myDBSetting).ModuleController.LandingCost.Enable &
                                        myIsAccessRightAccessible;
            long myLastUpdate = myRegistry.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.ModuleLastUpdate());
            // A layout counts as outdated when the registry's module or access-right timestamp is
            // newer than its LastUpdate, or when both are zero. Example: module stamp 500 and
            // layout 400 give outdated; layout 600 gives not outdated, so only the button's
            // visibility changes and the user's saved column layout is kept.
            bool myIsModuleChanged = myLastUpdate > myGridLayout.LastUpdate ||
                                     (myLastUpdate == 0 && myGridLayout.LastUpdate == 0);
            bool myIsPackageModuleChanged = myLastUpdate > myPackageGridLayout.LastUpdate ||
                                     (myLastUpdate == 0 && myPackageGridLayout.LastUpdate == 0);
            long myAccessRightLastUpdate = myRegistry.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.AccessRightLastUpdate());
            bool myIsAccessRightLastUpdate = myAccessRightLastUpdate > myGridLayout.LastUpdate ||
                                              (myAccessRightLastUpdate == 0 && myGridLayout.LastUpdate == 0);
            bool myIsPackageAccessRightLastUpdate = myAccessRightLastUpdate > myPackageGridLayout.LastUpdate ||
                                                    (myAccessRightLastUpdate == 0 && myPackageGridLayout.LastUpdate == 0);

            if (myIsEnabledLandedCost != myEnableLandedCost)
            {
                myIsEnabledLandedCost = myEnableLandedCost;
                sbtnLandedCost.Visible = myIsEnabledLandedCost;
                if (myIsModuleChanged || myIsAccessRightLastUpdate)
                {
                    // Main grid columns return to their remembered visible indexes or are hidden
                    // with -1. ShowInCustomizationForm follows the same flag, so hidden columns
                    // cannot be added back from the customization form.
                    colForeignCharges.VisibleIndex = myIsEnabledLandedCost ? myForeignChargesVisibleIndex : -1;
                    colForeignCharges.OptionsColumn.ShowInCustomizationForm = myIsEnabledLandedCost;
                    colLocalCharges.VisibleIndex = myIsEnabledLandedCost ? myLocalChargesVisibleIndex : -1;
                    colLocalCharges.OptionsColumn.ShowInCustomizationForm = myIsEnabledLandedCost;
                    colDuty.VisibleIndex = myIsEnabledLandedCost ? myDutyVisibleIndex : -1;
                    colDuty.OptionsColumn.ShowInCustomizationForm = myIsEnabledLandedCost;
                }
                if (myIsPackageModuleChanged || myIsPackageAccessRightLastUpdate)
                {
                    // The package grid uses fixed positions 7, 8 and 9 rather than remembered
                    // indexes.
                    colDetailLocalCharges.VisibleIndex = myIsEnabledLandedCost ? 7 : -1;
                    colDetailForeignCharges.VisibleIndex = myIsEnabledLandedCost ? 8 : -1;
                    colDetailDuty.VisibleIndex = myIsEnabledLandedCost ? 9 : -1;
                    colDetailLocalCharges.OptionsColumn.ShowInCustomizationForm = myIsEnabledLandedCost;
                    colDetailForeignCharges.OptionsColumn.ShowInCustomizationForm = myIsEnabledLandedCost;
                    colDetailDuty.OptionsColumn.ShowInCustomizationForm = myIsEnabledLandedCost;
                }
            }
        }

        /// <summary>
        /// Tears down the form's state. Timers are disabled first so tick handlers do not run
        /// during teardown. Data bindings and the grid's data source are cleared before the
        /// document is disposed. Each disposable field is checked for null and then set to null.
        /// </summary>
        private void Cleanup()
        {
            timer1.Enabled = false;
            timer2.Enabled = false;

            // A form that is still visible is closing unexpectedly, so the temporary document is
            // deleted unless it was kept in KIV or opened for viewing, and local settings are
            // saved. Errors here are only logged, so the rest of the teardown still runs.
            if (Visible)
            {
                // Handle unexpected termination
                try
                {
                    if (!mySaveInKIV && myPurchaseInvoice.Action != CYDETOR.TelroNex.Invoicing.Action.View)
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

            gridControlDetail.DataSource = null;

            ClearDataBinding(this.Controls);

            if (myMasterRecordUndo != null)
            {
                // The handler is removed before Dispose so the manager no longer calls back into
                // this form.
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
                // Removes the detail handler, because that is the handler the package manager was
                // given in InitUndoManager.
                myPackageDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
                myPackageDetailRecordUndo.Dispose();
                myPackageDetailRecordUndo = null;
            }

            myLastDragDataSet = null;

            if (myPurchaseInvoice != null)
            {
                // UnlinkDelegate runs before the document is disposed and the field is cleared.
                UnlinkDelegate();
                myPurchaseInvoice.Dispose();
                myPurchaseInvoice = null;
            }
            
            myPurchaseInvoiceCommand = null;

            if (timer1 != null) timer1.Dispose();
            if (timer2 != null) timer2.Dispose();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        /// <summary>
        /// Does nothing unless landed cost is enabled. The dialog's method comes from the document,
        /// or, when the document says Default, from the registry: "0" gives SubTotal, "1" gives
        /// ItemWeight, any other non-null value gives ItemVolume, and null leaves the dialog's own
        /// setting.
        /// </summary>
        private void ApplyLandedCost()
        {
            if (myIsEnabledLandedCost)
            {
                FormLandedCost myForm = new FormLandedCost();
                if (myPurchaseInvoice.LandedCostMethod == LandedCostOption.Default)
                {
                    //Use Default Landed Cost Method from Default System Option
                    string myLandedCostMethod = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.LandingCost.LandingCostMethod());
                    if (myLandedCostMethod != null)
                    {
                        if (myLandedCostMethod == "0") myForm.LandedCostOption = LandedCostOption.SubTotal;
                        else if (myLandedCostMethod == "1") myForm.LandedCostOption = LandedCostOption.ItemWeight;
                        else myForm.LandedCostOption = LandedCostOption.ItemVolume;
                    }
                }
                else
                {
                    //Use Set Landed Cost Option set in Document Options Dialog
                    myForm.LandedCostOption = myPurchaseInvoice.LandedCostMethod;
                }
                // Only nonzero charges are copied into the dialog, so zero charges leave the
                // dialog's own values.
                if ((decimal)myPurchaseInvoice.ForeignCharges != 0)
                {
                    myForm.ForeignCharges = (decimal)myPurchaseInvoice.ForeignCharges;
                }
                if ((decimal)myPurchaseInvoice.LocalCharges != 0)
                {
                    myForm.LocalCharges = (decimal)myPurchaseInvoice.LocalCharges;
                }
                if (myForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The grid edit is committed before the calculation; if that commit fails, the
                    // method returns without applying landed cost.
                    if (!EndGridEdit())
                        return;
                    gvDetail.BeginUpdate();
                    try
                    {
                        myPurchaseInvoice.CalculateLandedCost(myForm.LocalCharges, myForm.ForeignCharges, myForm.LandedCostOption);
                    }
                    finally
                    {
                        gvDetail.EndUpdate();
                    }
                }
                myForm.Dispose();
            }
        }

        /// <summary>
        /// Commits and refreshes only the header binding, with no editor validation and no grid
        /// commit, unlike EndDocumentEdit.
        /// </summary>
        private void EndCurrentEdit()
        {
            if (myPurchaseInvoice == null) return;
            CurrencyManager myDocMasterManager = (CurrencyManager)this.BindingContext[myPurchaseInvoice.DataTableMaster];
            if (myDocMasterManager != null)
            {
                myDocMasterManager.EndCurrentEdit();
                myDocMasterManager.Refresh();
            }
        }
        
        /// <summary>
        /// Passes wholeDocument as true to PasteFromClipboard.
        /// </summary>
        private void PasteWholeDocument()
        {
            PasteFromClipboard(true);
        }

        /// <summary>
        /// Passes wholeDocument as false to PasteFromClipboard.
        /// </summary>
        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        private void Drop()
        {
            // The comparison is by reference: a drop is skipped only when the carried DataSet is
            // the very instance held in myLastDragDataSet, and a different instance with equal
            // content is still imported.
            if (!ReferenceEquals(myLastDragDataSet, myDocCarrier.CarriedDataSet))
            {
                try
                {
                    gvDetail.BeginUpdate();
                    // AcceptWholeDocument from the carrier decides whole-document versus
                    // detail-only import, the same flag PasteFromClipboard receives.
                    myPurchaseInvoice.ImportFromDataSet(myDocCarrier.CarriedDataSet, myDocCarrier.AcceptWholeDocument);
                }
                finally
                {
                    gvDetail.EndUpdate();
                }
            }
        }

        private void DropConsignment()
        {
            try
            {
                gvDetail.BeginUpdate();
                // Adds details from myConsignmentCollection, with the grid in update mode until
                // the call ends or throws.
                myPurchaseInvoice.AddDetailFromUCInquiry(myConsignmentCollection);
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Applies a range set to the package child view of the focused row when packages are
        /// enabled and that view exists, and otherwise to gvDetail. The dialog fills the list with
        /// item codes that lack the selected UOM, and these are shown joined by ", ", for example
        /// "A01, B02".
        /// </summary>
        private void RangeSet()
        {
            List<string> myNonConformingItemCodeList = new List<string>();

            GridView view = null;
            if (myIsItemPackageEnable)
            {
                view = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            }

            if (view == null)
            {
                view = gvDetail;
            }

            FormPurchaseInvoiceRangeSet.RangeSet(this, view, myPurchaseInvoice, myNonConformingItemCodeList);

            //To show Item list that can not found according to UOM.
            if (myNonConformingItemCodeList.Count > 0)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", myNonConformingItemCodeList.ToArray())));
            }
        }

        /// <summary>
        /// Does nothing in View action. Undoes the detail and package detail managers in one step,
        /// each only when it has something to undo; master undo is not touched here. Net total
        /// calculation stays off during the undo and is turned back on in finally.
        /// </summary>
        private void Undo()
        {
            if (myPurchaseInvoice.Action == CYDETOR.TelroNex.Invoicing.Action.View) return;
            gvDetail.BeginUpdate();
            myPurchaseInvoice.DisableCalcNetTotal();
            try
            {
                if (myDetailRecordUndo.CanUndo)
                    myDetailRecordUndo.Undo();
                if (myPackageDetailRecordUndo.CanUndo)
                    myPackageDetailRecordUndo.Undo();
            }
            finally
            {
                myPurchaseInvoice.EnableCalcNetTotal();
                gvDetail.EndUpdate();
            }
            // Creditor editability is recomputed after the rows have changed.
            SetCreditorCodeEditable();
        }
        #endregion

    }
}
