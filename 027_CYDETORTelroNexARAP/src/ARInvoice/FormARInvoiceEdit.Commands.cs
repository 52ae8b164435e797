#region Using Directives
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.XtraUtils;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using CYDETOR.TelroNex.WinForms;
#endregion

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
	public partial class FormARInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        #region Private Event Handlers
#if false // second copy of setCancelButton_Click, built from CYDETOR.TelroNex.ARAP.cs
        private void setCancelButton_Click(object sender, System.EventArgs e)
        {
            // 1) check security
            if (!myInvoice.UserAuthentication.AccessRight.IsAccessible("AR_IV_CANCEL", true))
                return;

            // A non-empty SourceType marks a document created from another source. Cancelling it
            // is allowed only when that registry option is on.
            if (myInvoice.SourceType.Length > 0)
            {
                if (!DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
                    return;
                }
            }

            // Any recorded payment blocks cancelling. This is checked before the confirmation, so
            // the user is never asked about a cancel that would be refused.
            if (myInvoice.PaymentAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotCancelInvoiceThatHasPayment));
                return;
            }

            // 2) ask user for confirmation
            if (!AppMessage.ShowConfirmMessage(this, 
                Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_Invoice, 
                    myInvoice.Cancelled ? Localizer.GetString(ARAPStringId.Code_uncancel) :  Localizer.GetString(ARAPStringId.Code_cancel))))
                return;

            // 3) do cancel / uncancel
            bool saved = false;
            try
            {
                // The flag is flipped in the row before saving, so myInvoice.Cancelled reads the
                // new state from here on; both catch blocks flip it back when the save fails.
                myInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myInvoice.Cancelled);
                
                ARInvoiceDataAccess dbAccess = ARInvoiceDataAccess.Create(myDBSetting);
                // A new data access object is created on every call, so this handler is attached
                // once per save and does not accumulate.
                dbAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

                dbAccess.SaveARInvoice(myInvoice, myInvoice.UserAuthentication.LoginUserID);
                saved = true;
                sbtnCancelDoc.Text = myInvoice.Cancelled ? 
                        Localizer.GetString(ARAPStringId.Code_UncancelDocument) : 
                        Localizer.GetString(ARAPStringId.Code_CancelDocument);
                labelCancelled.Visible = myInvoice.Cancelled;
                ARInvoiceGrid.RecordUpdated(myInvoice.ARInvoiceTable.Rows[0]);
            }
            catch (DBConcurrencyException)
            {
                // The record is re-read only to report who changed it or that it was deleted. The
                // local row is not refreshed.
                HandleDBConcurrencyException();
                myInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myInvoice.Cancelled);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);

                myInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myInvoice.Cancelled);
            }

            if (saved && myInvoice.Cancelled)
            {
                Activity.Log(myDBSetting, "RI", myInvoice.DocKey, 0, Localizer.GetString(
                           ARInvoiceString.CancelARInvoice, myInvoice.UserAuthentication.LoginUserID, myInvoice.DocNo.ToString()), "");
            }
            else if (saved)
            {
                Activity.Log(myDBSetting, "RI", myInvoice.DocKey, 0, Localizer.GetString(
                           ARInvoiceString.UncancelARInvoice, myInvoice.UserAuthentication.LoginUserID, myInvoice.DocNo.ToString()), "");
            }

            // AcceptChanges marks the flipped flag as unchanged, and Reset clears the master undo
            // history, so an undo cannot restore the earlier cancel state.
            myInvoice.ARInvoiceTable.AcceptChanges();
            myMasterRecordUndo.Reset();

        }
