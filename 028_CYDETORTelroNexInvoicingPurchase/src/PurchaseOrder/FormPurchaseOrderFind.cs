/*
 * Runs a find window for purchase orders. A keyword and a set of field check boxes become a
 * PurchaseOrderCriteria, or an advanced criteria object is edited in a dialog. The command object
 * then fills one shared DataTable, which the grid shows with a tick column named ToBeUpdate.
 * CheckSelection gathers the ticked rows into key and number fields, and the Edit, View, Delete
 * and master-data buttons use those fields after their access-right checks. A script object
 * receives OnFormInitialize at construction and OnFormLoadData after each search that completes,
 * through event-argument classes that expose the form's panels, grid, settings and data. The check
 * box states are written to a settings file on closing and disposal, and read back at start and on
 * Clear.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    public class FormPurchaseOrderFind : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Taken from the command in the constructor and passed to every policy, helper, script and
        /// dialog call below; scripts also reach it through FormEventArgs.DBSetting.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// The single table bound to the grid. Both search paths pass this same instance to the
        /// command and rebind the grid to it afterwards, and scripts receive it through
        /// FormLoadDataEventArgs.
        /// </summary>
        private System.Data.DataTable myDataTable = null;
        private PurchaseOrderCommand myPurchaseOrderCommand;
        /// <summary>
        /// Created on the first advanced search and kept, so later advanced searches reuse the same
        /// criteria object.
        /// </summary>
        private PurchaseOrderAdvanceCriteria myCriteria;
        /// <summary>
        /// Re-entrancy flag: BasicSearch returns at once while it is true. Both search paths set it
        /// and clear it in their finally blocks.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Filled only by CheckSelection. The button handlers read it only after CheckSelection has
        /// returned true.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Set to true by ReloadAllColumns and never set back to false here, so later Search clicks
        /// also ask the grid for its full column list.
        /// </summary>
        private bool myLoadAllColumns = false;
        /// <summary>
        /// Quoted, comma-separated document numbers of the ticked rows, passed into the
        /// multi-document confirmation and delete messages.
        /// </summary>
        private string mySelectedDocNos = "";
        /// <summary>
        /// Name under which SaveCriteria writes the check box states and from which the constructor
        /// and Clear read them.
        /// </summary>
        private const string CriteriaFilename = "PurchaseOrderFind.setting";

        /// <summary>
        /// Script object created for the name "PurchaseOrderFind". Each RunMethod call passes a
        /// method name, an explicit Type array and the matching argument array.
        /// </summary>
        private ScriptObject myScriptObject;
        
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// The order of steps matters. The grid is initialized before any binding, and the table
        /// exists before the result control and the grid are bound to it. The tick column is added
        /// before the script's OnFormInitialize runs.
        /// </summary>
        public FormPurchaseOrderFind(PurchaseOrderCommand cmd)
        {
            InitializeComponent();

	    System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // The grid is initialized with the command's database setting before the result
            // control or the DataSource touches it.
            this.purchaseOrderGrid1.Initialize(cmd.DBSetting);
            myPurchaseOrderCommand = cmd;
            myDBSetting = myPurchaseOrderCommand.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myPurchaseOrderCommand.DBSetting);
            
            myDataTable = new System.Data.DataTable();
            
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "PurchaseOrderFind");

            // Links the result control to the grid view and the tick field "ToBeUpdate".
            // AddNewColumn, CheckSelection and both searches use the same name, so renaming it
            // means changing every place.
            ucSearchResult1.Initialize(this.purchaseOrderGrid1.GridView, "ToBeUpdate");
            purchaseOrderGrid1.DataSource = myDataTable;

            ucSearchResult1.ShowButtons = true;

            // Restores the check box states saved by SaveCriteria; Clear makes the same call.
            CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);

            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;	// disable data entry handling E到T转换
            // The tick column is created before FormInitialize, so a script handler already finds
            // ToBeUpdate in the table.
            AddNewColumn();
            FormInitialize();
        }

        #region Form Events

        /// <summary>
        /// Wraps the form in FormInitializeEventArgs and calls the script's OnFormInitialize with
        /// it. It runs last in the constructor, so every control and the table already exist.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Wired to the form's Load event. It puts the cursor in the keyword box so the user can
        /// type and press Enter straight away.
        /// </summary>
        private void FormSOList_Load(object sender, EventArgs e)
        {
            this.textEditKeyWord.Focus();
        }

        /// <summary>
        /// Records the Checked property of each of the fourteen field check boxes and writes them
        /// to CriteriaFilename. The keyword text is not saved. Both the Closing handler and Dispose
        /// call this.
        /// </summary>
        private void SaveCriteria()
        {
            CYDETOR.TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);

            settings.Add(this.checkEditAddress, "Checked");
            settings.Add(this.checkEditAgent, "Checked");
            settings.Add(this.checkEditAttention, "Checked");
            settings.Add(this.checkEditCreditorCode, "Checked");
            settings.Add(this.checkEditCreditorName, "Checked");
            settings.Add(this.checkEditDescription, "Checked");
            settings.Add(this.checkEditDocDate, "Checked");
            settings.Add(this.checkEditDocNo, "Checked");
            settings.Add(this.checkEditNote, "Checked");
            settings.Add(this.checkEditPhone_Fax, "Checked");
            settings.Add(this.checkEditRemark, "Checked");
            settings.Add(this.checkEditUDF, "Checked");
            settings.Add(this.checkEditDetailUDF, "Checked");
            settings.Add(this.checkEditOutstanding, "Checked");

            settings.Save(CriteriaFilename);
        }

        #endregion

        /// <summary>
        /// Builds a nullable Boolean column named ToBeUpdate whose default is false, so newly added
        /// rows start unticked. DataColumnCollection.Add throws if a column with that name already
        /// exists, which is why the search paths check IndexOf before calling this.
        /// </summary>
        private void AddNewColumn()
        {
            System.Data.DataColumn myNewColumn = new System.Data.DataColumn();
            myNewColumn.DataType = System.Type.GetType("System.Boolean");
            myNewColumn.AllowDBNull = true;
            myNewColumn.Caption = "Check";
            myNewColumn.ColumnName = "ToBeUpdate";
            myNewColumn.DefaultValue = false;
            myDataTable.Columns.Add(myNewColumn);
        }

        /// <summary>
        /// Passes myLoadAllColumns, so once ReloadAllColumns has switched to full columns, plain
        /// Search clicks keep fetching all columns.
        /// </summary>
        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            BasicSearch(myLoadAllColumns); 
        }

        /// <summary>
        /// Builds a keyword filter from the ticked field boxes, asks the command to fill
        /// myDataTable, then notifies the script. The grid is detached during the fill and always
        /// rebound in finally. There is no catch block, so a failure reaches the caller only after
        /// the grid is rebound and the guard is cleared.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            // Stops a second search from starting while one is already running, for example when
            // Enter and a button click arrive together.
            if (myInSearch) return;
            myInSearch = true;

            // EndEdit and UpdateCurrentRow commit a pending grid edit, such as a tick being
            // toggled, before the table is refilled.
            this.purchaseOrderGrid1.EndEdit();
            try
            {
                // Each ticked field box copies the same keyword into its matching criteria fields,
                // and unticked fields stay at their defaults. For example, with only DocNo and
                // CreditorName ticked and keyword ABC, only filter.DocNo and filter.CreditorName
                // receive ABC.
                PurchaseOrderCriteria filter = new PurchaseOrderCriteria();
                this.purchaseOrderGrid1.GridControl.MainView.UpdateCurrentRow();

                // Carries the result control's keep-result setting into the criteria passed to the
                // command.
                filter.KeepSearchResult = ucSearchResult1.KeepSearchResult;
                
                if (checkEditAgent.Checked)
                    filter.Agent = textEditKeyWord.Text;

                if (checkEditAttention.Checked)
                    filter.Attention = textEditKeyWord.Text;

                if (checkEditCreditorCode.Checked)
                    filter.CreditorCode = textEditKeyWord.Text;

                if (checkEditCreditorName.Checked)
                    filter.CreditorName = textEditKeyWord.Text;

                // One Address box spreads the keyword over all eight delivery and invoice address
                // lines.
                if (checkEditAddress.Checked)
                {
                    filter.DeliverAddr1 = textEditKeyWord.Text;
                    filter.DeliverAddr2 = textEditKeyWord.Text;
                    filter.DeliverAddr3 = textEditKeyWord.Text;
                    filter.DeliverAddr4 = textEditKeyWord.Text;
                    filter.InvAddr1 = textEditKeyWord.Text;
                    filter.InvAddr2 = textEditKeyWord.Text;
                    filter.InvAddr3 = textEditKeyWord.Text;
                    filter.InvAddr4 = textEditKeyWord.Text;
                }

                // The Phone/Fax box sets the four phone and fax fields, for both the main and the
                // delivery contact, to the keyword.
                if (checkEditPhone_Fax.Checked)
                {
                    filter.Fax1 = textEditKeyWord.Text;
                    filter.DeliverFax1 = textEditKeyWord.Text;
                    filter.DeliverPhone1 = textEditKeyWord.Text;
                    filter.Phone1 = textEditKeyWord.Text;
                }

                if (checkEditDescription.Checked)
                    filter.Description = textEditKeyWord.Text;

                // DocDate receives the raw keyword text; nothing here parses or validates it as a
                // date.
                if (checkEditDocDate.Checked)
                    filter.DocDate = textEditKeyWord.Text;

                if (checkEditDocNo.Checked)
                    filter.DocNo = textEditKeyWord.Text;

                if (checkEditNote.Checked)
                    filter.Note = textEditKeyWord.Text;

                if (checkEditRemark.Checked)
                {
                    filter.Remark1 = textEditKeyWord.Text;
                    filter.Remark2 = textEditKeyWord.Text;
                    filter.Remark3 = textEditKeyWord.Text;
                    filter.Remark4 = textEditKeyWord.Text;
                }

                if (checkEditUDF.Checked)
                    filter.UDF = textEditKeyWord.Text;

                if (checkEditDetailUDF.Checked)
                    filter.DetailUDF = textEditKeyWord.Text;

                // Unlike the other boxes, the Outstanding box is always applied, as either true or
                // false.
                filter.ShowOnlyOutstanding = checkEditOutstanding.Checked;

                // The grid is unbound while the command fills the table and rebound in finally,
                // even when the fill throws.
                purchaseOrderGrid1.DataSource = null;
                // A true argument asks the grid for its full column list; false asks for its
                // default list.
                string columnList = purchaseOrderGrid1.BuildSQLColumnList(isSearchAll);

                this.myPurchaseOrderCommand.BasicSearch(
                    filter,
                    columnList,
                    myDataTable, "ToBeUpdate");

                // Re-adds the tick column when the table lacks it after the fill, because
                // CheckSelection and the grid's tick column need ToBeUpdate.
                if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                {
                    AddNewColumn();
                }

                // Runs on the DocDate column after every fill, before the script sees the data.
                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                // The script's OnFormLoadData receives the form and the filled table. It is
                // reached only when the fill above did not throw.
                FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myDataTable);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
            }

            finally
            {
                // Rebinding here, rather than inside try, keeps the grid attached to myDataTable
                // on every path.
                purchaseOrderGrid1.DataSource = myDataTable;
                myInSearch = false;
            }
        }

        /// <summary>
        /// Collects the ticked rows into mySelectedDocKeys and mySelectedDocNos and returns whether
        /// any were ticked. Every action button calls it before using those fields.
        /// </summary>
        private bool CheckSelection()
        {
            // Commits a pending tick in the grid so that the Select below sees it.
            this.purchaseOrderGrid1.EndEdit();   

            // The filter matches only rows whose ToBeUpdate is true; rows that are false or null
            // are not selected.
            System.Data.DataRow[] rows = myDataTable.Select("ToBeUpdate = True");

            // With nothing ticked it shows a message, sets DialogResult to None so the click does
            // not close the form, and returns false.
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_PODoesNotSelected));
                this.DialogResult = DialogResult.None;
                return false;
            }

            // Both fields are rebuilt in the order Select returns the rows. For example, ticked
            // rows with DocKey 5 and 9 and DocNo A1 and A2 give keys {5, 9} and the text 'A1',
            // 'A2'.
            int i = 0;
            mySelectedDocKeys = new long[rows.Length];
            mySelectedDocNos = "";

            foreach (System.Data.DataRow row in rows)
            {
                mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                // The separator is added only before the second and later numbers, so no leading
                // comma appears.
                if (mySelectedDocNos.Length != 0)
                {
                    mySelectedDocNos += ", ";
                }
                mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }

            return true;
        }

        /// <summary>
        /// Opens the advanced search dialog on the kept criteria and, only when it returns OK,
        /// fills the table through AdvSearch2 and notifies the script.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
            {
                myCriteria = new PurchaseOrderAdvanceCriteria(myDBSetting);
            }

            // Keep-result moves in both directions: into the criteria before the dialog, and back
            // to the result control after OK.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch myForm = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                // Cancelling the dialog leaves the current table and grid unchanged.
                if (myForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The tick column is restored before the fill, while BasicSearch restores it
                    // after the fill.
                    if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }

                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    // The wait cursor is set here and the previous cursor is restored in finally.
                    Cursor myOldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    try
                    {
                        purchaseOrderGrid1.DataSource = null;
                        // Always asks the grid for its default column list with false, whatever
                        // myLoadAllColumns holds.
                        string columnList = purchaseOrderGrid1.BuildSQLColumnList(false);

                        // Passes the kept advanced criteria, the column list, the shared table and
                        // the tick field name to the command.
                        myPurchaseOrderCommand.AdvSearch2(
                            myCriteria,
                            columnList,
                            myDataTable, "ToBeUpdate");
                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                        FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myDataTable);
                        myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
                    }

                    catch (AppException exp)
                    {
                        // Only AppException is caught and shown; other exceptions leave after the
                        // finally block has rebound the grid and reset the cursor.
                        AppMessage.ShowErrorMessage(exp.Message);
                    }

                    finally
                    {
                        purchaseOrderGrid1.DataSource = myDataTable;
                        myInSearch = false;
                        Cursor.Current = myOldCursor;
                    }
                }
            }
        }

        /// <summary>
        /// Wired to the Closing event. It saves the check box states each time the window closes.
        /// </summary>
        private void FormSOList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Handles the grid's ReloadAllColumnsEvent. It switches the form to full-column mode and
        /// reruns the basic search with the current keyword and boxes.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Empties the keyword and restores the last saved check box states, discarding any unsaved
        /// changes to the boxes.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = string.Empty;
            CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
        }

        /// <summary>
        /// Enter in the keyword box focuses the Search button and then clicks it.
        /// </summary>
        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.simpleButtonSearch.Focus();
                this.simpleButtonSearch.PerformClick();
            }
        }

        /// <summary>
        /// Checks run in this order: the edit right, a non-empty selection, the printed-document
        /// right, and a confirmation when several orders are selected. Only then does Edit open the
        /// orders, and the form closes only when every order loaded.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(
                "INV_PURCHASE_PO_EDIT", this))
                return;

            if (!CheckSelection()) return;

            // When the printed-document rights option is on, any selected order with a print count
            // above zero also needs INV_PURCHASE_PO_PRINTED_EDIT. The first refusal cancels the
            // whole action.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long selectedDocKey in mySelectedDocKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", selectedDocKey) > 0 &&
                        !myUserAuthentication.AccessRight.IsAccessible(
                            "INV_PURCHASE_PO_PRINTED_EDIT",
                            this, Localizer.GetString(TelroNex.BaseStringId.ThisDocumentHasBeenPrinted_YouAreNotAllowedToEditIt)))
                        return;
                }
            }

            // The confirmation appears only when more than one order is ticked; a single order
            // opens directly.
            if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(
                PurchaseOrderStringId.ConfirmMessage_EditfollowingPO, mySelectedDocNos)))
                return;

            if (Edit(mySelectedDocKeys))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Applies the view right and the selection check, asks for confirmation when more than one
        /// order is ticked, then opens each order read through the command's View, closing when all
        /// loaded.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(
                "INV_PURCHASE_PO_VIEW", this))
                return;

            if (!CheckSelection()) return;

            if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(
                PurchaseOrderStringId.ConfirmMessage_ViewfollowingPO, mySelectedDocNos)))
                return;

            if (View(mySelectedDocKeys))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Uses the same checks as Edit, with the delete rights, except that the confirmation is
        /// always shown, even for one order.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(
                "INV_PURCHASE_PO_DELETE", this))
                return;

            if (!CheckSelection()) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long selectedDocKey in mySelectedDocKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", selectedDocKey) > 0 &&
                        !myUserAuthentication.AccessRight.IsAccessible(
                            "INV_PURCHASE_PO_PRINTED_DELETE",
                            this, Localizer.GetString(TelroNex.BaseStringId.ThisDocumentHasBeenPrinted_YouAreNotAllowedToDeleteIt)))
                        return;
                }
            }


            // Declining the confirmation returns before any order is deleted.
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(
                PurchaseOrderStringId.ConfirmMessage_DeletefollowingPO, mySelectedDocNos)))
                return;

            if (Delete(mySelectedDocKeys))
            {
                this.Close();
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Group panel drawing is handed to GridViewHelper with this form's database setting.
        /// </summary>
        private void purchaseOrderGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
        }

        /// <summary>
        /// Deletes each key through the command, then removes the matching row from the table if
        /// one is found. Rows.Find looks the key up by the table's primary key. If a delete throws,
        /// the loop stops at that key, earlier deletions stay done, an error is shown and the
        /// method returns false.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool ret = false;

            try
            {
                foreach (long docKey in docKeyList)
                {
                    this.myPurchaseOrderCommand.Delete(docKey);

                    System.Data.DataRow row = myDataTable.Rows.Find(docKey);
                    if (row != null)
                    {
                        row.Delete();
                    }
                }

                ret = true;
                // The count shown is the number of keys requested, reached only when every delete
                // succeeded.
                AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ShowMessage_TotalRecordHasDeleted, docKeyList.Length.ToString()));
            }

            catch (System.Data.DBConcurrencyException)
            {
                // A concurrency conflict is reported with a general operation-aborted message, not
                // the exception text.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_OperationAborted));
            }

            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }

            return ret;
        }

        /// <summary>
        /// Loads each order for editing and opens an entry form for it. A missing order or an
        /// AppException shows a message and makes the result false, but the loop continues with the
        /// remaining keys.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool editSuccessful = true;

            foreach (long docKey in docKeyList)
            {
                PurchaseOrder myPurchaseOrder = null;
                try
                {
                    myPurchaseOrder = this.myPurchaseOrderCommand.Edit(docKey);
                    if (myPurchaseOrder == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_RecordDoesNotExist));
                    }
                }

                catch (AppException exp)
                {
                    AppMessage.ShowErrorMessage(exp.Message);
                }

                if (myPurchaseOrder != null)
                {
                    bool isOk = true;
                    if (myPurchaseOrder.ToDocType.ToString().Length > 0)
                    {
                        if (SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseOrderSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
                        {
                            if (!SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseOrderSystemOptionPolicy.CanEditTransferredDocuments)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(CYDETOR.TelroNex.BaseStringId.DocumentAfterConvertionCanNotBeModify));
                                isOk = false;
                            }
                        }
                        else
                        {
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_EDIT_TRANSFERRED_ITEMS",
                              Localizer.GetString(CYDETOR.TelroNex.BaseStringId.DocumentAfterConvertionCanNotBeModify)))
                                isOk = false;
                        }
                    }

                    // A refused order is skipped without an entry form, and the return value stays
                    // unchanged. Each allowed order opens its own entry form, so a multi-selection
                    // opens several.
                    if (isOk)
                        FormPurchaseOrderCmd.StartEntryForm(myPurchaseOrder);
                }
                else
                {
                    editSuccessful = false;
                }
            }
            return editSuccessful;
        }

        /// <summary>
        /// Follows the same loading pattern as Edit, but calls the command's View and applies no
        /// transferred-document checks before opening the entry form.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool viewSuccessful = true;

            foreach (long docKey in docKeyList)
            {
                PurchaseOrder myPurchaseOrder = null;
                try
                {
                    myPurchaseOrder = this.myPurchaseOrderCommand.View(docKey);
                    if (myPurchaseOrder == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_RecordDoesNotExist));
                    }
                }

                catch (AppException exp)
                {
                    AppMessage.ShowErrorMessage(exp.Message);
                }

                if (myPurchaseOrder != null)
                {
                    FormPurchaseOrderCmd.StartEntryForm(myPurchaseOrder);
                }
                else
                {
                    viewSuccessful = false;
                }
            }

            return viewSuccessful;
        }

        /// <summary>
        /// Keyboard shortcuts: F2 clicks Edit, F12 clicks View, Delete clicks Delete, and F3 jumps
        /// to the keyword box. Each button is clicked only when enabled, but the key is marked
        /// handled either way.
        /// </summary>
        private void FormPurchaseOrderFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (this.sbtnEdit.Enabled)
                    this.sbtnEdit.PerformClick();

                e.Handled = true;
            }

            else if (e.KeyCode == Keys.F12)
            {
                if (this.sbtnView.Enabled)
                    this.sbtnView.PerformClick();

                e.Handled = true;
            }

            else if (e.KeyCode == Keys.Delete)
            {
                // 看是否有 textbox 有 focus, 如有, do not intercept
                Control ctrl = this.ActiveControl;
                // Walks up the parent chain from the focused control. ctrl ends as null only when
                // the keyword box is not an ancestor of the focused control, and only then is
                // Delete treated as a shortcut.
                while (ctrl != null && ctrl != this.textEditKeyWord)
                {
                    ctrl = ctrl.Parent;
                }
                if (ctrl == null)
                {
                    if (this.sbtnDelete.Enabled)
                        this.sbtnDelete.PerformClick();

                    e.Handled = true;
                }
            }

            else if (e.KeyCode == Keys.F3)
            {
                // Selecting the text before focusing lets new typing replace the old keyword.
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// After the access-right and selection checks, fetches an information table for the
        /// selected keys. It then opens FormEditPurchaseOrderData through ThreadForm, using its
        /// assembly-qualified name and constructor types that match the command and the table.
        /// </summary>
        private void sbtnEditPurchaseOrderData_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(
                "INV_SALES_IV_EDIT_MASTER_DATA", this))
                return;

            if (!CheckSelection()) return;

            try
            {
                System.Data.DataTable docInfoTable = myPurchaseOrderCommand.GetDocumentInfoTable(mySelectedDocKeys);

                new ThreadForm(typeof(FormEditPurchaseOrderData).AssemblyQualifiedName,
                    new Type[] { myPurchaseOrderCommand.GetType(), docInfoTable.GetType() },
                    new object[] { myPurchaseOrderCommand, docInfoTable }).Show();
            }
            catch (AppException exc)
            {
                AppMessage.ShowErrorMessage(exc.Message);
            }
        }

        /// <summary>
        /// Saves the check box states again before disposing the designer components, so the
        /// settings are written even when the form is disposed without the Closing event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout. The grid shows a tick column bound to ToBeUpdate, Enter maps to
        /// Search through AcceptButton, Escape maps to Close through CancelButton, and the Closing,
        /// Load and KeyUp events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseOrderFind));
            this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPhone_Fax = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRemark = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAgent = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAddress = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAttention = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCreditorCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditCreditorName = new DevExpress.XtraEditors.CheckEdit();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditOutstanding = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnEditPurchaseOrderData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.purchaseOrderGrid1 = new PurchaseOrderGrid();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOutstanding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkEditDocNo
            // 
            resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
            this.checkEditDocNo.Name = "checkEditDocNo";
            this.checkEditDocNo.Properties.AccessibleDescription = resources.GetString("checkEditDocNo.Properties.AccessibleDescription");
            this.checkEditDocNo.Properties.AccessibleName = resources.GetString("checkEditDocNo.Properties.AccessibleName");
            this.checkEditDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocNo.Properties.AutoHeight")));
            this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
            this.checkEditDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditDocNo.Properties.DisplayValueChecked");
            this.checkEditDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditDocNo.Properties.DisplayValueGrayed");
            this.checkEditDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocNo.Properties.DisplayValueUnchecked");
            // 
            // checkEditPhone_Fax
            // 
            resources.ApplyResources(this.checkEditPhone_Fax, "checkEditPhone_Fax");
            this.checkEditPhone_Fax.Name = "checkEditPhone_Fax";
            this.checkEditPhone_Fax.Properties.AccessibleDescription = resources.GetString("checkEditPhone_Fax.Properties.AccessibleDescription");
            this.checkEditPhone_Fax.Properties.AccessibleName = resources.GetString("checkEditPhone_Fax.Properties.AccessibleName");
            this.checkEditPhone_Fax.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditPhone_Fax.Properties.AutoHeight")));
            this.checkEditPhone_Fax.Properties.Caption = resources.GetString("checkEditPhone_Fax.Properties.Caption");
            this.checkEditPhone_Fax.Properties.DisplayValueChecked = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueChecked");
            this.checkEditPhone_Fax.Properties.DisplayValueGrayed = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueGrayed");
            this.checkEditPhone_Fax.Properties.DisplayValueUnchecked = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueUnchecked");
            // 
            // checkEditRemark
            // 
            resources.ApplyResources(this.checkEditRemark, "checkEditRemark");
            this.checkEditRemark.Name = "checkEditRemark";
            this.checkEditRemark.Properties.AccessibleDescription = resources.GetString("checkEditRemark.Properties.AccessibleDescription");
            this.checkEditRemark.Properties.AccessibleName = resources.GetString("checkEditRemark.Properties.AccessibleName");
            this.checkEditRemark.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditRemark.Properties.AutoHeight")));
            this.checkEditRemark.Properties.Caption = resources.GetString("checkEditRemark.Properties.Caption");
            this.checkEditRemark.Properties.DisplayValueChecked = resources.GetString("checkEditRemark.Properties.DisplayValueChecked");
            this.checkEditRemark.Properties.DisplayValueGrayed = resources.GetString("checkEditRemark.Properties.DisplayValueGrayed");
            this.checkEditRemark.Properties.DisplayValueUnchecked = resources.GetString("checkEditRemark.Properties.DisplayValueUnchecked");
            // 
            // checkEditAgent
            // 
            resources.ApplyResources(this.checkEditAgent, "checkEditAgent");
            this.checkEditAgent.Name = "checkEditAgent";
            this.checkEditAgent.Properties.AccessibleDescription = resources.GetString("checkEditAgent.Properties.AccessibleDescription");
            this.checkEditAgent.Properties.AccessibleName = resources.GetString("checkEditAgent.Properties.AccessibleName");
            this.checkEditAgent.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAgent.Properties.AutoHeight")));
            this.checkEditAgent.Properties.Caption = resources.GetString("checkEditAgent.Properties.Caption");
            this.checkEditAgent.Properties.DisplayValueChecked = resources.GetString("checkEditAgent.Properties.DisplayValueChecked");
            this.checkEditAgent.Properties.DisplayValueGrayed = resources.GetString("checkEditAgent.Properties.DisplayValueGrayed");
            this.checkEditAgent.Properties.DisplayValueUnchecked = resources.GetString("checkEditAgent.Properties.DisplayValueUnchecked");
            // 
            // checkEditAddress
            // 
            resources.ApplyResources(this.checkEditAddress, "checkEditAddress");
            this.checkEditAddress.Name = "checkEditAddress";
            this.checkEditAddress.Properties.AccessibleDescription = resources.GetString("checkEditAddress.Properties.AccessibleDescription");
            this.checkEditAddress.Properties.AccessibleName = resources.GetString("checkEditAddress.Properties.AccessibleName");
            this.checkEditAddress.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAddress.Properties.AutoHeight")));
            this.checkEditAddress.Properties.Caption = resources.GetString("checkEditAddress.Properties.Caption");
            this.checkEditAddress.Properties.DisplayValueChecked = resources.GetString("checkEditAddress.Properties.DisplayValueChecked");
            this.checkEditAddress.Properties.DisplayValueGrayed = resources.GetString("checkEditAddress.Properties.DisplayValueGrayed");
            this.checkEditAddress.Properties.DisplayValueUnchecked = resources.GetString("checkEditAddress.Properties.DisplayValueUnchecked");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
            this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
            this.checkEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDescription.Properties.AutoHeight")));
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
            this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
            this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
            // 
            // checkEditAttention
            // 
            resources.ApplyResources(this.checkEditAttention, "checkEditAttention");
            this.checkEditAttention.Name = "checkEditAttention";
            this.checkEditAttention.Properties.AccessibleDescription = resources.GetString("checkEditAttention.Properties.AccessibleDescription");
            this.checkEditAttention.Properties.AccessibleName = resources.GetString("checkEditAttention.Properties.AccessibleName");
            this.checkEditAttention.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAttention.Properties.AutoHeight")));
            this.checkEditAttention.Properties.Caption = resources.GetString("checkEditAttention.Properties.Caption");
            this.checkEditAttention.Properties.DisplayValueChecked = resources.GetString("checkEditAttention.Properties.DisplayValueChecked");
            this.checkEditAttention.Properties.DisplayValueGrayed = resources.GetString("checkEditAttention.Properties.DisplayValueGrayed");
            this.checkEditAttention.Properties.DisplayValueUnchecked = resources.GetString("checkEditAttention.Properties.DisplayValueUnchecked");
            // 
            // checkEditCreditorCode
            // 
            resources.ApplyResources(this.checkEditCreditorCode, "checkEditCreditorCode");
            this.checkEditCreditorCode.Name = "checkEditCreditorCode";
            this.checkEditCreditorCode.Properties.AccessibleDescription = resources.GetString("checkEditCreditorCode.Properties.AccessibleDescription");
            this.checkEditCreditorCode.Properties.AccessibleName = resources.GetString("checkEditCreditorCode.Properties.AccessibleName");
            this.checkEditCreditorCode.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCreditorCode.Properties.AutoHeight")));
            this.checkEditCreditorCode.Properties.Caption = resources.GetString("checkEditCreditorCode.Properties.Caption");
            this.checkEditCreditorCode.Properties.DisplayValueChecked = resources.GetString("checkEditCreditorCode.Properties.DisplayValueChecked");
            this.checkEditCreditorCode.Properties.DisplayValueGrayed = resources.GetString("checkEditCreditorCode.Properties.DisplayValueGrayed");
            this.checkEditCreditorCode.Properties.DisplayValueUnchecked = resources.GetString("checkEditCreditorCode.Properties.DisplayValueUnchecked");
            // 
            // checkEditDocDate
            // 
            resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString("checkEditDocDate.Properties.AccessibleDescription");
            this.checkEditDocDate.Properties.AccessibleName = resources.GetString("checkEditDocDate.Properties.AccessibleName");
            this.checkEditDocDate.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocDate.Properties.AutoHeight")));
            this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
            this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
            this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
            this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
            // 
            // labelKeyWord
            // 
            resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.BackColor = System.Drawing.Color.Transparent;
            this.labelKeyWord.Name = "labelKeyWord";
            // 
            // textEditKeyWord
            // 
            resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString("textEditKeyWord.Properties.AccessibleDescription");
            this.textEditKeyWord.Properties.AccessibleName = resources.GetString("textEditKeyWord.Properties.AccessibleName");
            this.textEditKeyWord.Properties.AutoHeight = ((bool)(resources.GetObject("textEditKeyWord.Properties.AutoHeight")));
            this.textEditKeyWord.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditKeyWord.Properties.Mask.AutoComplete")));
            this.textEditKeyWord.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.BeepOnError")));
            this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString("textEditKeyWord.Properties.Mask.EditMask");
            this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank")));
            this.textEditKeyWord.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditKeyWord.Properties.Mask.MaskType")));
            this.textEditKeyWord.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder")));
            this.textEditKeyWord.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral")));
            this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders")));
            this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString("textEditKeyWord.Properties.NullValuePrompt");
            this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditKeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditKeyWord_KeyDown);
            // 
            // simpleButtonSearch
            // 
            resources.ApplyResources(this.simpleButtonSearch, "simpleButtonSearch");
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // simpleButtonClear
            // 
            resources.ApplyResources(this.simpleButtonClear, "simpleButtonClear");
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // checkEditCreditorName
            // 
            resources.ApplyResources(this.checkEditCreditorName, "checkEditCreditorName");
            this.checkEditCreditorName.Name = "checkEditCreditorName";
            this.checkEditCreditorName.Properties.AccessibleDescription = resources.GetString("checkEditCreditorName.Properties.AccessibleDescription");
            this.checkEditCreditorName.Properties.AccessibleName = resources.GetString("checkEditCreditorName.Properties.AccessibleName");
            this.checkEditCreditorName.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCreditorName.Properties.AutoHeight")));
            this.checkEditCreditorName.Properties.Caption = resources.GetString("checkEditCreditorName.Properties.Caption");
            this.checkEditCreditorName.Properties.DisplayValueChecked = resources.GetString("checkEditCreditorName.Properties.DisplayValueChecked");
            this.checkEditCreditorName.Properties.DisplayValueGrayed = resources.GetString("checkEditCreditorName.Properties.DisplayValueGrayed");
            this.checkEditCreditorName.Properties.DisplayValueUnchecked = resources.GetString("checkEditCreditorName.Properties.DisplayValueUnchecked");
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.simpleButtonAdvanceSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.simpleButtonSearch);
            this.panel1.Controls.Add(this.simpleButtonClear);
            this.panel1.Controls.Add(this.labelKeyWord);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Name = "panel1";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkEditNote);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditPhone_Fax);
            this.groupBox1.Controls.Add(this.checkEditRemark);
            this.groupBox1.Controls.Add(this.checkEditCreditorName);
            this.groupBox1.Controls.Add(this.checkEditAddress);
            this.groupBox1.Controls.Add(this.checkEditDocNo);
            this.groupBox1.Controls.Add(this.checkEditAttention);
            this.groupBox1.Controls.Add(this.checkEditCreditorCode);
            this.groupBox1.Controls.Add(this.checkEditAgent);
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Controls.Add(this.checkEditOutstanding);
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditNote
            // 
            resources.ApplyResources(this.checkEditNote, "checkEditNote");
            this.checkEditNote.Name = "checkEditNote";
            this.checkEditNote.Properties.AccessibleDescription = resources.GetString("checkEditNote.Properties.AccessibleDescription");
            this.checkEditNote.Properties.AccessibleName = resources.GetString("checkEditNote.Properties.AccessibleName");
            this.checkEditNote.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditNote.Properties.AutoHeight")));
            this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
            this.checkEditNote.Properties.DisplayValueChecked = resources.GetString("checkEditNote.Properties.DisplayValueChecked");
            this.checkEditNote.Properties.DisplayValueGrayed = resources.GetString("checkEditNote.Properties.DisplayValueGrayed");
            this.checkEditNote.Properties.DisplayValueUnchecked = resources.GetString("checkEditNote.Properties.DisplayValueUnchecked");
            // 
            // checkEditUDF
            // 
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.AccessibleDescription = resources.GetString("checkEditUDF.Properties.AccessibleDescription");
            this.checkEditUDF.Properties.AccessibleName = resources.GetString("checkEditUDF.Properties.AccessibleName");
            this.checkEditUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditUDF.Properties.AutoHeight")));
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
            this.checkEditUDF.Properties.DisplayValueChecked = resources.GetString("checkEditUDF.Properties.DisplayValueChecked");
            this.checkEditUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditUDF.Properties.DisplayValueGrayed");
            this.checkEditUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditUDF.Properties.DisplayValueUnchecked");
            // 
            // checkEditDetailUDF
            // 
            resources.ApplyResources(this.checkEditDetailUDF, "checkEditDetailUDF");
            this.checkEditDetailUDF.Name = "checkEditDetailUDF";
            this.checkEditDetailUDF.Properties.AccessibleDescription = resources.GetString("checkEditDetailUDF.Properties.AccessibleDescription");
            this.checkEditDetailUDF.Properties.AccessibleName = resources.GetString("checkEditDetailUDF.Properties.AccessibleName");
            this.checkEditDetailUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDetailUDF.Properties.AutoHeight")));
            this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
            this.checkEditDetailUDF.Properties.DisplayValueChecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueChecked");
            this.checkEditDetailUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditDetailUDF.Properties.DisplayValueGrayed");
            this.checkEditDetailUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueUnchecked");
            // 
            // checkEditOutstanding
            // 
            resources.ApplyResources(this.checkEditOutstanding, "checkEditOutstanding");
            this.checkEditOutstanding.Name = "checkEditOutstanding";
            this.checkEditOutstanding.Properties.AccessibleDescription = resources.GetString("checkEditOutstanding.Properties.AccessibleDescription");
            this.checkEditOutstanding.Properties.AccessibleName = resources.GetString("checkEditOutstanding.Properties.AccessibleName");
            this.checkEditOutstanding.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditOutstanding.Properties.AutoHeight")));
            this.checkEditOutstanding.Properties.Caption = resources.GetString("checkEditOutstanding.Properties.Caption");
            this.checkEditOutstanding.Properties.DisplayValueChecked = resources.GetString("checkEditOutstanding.Properties.DisplayValueChecked");
            this.checkEditOutstanding.Properties.DisplayValueGrayed = resources.GetString("checkEditOutstanding.Properties.DisplayValueGrayed");
            this.checkEditOutstanding.Properties.DisplayValueUnchecked = resources.GetString("checkEditOutstanding.Properties.DisplayValueUnchecked");
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnEditPurchaseOrderData);
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnEditPurchaseOrderData
            // 
            resources.ApplyResources(this.sbtnEditPurchaseOrderData, "sbtnEditPurchaseOrderData");
            this.sbtnEditPurchaseOrderData.Name = "sbtnEditPurchaseOrderData";
            this.sbtnEditPurchaseOrderData.Click += new System.EventHandler(this.sbtnEditPurchaseOrderData_Click);
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDelete.Appearance.GradientMode")));
            this.sbtnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDelete.Appearance.Image")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.purchaseOrderGrid1);
            this.panelControl2.Controls.Add(this.ucSearchResult1);
            this.panelControl2.Name = "panelControl2";
            // 
            // purchaseOrderGrid1
            // 
            resources.ApplyResources(this.purchaseOrderGrid1, "purchaseOrderGrid1");
            this.purchaseOrderGrid1.Name = "purchaseOrderGrid1";
            this.purchaseOrderGrid1.ShowTickColumn = true;
            this.purchaseOrderGrid1.TickColumnFieldName = "ToBeUpdate";
            this.purchaseOrderGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.purchaseOrderGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.purchaseOrderGrid1_DrawGroupPanelEvent);
            // 
            // FormPurchaseOrderFind
            // 
            this.AcceptButton = this.simpleButtonSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.Name = "FormPurchaseOrderFind";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSOList_Closing);
            this.Load += new System.EventHandler(this.FormSOList_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormPurchaseOrderFind_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOutstanding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Designer component container, disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditAddress;
        private DevExpress.XtraEditors.CheckEdit checkEditAgent;
        private DevExpress.XtraEditors.CheckEdit checkEditAttention;
        private DevExpress.XtraEditors.CheckEdit checkEditCreditorCode;
        private DevExpress.XtraEditors.CheckEdit checkEditCreditorName;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
        private DevExpress.XtraEditors.CheckEdit checkEditNote;
        private DevExpress.XtraEditors.CheckEdit checkEditOutstanding;
        private DevExpress.XtraEditors.CheckEdit checkEditPhone_Fax;
        private DevExpress.XtraEditors.CheckEdit checkEditRemark;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnEditPurchaseOrderData;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private PurchaseOrderGrid purchaseOrderGrid1;
        private System.Windows.Forms.Label labelKeyWord;

        /// <summary>
        /// Base argument for the script callbacks. It holds the form and exposes its filter panel
        /// (panel1), grid panel (panelControl2), button panel (panelControl1), grid control and
        /// database setting.
        /// </summary>
        public class FormEventArgs
        {
            FormPurchaseOrderFind myForm;

            public FormEventArgs(FormPurchaseOrderFind form)
            {
                myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get
                {
                    return myForm.panel1;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get
                {
                    return myForm.panelControl2;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get
                {
                    return myForm.panelControl1;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myForm.purchaseOrderGrid1.GridControl;
                }
            }

            public FormPurchaseOrderFind Form
            {
                get
                {
                    return myForm;
                }
            }

            public DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Adds nothing to FormEventArgs; only FormInitialize passes it, to OnFormInitialize.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormPurchaseOrderFind form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormLoadData after each fill. GridDataTable is the instance the grid is
        /// rebound to, so changes made by a script to it appear in the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            System.Data.DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormPurchaseOrderFind form, System.Data.DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public System.Data.DataTable GridDataTable
            {
                get
                {
                    return myGridDataTable;
                }
            }
        }
    }
}
