/*
 * Lets a user search sales orders by keyword or by advanced criteria, tick rows in a grid, and
 * then view, edit, delete, open the business flow for, or edit master data of the ticked orders.
 * Both searches pass the shared myDataTable to mySalesOrderCommand, which fills it with the
 * columns the grid asks for, and a boolean "ToBeUpdate" column holds the ticks. Each row action
 * first calls CheckSelection, which copies the ticked DocKey and DocNo values into
 * mySelectedDocKeys and mySelectedDocNos for that action to read. A script object gets
 * OnFormInitialize at the end of construction and OnFormLoadData after each search, and the
 * keyword check boxes are saved to and restored from a settings file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller.FunctionVisibility;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    [SingleInstanceThreadForm]
	public class FormSalesOrderFind : XtraForm
    {
        /// <summary>
        /// Opens the form in normal mode, with the master-data button and the view/edit/delete
        /// panel shown.
        /// </summary>
        public FormSalesOrderFind(SalesOrderCommand cmd)
            : this(cmd, false)
        {
        }

        /// <summary>
        /// When isCalledFromSOP is true, the master-data button and the view/edit/delete panel are
        /// hidden, and the form's Name is replaced by a localized string.
        /// </summary>
        public FormSalesOrderFind(SalesOrderCommand cmd, bool isCalledFromSOP)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // The grid is initialized with the database setting before any data source is bound to
            // it.
            this.salesOrderGrid1.Initialize(cmd.DBSetting);

            mySalesOrderCommand = cmd;
            myDBSetting = mySalesOrderCommand.DBSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(mySalesOrderCommand.DBSetting);
            this.myScriptObject = ScriptManager.CreateObject(myDBSetting, "SalesOrderFind");

            // One table lives for the whole form; searches refill it in place rather than
            // replacing it, so the grid and ucSearchResult1 keep pointing at the same object.
            myDataTable = new DataTable();

			// ucSearchResult1 is tied to the grid view and to the "ToBeUpdate" tick field, the
			// same field the grid's tick column and CheckSelection use.
			ucSearchResult1.Initialize(this.salesOrderGrid1.GridView, "ToBeUpdate");
            this.salesOrderGrid1.DataSource = myDataTable;

			ucSearchResult1.ShowButtons = true;

            // Restores the check box states that SaveCriteria wrote on an earlier close; the same
            // call is reused by the Clear button.
            FormSettings.Load(CriteriaFilename, this, false);

            this.Tag = EnterKeyMessageFilter.NoFilter;

			// Gives the still-empty table its tick column so rows can be ticked from the first
			// search onward.
			AddNewColumn();

            this.sbtnEditMasterData.Visible = !isCalledFromSOP;
            this.panelEdit.Visible = !isCalledFromSOP;

            this.myIsInSOP = isCalledFromSOP;

            if (isCalledFromSOP)
                this.Name = Localizer.GetString(SalesOrderStringId.Code_SOProcess);

            // Runs last so scripts see the finished layout, including the SOP-mode visibility
            // changes.
            this.FormInitialize();
        }

        /// <summary>
        /// Calls the script's OnFormInitialize with an argument that exposes the form's panels,
        /// grid and database setting.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs argsFormInitializeEvent = new FormInitializeEventArgs(this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { argsFormInitializeEvent.GetType() }, new object[] { argsFormInitializeEvent });
        }

		#region Criteria

		/// <summary>
		/// Stores the Checked state of each of the 14 keyword check boxes in CriteriaFilename; the
		/// constructor and the Clear button read it back with FormSettings.Load.
		/// </summary>
		private void SaveCriteria()
		{
            FormSettings formSetting = new FormSettings(this);

            formSetting.Add(this.checkEditAddress, "Checked");
			formSetting.Add(this.checkEditAgent, "Checked");
			formSetting.Add(this.checkEditAttention, "Checked");
			formSetting.Add(this.checkEditDebtorCode, "Checked");
			formSetting.Add(this.checkEditDebtorName, "Checked");
			formSetting.Add(this.checkEditDescription, "Checked");
			formSetting.Add(this.checkEditDocDate, "Checked");
			formSetting.Add(this.checkEditDocNo, "Checked");
			formSetting.Add(this.checkEditNote, "Checked");
			formSetting.Add(this.checkEditPhone_Fax, "Checked");
			formSetting.Add(this.checkEditRemark, "Checked");
			formSetting.Add(this.checkEditUDF, "Checked");
			formSetting.Add(this.checkEditDetailUDF, "Checked");
			formSetting.Add(this.checkEditOutStanding, "Checked");

            formSetting.Save(CriteriaFilename);
		}
		#endregion

        /// <summary>
        /// Builds the tick column: a nullable bool named "ToBeUpdate" with default false, so each
        /// newly added row starts unticked.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn column = new DataColumn();
            column.DataType = typeof(bool);
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;

            myDataTable.Columns.Add(column);
        }

        /// <summary>
        /// Raised by the grid when it wants every column; the flag stays set, so later Search
        /// clicks also request all columns.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        /// <summary>
        /// Copies the keyword into each criteria field whose check box is ticked, runs the search
        /// into myDataTable, and then lets the script adjust the result.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            // myInSearch blocks re-entry, for example an Enter key or a grid event arriving while
            // a search is still running.
            if (myInSearch)
                return;

            myInSearch = true;
            // Commits any pending grid edit before the table is refilled.
            salesOrderGrid1.EndEdit();

            try
            {
                SalesOrderCriteria criteria = new SalesOrderCriteria();
                this.salesOrderGrid1.GridControl.MainView.UpdateCurrentRow();
                // Passes on the search-result control's setting for keeping the previous result.
                criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;

                if (this.checkEditAgent.Checked)
                    criteria.Agent = this.textEditKeyWord.Text;
                if (this.checkEditAttention.Checked)
                    criteria.Attention = this.textEditKeyWord.Text;
                if (this.checkEditDebtorCode.Checked)
                    criteria.DebtorCode = this.textEditKeyWord.Text;
                if (this.checkEditDebtorName.Checked)
                    criteria.DebtorName = this.textEditKeyWord.Text;
                // One check box covers four delivery and four invoice address lines, so the same
                // keyword is set on all eight fields.
                if (this.checkEditAddress.Checked)
                {
                    criteria.DeliverAddr1 = this.textEditKeyWord.Text;
                    criteria.DeliverAddr2 = this.textEditKeyWord.Text;
                    criteria.DeliverAddr3 = this.textEditKeyWord.Text;
                    criteria.DeliverAddr4 = this.textEditKeyWord.Text;
                    criteria.InvAddr1 = this.textEditKeyWord.Text;
                    criteria.InvAddr2 = this.textEditKeyWord.Text;
                    criteria.InvAddr3 = this.textEditKeyWord.Text;
                    criteria.InvAddr4 = this.textEditKeyWord.Text;
                }
                // Phone and fax of both the main and delivery contacts take the same keyword.
                if (this.checkEditPhone_Fax.Checked)
                {
                    criteria.Fax1 = this.textEditKeyWord.Text;
                    criteria.DeliverFax1 = this.textEditKeyWord.Text;
                    criteria.DeliverPhone1 = this.textEditKeyWord.Text;
                    criteria.Phone1 = this.textEditKeyWord.Text;
                }
                if (this.checkEditDescription.Checked)
                    criteria.Description = this.textEditKeyWord.Text;
                // The date check box also puts the keyword text into the exemption expiry date
                // criterion; both are passed as text.
                if (this.checkEditDocDate.Checked)
                {
                    criteria.DocDate = this.textEditKeyWord.Text;
                    criteria.SalesExemptionExpiryDate = this.textEditKeyWord.Text;
                }
                if (this.checkEditDocNo.Checked)
                    criteria.DocNo = this.textEditKeyWord.Text;
                if (this.checkEditNote.Checked)
                    criteria.Note = this.textEditKeyWord.Text;
                if (this.checkEditRemark.Checked)
                {
                    criteria.Remark1 = this.textEditKeyWord.Text;
                    criteria.Remark2 = this.textEditKeyWord.Text;
                    criteria.Remark3 = this.textEditKeyWord.Text;
                    criteria.Remark4 = this.textEditKeyWord.Text;
                }
                if (this.checkEditUDF.Checked)
                    criteria.UDF = this.textEditKeyWord.Text;
                if (this.checkEditDetailUDF.Checked)
                    criteria.DetailUDF = this.textEditKeyWord.Text;
                // Unlike the other fields, the outstanding filter is always set, true or false,
                // whatever the keyword is.
                criteria.ShowOnlyOutstanding = this.checkEditOutStanding.Checked;

                // Unbinds the grid while the table is refilled; the finally block rebinds it even
                // if the search throws.
                this.salesOrderGrid1.DataSource = null;

                // isSearchAll decides whether the grid asks for all columns or only the ones it
                // needs.
                string requestColumnList = this.salesOrderGrid1.BuildSQLColumnList(isSearchAll);
                
				mySalesOrderCommand.BasicSearch(criteria, requestColumnList, myDataTable, "ToBeUpdate");

				// The tick column is added again if the search left the table without it.
				if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
					AddNewColumn();

                // Fills month/year data from DocDate in the result table.
                CommonFunction.GenerateMonthYear(this.myDataTable, "DocDate");

                FormLoadDataEventArgs formLoadDataEvent = new FormLoadDataEventArgs(this, this.myDataTable);
                this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { formLoadDataEvent.GetType() }, new object[] { formLoadDataEvent });
            }
            finally
            {
                this.salesOrderGrid1.DataSource = this.myDataTable;
                myInSearch = false;
            }
        }

        /// <summary>
        /// Returns false after a message, with DialogResult set to None, when no row is ticked.
        /// Otherwise it fills mySelectedDocKeys and builds mySelectedDocNos: ticked rows with DocNo
        /// A1 and A2 give "'A1', 'A2'", which the confirmation messages show.
        /// </summary>
        private bool CheckSelection()
        {
            // Ends the grid edit first so a tick the user just clicked is in the table before it
            // is queried.
            salesOrderGrid1.EndEdit();

			DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_SalesOrderDoesNotSelected));
                this.DialogResult = DialogResult.None;
                return false;
            }

            int i = 0;
            this.mySelectedDocKeys = new long[rows.Length];
            this.mySelectedDocNos = "";
            foreach (DataRow row in rows)
            {
                this.mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                // The separator is added only before the second and later entries, so no comma
                // comes first.
                if (this.mySelectedDocNos.Length > 0)
                    this.mySelectedDocNos += ", ";
                this.mySelectedDocNos = mySelectedDocNos + "'" + row["DocNo"].ToString() + "'";
            }
            return true;
        }

        #region Event Handler
        /// <summary>
        /// Puts the cursor in the keyword box and shows the business flow button only when sales
        /// order processing is visible for this database.
        /// </summary>
        private void FormSOList_Load(object sender, EventArgs e)
        {
            this.textEditKeyWord.Focus();

            this.sbtnBusinessFlow.Visible = new CYDETOR.TelroNex.Controller.FunctionVisibility.BusinessFlow(myDBSetting).IsSalesOrderProcessingVisible();
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            BasicSearch(this.myLoadAllColumns);
        }

        /// <summary>
        /// myCriteria is created once and reused, so advanced criteria entered earlier stay in
        /// place the next time the dialog opens while the form is alive.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (this.myCriteria == null)
                this.myCriteria = new SalesOrderAdvanceCriteria(this.myDBSetting);

            this.myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch frmSearch = new FormAdvancedSearch(this.myCriteria, this.myDBSetting))
            {
                if (frmSearch.ShowDialog(this) == DialogResult.OK)
                {
                    // Unlike the basic search, the tick column is checked before the search runs
                    // rather than after it.
                    if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
					{
                        AddNewColumn();
				    }
                    // Copies the keep-result choice made in the dialog back to the search-result
                    // control, so the basic search uses it too.
                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    Cursor cur = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // Sets the same re-entry flag as BasicSearch, so a basic search cannot start
                    // during this one.
                    myInSearch = true;
                    try
                    {
                        this.salesOrderGrid1.DataSource = null;

                        // Passes false, so the advanced search does not follow myLoadAllColumns.
                        string requestColumnList = this.salesOrderGrid1.BuildSQLColumnList(false);
                        
						mySalesOrderCommand.AdvanceSearch(myCriteria, requestColumnList, this.myDataTable, "ToBeUpdate");

                        CommonFunction.GenerateMonthYear(this.myDataTable, "DocDate");
                        
                        FormLoadDataEventArgs formLoadDataEvent = new FormLoadDataEventArgs(this, this.myDataTable);
                        this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { formLoadDataEvent.GetType() }, new object[] { formLoadDataEvent });
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        this.salesOrderGrid1.DataSource = this.myDataTable;
                        myInSearch = false;
                        Cursor.Current = cur;
                    }
                }
            }
        }

		private void FormSOList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveCriteria();
		}

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Empties the keyword and reloads the saved check box states, undoing any ticks changed
        /// since the form opened.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            this.textEditKeyWord.Text = string.Empty;

            FormSettings.Load(CriteriaFilename, this, false);
        }

        /// <summary>
        /// Enter in the keyword box moves focus to Search and clicks it.
        /// </summary>
        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.simpleButtonSearch.Focus();
                this.simpleButtonSearch.PerformClick();
            }
        }

        /// <summary>
        /// The order is: general edit right, ticked rows, then, if printed-document rights are on,
        /// an extra right check for each ticked order that has been printed. The first refusal
        /// stops everything. A confirmation is asked only when more than one order is ticked, and
        /// the form closes when Edit returns true.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_EDIT", this))
                return;
            if (!CheckSelection())
                return;
            if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach(long docKey in this.mySelectedDocKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "SO", docKey) > 0)
                    {
                        if(!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_EDIT",this, Localizer.GetString(BaseStringId.ErrorMessage_EditingCannotBeSaved)))
                            return;
                    }
                }
            }
            if (this.mySelectedDocKeys.Length >1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(SalesOrderStringId.ConfirmMessage_EditfollowingSalesOrder, this.mySelectedDocNos)))
                return;
            if (this.Edit(this.mySelectedDocKeys))
                this.Close();
        }
        #endregion

        /// <summary>
        /// Same flow as edit without the printed-document check; more than one ticked order needs
        /// confirmation.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_VIEW", this))
                return;
            if (!CheckSelection())
                return;
            if (this.mySelectedDocKeys.Length >1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(SalesOrderStringId.ConfirmMessage_ViewfollowingSalesOrder, this.mySelectedDocNos)))
                return;
            if (this.View(this.mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Like edit, but confirmation is always asked, even for a single order.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_DELETE", this))
                return;
            if (!CheckSelection())
                return;
            if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach(long docKey in this.mySelectedDocKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "SO", docKey) > 0)
                    {
                        if(!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_DELETE",this, Localizer.GetString(BaseStringId.ErrorMessage_DeletionCannotBeSaved)))
                            return;
                    }
                }
            }
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(SalesOrderStringId.ConfirmMessage_DeletefollowingSalesOrder, this.mySelectedDocNos)))
                return;
            if (this.Delete(this.mySelectedDocKeys))
                this.Close();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keyboard shortcuts: F2 edit, F12 view, Delete delete, F3 select the keyword text. A
        /// disabled button is not clicked, but the key is still marked handled.
        /// </summary>
        private void FormSOFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (sbtnEdit.Enabled)
                    sbtnEdit.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F12)
            {
                if (sbtnView.Enabled)
                    sbtnView.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Walks up from the focused control. Reaching null means focus is outside the
                // keyword box, so Delete acts on orders; inside the box the key is left for text
                // editing.
                Control c1 = this.ActiveControl;
                while (c1 != null && c1 != textEditKeyWord)
                    c1 = c1.Parent;
                if (c1 == null)
                {
                    if (sbtnDelete.Enabled)
                        sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closes the form only when every order opened without an error.
        /// </summary>
        private void sbtnBusinessFlow_Click(object sender, EventArgs e)
        {
            if (!CheckSelection())
                return;
            if (this.OpenBusinessFlow(this.mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Opens the master-data editor for the ticked orders on its own thread form, loading the
        /// form type by name and passing the command and the document info table to its
        /// constructor. This form stays open.
        /// </summary>
        private void sbtnEditInvoiceData_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_EDIT_MASTER_DATA", this))
                return;
            if (!CheckSelection())
                return;
            try
            {
                DataTable documentInfoTable = this.mySalesOrderCommand.GetDocumentInfoTable(this.mySelectedDocKeys);
                ThreadForm threadForm = new ThreadForm(typeof(FormEditSalesOrderData).AssemblyQualifiedName, new Type[] { this.mySalesOrderCommand.GetType(), documentInfoTable.GetType() }, new object[] { this.mySalesOrderCommand, documentInfoTable });
                threadForm.Show();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void salesOrderGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, true, this.myDBSetting);
        }

        /// <summary>
        /// Deletes each order through the command and removes its row from the grid table.
        /// Rows.Find matches on the table's primary key, and a row it does not find is skipped. An
        /// exception stops the loop, leaving earlier orders deleted and returning false so the form
        /// stays open. The success message reports the number of keys passed in.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool retValue = false;
            try
            {
                foreach(long docKey in docKeyList)
                {
                    this.mySalesOrderCommand.Delete(docKey);

                    DataRow tabledata = this.myDataTable.Rows.Find(docKey);
					if (tabledata != null)
						tabledata.Delete();
				}
                retValue = true;
                AppMessage.ShowMessage(this, Localizer.GetString(SalesOrderStringId.ShowMessage_TotalRecordHasDeleted, docKeyList.Length.ToString()));
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_OperationAborted));
            }
            catch (AppException x)
            {
                AppMessage.ShowErrorMessage(this, x.Message);
            }
            return retValue;
        }

        /// <summary>
        /// Loads each order for editing; a missing order or a load error makes the result false. An
        /// order with a transfer target is opened only if the system option or, when the option is
        /// not used, the user's access right allows it. Refusals there do not change the result, so
        /// the form can still close.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool retValue = true;
            foreach(long docKey in docKeyList)
            {
                SalesOrder salesOrder = null;
                try
                {
                    salesOrder = this.mySalesOrderCommand.Edit(docKey);
                    if (salesOrder == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_RecordDoesNotExist));
                    }
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                catch(StandardApplicationException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }

                if (salesOrder != null)
                {
                    bool valid = true;
                    if (salesOrder.ToDocType.ToString().Length > 0)
                    {
                        if(SystemOptionPolicy.GetOrCreate(this.myDBSetting).SalesOrderSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
                        {
                            if(!SystemOptionPolicy.GetOrCreate(this.myDBSetting).SalesOrderSystemOptionPolicy.CanEditTransferredDocuments)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorMessage_EditTransferredDocumentNotAllowed));
                                valid = false;
                            }
                        }
                        else
                        {
                            if(!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.ErrorMessage_EditTransferredDocumentNotAllowed)))
                                valid = false;
                        }
                    }

                    if (valid)
                    {
                        FormSalesOrderCmd.StartEntryForm(salesOrder);
                    }
                }
                else
                    retValue = false;
            }

            return retValue;
        }

        /// <summary>
        /// Opens each order for viewing; the result is false if any order could not be loaded,
        /// which keeps this form open.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool retValue = true;
            foreach(long docKey in docKeyList)
            {
                SalesOrder salesOrder = null;
                try
                {
                    salesOrder = this.mySalesOrderCommand.View(docKey);
                    if(salesOrder == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_RecordDoesNotExist));
                    }
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                catch(StandardApplicationException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }

                if (salesOrder != null)
                {
                    FormSalesOrderCmd.StartEntryForm(salesOrder);
                }
                else
                    retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// With no handler attached to the static business-flow event it returns false at once,
        /// showing nothing. Otherwise each order is started, and a failure on one is reported
        /// without stopping the rest.
        /// </summary>
        private bool OpenBusinessFlow(long[] docKeyList)
        {
            if (SalesOrderCommand.StartBussinessFlowEvent == null)
                return false;

            bool retValue = true;
            foreach(long docKey in docKeyList)
            {
                try
                {
                    this.mySalesOrderCommand.StartBusinessFlow(docKey);
                }
                catch (CYDETOR.Data.DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    retValue = false;
                }
                catch(StandardApplicationException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    retValue = false;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Saves the criteria here as well as on Closing, so the settings file is written each time
        /// the form closes and is disposed.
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

		/// <summary>
		/// Designer layout. The grid's tick column is bound to "ToBeUpdate", matching AddNewColumn,
		/// and Enter and Esc map to the Search and Close buttons through AcceptButton and
		/// CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesOrderFind));
            this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPhone_Fax = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRemark = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAgent = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAddress = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAttention = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDebtorCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditDebtorName = new DevExpress.XtraEditors.CheckEdit();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditOutStanding = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.salesOrderGrid1 = new CYDETOR.TelroNex.Invoicing.Sales.SalesOrder.SalesOrderGrid();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnEditMasterData = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnBusinessFlow = new DevExpress.XtraEditors.SimpleButton();
            this.panelEdit = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOutStanding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelEdit)).BeginInit();
            this.panelEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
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
            // checkEditDebtorCode
            // 
            resources.ApplyResources(this.checkEditDebtorCode, "checkEditDebtorCode");
            this.checkEditDebtorCode.Name = "checkEditDebtorCode";
            this.checkEditDebtorCode.Properties.AccessibleDescription = resources.GetString("checkEditDebtorCode.Properties.AccessibleDescription");
            this.checkEditDebtorCode.Properties.AccessibleName = resources.GetString("checkEditDebtorCode.Properties.AccessibleName");
            this.checkEditDebtorCode.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDebtorCode.Properties.AutoHeight")));
            this.checkEditDebtorCode.Properties.Caption = resources.GetString("checkEditDebtorCode.Properties.Caption");
            this.checkEditDebtorCode.Properties.DisplayValueChecked = resources.GetString("checkEditDebtorCode.Properties.DisplayValueChecked");
            this.checkEditDebtorCode.Properties.DisplayValueGrayed = resources.GetString("checkEditDebtorCode.Properties.DisplayValueGrayed");
            this.checkEditDebtorCode.Properties.DisplayValueUnchecked = resources.GetString("checkEditDebtorCode.Properties.DisplayValueUnchecked");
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
            // checkEditDebtorName
            // 
            resources.ApplyResources(this.checkEditDebtorName, "checkEditDebtorName");
            this.checkEditDebtorName.Name = "checkEditDebtorName";
            this.checkEditDebtorName.Properties.AccessibleDescription = resources.GetString("checkEditDebtorName.Properties.AccessibleDescription");
            this.checkEditDebtorName.Properties.AccessibleName = resources.GetString("checkEditDebtorName.Properties.AccessibleName");
            this.checkEditDebtorName.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDebtorName.Properties.AutoHeight")));
            this.checkEditDebtorName.Properties.Caption = resources.GetString("checkEditDebtorName.Properties.Caption");
            this.checkEditDebtorName.Properties.DisplayValueChecked = resources.GetString("checkEditDebtorName.Properties.DisplayValueChecked");
            this.checkEditDebtorName.Properties.DisplayValueGrayed = resources.GetString("checkEditDebtorName.Properties.DisplayValueGrayed");
            this.checkEditDebtorName.Properties.DisplayValueUnchecked = resources.GetString("checkEditDebtorName.Properties.DisplayValueUnchecked");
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
            this.groupBox1.Controls.Add(this.checkEditDebtorName);
            this.groupBox1.Controls.Add(this.checkEditAddress);
            this.groupBox1.Controls.Add(this.checkEditDocNo);
            this.groupBox1.Controls.Add(this.checkEditAttention);
            this.groupBox1.Controls.Add(this.checkEditDebtorCode);
            this.groupBox1.Controls.Add(this.checkEditAgent);
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Controls.Add(this.checkEditOutStanding);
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
            // checkEditOutStanding
            // 
            resources.ApplyResources(this.checkEditOutStanding, "checkEditOutStanding");
            this.checkEditOutStanding.Name = "checkEditOutStanding";
            this.checkEditOutStanding.Properties.AccessibleDescription = resources.GetString("checkEditOutStanding.Properties.AccessibleDescription");
            this.checkEditOutStanding.Properties.AccessibleName = resources.GetString("checkEditOutStanding.Properties.AccessibleName");
            this.checkEditOutStanding.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditOutStanding.Properties.AutoHeight")));
            this.checkEditOutStanding.Properties.Caption = resources.GetString("checkEditOutStanding.Properties.Caption");
            this.checkEditOutStanding.Properties.DisplayValueChecked = resources.GetString("checkEditOutStanding.Properties.DisplayValueChecked");
            this.checkEditOutStanding.Properties.DisplayValueGrayed = resources.GetString("checkEditOutStanding.Properties.DisplayValueGrayed");
            this.checkEditOutStanding.Properties.DisplayValueUnchecked = resources.GetString("checkEditOutStanding.Properties.DisplayValueUnchecked");
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.salesOrderGrid1);
            this.panelControl1.Controls.Add(this.ucSearchResult1);
            this.panelControl1.Name = "panelControl1";
            // 
            // salesOrderGrid1
            // 
            resources.ApplyResources(this.salesOrderGrid1, "salesOrderGrid1");
            this.salesOrderGrid1.Name = "salesOrderGrid1";
            this.salesOrderGrid1.ShowTickColumn = true;
            this.salesOrderGrid1.TickColumnFieldName = "ToBeUpdate";
            this.salesOrderGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.salesOrderGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.salesOrderGrid1_DrawGroupPanelEvent);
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
            this.panelControl2.Controls.Add(this.sbtnEditMasterData);
            this.panelControl2.Controls.Add(this.panelControl5);
            this.panelControl2.Controls.Add(this.panelEdit);
            this.panelControl2.Controls.Add(this.panelControl4);
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnEditMasterData
            // 
            resources.ApplyResources(this.sbtnEditMasterData, "sbtnEditMasterData");
            this.sbtnEditMasterData.Name = "sbtnEditMasterData";
            this.sbtnEditMasterData.Click += new System.EventHandler(this.sbtnEditInvoiceData_Click);
            // 
            // panelControl5
            // 
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.sbtnBusinessFlow);
            this.panelControl5.Name = "panelControl5";
            // 
            // sbtnBusinessFlow
            // 
            resources.ApplyResources(this.sbtnBusinessFlow, "sbtnBusinessFlow");
            this.sbtnBusinessFlow.Name = "sbtnBusinessFlow";
            this.sbtnBusinessFlow.Click += new System.EventHandler(this.sbtnBusinessFlow_Click);
            // 
            // panelEdit
            // 
            resources.ApplyResources(this.panelEdit, "panelEdit");
            this.panelEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelEdit.Controls.Add(this.sbtnView);
            this.panelEdit.Controls.Add(this.sbtnEdit);
            this.panelEdit.Controls.Add(this.sbtnDelete);
            this.panelEdit.Name = "panelEdit";
            // 
            // panelControl4
            // 
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.sbtnClose);
            this.panelControl4.Name = "panelControl4";
            // 
            // FormSalesOrderFind
            // 
            this.AcceptButton = this.simpleButtonSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panel1);
            this.Name = "FormSalesOrderFind";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSOList_Closing);
            this.Load += new System.EventHandler(this.FormSOList_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormSOFind_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOutStanding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelEdit)).EndInit();
            this.panelEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#region "Field Definition"
        private CYDETOR.Data.DBSetting myDBSetting;
        private DataTable myDataTable;
        private SalesOrderCommand mySalesOrderCommand;

        /// <summary>
        /// Advanced criteria, created on the first advanced search and kept for the life of the
        /// form.
        /// </summary>
        private SalesOrderAdvanceCriteria myCriteria;

        /// <summary>
        /// True while a basic or advanced search is refilling myDataTable.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Written by CheckSelection and read by the action that called it; it is valid only right
        /// after a successful CheckSelection.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Set by ReloadAllColumns and never cleared, so the Search button keeps requesting all
        /// columns after the grid asks for them.
        /// </summary>
        private bool myLoadAllColumns = false;
        /// <summary>
        /// Quoted, comma-separated DocNo list built by CheckSelection for the confirmation
        /// messages.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// File that holds the keyword check box states between sessions.
        /// </summary>
        private const string CriteriaFilename = "SalesOrderFind.setting";
        private bool myIsInSOP;
        private ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication;
        #endregion

		#region "Controls"
        private System.ComponentModel.IContainer components = null;
        private UCSearchResult ucSearchResult1;
        private SalesOrderGrid salesOrderGrid1;
        private DevExpress.XtraEditors.CheckEdit checkEditAddress;
        private DevExpress.XtraEditors.CheckEdit checkEditAgent;
        private DevExpress.XtraEditors.CheckEdit checkEditAttention;
        private DevExpress.XtraEditors.CheckEdit checkEditDebtorCode;
        private DevExpress.XtraEditors.CheckEdit checkEditDebtorName;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
        private DevExpress.XtraEditors.CheckEdit checkEditNote;
        private DevExpress.XtraEditors.CheckEdit checkEditOutStanding;
        private DevExpress.XtraEditors.CheckEdit checkEditPhone_Fax;
        private DevExpress.XtraEditors.CheckEdit checkEditRemark;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnBusinessFlow;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnEditMasterData;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private System.Windows.Forms.Label labelKeyWord;
		#endregion

        #region Event

        /// <summary>
        /// Base argument passed to scripts: it exposes the filter, grid and button panels, the grid
        /// control, the form and its database setting, so script code can change the form.
        /// </summary>
        public class FormEventArgs
        {
            private FormSalesOrderFind myForm;

            public FormEventArgs(FormSalesOrderFind form)
            {
                this.myForm = form;
            }

            public PanelControl PanelFilter
            {
                get
                {
                    return this.myForm.panel1;
                }
            }

            public PanelControl PanelGrid
            {
                get
                {
                    return this.myForm.panelControl1;
                }
            }

            public PanelControl PanelButton
            {
                get
                {
                    return this.myForm.panelControl2;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return this.myForm.salesOrderGrid1.GridControl;
                }
            }

            public FormSalesOrderFind Form
            {
                get
                {
                    return this.myForm;
                }
            }

            public DBSetting DBSetting
            {
                get { return this.myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormSalesOrderFind form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Also carries the result table, which the searches pass after it is filled and before the
        /// grid is rebound to it.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormSalesOrderFind form, DataTable gridDataTable)
                : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get
                {
                    return this.myGridDataTable;
                }
            }
        }

        #endregion
    }
}
