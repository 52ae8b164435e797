/*
 * Handles the consignment entry form's drop, copy, paste and copy-to actions, the validation of
 * grid editors and the date editor, and defines the event-argument classes passed to script hooks.
 * Copy actions put XML or tab-delimited text from the consignment onto the clipboard. Paste,
 * copy-from and drop first commit pending edits where needed and then run their worker through
 * ExecuteWithPauseUndo. Validation checks discount strings, resolves partially typed item codes
 * against the database, and rejects dates outside the fiscal year's valid range, recording the
 * result in myLastValidationSuccess. The nested argument classes give scripts access to the form's
 * controls, data tables, edit mode and database setting.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
	public partial class FormConsignmentEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Only a DocumentCarrier payload is handled; a drop in any other format is ignored.
		/// </summary>
		private void FormConsignmentEntry_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
			{
				// Kept in a field, since the Drop method invoked below is a parameterless
				// MethodInvoker and receives no arguments.
				myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                // Reference comparison: a drop whose carried data set is the same object held in
                // myLastDragDataSet is ignored.
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                    ExecuteWithPauseUndo(new MethodInvoker(Drop));
            }
        }
		#region EventHandler
        /// <summary>
        /// Menu states are recomputed each time the submenu opens: copying selected details needs
        /// at least one selected grid row, while both paste items and Save in KIV are disabled in
        /// View mode.
        /// </summary>
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            barItemCopySelectedDetails.Enabled = gvDetail.SelectedRowsCount > 0;
            barItemPasteItemDetailOnly.Enabled = !(myConsignment.Action == ConsignmentAction.View);
            barItemPasteWholeDocument.Enabled = !(myConsignment.Action == ConsignmentAction.View);
            barBtnSaveInKIV.Enabled = !(myConsignment.Action == ConsignmentAction.View);
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pending edits are committed before export; if EndDocumentEdit returns false, nothing
            // is put on the clipboard.
            if (!EndDocumentEdit()) return;
            WinForms.ClipboardHelper.SetDataObject(myConsignment.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the grid edit needs committing here, because only the selected detail rows are
            // exported.
            if (!EndGridEdit()) return;
            WinForms.ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WinForms.ClipboardHelper.SetDataObject(myConsignment.ExportAsTabDelimiterText());
            // The message tells the user that this text format carries the master record only.
            CYDETOR.Application.AppMessage.ShowInformationMessage(CYDETOR.Localization.Localizer.GetString(InvoicingStringId.CopiedAsTabDelimitedTextWillOnlyCopyTheMasterRecord));
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit()) return;
            // Runs with undo paused, like the detail paste, copy-from and drop actions in this
            // file.
            ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit()) return;
            ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            // Copy From writes into the current document, so it is disabled in View mode.
            barItemCopyFrom.Enabled = !(myConsignment.Action == ConsignmentAction.View);
        }

        private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit()) return;
            ExecuteWithPauseUndo(new MethodInvoker(CopyFrom));
        }

        private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
				return;
			try
			{
				// Stops without creating anything when IsAccessible returns false for the
				// new-consignment right.
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_NEW", true))
					return;					
				// AddNew may return null; then nothing is copied and no form opens.
				Consignment newDoc = myConsignment.Command.AddNew();
				if (newDoc != null)
				{
					newDoc.ImportFromDataSet(myConsignment.ConsignmentDataSet, true);
					AfterCopyToNewDocumentEventArgs e1 = new AfterCopyToNewDocumentEventArgs(newDoc, myConsignment);
					// The hook runs twice with the same arguments, first on the form's script
					// object and then on the document's, both before the new entry form opens, so
					// scripts can adjust the copy.
					myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { e1.GetType() }, new object[] { e1 });
                    myConsignment.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { e1.GetType() }, new object[] { e1 });
                    FormConsignmentCmd.StartEntryForm(newDoc);					
				}
			}
			catch (CYDETOR.Application.AppException ex)
			{
				// Only AppException is caught and shown; other exceptions propagate to the caller.
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
        }

        private void dateEdtDate_EditValueChanged(object sender, EventArgs e)
        {
            // Sets the flag when the chosen date falls before the fiscal year start; with no
            // Command the flag keeps its previous value.
            if (myConsignment.Command != null)
                myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < ((InvoicingCommonCommand)myConsignment.Command).FiscalYear.FiscalYearStartDate;
        }

		private void gvDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			// A null sender or an empty value has nothing to validate and passes.
			if (sender == null)
				return;
			if (e.Value == null || e.Value == DBNull.Value)
				return;
			GridView view = sender as GridView;
			// Set while validation may show message boxes or the partial-match dialog; the finally
			// block always clears it, even when a branch throws.
			mySkipExecuteFormActivated = true;
			try
			{
				if (view.FocusedColumn.FieldName == "Discount")
				{
					#region Validate Discount
					try
					{
						// The discount string is parsed against a zero amount only to detect a bad
						// format; the result is discarded and a parse AppException becomes the
						// cell's error text.
						Parser.MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
					}
					catch (CYDETOR.Application.AppException ex)
					{
						e.ErrorText = ex.Message;
						e.Valid = false;
					}
					#endregion
				}
				
				else if (view.FocusedColumn.FieldName == "ItemCode"
					&& !myUseLookupEditToInputItemCode
					&& e.Value.ToString().Length > 0
					&& !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
				{
					#region Check ItemCode
					// Reached only when item codes are typed rather than chosen from a lookup, the
					// text is non-empty and it is not already a valid active code. Zero matches
					// reject the value, one match replaces it, and several open a picker.
					DataTable table = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
					if (table == null || table.Rows.Count == 0)
					{
						e.ErrorText = CYDETOR.Localization.Localizer.GetString(FormPartialMatchItemCodeStringId.NoRecord);
						// This branch also shows a message box, unlike the cancelled-picker
						// branch, which only sets the error text.
						CYDETOR.Application.AppMessage.ShowErrorMessage(e.ErrorText);
						e.Valid = false;
					}
					else if (table.Rows.Count == 1)
					{
						// For example, if the typed text matches exactly one item, the cell value
						// becomes that item's full code.
						e.Value = table.Rows[0]["ItemCode"].ToString();
					}
					else if (table.Rows.Count > 1)
					{
						using (FormPartialMatchItemCode frm = new FormPartialMatchItemCode(myDBSetting, table, e.Value.ToString(), true))
						{
							if (frm.ShowDialog() == DialogResult.OK)
							{
								// The chosen code replaces the typed text; cancelling the dialog
								// rejects the edit instead.
								e.Value = frm.SelectedItemCode;
							}
							else
							{
								e.ErrorText = CYDETOR.Localization.Localizer.GetString(FormPartialMatchItemCodeStringId.NoRecord);
								e.Valid = false;
							}
						}
					}
					#endregion
				}
			}
			finally
			{
				mySkipExecuteFormActivated = false;
			}
		}

		private void dateEdtDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Without a Command there is no fiscal year to check, so the date passes and
            // myLastValidationSuccess is left unchanged.
            if (myConsignment.Command == null) return;
			DateEdit dateEdt = sender as DateEdit;
            if (!((InvoicingCommonCommand)myConsignment.Command).FiscalYear.IsValidTransactionDate(dateEdt.DateTime))
			{
				DateTime minDate;
				DateTime maxDate;
                // When a valid range is available, the error names its bounds formatted by the
                // general setting; otherwise a generic message is used.
                if (((InvoicingCommonCommand)myConsignment.Command).FiscalYear.GetValidTransactionDateRange(out minDate, out maxDate))
				{
                    dateEdt.ErrorText = CYDETOR.Localization.Localizer.GetString(InvoicingStringId.InvalidTransactionDateMinMax, 
                        ((InvoicingCommonCommand)myConsignment.Command).GeneralSetting.FormatDate(minDate),
                        ((InvoicingCommonCommand)myConsignment.Command).GeneralSetting.FormatDate(maxDate));
				}
				else
				{
					dateEdt.ErrorText = CYDETOR.Localization.Localizer.GetString(InvoicingStringId.InvalidTransactionDate);
				}

				// Cancelling keeps focus in the date editor until a valid date is entered.
				e.Cancel = true;
				myLastValidationSuccess = false;
			}
			else
				myLastValidationSuccess = true;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Acts as a one-shot: the timer stops itself, then disposes the item search form if
            // one exists and clears the reference.
            timer2.Stop();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }  
        }
		#endregion

        #region Private Class
        /// <summary>
        /// Configures the Enter-key filter for this form: it watches the grid named myGridControl
        /// and excludes the external-link and note tab pages.
        /// </summary>
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            private Consignment myDocument;
            public Consignment Document
            {
                get { return myDocument; }
                set { myDocument = value; }
            }

            public MyFilterOption()
            {
                this.AddGridControl("myGridControl");

                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// A row counts as deletable only when it is blank: null ItemCode, empty Description
            /// and zero Qty. No row is deletable in View mode, while a null Document leaves only
            /// the blank-row test.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                if (myDocument != null && myDocument.Action == ConsignmentAction.View)
                    return false;

                return row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(row["Qty"]) == 0;
            }
        }
        #endregion

        #region Eventargs clas
        /// <summary>
        /// Base of the arguments handed to script hooks; properties read live from the form and
        /// document on each access rather than from copies taken at construction.
        /// </summary>
        public class FormEventArgs
        {
            private FormConsignmentEntry myForm;
            private Consignment myConsignment;

            public FormEventArgs(FormConsignmentEntry form, Consignment doc)
            {
                myForm = form;
                myConsignment = doc;
            }

            public FormConsignmentEntry Form
            {
                get { return myForm; }
            }

            public PanelControl HeaderPanel
            {
                get { return myForm.panelHeader; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.myGridControl; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }
            
            public Consignment Consignment
            {
                get { return myConsignment; }
            }

            public DataTable MasterTable
            {
                get { return myConsignment.DataTableMaster; }
            }

            public DataTable DetailTable
            {
                get { return myConsignment.DataTableDetail; }
            }

            /// <summary>
            /// Maps the document action to a window mode: View and Edit map directly, and any other
            /// action maps to AddNew.
            /// </summary>
            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
            {
                get
                {
                    if (myConsignment.Action == ConsignmentAction.View)
                        return CYDETOR.TelroNex.Document.EditWindowMode.View;
                    else if (myConsignment.Action == ConsignmentAction.Edit)
                        return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                    else
                        return CYDETOR.TelroNex.Document.EditWindowMode.AddNew;
                }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormConsignmentEntry form, Consignment doc)
                : base(form, doc)
            {
            }
        }

        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormConsignmentEntry form, Consignment doc)
                : base(form, doc)
            {
            }
        }

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormConsignmentEntry form, Consignment doc)
                : base(form, doc)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormConsignmentEntry form, Consignment doc)
                : base(form, doc)
            {
            }
        }

        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormConsignmentEntry form, Consignment doc)
                : base(form, doc)
            {
            }
        }

        public class FormBeforeAddDetailEventArgs : FormEventArgs
        {
            /// <summary>
            /// Starts false; a handler may set it through Cancel.
            /// </summary>
            private bool myCancel = false;

            public FormBeforeAddDetailEventArgs(FormConsignmentEntry form, Consignment doc)
                : base(form, doc)
            {
            }

            public bool Cancel
            {
                get { return myCancel; }
                set { myCancel = value; }
            }
        }

        /// <summary>
        /// Derives from ConsignmentEventArgs rather than FormEventArgs, so it exposes no form;
        /// barItemCopyTo_ItemClick builds it with the new document and the source document.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : ConsignmentEventArgs
        {
            private Consignment myFromStock;

            internal AfterCopyToNewDocumentEventArgs(Consignment doc, Consignment fromDoc)
                : base(doc) 
            {
                myFromStock = fromDoc;
            }
            
            public ConsignmentRecord FromMasterRecord
            {
                // A new ConsignmentRecord wrapping the source document is created on every read.
                get { return new ConsignmentRecord(myFromStock); }
            }
        }

        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            private bool myHandled;
            /// <summary>
            /// The constructor always overwrites this default with the given key.
            /// </summary>
            private long myDtlkey = -1;
            /// <summary>
            /// Holds the same document passed to the base constructor, for use by
            /// SelectedDetailRow.
            /// </summary>
            private Consignment myConsignment;

            public BeforePromptSerialNumberEntryEventArgs(FormConsignmentEntry form, Consignment doc, long dtlKey)
                : base(form, doc)
            {
                myDtlkey = dtlKey;
                myConsignment = doc;
            }

            /// <summary>
            /// Starts false; a handler may set it through Handled.
            /// </summary>
            public bool Handled
            {
                get { return myHandled; }
                set { myHandled = value; }
            }
           
            /// <summary>
            /// Dtlkey of the Selected Detail Row in the consignment
            /// </summary>
            public long SelectedDetailRowDtlKey
            {
                get { return myDtlkey; }
            }

            public DataRow SelectedDetailRow
            {
                // Rows.Find looks up by the detail table's primary key, returns null when no row
                // has this key, and throws MissingPrimaryKeyException if the table has no primary
                // key.
                get { return myConsignment.DataTableDetail.Rows.Find(myDtlkey); }
            }
        }
        #endregion
	}
}