#endif

        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            // 1) check security
            if (!myInvoice.UserAuthentication.AccessRight.IsAccessible("AR_IV_DELETE", true))
                return;

            // This is checked before the other rules, and a POS-linked invoice is refused with the
            // posting's document number in the message.
            String rPosPostingDocNo = POSHelper.GetPosPostingDocumentNo(this.myDBSetting, "RI", myInvoice.DocKey);
            if (rPosPostingDocNo.Length > 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, rPosPostingDocNo));
                return;
            }

            if (myInvoice.SourceType.Length > 0)
            {
                if (!DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                    return;
                }
            }
            
            if (myInvoice.PaymentAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteInvoiceThatHasPayment));
                return;
            }

            // 2) ask user for confirmation on DELETE
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteInvoice)))
                return;

            // 3) do delete
            try
            {
                ARInvoiceDataAccess dbAccess = ARInvoiceDataAccess.Create(myDBSetting);
                dbAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                dbAccess.DeleteARInvoice(myInvoice.DocKey);

                ARInvoiceGrid.RecordDeleted(new long[] {myInvoice.DocKey});
                // Abort, rather than OK, tells the caller that the document no longer exists.
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

        }


        private void closeButton_Click(object sender, System.EventArgs e)
        {

            this.Close();

        }

        /// <summary>
        /// Each outcome of the re-read maps to its own message: modified by another user, deleted,
        /// or any other error text.
        /// </summary>
        private void HandleDBConcurrencyException()
        {
            try
            {
                ARInvoiceEntity invoice = ARInvoiceDataAccess.Create(myDBSetting).GetARInvoice(myInvoice.DocKey);

                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.RecordHasBeenUpdated, invoice.LastModifiedUserID, invoice.LastModified));
            }
            catch (ARInvoiceRecordNotFoundException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.RecordHasBeenDeleted));
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

        }

        private void ProceedNewRecord(ARInvoiceEntity invoice)
        {
            // set the new bills:
            myInvoice = invoice;
            myFormAction = ARInvoiceFormAction.New;

			myFormLoading = true;
            // Bindings to the previous invoice must be removed before BindDataControls runs,
            // because binding the same property of a control twice throws ArgumentException.
            ClearDataBinding(this.Controls);
            BindDataControls();

            // reset the doc no inside lookupeditbuilder:
            myTaxDocNoFormatLookupEditBuilder.Refresh(lookUpEdit_TaxDocNoFormat.Properties);

            // The loading flag is cleared here, before the journal type is assigned. StartForm
            // assigns it while the flag is still set.
            myFormLoading = false;
            // applied last time journal type:
            string lastSavedJournalTypeCode = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.LastSavedID.ARInvoiceJournalTypeID());
            // The last saved journal type is applied only if its code still appears in column 0 of
            // the lookup source. Otherwise the invoice keeps its current journal type.
            DataTable Journaltypes = (DataTable)lookUpEditJournalType.Properties.DataSource;
            bool exist = false;
            foreach (DataRow dr in Journaltypes.Rows)
            {
                if (dr[0].Equals(lastSavedJournalTypeCode))
                    exist = true;
            }

            if (exist)
            {
                myInvoice.JournalType = lastSavedJournalTypeCode;
            }
            //to get TaxTypeDisplayName
            string vTaxTypeName = DBRegistry.Create(this.myDBSetting).GetString(new TaxTypeDisplayName());

            // TaxDate is nullable, and the label is hidden when it is null. The date is always
            // written day first, whatever the regional settings.
            if (myInvoice.TaxDate == null)
                lblTaxDateDisplay.Visible = false;
            else
            {
                lblTaxDateDisplay.Visible = true;
                lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, vTaxTypeName, myInvoice.TaxDate.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

            }
           

            // apply a undo point after resetting data source:
            myMasterRecordUndo.KeepCurrentChanges();

            tabControl1.SelectedTabPage = tabPageMain;
            lookUpEditDebtorCode.Focus();

        }

        /// <summary>
        /// Recurses into child containers such as panels and tab pages, so bindings are cleared at
        /// every depth.
        /// </summary>
        private void ClearDataBinding(IEnumerable controls)
        {
            foreach (Control control in controls)
            {
                control.DataBindings.Clear();
                if (control.Controls.Count > 0)
                {
                    ClearDataBinding(control.Controls);
                }
            }
        }

        /// <summary>
        /// Undo is ignored in View mode. The loading flag and the grid update bracket the restore
        /// of master fields.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myFormAction == ARInvoiceFormAction.View)
                return;

			myFormLoading = true;
			this.BeginGridUpdate();
            myMasterRecordUndo.Undo();
			myFormLoading = false;
			this.EndGridUpdate();
        }

        private void simpleButtonUndo_Click(object sender, System.EventArgs e)
        {
            if (myFormAction == ARInvoiceFormAction.View)
                return;

            // BeginUpdate and EndUpdate batch the grid redraw while the detail rows are restored.
            gridView1.BeginUpdate();            
            myDetailRecordUndo.Undo();
            gridView1.EndUpdate();
            
            // Reselects the focused row after the restore and returns focus to the grid.
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }

        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            // Keeps the menu item enabled only while the master undo has something to undo.
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
        }
        #endregion

        #region -- Methods --

        [StartThreadForm]
        public void StartForm(ARInvoiceFormAction action, ARInvoiceEntity invoice, DBSetting dbSetting)
		{
            // Uses a default option object when the caller passes none.
            StartForm(action, invoice, dbSetting, new FormARInvoiceEditOption());            
		}

        [StartThreadForm]
        public void StartForm(ARInvoiceFormAction action, ARInvoiceEntity invoice, DBSetting dbSetting, FormARInvoiceEditOption editOption)
        {
            // The navigator reloads documents through this same instance, so any dialog result
            // left over from an earlier document is cleared first.
            this.DialogResult = DialogResult.None;

            myFormAction = action;
            myInvoice = invoice;
            myDBSetting = dbSetting;
            myEditOption = editOption;

            try
            {
                myFormLoading = true;
                lookUpEditDocNoFormat.EditValue = null;
                myInvoice.IsARAPForm = true;
                ClearDataBinding(this.Controls);
                
                lookUpEditDebtorCode.EditValue = DBNull.Value;
		        
                BindDataControls();

                // The after-save check box appears only for new documents, and only when the
                // option allows it.
                bool showProceedNewInvoice = myFormAction == ARInvoiceFormAction.New && myEditOption.ShowProceedNewInvoice;

                checkEditAfterSave.Visible = showProceedNewInvoice;
                
                SwitchFormMode( myFormAction == ARInvoiceFormAction.View ? 1 : 0 );
				
                // A key above zero means the document is tied to a POS posting. The source button
                // is then shown even when SourceType is empty.
                myPosPostingKey = CYDETOR.TelroNex.POSHelper.GetPosPostingDocumentKey(myDBSetting, "RI", myInvoice.DocKey);
                viewSourceButton.Visible = (myFormAction != ARInvoiceFormAction.New && myInvoice.SourceType.Length > 0) || myPosPostingKey > 0;

                lookUpEditDocNoFormat.Visible =
                    myFormAction == ARInvoiceFormAction.New &&
                    myInvoice.UserAuthentication.AccessRight.IsAccessible("AR_IV_EDIT_DOCNO", false);

                SetWindowCaption();

                // Escape triggers Close in View mode and Cancel in the other modes.
                this.CancelButton = myFormAction == ARInvoiceFormAction.View ? sbtnClose : sbtnCancel;

                sbtnCancelDoc.Text = myInvoice.Cancelled ?
                        Localizer.GetString(ARAPStringId.Code_UncancelDocument) :
                        Localizer.GetString(ARAPStringId.Code_CancelDocument);

                // Saved form settings are loaded only for new documents.
                if (myFormAction == ARInvoiceFormAction.New)
                    FormSettings.Load("FormARInvoiceEdit.setting", this, false);
				
                // A past invoice takes precedence over a YTD invoice when both flags are set.
                if (myInvoice.IsPastInvoice)
		        {
		            labelPastInvoice.Text = Localizer.GetString(ARAPStringId.Code_PastInvoice);
                    labelPastInvoice.Visible = true;
                }
                else if (myInvoice.IsYTDInvoice)
                {
                    labelPastInvoice.Text = Localizer.GetString(ARAPStringId.Code_YTDInvoice);
                    labelPastInvoice.Visible = true;
                }
                else
                {
                    labelPastInvoice.Visible = false;
                }
                // VisibleChanged fires only when Visible actually changes, so the handler is
                // called directly to sync the grid columns on every load.
                labelPastInvoice_VisibleChanged(null, null);

                labelCancelled.Visible = myInvoice.Cancelled;

                
                //To label the Tax date display
				//to get TaxTypeDisplayName
				string vTaxTypeName = DBRegistry.Create(this.myDBSetting).GetString(new TaxTypeDisplayName());
                
				if (myInvoice.TaxDate == null)
                    lblTaxDateDisplay.Visible = false;                       
                else
                {
                    lblTaxDateDisplay.Visible = true;
                    lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, vTaxTypeName ,myInvoice.TaxDate.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

                }

                // The debtor and currency rate stay editable only while PaymentAmt is exactly
                // zero.
                lookUpEditDebtorCode.Enabled = myInvoice.PaymentAmt == 0;
				textEditCurrencyRate.Enabled = myInvoice.PaymentAmt == 0;
                lookUpEditCurrencyRate.Enabled = myInvoice.PaymentAmt == 0;

                bool allowEditUnitCost = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AllowEditUnitCostOnItemLines.ToString());
                bool allowEditInclusiveTax = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AllowEditInclusiveTax.ToString());
                bool allowEditTaxRate = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AllowEditTaxRate.ToString());
                bool allowEditTaxAdjustment = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AllowEditTaxAdjustment.ToString());

                gridColumnTaxAdjustment.OptionsColumn.AllowEdit = allowEditTaxAdjustment;
                gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = allowEditTaxAdjustment;
                gridColumnTaxRate.OptionsColumn.AllowEdit = allowEditTaxRate;
                ckEdtInclusiveTax.Enabled = allowEditInclusiveTax;
                // tax type access right:
                gridColumnTaxType.OptionsColumn.AllowEdit = myInvoice.IsAllowRunTaxType && allowEditUnitCost;

                // "Set Tax Date" popup is for Malaysia base currency only
                String vBaseCurrency = DBRegistry.Create(this.myDBSetting).GetString(new TaxBaseCurrencyCode());
                // An empty registry value falls back to the local currency. The comparison is
                // exact and case-sensitive.
                if (vBaseCurrency.Length == 0)
                    vBaseCurrency = myInvoice.GeneralSetting.LocalCurrencyCode;
                if (vBaseCurrency.Equals("MYR"))
                    iSetTaxDate.Visibility = BarItemVisibility.Always;
                else
                    iSetTaxDate.Visibility = BarItemVisibility.Never;
                

                // Restoring the journal type is skipped when IsKIV is set, so the invoice keeps
                // the journal type it already carries.
                if (myFormAction == ARInvoiceFormAction.New && !myInvoice.IsKIV)
				{
					string lastSavedJournalTypeCode = DBRegistry.Create(this.myDBSetting).GetString(new ARInvoiceJournalTypeID());
					DataTable Journaltypes = (DataTable)lookUpEditJournalType.Properties.DataSource;
					bool exist = false;
					foreach (DataRow dr in Journaltypes.Rows)
					{
						if (dr[0].Equals(lastSavedJournalTypeCode))
							exist = true;
					}

					if (exist)
					{
						myInvoice.JournalType = lastSavedJournalTypeCode;
					}
					// apply a undo point after resetting data source:
					myMasterRecordUndo.KeepCurrentChanges();
				}
				tabControl1.SelectedTabPage = tabPageMain;
				
                // AutoSaveSeconds is in seconds and Interval is in milliseconds, so a setting of
                // 60 gives 60000. A setting below 1 makes Interval throw
                // ArgumentOutOfRangeException; the catch below then aborts and closes the form.
                timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                // The loading flag is cleared before the script hook runs, so the script sees a
                // fully loaded form.
                myFormLoading = false;

                // ----------------------------------
                // the FormInitialize script event
                // ----------------------------------
                if (myInvoice != null)
                {
                    FormARInvoiceEdit.FormInitializeEventArgs arg = new FormARInvoiceEdit.FormInitializeEventArgs(
                        myInvoice, panelControl1, gridControl1, tabControl1, myFormAction);
                    myInvoice.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), arg.GetType() }, new object[] { this, arg }); 
                }

                // Reached only when every step above succeeds, so a failed load is never logged as
                // an open.
                LogActivity(dbSetting, invoice);
            }
            catch (Exception ex)
            {
                // Any failure during setup shows the error and closes the form with Abort.
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }


        }
        #endregion

        #region -- Event Handling and Not UI related codes --
        private void FormARInvoiceEdit_Deactivate(object sender, EventArgs e)
        {
            myFormDeactivated = true;
        }

        private void viewSourceButton_Click(object sender, EventArgs e)
        {
            // A POS posting takes precedence over SourceType when both are present.
            if (myPosPostingKey > 0)
                AccountingDocumentDispatcher.Open(myDBSetting, "PosPosting", myPosPostingKey, true);
            else
                DocumentDispatcher.Open(myDBSetting, myInvoice.SourceType, CYDETOR.Data.Convert.ToInt64(myInvoice.SourceKey));              
        }

        private void lookUpEditDocNoFormat_EditValueChanged(object sender, System.EventArgs e)
        {
            SetWindowCaption();
        }

        private void labelPastInvoice_VisibleChanged(object sender, EventArgs e)
        {
            if (labelPastInvoice.Visible)
            {
                // VisibleIndex -1 hides a column. The rate column comes back at its stored index
                // instead of a fixed one.
                gridColumnSalesAcc.VisibleIndex = -1;
                gridColumnToAccountRate.VisibleIndex = -1;
            }
            else
            {
                gridColumnSalesAcc.VisibleIndex = 0;
                gridColumnToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
            }
            // Shown in every mode except View.
            simpleButtonChangeLocalNetTotal.Visible = myFormAction != ARInvoiceFormAction.View;
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pending edits in the text editor and the grid are committed into the data before it
            // is saved or copied.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            try
            {
                SaveTempDocument("K.I.V.");

                // Set only after SaveTempDocument returns, so a failed save leaves the flag false
                // and the copy can still be deleted.
                mySaveKIV = true;

                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        /// <summary>
        /// The mode and the EnableAutoSave setting are checked on every tick. The timer runs in
        /// View mode too, but never saves there.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible && myFormAction != ARInvoiceFormAction.View && TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    // A failed auto-save is ignored, and the next tick tries again.
                    SaveTempDocument("Auto-save");
                }
                catch { }
            }
        }

        private void editMenu_Popup(object sender, EventArgs e)
        {
            barButtonItem1.Enabled = myFormAction != ARInvoiceFormAction.View;
            barButtonItem2.Enabled = myFormAction != ARInvoiceFormAction.View;
            barButtonItemPasteWholeDocument.Enabled = myFormAction != ARInvoiceFormAction.View;
            barButtonItemPasteItemDetail.Enabled = myFormAction != ARInvoiceFormAction.View;
            iSetTaxDate.Enabled = myFormAction != ARInvoiceFormAction.View;
        }

        private void SaveTempDocument(string saveReason)
        {
            TempDocument.Create(myDBSetting).Save(myInvoice.DocKey, "RI", myInvoice.DocNo, saveReason, labelCompanyName.Text, myInvoice.Data);
        }

        /// <summary>
        /// mySaveKIV makes this a one-shot skip. The first call after a K.I.V. save keeps the
        /// temporary copy and clears the flag, and later calls delete it.
        /// </summary>
        private void DeleteTempDocument()
        {
            if (mySaveKIV)
            {
                mySaveKIV = false;
                return;
            }

            TempDocument.Delete(myDBSetting, myInvoice.DocKey);
        }

        private void navigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            try
            {
                // -1 means nothing to load. Any button other than these four leaves it at -1.
                long key = -1;
                switch (e.ButtonType)
                {
                    case NavigatorButtonType.First:
                        key = DocumentHelper.GetFirstDocumentKey(myDBSetting, "ARInvoice");
                        break;
                    case NavigatorButtonType.Previous:
                        // Previous and next are found relative to DocNo, not DocKey.
                        key = DocumentHelper.GetPrevDocumentKey(myDBSetting, "ARInvoice", myInvoice.DocNo);
                        break;
                    case NavigatorButtonType.Next:
                        key = DocumentHelper.GetNextDocumentKey(myDBSetting, "ARInvoice", myInvoice.DocNo);
                        break;
                    case NavigatorButtonType.Last:
                        key = DocumentHelper.GetLastDocumentKey(myDBSetting, "ARInvoice");
                        break;
                }
                if (key != -1)
                {
                    ARInvoiceDataAccess dbAccess = ARInvoiceDataAccess.Create(myDBSetting);
                    // The target document is always opened in View mode, in this same form.
                    StartForm(ARInvoiceFormAction.View, dbAccess.GetARInvoice(key), myDBSetting);
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void searchButton_Click(object sender, System.EventArgs e)
        {
            string debtorCode = FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
            if (debtorCode != null)
                lookUpEditDebtorCode.EditValue = debtorCode;
        }
        #endregion

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {

            using (FormSetAgingDate form = new FormSetAgingDate(myDBSetting))
            {
                if (myFormAction == ARInvoiceFormAction.New)
                {
                    // For new documents the default comes from the debtor's AgingOn field. "I", in
                    // any case, selects DocDate, and any other value selects DueDate.
                    object result = myDBSetting.ExecuteScalar("SELECT AgingOn FROM Debtor WHERE AccNo=?", lookUpEditDebtorCode.EditValue.ToString());
                    // A null result means no debtor row matched the selected code.
                    if (result != null)
                    {

                        if (string.Compare(result.ToString(), "I", true) == 0)
                            form.AgingDate = myInvoice.DocDate;
                        else form.AgingDate = myInvoice.DueDate;
                    }
                    else
                    {
                        AppMessage.ShowMessage("Debtor cannot be empty.");
                        return;
                    }
                }
                else form.AgingDate = myInvoice.AgingDate;

                // Only OK writes the date back. Cancelling leaves AgingDate unchanged.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    myInvoice.AgingDate = form.AgingDate;
                }
            }
        }

        /// <summary>
        /// The rate is written into the invoice and the editor's own change is always cancelled, so
        /// the editor shows only what the bound invoice holds. DBNull is skipped because it cannot
        /// be unboxed to decimal.
        /// </summary>
        private void lookUpEditCurrencyRate_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue != DBNull.Value)
                myInvoice.CurrencyRate = (decimal)e.NewValue;

            // This runs even for DBNull, so clearing the editor never takes effect.
            e.Cancel = true;
        }

        private void btnCopyCompanyName_ItemClick(object sender, ItemClickEventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, labelCompanyName.Text);
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            // A debtor is required before a ledger preview can be built.
            if (myInvoice.DebtorCode.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
                lookUpEditDebtorCode.Focus();
                return;
            }

            string reference = Localizer.GetString(ARAPStringId.Code_ARInvoice, myInvoice.DocNo);
            string docType = "RI";
            FormTransactionDetails form;
            // View mode reads the stored transactions by DocKey. Other modes build them from the
            // in-memory invoice, so unsaved edits appear in the preview.
            if (myFormAction == ARInvoiceFormAction.View)
                form = new FormTransactionDetails(myDBSetting, reference, docType, myInvoice.DocKey);
            else
                form = new FormTransactionDetails(myDBSetting, reference, ARInvoiceDataAccess.Create(myDBSetting).GetGLTrans(myInvoice));

            try
            {
                form.ShowDialog(this);
            }
            finally
            {
                // The form is disposed even if ShowDialog throws.
                form.Dispose();
            }
        }

        private void barButtonItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            ClipboardHelper.SetDataObject(myInvoice.Data);
        }

        private void barButtonItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            int[] rowHandles = gridView1.GetSelectedRows();
            ArrayList selectedRows = new ArrayList(); 
            for (int i = 0; i < rowHandles.Length; i++)
            {
                DataRow dr = gridView1.GetDataRow(rowHandles[i]);
                selectedRows.Add(dr);
            }

            ArrayList unselectedRows = new ArrayList();
            // Deleted rows are skipped because reading DtlKey from a deleted row throws
            // DeletedRowInaccessibleException.
            foreach (DataRow dr in myInvoice.ARInvoiceDTLTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted && !selectedRows.Contains(dr))
                    unselectedRows.Add(dr);
            }

            // The whole data set, header included, is copied, and then only the unselected lines
            // are deleted from the copy by DtlKey.
            DataSet selectedDataSet = myInvoice.Data.Copy();
            foreach (DataRow dr in unselectedRows)
            {
                selectedDataSet.Tables["ARInvoiceDTL"].Select("DtlKey=" + dr["DtlKey"])[0].Delete();
            }

            ClipboardHelper.SetDataObject(selectedDataSet);

        }


        private void barButtonItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(typeof(DataSet)))
            {
                DataSet dataSet = (DataSet)data.GetData(typeof(DataSet));
                // Capture is paused during the import, and SaveState then records the whole paste
                // as a single detail undo step.
                myDetailRecordUndo.PauseCapture();
                try
                {
                    myInvoice.ImportData(dataSet, true);
                }
                finally
                {
                    myDetailRecordUndo.SaveState();
                    myDetailRecordUndo.ResumeCapture();
                }
            }
        }

        private void barButtonItemPasteItemDetail_ItemClick(object sender, ItemClickEventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(typeof(DataSet)))
            {
                DataSet dataSet = (DataSet)data.GetData(typeof(DataSet));
                myDetailRecordUndo.PauseCapture();
                // Passes false, where pasting the whole document passes true.
                try
                {
                    myInvoice.ImportData(dataSet, false);
                }
                finally
                {
                    myDetailRecordUndo.SaveState();
                    myDetailRecordUndo.ResumeCapture();
                }
            }
        }

        private void barButtonItemCopyFromOtherInvoice_ItemClick(object sender, ItemClickEventArgs e)
        {
            long docKey = FormARInvoiceList.ShowFindARInvoiceDialog(myDBSetting);
            // -1 means no invoice was chosen in the dialog.
            if (docKey == -1)
                return;

            try
            {
                ARInvoiceEntity oldInvoice = ARInvoiceDataAccess.Create(myDBSetting).GetARInvoice(docKey);
                // Passes true, the same as pasting a whole document.
                myInvoice.ImportData(oldInvoice.Data, true);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }
    }
}
