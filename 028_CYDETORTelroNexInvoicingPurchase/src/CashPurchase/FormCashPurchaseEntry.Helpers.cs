/*
 * Supplies the helper routines behind the cash purchase entry form: payment button highlighting,
 * credit button and creditor enabling, nested pause and resume of undo capture and auto save,
 * batched grid updates, clipboard paste, row moves, landed cost entry and committing pending edits
 * before other work runs. The document object myCashPurchase holds the master, detail and package
 * detail tables; the helpers read it and drive the DevExpress grid views gvDetail and its package
 * child view. Edits are committed with EndDocumentEdit, which ends header binding edits and then
 * calls EndGridEdit. PauseUndo and ResumeUndo, GridBeginUpdate and GridEndUpdate, and
 * DisableAutoSave and EnableAutoSave each work as pairs and must be called in balanced order.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Misc;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    public partial class FormCashPurchaseEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Set payment bold
        /// <summary>
        /// Highlights the payment button that matches the saved payment mode. All four buttons are
        /// reset to regular first, so a new document ends with no bold button at all.
        /// </summary>
        private void SetPaymentBold()
        {
            sbtnCash.Appearance.Font = new Font(sbtnCash.Appearance.Font.FontFamily, sbtnCash.Appearance.Font.Size, FontStyle.Regular);
            sbtnCreditCard.Appearance.Font = new Font(sbtnCreditCard.Appearance.Font.FontFamily, sbtnCreditCard.Appearance.Font.Size, FontStyle.Regular);
            sbtnMulti.Appearance.Font = new Font(sbtnMulti.Appearance.Font.FontFamily, sbtnMulti.Appearance.Font.Size, FontStyle.Regular);
            sbtnCredit.Appearance.Font = new Font(sbtnCredit.Appearance.Font.FontFamily, sbtnCredit.Appearance.Font.Size, FontStyle.Regular);
            // A new document has no payment yet, so the reset above is the whole result.
            if (myCashPurchase.Action == Action.New)
                return;

            // bolden the current payment type
            if (myCashPurchase.PaymentMode == PaymentMode.Cash)
                sbtnCash.Appearance.Font = new Font(sbtnCash.Appearance.Font.FontFamily, sbtnCash.Appearance.Font.Size, FontStyle.Bold);
            else if (myCashPurchase.PaymentMode == PaymentMode.CreditCard)
                sbtnCreditCard.Appearance.Font = new Font(sbtnCreditCard.Appearance.Font.FontFamily, sbtnCreditCard.Appearance.Font.Size, FontStyle.Bold);
            else if (myCashPurchase.PaymentMode == PaymentMode.Cheque)
                sbtnMulti.Appearance.Font = new Font(sbtnMulti.Appearance.Font.FontFamily, sbtnMulti.Appearance.Font.Size, FontStyle.Bold);
            else if (myCashPurchase.PaymentMode == PaymentMode.Credit)
                sbtnCredit.Appearance.Font = new Font(sbtnCredit.Appearance.Font.FontFamily, sbtnCredit.Appearance.Font.Size, FontStyle.Bold);

            // payment mode = none
            if (myCashPurchase.PaymentMode == PaymentMode.None)
            {
                // With no mode set, a non-empty ReferPaymentDocKey marks the multi payment button;
                // otherwise the credit button is bolded.
                if (myCashPurchase.ReferPaymentDocKey.ToString().Length > 0)
                    sbtnMulti.Appearance.Font = new Font(sbtnMulti.Appearance.Font.FontFamily, sbtnMulti.Appearance.Font.Size, FontStyle.Bold);
                else
                    sbtnCredit.Appearance.Font = new Font(sbtnCredit.Appearance.Font.FontFamily, sbtnCredit.Appearance.Font.Size, FontStyle.Bold);
            }
        }
        #endregion

        #region AdjustCreditSaleButton
        /// <summary>
        /// Credit purchase is offered only when a creditor is selected, it is not the default cash
        /// purchase creditor, and the command allows credit purchases; each other case disables the
        /// button.
        /// </summary>
        private void AdjustCreditSaleButton()
        {
            if (lookUpEditCreditorCode.EditValue == null)
            { sbtnCredit.Enabled = false; }
            else
            {
                if (lookUpEditCreditorCode.EditValue.ToString() != myCashPurchaseCommand.DefaultCreditorCodeInCashPurchase
                    && myCashPurchaseCommand.AllowCreditPurchase)
                { sbtnCredit.Enabled = true; }
                else
                { sbtnCredit.Enabled = false; }
            }
        }

        #endregion

        #region Auto save / undo control

        /// <summary>
        /// The counter lets disable calls nest: two DisableAutoSave calls need two EnableAutoSave
        /// calls before IsAutoSaveDisabled returns false again.
        /// </summary>
        private void DisableAutoSave()
        {
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            // The guard keeps the counter from going below zero, so an extra EnableAutoSave call
            // has no effect.
            if (myDisableAutoSaveCounter > 0)
                myDisableAutoSaveCounter--;
        }

        private bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        #endregion

        #region Invalid Account No this function are use to invoker FormShowInvalidAccNo form
        /// <summary>
        /// Shows the rows with invalid account numbers in a modal dialog, given the whole detail
        /// table for context; the using block disposes the form once it closes.
        /// </summary>
        private void InvalidAccountNo(DataRow[] abNormalRows)
        {
            using (FormShowInvalidAccNo form = new FormShowInvalidAccNo(myCashPurchase.DataTableDetail, abNormalRows, CurrentDocType.CashPurchase))
            {
                form.ShowDialog();
            }
        }
        #endregion

        #region ReloadInquiryUserControl
        /// <summary>
        /// Refreshes the inquiry panel for the focused item, but only when the panel exists,
        /// instant info is shown and any pending grid edit commits.
        /// </summary>
        private void ReloadInquiryUserControl()
        {
            if (myUCInquiry != null)
            {
                if (myIsInstantInfoShown)
                {
                    if (EndGridEdit())
                    {
                        DataRow row = null;
                        // Relation index 0 gives the package child view of the focused master row;
                        // it is only read when the package detail view is the focused one.
                        GridView childDetailGrid = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;

                        if (gridControlDetail.FocusedView.Name == gvPackageDetail.Name)
                        {
                            row = childDetailGrid.GetDataRow(childDetailGrid.FocusedRowHandle);
                        }
                        else
                        {
                            row = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                        }

                        // With no focused row the panel is reloaded with empty item and UOM,
                        // keeping creditor and branch so it still shows context.
                        if (row != null)
                        {
                            myUCInquiry.Reload(row["ItemCode"].ToString(), row["UOM"].ToString()
                                , lookUpEditCreditorCode.Text, lookUpEdit_Branch.Text, row["PackageDocKey"]);
                        }
                        else
                        {
                            myUCInquiry.Reload("", "", lookUpEditCreditorCode.Text, lookUpEdit_Branch.Text, null);
                        }
                    }
                }
            }
        }
        #endregion

        #region GridBeginUpdate
        /// <summary>
        /// Starts a batched update on either the focused row's child view or the master detail view
        /// and records it so GridEndUpdate can end the same view.
        /// </summary>
        private void GridBeginUpdate(bool masterView)
        {
            GridView view = null;
            if (!masterView)
            {
                view = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
            }
            // Falls back to the master view when a child view was asked for but the focused row
            // has none.
            if (view == null)
            {
                view = this.gvDetail;
            }
            view.BeginUpdate();
            // The stack makes nested calls pair up last in, first out: the most recent
            // GridBeginUpdate is the one the next GridEndUpdate closes.
            myBeginUpdateGridViewStack.Push(view);
        }
        #endregion

        #region GridEndUpdate
        private void GridEndUpdate()
        {
            // An unmatched GridEndUpdate finds an empty stack and does nothing.
            if (myBeginUpdateGridViewStack.Count > 0)
            {
                GridView view = myBeginUpdateGridViewStack.Pop();
                if (view != null)
                {
                    view.EndUpdate();
                }
            }
        }
        #endregion

        #region PauseUndo
        /// <summary>
        /// Stops all three undo managers from recording and disables auto save; each null check
        /// covers calls made before InitUndoManager has created the managers. Pair every call with
        /// ResumeUndo.
        /// </summary>
        private void PauseUndo()
        {
            if (myMasterRecordUndo != null)
                myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null)
                myDetailRecordUndo.PauseCapture();
            if (myPackageDetailRecordUndo != null)
                myPackageDetailRecordUndo.PauseCapture();

            this.DisableAutoSave();

        }
        #endregion

        #region ResumeUndo
        /// <summary>
        /// Resumes recording on each existing undo manager. captureChanges saves a snapshot of the
        /// changes made while paused, and keepCurrentChanges makes the current data the new
        /// baseline.
        /// </summary>
        private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.ResumeCapture();
                if (captureChanges)
                {
                    // If the manager still reports paused after this resume, no snapshot is saved
                    // here.
                    if (!myMasterRecordUndo.IsPauseCapture())
                        myMasterRecordUndo.SaveState();
                }
                if (keepCurrentChanges)
                    myMasterRecordUndo.KeepCurrentChanges();
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.ResumeCapture();
                if (captureChanges)
                {
                    if (!myDetailRecordUndo.IsPauseCapture())
                        myDetailRecordUndo.SaveState();
                }
                if (keepCurrentChanges)
                    myDetailRecordUndo.KeepCurrentChanges();
            }

            if (myPackageDetailRecordUndo != null)
            {
                myPackageDetailRecordUndo.ResumeCapture();
                if (captureChanges)
                {
                    if (!myPackageDetailRecordUndo.IsPauseCapture())
                        myPackageDetailRecordUndo.SaveState();
                }
                if (keepCurrentChanges)
                    myPackageDetailRecordUndo.KeepCurrentChanges();
            }

            // Balances the DisableAutoSave done in PauseUndo.
            this.EnableAutoSave();
        }
        #endregion

        #region DisplayErrorMsgFromTransfer
        /// <summary>
        /// The transfer error text is placed into the localized warning template and shown with
        /// this form as owner.
        /// </summary>
        private void DisplayErrorMsgFromTransfer(String msg)
        {
            AppMessage.ShowWarningMessage(this, Localizer.GetString(CashPurchaseStringId.ErrorMessage_ErrorOccursDuringTransfer, msg));
        }
        #endregion

        #region FocusFirstControl
        /// <summary>
        /// Sends focus to the creditor lookup while no creditor is chosen (null, DBNull or empty
        /// text); otherwise to the barcode scanner when it is visible and enabled, else to the
        /// detail grid.
        /// </summary>
        private void FocusFirstControl()
        {
            if (lookUpEditCreditorCode.EditValue == null
                || lookUpEditCreditorCode.EditValue == DBNull.Value
                || lookUpEditCreditorCode.EditValue.ToString().Length == 0)
            {
                lookUpEditCreditorCode.Focus();
            }
            else
            {
                // goto ScanBarcode or Detail View...
                if (scanBarcodeControl1.Visible && scanBarcodeControl1.Enabled)
                {
                    scanBarcodeControl1.Focus();
                }
                else
                {
                    gridControlDetail.Focus();
                }
            }
        }
        #endregion

        #region InvokeAccessRightChanged
        private void InvokeAccessRightChanged()
        {
            // Re-applies module, feature and control access rights using the module controller for
            // the current database setting.
            SetModuleFeatureAndControlAccessRight(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
        }
        #endregion

        #region ShowDocNoFormatLookupEdit
        /// <summary>
        /// Sets which document number controls the user may use and applies the location filter
        /// option; AppException from these lookups is shown as an error instead of being rethrown.
        /// </summary>
        private void ShowDocNoFormatLookupEdit()
        {
            if (myCashPurchase == null)
                return;

            try
            {
                // The document number can be typed over only outside view mode and only with the
                // edit document number right.
                textEditDocNo.Enabled = this.myCashPurchase.Action != Action.View
                    && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_EDIT_DOCNO");

                // The format picker appears only while DocNo still holds the "<<New>>" value and
                // the user holds the change format right.
                luEdtDocNoFormat.Visible = ((string)this.myCashPurchase.DocNo == "<<New>>")
                    && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_CHANGE_DOCNO_FORMAT");

                // When entry is filtered by the user's location, both the header location lookup
                // and the detail Location column are locked.
                myFilterByLocation = CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                lookUpEdit_PurchaseLocation.Enabled = !myFilterByLocation;
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        #endregion

        #region GetSelectedDetailsXml & GetSelectedDetailsDataSet
        /// <summary>
        /// Serializes the selected detail rows, schema included, to an XML string; returns an empty
        /// string when no rows are selected.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet dsSelectedDetails = this.GetSelectedDetailsDataSet();
            if (dsSelectedDetails != null)
            {
                System.IO.StringWriter sw = new System.IO.StringWriter();
                // WriteSchema keeps column types and table structure in the text, so the same
                // dataset shape can be rebuilt from it.
                dsSelectedDetails.WriteXml(sw, System.Data.XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            return "";
        }

        /// <summary>
        /// Builds a copy of the document dataset holding only the selected detail rows, or null
        /// when nothing is selected.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            int[] rowHandles = gvDetail.GetSelectedRows();
            if (rowHandles != null && rowHandles.Length > 0)
            {
                // Clone copies tables and constraints without rows, so the master and other tables
                // stay empty; index 1 is taken as the detail table.
                DataSet dsSelectedDetails = myCashPurchase.DataSet.Clone();
                DataTable dtSelectedDetail = dsSelectedDetails.Tables[1];
                for (int i = 0; i < rowHandles.Length; i++)
                {
                    DataRow row = gvDetail.GetDataRow(rowHandles[i]);
                    // Selected handles that are group rows return no data row and are skipped.
                    if (row != null)
                        dtSelectedDetail.ImportRow(row);
                }
                return dsSelectedDetails;
            }
            return null;

        }
        #endregion

        #region PasteFromClipboard
        /// <summary>
        /// Pastes clipboard text into the document, either as whole document or as detail lines,
        /// depending on wholeDocument.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject clipData;
            try
            {
                clipData = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                // Clipboard access can fail, for example while another process holds it; the user
                // is told to try again and nothing is pasted.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CashPurchaseStringId.ErrorMessage_Pleasetryagain, ex.Message));
                return;
            }

            // Only Unicode text is handled; any other clipboard content is ignored without a
            // message.
            if (clipData.GetDataPresent(DataFormats.UnicodeText)) // paste from xml
            {
                String clipText = (String)clipData.GetData(DataFormats.UnicodeText);
                // The grid update is suspended so many imported rows repaint once; the finally
                // block ends it even when an import throws.
                gvDetail.BeginUpdate();
                try
                {
                    this.myCashPurchase.ImportFromXml(clipText, wholeDocument);
                }
                catch (System.Xml.XmlException)
                {
                    // Text that is not valid XML is tried again as tab-delimited text; a false
                    // result means that also failed and the user is told the paste did not work.
                    try
                    {
                        if (!this.myCashPurchase.ImportFromTabDelimitedText(clipText, wholeDocument))
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(InvoicingStringId.ErrorMessage_PasteFromClipboardFail));
                        }
                    }
                    catch (DataAccessException dataEx)
                    {
                        AppMessage.ShowErrorMessage(this, dataEx.Message);
                    }
                }
                finally
                {
                    gvDetail.EndUpdate();
                }
            }
        }
        #endregion

        #region InitFontIndent
        /// <summary>
        /// Prefixes displayText with one space per level in the row's Indent field; for Indent 3,
        /// "Box" becomes "   Box". Zero or negative indent returns the text unchanged.
        /// </summary>
        private String InitFontIndent(DataRow myReferenceRow, String displayText)
        {
            int iIndent = CYDETOR.Data.Convert.ToInt32(myReferenceRow["Indent"]);
            if (iIndent > 0)
            {
                for (int i = 0; i < iIndent; i++)
                {
                    displayText = displayText.Insert(0, " ");
                }
                return displayText;
            }
            return displayText;
        }
        #endregion

        #region FilterItemBatchAndUOM
        /// <summary>
        /// Narrows the focused cell's lookup to values for that row's item, only when the focused
        /// column is BatchNo or UOM.
        /// </summary>
        private void FilterItemBatchAndUOM(GridView view)
        {
            if (view.FocusedColumn != null)
            {
                if (view.FocusedColumn.FieldName == "BatchNo" || view.FocusedColumn.FieldName == "UOM")
                {
                    DataRow myReferenceRow = view.GetDataRow(view.FocusedRowHandle);
                    if (myReferenceRow != null)
                    {
                        if (view.FocusedColumn.FieldName == "UOM")
                        {
                            // The UOM lookup builder is shared from DefaultLookupEditBuilder for
                            // this database setting, so the filter applies to that shared builder.
                            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(myReferenceRow["ItemCode"].ToString());
                        }
                        else
                        {
                            if (myBatchNoLookupEdit != null)
                            {
                                // Batch numbers are filtered by both item code and the document
                                // date; nothing happens if the batch lookup has not been created.
                                myBatchNoLookupEdit.FilterItemCode(myReferenceRow["ItemCode"].ToString(), dateEditDocDate.DateTime);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Set Undo Manager
        /// <summary>
        /// Creates undo managers for the master, detail and package detail tables, leaves total,
        /// tax and rounding fields out of their capture, and links their state to the undo buttons.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable dtMaster = myCashPurchase.DataTableMaster;
            DataTable dtDetail = myCashPurchase.DataTableDetail;
            DataTable dtPackageDetail = myCashPurchase.DataTablePackageDetail;


            myMasterRecordUndo = new UndoManager(dtMaster, true); // true=>ExcludePrimaryKey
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
            // The master manager drives iUndoMaster on its own, while detail and package detail
            // share one handler and sbtnUndo below.
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;


            myDetailRecordUndo = new UndoManager(dtDetail, false); // true=>ExcludePrimaryKey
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
            myPackageDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            

            // The detail undo button is enabled when either detail level has something to undo.
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;
            // Saving and keeping state on each manager makes the loaded document the starting
            // point, so undo cannot step back past it.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
            myPackageDetailRecordUndo.SaveState();
            myPackageDetailRecordUndo.KeepCurrentChanges();
        }
        #endregion

        #region SetCreditorCodeEditable
        /// <summary>
        /// Once the document has a creditor, CanChangeCreditor decides whether it may be changed;
        /// with no creditor the lookup is always enabled.
        /// </summary>
        private void SetCreditorCodeEditable()
        {
            if (myCashPurchase != null)
            {
                if (myCashPurchase.CreditorCode.ToString() != "")
                {
                    lookUpEditCreditorCode.Enabled = this.CanChangeCreditor();
                }
                else
                {
                    lookUpEditCreditorCode.Enabled = true;
                }
                // The find creditor button follows the lookup and is also off while the lookup is
                // read-only.
                sbtnFindCreditor.Enabled = lookUpEditCreditorCode.Enabled && !lookUpEditCreditorCode.Properties.ReadOnly;
            }
        }
        #endregion

        #region SetDocNoFormatName
        /// <summary>
        /// Selects a document number format by name in the lookup when that name exists in its data
        /// source; unknown names leave the lookup as it is.
        /// </summary>
        private void SetDocNoFormatName(String docNoFormatName)
        {
            DataTable docNoFormatTable = (DataTable)luEdtDocNoFormat.Properties.DataSource;

            if (docNoFormatTable == null)
                return;

            // A keyed table is searched with Rows.Find; without a primary key a Select on the Name
            // column is used, with the name passed through StringHelper.ToSingleQuoteString.
            if (docNoFormatTable.PrimaryKey.Length > 0)
            {
                // EditValue is set only when it differs from the current text, so no change event
                // is raised for the same value.
                if (docNoFormatTable.Rows.Find(docNoFormatName) != null &&
                        luEdtDocNoFormat.Text != docNoFormatName)
                {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
            else
            {
                DataRow[] rows = docNoFormatTable.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'");
                if (rows.Length > 0 && luEdtDocNoFormat.Text != docNoFormatName)
                {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
        }
        #endregion

        #region ApplyPastPurchase
        /// <summary>
        /// Adds one detail line per past purchase row, copying item, UOM, quantity and discount.
        /// </summary>
        private void ApplyPastPurchase(DataRow[] rows, bool applyUnitPrice)
        {
            // Grid updates, undo capture and net total calculation are suspended for the batch;
            // the finally block restores them in reverse order even if adding a line fails.
            myCashPurchase.SuspendGridUpdateAndUndo(true);
            myCashPurchase.DisableCalcNetTotal();
            try
            {
                Array.ForEach(rows, delegate(DataRow row)
                {
                    CashPurchaseDetail newDetail = myCashPurchase.AddDetail();
                    // A null result from AddDetail skips that row.
                    if (newDetail != null)
                    {
                        newDetail.ItemCode = row["ItemCode"].ToString();
                        newDetail.UOM = row["UOM"].ToString();
                        newDetail.Qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                        newDetail.Discount = row["Discount"].ToString();
                        // The unit price is copied when applyUnitPrice is set, or when the row's
                        // current price differs from its Original version, meaning it was edited
                        // in the past purchase list.
                        if (applyUnitPrice ||
                            !row["UnitPrice"].Equals(row["UnitPrice", DataRowVersion.Original]))
                        {
                            newDetail.UnitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
                        }
                    }
                });
            }
            finally
            {
                myCashPurchase.EnableCalcNetTotal();
                myCashPurchase.ResumeGridUpdateAndUndo(true);
            }
        }
        #endregion

        #region GridViewUtils

        /// <summary>
        /// Moves the focused line one place up, inside the focused row's package child view when
        /// item packages are enabled and that view exists, else in the master detail view.
        /// </summary>
        private void MoveUpRow()
        {
            gvDetail.BeginUpdate();
            try
            {               
                GridView view = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;

                if (view != null && myIsItemPackageEnable)
                {
                    view.BeginUpdate();
                    GridViewUtils.MoveUp(view);
                    view.EndUpdate();
                }
                else
                {
                    GridViewUtils.MoveUp(gvDetail);
                }

                // The net total is recalculated after the move while the outer grid update is
                // still suspended.
                myCashPurchase.CalcNetTotal();
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Mirror of MoveUpRow: moves the focused line one place down in the package child view or
        /// the master view, then recalculates the net total.
        /// </summary>
        private void MoveDownRow()
        {
            gvDetail.BeginUpdate();
            try
            {     
                GridView view = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;

                if (view != null && myIsItemPackageEnable)
                {
                    view.BeginUpdate();
                    GridViewUtils.MoveDown(view);
                    view.EndUpdate();
                }
                else
                {
                    GridViewUtils.MoveDown(gvDetail);
                }
                
                myCashPurchase.CalcNetTotal();
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        #endregion

        #region methods
        
        /// <summary>
        /// Raises the OnSwitchToEditMode script hook three times: on the form's script with form
        /// event arguments, on the document's script with the same arguments, and on the document's
        /// script again with a sender plus arguments carrying the header panel, detail grid and tab
        /// control.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myCashPurchase != null)
            {
                FormEventArgs scriptingEventArgs = new FormEventArgs(this, myCashPurchase);

                this.myScriptObject.RunMethod("OnSwitchToEditMode"
                    , new Type[] { scriptingEventArgs.GetType() }
                    , new object[] { scriptingEventArgs });
                myCashPurchase.ScriptObject.RunMethod("OnSwitchToEditMode"
                    , new Type[] { scriptingEventArgs.GetType() }
                    , new object[] { scriptingEventArgs });

                CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.FormEventArgs formEventArgs = new CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.FormEventArgs(myCashPurchase, panelHeader, gridControlDetail, tabControl1);
                myCashPurchase.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), formEventArgs.GetType() }, new object[] { this, formEventArgs });
            }
        }

        #region EndGridEdit
        /// <summary>
        /// Commits any open grid cell editor and the focused row. Returns false for no document, a
        /// failed validation, a failed row update or any exception; view mode and no focused view
        /// need nothing committed and return true.
        /// </summary>
        private bool EndGridEdit()
        {
            if (myCashPurchase == null)
                return false;
            if (myCashPurchase.Action == Action.View)
                return true;
            if (gridControlDetail.FocusedView != null)
            {
                BaseView view = (BaseView)gridControlDetail.FocusedView;
                try
                {
                    if (view.IsEditing)
                    {
                        // An invalid cell value stops here, leaving the editor open for the user
                        // to correct.
                        if (!view.ValidateEditor())
                            return false;
                        view.CloseEditor();
                    }
                    return view.UpdateCurrentRow();
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region EndDocumentEdit
        /// <summary>
        /// Commits every pending edit in the form: the active header editor, the master binding and
        /// then the grid. Returns false when any step fails, so callers can stop before saving.
        /// </summary>
        private bool EndDocumentEdit()
        {
            if (myCashPurchase == null)
                return false;
            if (myCashPurchase.Action == Action.View)
                return true;
            Control ctrl = this.ActiveControl;
            // The focused control may be an inner part of an editor, so the walk climbs parents
            // until it reaches the owning BaseEdit.
            while (ctrl != null && !(ctrl is BaseEdit))
            {
                ctrl = ctrl.Parent;
            }

            if (ctrl is BaseEdit
                && !(ctrl as BaseEdit).DoValidate()) // indicate last Edit Control is invalid
            { return false; }

            // myLastValidationSuccess is false when the last validation failed, which blocks the
            // commit even though no editor is active now.
            if (!myLastValidationSuccess) // last control is handled by datagridview and have error
            { return false; }

            // Ending the binding edit pushes header field values into the master table row before
            // the grid is committed.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[myCashPurchase.DataTableMaster];
            if (cm != null)
            {
                cm.EndCurrentEdit();
                cm.Refresh();
            }

            return EndGridEdit();
        }
        #endregion

        #region Apply Landed Cost
        /// <summary>
        /// Opens the landed cost dialog with the document's method and charges and, on OK, spreads
        /// the charges over the detail lines; nothing happens when the feature is off or a grid
        /// edit cannot be committed.
        /// </summary>
        private void ApplyLandedCost()
        {
            if (!myIsEnabledLandedCost)
                return;

            if (!EndGridEdit())
                return;

            using (FormLandedCost form = new FormLandedCost())
            {
                if (myCashPurchase.LandedCostMethod == LandedCostOption.Default)
                {
                    // For the default method the registry setting chooses: "0" gives subtotal, "1"
                    // item weight and any other value item volume; a null setting leaves the
                    // dialog's own default.
                    String landedCostMethod = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.LandingCost.LandingCostMethod());
                    if (landedCostMethod != null)
                    {
                        if (landedCostMethod == "0")
                            form.LandedCostOption = LandedCostOption.SubTotal;
                        else if (landedCostMethod == "1")
                            form.LandedCostOption = LandedCostOption.ItemWeight;
                        else
                            form.LandedCostOption = LandedCostOption.ItemVolume;
                    }
                }
                else
                    form.LandedCostOption = myCashPurchase.LandedCostMethod;

                // Only non-zero charges are passed in, so zero amounts leave the dialog fields
                // unset.
                if ((decimal)myCashPurchase.ForeignCharges != 0M)
                    form.ForeignCharges = (decimal)myCashPurchase.ForeignCharges;

                if ((decimal)myCashPurchase.LocalCharges != 0M)
                    form.LocalCharges = (decimal)myCashPurchase.LocalCharges;

                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    gvDetail.BeginUpdate();
                    // Net total calculation is turned off while the landed cost is spread, and the
                    // finally block turns it back on and ends the grid update even if the
                    // calculation throws.
                    myCashPurchase.DisableCalcNetTotal();
                    try
                    {
                        myCashPurchase.CalculateLandedCost(form.LocalCharges, form.ForeignCharges, form.LandedCostOption);
                    }
                    finally
                    {
                        myCashPurchase.EnableCalcNetTotal();
                        gvDetail.EndUpdate();
                    }
                }
            }
        }
        #endregion
        #endregion

    }

}
