/*
 * Searches outstanding AP documents and lets the user mark or unmark ticked rows as bad debt, bad
 * debt relief, or both, including a separate "past" relief path. Search controls are copied into
 * myCommand.Criteria by AssignCriteria, and LoadData then fills the grid: it replaces the grid's
 * table, or merges into it when the user keeps earlier results. Each create or undo action runs
 * over the rows whose Select column is true, inside one database transaction, through a command
 * built on that transaction. Every handler then calls SetAPBadDebtViewSource and
 * SetAPBadDebtControl to recompute which buttons are visible. myEntity is shared and is
 * overwritten by every load.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using Convert=CYDETOR.Data.Convert;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{

	#region FormManageAPBadDebt
	[SingleInstanceThreadForm]
	public class FormManageAPBadDebt : XtraForm
	{
		/// <summary>
		/// Caller's connection settings. Searches and read-only loads use it directly, and every
		/// write action starts its own transaction from it.
		/// </summary>
		DBSetting myDBSetting;
		/// <summary>
		/// Command on the non-transactional settings: it holds the search criteria, the bad-debt
		/// account settings and numbering formats, and serves searches and the per-row loads used
		/// to show or hide buttons.
		/// </summary>
		APBadDebtCommand myCommand;
		/// <summary>
		/// Entity from the most recent LoadAPBadDebt call anywhere in the form, so it reflects only
		/// the last row touched and must be reloaded before use.
		/// </summary>
		APBadDebtEntity myEntity;
		/// <summary>
		/// Becomes true after the first Load, so ucSearchResult1 is linked to the grid only once
		/// and later Load events rebind the data instead.
		/// </summary>
		bool myInitialized;
        /// <summary>
        /// Records which mouse button went down on gvMaster, so gvMaster_DoubleClick can ignore
        /// double-clicks that are not made with the left button.
        /// </summary>
        CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.PanelControl pnBasicCriteria;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBDWithBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBD;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBDR;
        private DevExpress.XtraEditors.GroupControl gbSearchOptions;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.CheckEdit chkedtMoreThanSixMonths;
        private System.Windows.Forms.Label label16;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBDWithBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBD;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBDR;
        private DevExpress.XtraEditors.DateEdit dateEditSearchDate;
        private DevExpress.XtraEditors.SimpleButton sbtnViewAPCNSource;
        private DevExpress.XtraEditors.SimpleButton sbtnViewJESource;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraGrid.GridControl gctrMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colBadDebtRecovery;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.PanelControl panelControlButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierInvoiceNo;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoPastBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnCreatePastBDR;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;

		#region Constructors

		public FormManageAPBadDebt(DBSetting dbSetting)
		{
			// The controls must exist before the helpers below touch them, and myCommand must be
			// created before InitializeUserControls reads its Criteria.
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myCommand = APBadDebtCommand.Create(myDBSetting);

            new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);

			InitializeUserControls();
			InitializeFormControl();

            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(gvMaster);
        }

		#endregion //Constructors

		/// <summary>
		/// Copies the saved criteria into the search controls and builds the lookup table that
		/// turns the numeric Status column into localized bad-debt type names.
		/// </summary>
		void InitializeUserControls()
		{
			ucCreditorSelector1.Initialize(myDBSetting, myCommand.Criteria.CreditorFilter);
            dateEditSearchDate.DateTime = myCommand.Criteria.SearchAPDocDate;
            chkedtMoreThanSixMonths.Checked = myCommand.Criteria.IsMoreThanSixMonth;

			//Add APBadDebtType to Repository
			System.Data.DataTable dataTable = new System.Data.DataTable();
			dataTable.Columns.Add("Status", typeof(int));
			dataTable.Columns.Add("BadDebtType", typeof(string));

			// Each Status value is the position of the string in the order GetEnumStrings returns
			// it, so the third string gets Status 2. The labels match the stored Status numbers
			// only while that order follows the enum's numeric values.
			int count = 0;
			foreach (string enumString in Localizer.GetEnumStrings(typeof(APBadDebtType)))
			{
				DataRow row = dataTable.NewRow();
				row["Status"] = count;
				row["BadDebtType"] = enumString;
				dataTable.Rows.Add(row);
				count++;
			}
            repositoryItemLookUpEdit1.DisplayMember = "BadDebtType";
            repositoryItemLookUpEdit1.ValueMember = "Status";
            repositoryItemLookUpEdit1.DataSource = dataTable;
		}

		void InitializeFormControl()
		{
            // Registers each grid field name as a Date or Currency kind, then InitControls applies
            // those kinds to this form's controls.
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("OriginalDocDate", "Date");
            util.AddField("DocDate", "Date");
            util.AddField("DueDate", "Date");
            util.AddField("Outstanding", "Currency");
            util.AddField("Total", "Currency");
            util.AddField("LocalTotal", "Currency");
			util.AddField("NetTotal", "Currency");
            util.AddField("LocalNetTotal", "Currency");
            util.AddField("Tax", "Currency");
            util.AddField("LocalTax", "Currency");
            util.AddField("PaymentAmt", "Currency");
            util.AddField("LocalPaymentAmt", "Currency");
			util.InitControls(this);
		}

		#region Fill and Append Grid

		/// <summary>
		/// Throws the current table away and binds the new search result. A load failure shows a
		/// message and leaves the old data bound.
		/// </summary>
		public void FillGrid()
		{
			try
			{
				gctrMaster.DataSource = LoadData();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
			}
		}

		/// <summary>
		/// Returns null when the result has no "Document" table. Otherwise it adds a boolean Select
		/// column, which the checkbox column, the Select("Select=true") filters and the (bool)
		/// casts elsewhere all depend on.
		/// </summary>
		DataTable LoadData()
		{
			DataSet ds = myCommand.LoadOutstandingAPDocumentWithTax(true);
			DataTable dt = null;
			if (ds.Tables.Contains("Document"))
			{
				dt = ds.Tables["Document"];

				// Added only when missing, so a table that already has Select is not given a
				// second column of that name.
				if (dt != null && dt.Columns["Select"] == null)
				{
					// DefaultValue covers rows that arrive later, for example through Merge in
					// AppendGrid. The loop below covers rows that are already present.
					DataColumn col = dt.Columns.Add("Select", typeof(bool));
					col.DefaultValue = false;
					foreach (DataRow row in dt.Rows)
					{
						row[col] = false;
					}
				}
			}

			return dt;
		}

		/// <summary>
		/// Merges a new search result into the rows already shown, so earlier results stay visible
		/// and their ticks survive.
		/// </summary>
		public void AppendGrid()
		{
			// Ends any pending edit on the focused row so its latest Select value is in the
			// DataRow before the ticks are collected. Int32.MinValue is the grid's invalid row
			// handle.
			if (gvMaster.FocusedRowHandle != Int32.MinValue && gvMaster.RowCount > 0)
			{
				gvMaster.GetDataRow(gvMaster.FocusedRowHandle).EndEdit();
			}
			try
			{
				DataTable dt = LoadData();
				if (dt != null)
				{
					DataTable dtold = (DataTable)gctrMaster.DataSource;
					// Replaces the table outright when there is nothing to merge into, or when the
					// two results are keyed on different columns. Both tables must have a primary
					// key, or PrimaryKey[0] throws.
					if (dtold == null || dtold.Rows.Count == 0 || dtold.PrimaryKey[0].ColumnName != dt.PrimaryKey[0].ColumnName)
					{
						gctrMaster.DataSource = dt;
					}
					else
					{
						// An empty new result leaves the current grid unchanged.
						if (dt.Rows.Count > 0)
						{
							// The keys of ticked rows are saved first because Merge overwrites
							// matching rows with incoming values, which carry Select = false.
							ArrayList toSet = null;
							DataColumn col = dtold.Columns["Select"];

                            toSet = new ArrayList();
                            foreach (DataRow dr in dtold.Rows)
                            {
                                if ((bool)dr[col])
                                {
                                    toSet.Add(dr[dtold.PrimaryKey[0]]);
                                }
                            }

							// Unbinds the grid so it does not react to each row change during the
							// merge.
							gctrMaster.DataSource = null;

							DataSet dsm = new DataSet();
							// A DataTable can belong to only one DataSet, so it is detached from
							// any current set before being added to the temporary one.
							if (dtold.DataSet != null) dtold.DataSet.Tables.Remove(dtold);
							dsm.Tables.Add(dtold);
							// Rows whose primary key matches are updated in place and new keys are
							// appended. Nothing is deleted, so every saved key can still be found
							// below.
							dsm.Merge(dt);

							for (int i = 0; i < toSet.Count; i++)
							{
								dtold.Rows.Find(toSet[i])[col] = true;
							}

							// Marks all rows unchanged. The table is then detached from the
							// temporary set so it can be rebound alone.
							dsm.AcceptChanges();
							dsm.Tables.Remove(dtold);
							gctrMaster.DataSource = dtold;
						}
					}
				}
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
			}
		}

		#endregion //Fill and Append Grid

		public void SearchRecord()
		{
			// KeepSearchResult comes from the ucSearchResult1 option, copied in sbtnSearch_Click
			// just before this call.
			if (myCommand.Criteria.KeepSearchResult)
			{
				AppendGrid();
			}
			else
			{
				FillGrid();
			}
			if (gvMaster.RowCount > 0) gctrMaster.Focus();
		}

		void sbtnSearch_Click(object sender, EventArgs e)
		{
			AssignCriteria();
			myCommand.Criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			SearchRecord();
		}

		#region Assign Criteria

		/// <summary>
		/// Writes the date, without its time part, and the six-month flag into the criteria. The
		/// creditor filter object was handed to ucCreditorSelector1 at initialization and is not
		/// copied here.
		/// </summary>
		void AssignCriteria()
		{
			if (myCommand.Criteria != null)
			{
				myCommand.Criteria.SearchAPDocDate = dateEditSearchDate.DateTime.Date;
                myCommand.Criteria.IsMoreThanSixMonth = chkedtMoreThanSixMonths.Checked;
			}
		}
		#endregion //Assign Criteria
		
        #region Set Controls

        /// <summary>
        /// Loads the entity for the focused row, then shows the journal-entry view button for BD or
        /// BDR rows that have a JE key. The credit-note view button is shown for BD rows with
        /// BDCNDocKey, or BDWithBDR rows with BDWithBDRCNDocKey. It runs on every focus change, so
        /// each move costs one load.
        /// </summary>
        private void SetAPBadDebtViewSource()
        {
            // Read from the panel rather than recomputed, so panelControl1 stays shown whenever
            // the action-button panel is visible even if no view button applies.
            bool showPanelSource = panelControlButton.Visible;

            //View Journal Entry
            //BDR : Bad Debt Relief
            //BD : Bad Debt
            bool showViewJE = false;

            //View AP Credit Note
            //BD : Bad Debt
            //BD + BDR : Bad Debt With Bad Debt Relief
            bool showViewAPCN = false;

            DataRow row = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);

            // With no focused row, both view buttons end up hidden.
            if (row != null)
            {
                myEntity = myCommand.LoadAPBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());
                showViewJE = ((myEntity.BadDebtType == APBadDebtType.BDR ||
                                myEntity.BadDebtType == APBadDebtType.BD) &&
                                myEntity.JEDocKey != DBNull.Value);

                showViewAPCN = ((myEntity.BadDebtType == APBadDebtType.BD &&
                                myEntity.BDCNDocKey != DBNull.Value) ||
                                (myEntity.BadDebtType == APBadDebtType.BDWithBDR &&
                                myEntity.BDWithBDRCNDocKey != DBNull.Value));
            }

            panelControl1.Visible = (showPanelSource || showViewJE || showViewAPCN);
            sbtnViewJESource.Visible = showViewJE;
            sbtnViewAPCNSource.Visible = showViewAPCN;
        }

        /// <summary>
        /// Pushes pending grid edits, hides the action panel and both past-relief buttons, then
        /// scans the ticked rows. A past-relief button reappears only when every ticked row agrees
        /// on bad-debt type, on whether it has a JE key, and on age. Example: two ticked rows of
        /// type None, both dated before ActualDataStartDate, show Create Past BDR. If either is
        /// dated later, the loop breaks and both past-relief buttons stay hidden. With no ticked
        /// rows, allSameSelected stays false.
        /// </summary>
        void SetAPBadDebtControl()
        {
            GridViewUtils.UpdateData(gvMaster);

            // Recomputed from the view buttons because panelControlButton is hidden just below and
            // can no longer keep this panel shown.
            panelControl1.Visible = sbtnViewJESource.Visible || sbtnViewAPCNSource.Visible;

            panelControlButton.Visible = false;
            sbtnCreatePastBDR.Visible = false;
            sbtnUndoPastBDR.Visible = false;
            APBadDebtType selectedType = APBadDebtType.None;
            bool selectedIsMoreThanSixMonth = false;
            bool selectedIsBDRFGLUncreate = false;
            DataTable dt = (DataTable)gctrMaster.DataSource;
            // With no table bound, the method stops here and leaves all the buttons hidden.
            if (dt == null) return;
            DataColumn col = dt.Columns["Select"];
            int count = 0;
            bool allSameSelected = false;

            foreach (DataRow dr in dt.Rows)
            {
                if ((bool)dr[col])
                {
                    // One database load per ticked row, so ticking many rows makes each refresh
                    // slower.
                    myEntity = myCommand.LoadAPBadDebt(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());

                    // Age is judged against the fiscal year's ActualDataStartDate with a strict
                    // comparison, so a document dated exactly on that date does not count as
                    // older.
                    bool currentIsMoreThanSixMonth = Convert.ToDateTime(dr["OriginalDocDate"]).CompareTo(FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate) < 0;
                    if (count == 0)
                    {
                        selectedType = myEntity.BadDebtType;
                        selectedIsMoreThanSixMonth = currentIsMoreThanSixMonth;
                        selectedIsBDRFGLUncreate = myEntity.JEDocKey == DBNull.Value;
                        allSameSelected = true;
                    }
                    else
                    {
                        if (selectedType != myEntity.BadDebtType 
                            || selectedIsBDRFGLUncreate != (myEntity.JEDocKey == DBNull.Value) 
                            || selectedIsMoreThanSixMonth != currentIsMoreThanSixMonth)
                        {
                            allSameSelected = false;
                            break;
                        }
                    }
                    count++;
                }
            }
            
            if (allSameSelected)
            {
                if (selectedType == APBadDebtType.None)
                {
                    sbtnCreatePastBDR.Visible = selectedIsMoreThanSixMonth;
                }
                else if (selectedType == APBadDebtType.BDR)
                {
                    sbtnUndoPastBDR.Visible = selectedIsBDRFGLUncreate;
                }
            }
        }

        #endregion //Set Controls

        #region CreateBadDebtRelief
        /// <summary>
        /// Reloads the account settings so changes saved elsewhere are seen, and requires both
        /// relief accounts before creating relief. The finally block refreshes the buttons even
        /// after an early return or a failure.
        /// </summary>
        private void sbtnCreateBDR_Click(object sender, EventArgs e)
		{
            try
            {
                myCommand.ReloadAPBadDebtSettings();
                // The account is compared by its string form, so a DBNull or empty value counts as
                // missing and stops the action with a message.
                if (myCommand.BadDebtReliefAccNo.ToString() == string.Empty)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));
                    return;
                }

                if (myCommand.BadDebtReliefSalesAccNo.ToString() == string.Empty)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtReliefSalesCannotBeEmpty));
                    return;
                }

                AssignCriteria();
                CreateBadDebt(APBadDebtType.BDR);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetAPBadDebtViewSource();
                SetAPBadDebtControl();
            }
        }
        #endregion //CreateBadDebtRelief

        #region CreateBadDebt
		/// <summary>
		/// Bad debt needs both the bad debt account and the bad debt relief account to be set.
		/// </summary>
		private void sbtnCreateBD_Click(object sender, System.EventArgs e)
		{
            try
            {
                myCommand.ReloadAPBadDebtSettings();
                if (myCommand.BadDebtAccNo.ToString() == string.Empty)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));
                    return;
                }

                if (myCommand.BadDebtReliefAccNo.ToString() == string.Empty)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));
                    return;
                }

                AssignCriteria();
                CreateBadDebt(APBadDebtType.BD);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetAPBadDebtViewSource();
                SetAPBadDebtControl();
            }
		}

        /// <summary>
        /// Bad debt together with relief checks only the bad debt account.
        /// </summary>
        private void sbtnCreateBDWithBDR_Click(object sender, EventArgs e)
        {
            try
            {
                myCommand.ReloadAPBadDebtSettings();
                if (myCommand.BadDebtAccNo.ToString() == string.Empty)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));
                    return;
                }

                AssignCriteria();
                CreateBadDebt(APBadDebtType.BDWithBDR);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetAPBadDebtViewSource();
                SetAPBadDebtControl();
            }
        }
        #endregion //CreateBadDebt

        /// <summary>
        /// Asks for a date and a numbering format, then applies the chosen bad-debt action to each
        /// ticked row in a single transaction. Rows whose current type does not allow the change
        /// are skipped without a message. Errors are rethrown for the calling click handler to
        /// show.
        /// </summary>
        private void CreateBadDebt(APBadDebtType badDebtType)
        {
            GridViewUtils.UpdateData(gvMaster);
            // These flags are fixed here. canUseCancelDoc starts true, so the numbering dialog
            // always opens when at least one row is ticked.
            bool hasSelectedNewDoc = true;
			bool ignoreDate = false;
            string docFormat = string.Empty;
            DateTime documentDate = myCommand.Criteria.BadDebtDate;
            bool canUseCancelDoc = true;
            string lastDocNo = "";
            DataRow[] rows = ((DataTable)gctrMaster.DataSource).Select("Select=true");

            // With no ticked rows, no dialog opens and the transaction below commits without
            // changes.
            if (rows.Length != 0)
            {
                if (canUseCancelDoc)
                {
                    // Relief is posted as a journal entry, so its dialog takes a JE date and the
                    // relief numbering format. The other two types use the credit-note dialog and
                    // the bad-debt format. Cancelling either dialog returns before any transaction
                    // starts.
                    if (badDebtType == APBadDebtType.BDR)
                    {
                        using (FormSetJEDocNoFormat dialog = new FormSetJEDocNoFormat(myDBSetting, false, hasSelectedNewDoc, ignoreDate))
                        {
                            dialog.JEDate = documentDate;
                            dialog.JEDocNo = "<<New>>";
                            dialog.Type = APJEBadDebtType.BDR;
                            dialog.DocNoFormat = myCommand.BadDebtReliefDocNoFormat;
                            dialog.UseCancelDoc = myCommand.UseCancelledDocForBadDebt;
                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                documentDate = dialog.JEDate;
                                docFormat = dialog.DocNoFormat;
                                // canUseCancelDoc becomes the opposite of the dialog's choice. If
                                // the user ticks UseCancelDoc, canUseCancelDoc turns false and the
                                // Reset calls below are skipped for every row.
                                if (hasSelectedNewDoc)
									canUseCancelDoc = !dialog.UseCancelDoc;
                            }
                            else
                                return;
                        }
                    }
                    else
                    {
                        using (FormSetCNDocNoFormat dialog = new FormSetCNDocNoFormat(myDBSetting, false, hasSelectedNewDoc, ignoreDate))
                        {
                            dialog.CNDate = documentDate;
                            dialog.CNDocNo = "<<New>>";
                            dialog.DocNoFormat = myCommand.BadDebtDocNoFormat;
                            dialog.UseCancelDoc = myCommand.UseCancelledDocForBadDebt;
                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                documentDate = dialog.CNDate;
                                docFormat = dialog.DocNoFormat;
                                if (hasSelectedNewDoc)
									canUseCancelDoc = !dialog.UseCancelDoc;
                            }
                            else
                                return;
                        }
                    }
                }
            }
            
			// The chosen date goes back into myCommand's criteria, which Dispose saves, and is
			// copied into the transactional command below.
			myCommand.Criteria.BadDebtDate = documentDate;
            DBSetting db = myDBSetting.StartTransaction();
            try
            {
                // Built on the transaction's settings so every load and write for these rows goes
                // through the same transaction.
                APBadDebtCommand opt = APBadDebtCommand.Create(db);
                opt.Criteria.BadDebtDate = myCommand.Criteria.BadDebtDate;
                foreach (DataRow dr in rows)
                {
                    lastDocNo = dr["DocNo"].ToString();
                    myEntity = opt.LoadAPBadDebt(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());
                    // The allowed moves are None to BDR, BDR to BD, and None to BDWithBDR. For
                    // example, choosing BD on a row still at None leaves that row untouched.
                    if ((myEntity.BadDebtType == APBadDebtType.None && badDebtType == APBadDebtType.BDR) ||
                        (myEntity.BadDebtType == APBadDebtType.BDR && badDebtType == APBadDebtType.BD) ||
                        (myEntity.BadDebtType == APBadDebtType.None && badDebtType == APBadDebtType.BDWithBDR))
                    {
                        // When the entity's IsUncancel check for the requested kind is true, the
                        // matching Reset runs only if the user did not choose UseCancelDoc.
                        if (badDebtType == APBadDebtType.BDR && myEntity.IsUncancelBadDebtRelief())
                        {
                            if (canUseCancelDoc) myEntity.ResetBadDebtRelief();
                        }
                        else if (badDebtType == APBadDebtType.BD && myEntity.IsUncancelBadDebt())
                        {
                            if (canUseCancelDoc) myEntity.ResetBadDebt();
                        }
                        else if (badDebtType == APBadDebtType.BDWithBDR && myEntity.IsUncancelBadDebtWithBadDebtRelief())
                        {
                            if (canUseCancelDoc) myEntity.ResetBadDebtWithBadDebtRelief();
                        }

                        // All processed rows share the numbering format chosen in the dialog,
                        // which is empty when no row was ticked.
                        myEntity.DocNoFormat = docFormat;
                        if (badDebtType == APBadDebtType.BDR)
                        {
                            myEntity.CreateBadDebtRelief();
                        }
                        else if (badDebtType == APBadDebtType.BD)
                        {
                            myEntity.CreateBadDebt();
                        }
                        else if (badDebtType == APBadDebtType.BDWithBDR)
                        {
                            myEntity.CreateBadDebtWithBadDebtRelief();
                        }
                    }
                }

                // Commit is reached only after every row succeeds. EndTransaction in finally runs
                // on both success and failure.
                db.Commit();
            }
            catch (Exception ex)
            {
                // Names the document being processed when the error occurred, so the click
                // handler's message points to it. lastDocNo is empty only if the failure came
                // before the first row.
                if (lastDocNo.Length > 0)
                    throw new Exception(Localizer.GetString(ManageAPBadDebtStringId.ErrorOnAPIVNO, lastDocNo, ex.Message));
                else
                    throw new Exception(ex.Message);
            }
            finally
            {
                db.EndTransaction();
            }
        }

        #region Undo BadDebtRelief
        private void sbtnUndoBDR_Click(object sender, EventArgs e)
        {
            try
            {
                myCommand.ReloadAPBadDebtSettings();
                AssignCriteria();
                UndoBadDebt(APBadDebtType.BDR);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetAPBadDebtViewSource();
                SetAPBadDebtControl();
            }
        }
        #endregion //Undo BadDebtRelief

        #region Undo BadDebt

        private void sbtnUndoBD_Click(object sender, EventArgs e)
		{
            try
            {
                myCommand.ReloadAPBadDebtSettings();
                AssignCriteria();
                UndoBadDebt(APBadDebtType.BD);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetAPBadDebtViewSource();
                SetAPBadDebtControl();
            }
		}

        private void sbtnUndoBDWithBDR_Click(object sender, EventArgs e)
        {
            try
            {
                myCommand.ReloadAPBadDebtSettings();
                AssignCriteria();
                UndoBadDebt(APBadDebtType.BDWithBDR);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetAPBadDebtViewSource();
                SetAPBadDebtControl();
            }
        }

        #endregion //Undo BadDebt

        /// <summary>
        /// Undoes the requested type on each ticked row whose current type matches it exactly, in
        /// one transaction and without a dialog. Undo BD on a row at BDR, for example, leaves it
        /// unchanged. Errors are rethrown with the current document number.
        /// </summary>
        private void UndoBadDebt(APBadDebtType badDebtType)
        {
            GridViewUtils.UpdateData(gvMaster);
            string lastDocNo = string.Empty;
            DataRow[] rows = ((DataTable)gctrMaster.DataSource).Select("Select=true");
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                APBadDebtCommand cmd = APBadDebtCommand.Create(dbSetting);
                foreach (DataRow dr in rows)
                {
                    lastDocNo = dr["DocNo"].ToString();
                    myEntity = cmd.LoadAPBadDebt(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());
                    if (badDebtType == APBadDebtType.BDR)
                    {
                        if (myEntity.BadDebtType == APBadDebtType.BDR)
                            myEntity.UndoBadDebtRelief();
                    }
                    else if (badDebtType == APBadDebtType.BD)
                    {
                        if (myEntity.BadDebtType == APBadDebtType.BD)
                            myEntity.UndoBadDebt();
                    }
                    else if (badDebtType == APBadDebtType.BDWithBDR)
                    {
                        if (myEntity.BadDebtType == APBadDebtType.BDWithBDR)
                            myEntity.UndoBadDebtWithBadDebtRelief();
                    }
                }
                dbSetting.Commit();
            }
            catch (Exception ex)
            {
                if (lastDocNo.Length > 0)
                    throw new Exception(Localizer.GetString(ManageAPBadDebtStringId.ErrorOnAPIVNO, lastDocNo, ex.Message));
                else
                    throw new Exception(ex.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        #region View Source
		/// <summary>
		/// Reloads the focused row's entity and opens its journal entry. Unboxing JEDocKey to long
		/// throws if it is DBNull, so this relies on the button being shown only when
		/// SetAPBadDebtViewSource found a JE key.
		/// </summary>
		private void sbtnViewJESource_Click(object sender, EventArgs e)
		{
			DataRow dr = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
			if (dr != null)
			{
				myEntity = myCommand.LoadAPBadDebt(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());
                Controller.DocumentDispatcher.Open(myDBSetting, "JE", (long)myEntity.JEDocKey);
			}
		}

		/// <summary>
		/// Picks the credit-note key that belongs to the entity's current type. Rows of any other
		/// type open nothing.
		/// </summary>
		private void sbtnViewAPCNSource_Click(object sender, EventArgs e)
		{
			DataRow dr = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
			if (dr != null)
			{
				myEntity = myCommand.LoadAPBadDebt(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());
				if (myEntity.BadDebtType == APBadDebtType.BD)
					Controller.DocumentDispatcher.Open(myDBSetting, "PC", (long)myEntity.BDCNDocKey);
				else if (myEntity.BadDebtType == APBadDebtType.BDWithBDR)
					Controller.DocumentDispatcher.Open(myDBSetting, "PC", (long)myEntity.BDWithBDRCNDocKey);
			}
		}
        #endregion //View Source
		
		#region Form Event
		/// <summary>
		/// KeyPreview is on, so these keys reach the form before its controls. F3 goes through
		/// PerformClick so the search reads criteria exactly as the button does.
		/// </summary>
		private void FormManageAPBadDebt_KeyDown(object sender, KeyEventArgs e)
		{
			//Close by ESCAPE key
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
            else if (e.KeyCode == Keys.F3)
            {
                sbtnSearch.PerformClick();
            }
		}

		/// <summary>
		/// Copies the current control values into the criteria and saves them before the components
		/// are disposed, while the controls can still be read.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			AssignCriteria();
			myCommand.SaveSetting();
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// When Load fires after the first time, the table is unbound and rebound so the grid reads
		/// it again. The first time, ucSearchResult1 is linked to gvMaster's Select column.
		/// </summary>
		private void FormManageAPBadDebt_Load(object sender, EventArgs e)
		{
			if (myInitialized)
			{
				DataTable dt = (DataTable)gctrMaster.DataSource;
				gctrMaster.DataSource = null;
				gctrMaster.DataSource = dt;
			}
			else
			{
				ucSearchResult1.Initialize(gvMaster, "Select");
				myInitialized = true;
			}
		}

		private void ucSearchResult1_AfterCheckAllEvent(object sender, EventArgs e)
		{
			SetAPBadDebtControl();
		}

		private void ucSearchResult1_AfterUncheckAllEvent(object sender, EventArgs e)
		{
			SetAPBadDebtControl();
		}

		private void ucSearchResult1_AfterUncheckAllInSelectionEvent(object sender, EventArgs e)
		{
			SetAPBadDebtControl();
		}

		/// <summary>
		/// A single tick changes. SetAPBadDebtControl first pushes the edit into the DataRow, so
		/// the new value is counted in its scan.
		/// </summary>
		private void repositoryItemCheckEdit2_EditValueChanged(object sender, EventArgs e)
		{
            SetAPBadDebtControl();
		}

		/// <summary>
		/// Any rebinding, such as a search or an append, recomputes the past-relief buttons against
		/// the new rows.
		/// </summary>
		private void gvMaster_DataSourceChanged(object sender, EventArgs e)
		{
			SetAPBadDebtControl();
		}

		private void gvMaster_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			SetAPBadDebtViewSource();
		}

		private void gvMaster_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			SetAPBadDebtViewSource();
		}
		#endregion //Form Event
        
        private void gvMaster_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicks not made with the left button are ignored.
            if (!myMouseDownHelper.IsLeftMouseDown) return;

            // Drill-down needs the click to land on a row and the user to hold the
            // SYS_BHV_DRILLDOWN access right. It opens the row's own source document.
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myCommand.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                DataRow row = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (row != null)
                {
                    GoToDocument(row["DocType"].ToString(), Convert.ToInt64(row["DocKey"]));
                }
            }
        }

		private void GoToDocument(string sourceType, long sourceKey)
        {
            Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
		}

		/// <summary>
		/// Creates relief through CreateBadDebtRelief(false) for each ticked row still at None, in
		/// one transaction. Unlike the other create actions, it opens no dialog and checks no
		/// accounts. Errors are shown here with the document type and number rather than rethrown,
		/// and the buttons are refreshed afterward.
		/// </summary>
		private void sbtnCreatePastBDR_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvMaster);
            string lastDocNo = string.Empty;
            string lastDocType = string.Empty;

            DataRow[] rows = ((DataTable)gctrMaster.DataSource).Select("Select=true");
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                APBadDebtCommand cmd = APBadDebtCommand.Create(dbSetting);
                foreach (DataRow dr in rows)
                {
                    lastDocNo = dr["DocNo"].ToString();
                    lastDocType = dr["DocType"].ToString();
                    myEntity = cmd.LoadAPBadDebt(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());
                    if (myEntity.BadDebtType == APBadDebtType.None)
                    {
                        myEntity.CreateBadDebtRelief(false);
                    }
                }
                dbSetting.Commit();
            }
            catch (Exception ex)
            {
                if (lastDocNo.Length > 0)
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAPBadDebtStringId.ErrorOnDocNo, lastDocType, lastDocNo, ex.Message));
                else
                    AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
                SetAPBadDebtViewSource();
                SetAPBadDebtControl();
            }
        }

        /// <summary>
        /// Undoes relief only on ticked rows at BDR that have no JE key, the same condition that
        /// makes SetAPBadDebtControl show this button. Rows with a journal entry are skipped.
        /// </summary>
        private void sbtnUndoPastBDR_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvMaster);
            string lastDocNo = string.Empty;
            string lastDocType = string.Empty;

            DataRow[] rows = ((DataTable)gctrMaster.DataSource).Select("Select=true");
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                APBadDebtCommand cmd = APBadDebtCommand.Create(dbSetting);
                foreach (DataRow dr in rows)
                {
                    lastDocNo = dr["DocNo"].ToString();
                    lastDocType = dr["DocType"].ToString();
                    myEntity = cmd.LoadAPBadDebt(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());
                    if ((myEntity.BadDebtType == APBadDebtType.BDR && myEntity.JEDocKey == DBNull.Value))
                        myEntity.UndoBadDebtRelief();
                }
                dbSetting.Commit();
            }
            catch (Exception ex)
            {
                if (lastDocNo.Length > 0)
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAPBadDebtStringId.ErrorOnDocNo, lastDocType, lastDocNo, ex.Message));
                else
                    AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
                SetAPBadDebtViewSource();
                SetAPBadDebtControl();
            }
        }

        #region Designer generated code

        /// <summary>
        /// Builds the layout and wires the handlers used above. Select is edited through
        /// repositoryItemCheckEdit2, whose value changes drive SetAPBadDebtControl. Status is
        /// displayed through repositoryItemLookUpEdit1, which InitializeUserControls fills.
        /// BadDebtRecovery maps the strings "T" and "F" to checked and unchecked. Texts, positions
        /// and sizes come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManageAPBadDebt));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gctrMaster = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBadDebtRecovery = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControlButton = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUndoBDWithBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreateBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreateBD = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreateBDWithBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndoBD = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndoBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnViewAPCNSource = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnViewJESource = new DevExpress.XtraEditors.SimpleButton();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUndoPastBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreatePastBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.pnBasicCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbSearchOptions = new DevExpress.XtraEditors.GroupControl();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.dateEditSearchDate = new DevExpress.XtraEditors.DateEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.chkedtMoreThanSixMonths = new DevExpress.XtraEditors.CheckEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButton)).BeginInit();
            this.panelControlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBasicCriteria)).BeginInit();
            this.pnBasicCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSearchOptions)).BeginInit();
            this.gbSearchOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSearchDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSearchDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMoreThanSixMonths.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.panelControl2);
            this.pnMiddle.Controls.Add(this.panelControl1);
            this.pnMiddle.Controls.Add(this.pnBottom);
            this.pnMiddle.Controls.Add(this.pnBasicCriteria);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.gctrMaster);
            this.panelControl2.Controls.Add(this.ucSearchResult1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // gctrMaster
            // 
            resources.ApplyResources(this.gctrMaster, "gctrMaster");
            this.gctrMaster.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrMaster.MainView = this.gvMaster;
            this.gctrMaster.Name = "gctrMaster";
            this.gctrMaster.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemCheckEdit2});
            this.gctrMaster.UseEmbeddedNavigator = true;
            this.gctrMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster});
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect,
            this.colDocType,
            this.colDocNo,
            this.colSupplierInvoiceNo,
            this.colCreditorCode,
            this.colCompanyName,
            this.colOriginalDocDate,
            this.colDueDate,
            this.colDescription,
            this.colPurchaseAgent,
            this.colCurrencyCode,
            this.colTotal,
            this.colLocalTotal,
            this.colTax,
            this.colLocalTax,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colPaymentAmt,
            this.colLocalPaymentAmt,
            this.colOutstanding,
            this.colStatus,
            this.colBadDebtRecovery});
            this.gvMaster.GridControl = this.gctrMaster;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsSelection.MultiSelect = true;
            this.gvMaster.OptionsView.ShowFooter = true;
            this.gvMaster.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvMaster_FocusedRowChanged);
            this.gvMaster.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvMaster_FocusedColumnChanged);
            this.gvMaster.DoubleClick += new System.EventHandler(this.gvMaster_DoubleClick);
            this.gvMaster.DataSourceChanged += new System.EventHandler(this.gvMaster_DataSourceChanged);
            // 
            // gridColumnSelect
            // 
            this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnSelect.FieldName = "Select";
            this.gridColumnSelect.Name = "gridColumnSelect";
            this.gridColumnSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSelect.OptionsColumn.AllowMove = false;
            this.gridColumnSelect.OptionsColumn.AllowSize = false;
            this.gridColumnSelect.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colSupplierInvoiceNo
            // 
            resources.ApplyResources(this.colSupplierInvoiceNo, "colSupplierInvoiceNo");
            this.colSupplierInvoiceNo.FieldName = "SupplierInvoiceNo";
            this.colSupplierInvoiceNo.Name = "colSupplierInvoiceNo";
            this.colSupplierInvoiceNo.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colOriginalDocDate
            // 
            resources.ApplyResources(this.colOriginalDocDate, "colOriginalDocDate");
            this.colOriginalDocDate.FieldName = "OriginalDocDate";
            this.colOriginalDocDate.Name = "colOriginalDocDate";
            this.colOriginalDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate
            // 
            resources.ApplyResources(this.colDueDate, "colDueDate");
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            this.colDueDate.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colPurchaseAgent
            // 
            resources.ApplyResources(this.colPurchaseAgent, "colPurchaseAgent");
            this.colPurchaseAgent.FieldName = "PurchaseAgent";
            this.colPurchaseAgent.Name = "colPurchaseAgent";
            this.colPurchaseAgent.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colTotal
            // 
            resources.ApplyResources(this.colTotal, "colTotal");
            this.colTotal.FieldName = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal
            // 
            resources.ApplyResources(this.colLocalTotal, "colLocalTotal");
            this.colLocalTotal.FieldName = "LocalTotal";
            this.colLocalTotal.Name = "colLocalTotal";
            this.colLocalTotal.OptionsColumn.AllowEdit = false;
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax
            // 
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            // 
            // colLocalNetTotal
            // 
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            this.colPaymentAmt.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt
            // 
            resources.ApplyResources(this.colLocalPaymentAmt, "colLocalPaymentAmt");
            this.colLocalPaymentAmt.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt.Name = "colLocalPaymentAmt";
            this.colLocalPaymentAmt.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.OptionsColumn.AllowEdit = false;
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // colBadDebtRecovery
            // 
            resources.ApplyResources(this.colBadDebtRecovery, "colBadDebtRecovery");
            this.colBadDebtRecovery.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colBadDebtRecovery.FieldName = "BadDebtRecovery";
            this.colBadDebtRecovery.Name = "colBadDebtRecovery";
            this.colBadDebtRecovery.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueGrayed = "F";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            this.ucSearchResult1.AfterCheckAllEvent += new System.EventHandler(this.ucSearchResult1_AfterCheckAllEvent);
            this.ucSearchResult1.AfterUncheckAllEvent += new System.EventHandler(this.ucSearchResult1_AfterUncheckAllEvent);
            this.ucSearchResult1.AfterUncheckAllInSelectionEvent += new System.EventHandler(this.ucSearchResult1_AfterUncheckAllInSelectionEvent);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelControlButton);
            this.panelControl1.Controls.Add(this.sbtnViewAPCNSource);
            this.panelControl1.Controls.Add(this.sbtnViewJESource);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelControlButton
            // 
            this.panelControlButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlButton.Controls.Add(this.sbtnUndoBDWithBDR);
            this.panelControlButton.Controls.Add(this.sbtnCreateBDR);
            this.panelControlButton.Controls.Add(this.sbtnCreateBD);
            this.panelControlButton.Controls.Add(this.sbtnCreateBDWithBDR);
            this.panelControlButton.Controls.Add(this.sbtnUndoBD);
            this.panelControlButton.Controls.Add(this.sbtnUndoBDR);
            resources.ApplyResources(this.panelControlButton, "panelControlButton");
            this.panelControlButton.Name = "panelControlButton";
            // 
            // sbtnUndoBDWithBDR
            // 
            resources.ApplyResources(this.sbtnUndoBDWithBDR, "sbtnUndoBDWithBDR");
            this.sbtnUndoBDWithBDR.Name = "sbtnUndoBDWithBDR";
            this.sbtnUndoBDWithBDR.Click += new System.EventHandler(this.sbtnUndoBDWithBDR_Click);
            // 
            // sbtnCreateBDR
            // 
            resources.ApplyResources(this.sbtnCreateBDR, "sbtnCreateBDR");
            this.sbtnCreateBDR.Name = "sbtnCreateBDR";
            this.sbtnCreateBDR.Click += new System.EventHandler(this.sbtnCreateBDR_Click);
            // 
            // sbtnCreateBD
            // 
            resources.ApplyResources(this.sbtnCreateBD, "sbtnCreateBD");
            this.sbtnCreateBD.Name = "sbtnCreateBD";
            this.sbtnCreateBD.Click += new System.EventHandler(this.sbtnCreateBD_Click);
            // 
            // sbtnCreateBDWithBDR
            // 
            resources.ApplyResources(this.sbtnCreateBDWithBDR, "sbtnCreateBDWithBDR");
            this.sbtnCreateBDWithBDR.Name = "sbtnCreateBDWithBDR";
            this.sbtnCreateBDWithBDR.Click += new System.EventHandler(this.sbtnCreateBDWithBDR_Click);
            // 
            // sbtnUndoBD
            // 
            resources.ApplyResources(this.sbtnUndoBD, "sbtnUndoBD");
            this.sbtnUndoBD.Name = "sbtnUndoBD";
            this.sbtnUndoBD.Click += new System.EventHandler(this.sbtnUndoBD_Click);
            // 
            // sbtnUndoBDR
            // 
            resources.ApplyResources(this.sbtnUndoBDR, "sbtnUndoBDR");
            this.sbtnUndoBDR.Name = "sbtnUndoBDR";
            this.sbtnUndoBDR.Click += new System.EventHandler(this.sbtnUndoBDR_Click);
            // 
            // sbtnViewAPCNSource
            // 
            resources.ApplyResources(this.sbtnViewAPCNSource, "sbtnViewAPCNSource");
            this.sbtnViewAPCNSource.Name = "sbtnViewAPCNSource";
            this.sbtnViewAPCNSource.Click += new System.EventHandler(this.sbtnViewAPCNSource_Click);
            // 
            // sbtnViewJESource
            // 
            resources.ApplyResources(this.sbtnViewJESource, "sbtnViewJESource");
            this.sbtnViewJESource.Name = "sbtnViewJESource";
            this.sbtnViewJESource.Click += new System.EventHandler(this.sbtnViewJESource_Click);
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnUndoPastBDR);
            this.pnBottom.Controls.Add(this.sbtnCreatePastBDR);
            this.pnBottom.Controls.Add(this.sbtnClose);
            this.pnBottom.Controls.Add(this.sbtnSearch);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnUndoPastBDR
            // 
            resources.ApplyResources(this.sbtnUndoPastBDR, "sbtnUndoPastBDR");
            this.sbtnUndoPastBDR.Name = "sbtnUndoPastBDR";
            this.sbtnUndoPastBDR.Click += new System.EventHandler(this.sbtnUndoPastBDR_Click);
            // 
            // sbtnCreatePastBDR
            // 
            resources.ApplyResources(this.sbtnCreatePastBDR, "sbtnCreatePastBDR");
            this.sbtnCreatePastBDR.Name = "sbtnCreatePastBDR";
            this.sbtnCreatePastBDR.Click += new System.EventHandler(this.sbtnCreatePastBDR_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnSearch
            // 
            resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
            // 
            // pnBasicCriteria
            // 
            this.pnBasicCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBasicCriteria.Controls.Add(this.gbSearchOptions);
            resources.ApplyResources(this.pnBasicCriteria, "pnBasicCriteria");
            this.pnBasicCriteria.Name = "pnBasicCriteria";
            // 
            // gbSearchOptions
            // 
            this.gbSearchOptions.Controls.Add(this.ucCreditorSelector1);
            this.gbSearchOptions.Controls.Add(this.dateEditSearchDate);
            this.gbSearchOptions.Controls.Add(this.label15);
            this.gbSearchOptions.Controls.Add(this.chkedtMoreThanSixMonths);
            this.gbSearchOptions.Controls.Add(this.label16);
            resources.ApplyResources(this.gbSearchOptions, "gbSearchOptions");
            this.gbSearchOptions.Name = "gbSearchOptions";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // dateEditSearchDate
            // 
            resources.ApplyResources(this.dateEditSearchDate, "dateEditSearchDate");
            this.dateEditSearchDate.Name = "dateEditSearchDate";
            this.dateEditSearchDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditSearchDate.Properties.Buttons"))))});
            this.dateEditSearchDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditSearchDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // chkedtMoreThanSixMonths
            // 
            resources.ApplyResources(this.chkedtMoreThanSixMonths, "chkedtMoreThanSixMonths");
            this.chkedtMoreThanSixMonths.Name = "chkedtMoreThanSixMonths";
            this.chkedtMoreThanSixMonths.Properties.Caption = resources.GetString("chkedtMoreThanSixMonths.Properties.Caption");
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.Name = "gridColumn1";
            // 
            // FormManageAPBadDebt
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormManageAPBadDebt";
            this.Load += new System.EventHandler(this.FormManageAPBadDebt_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormManageAPBadDebt_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButton)).EndInit();
            this.panelControlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBasicCriteria)).EndInit();
            this.pnBasicCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbSearchOptions)).EndInit();
            this.gbSearchOptions.ResumeLayout(false);
            this.gbSearchOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSearchDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSearchDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMoreThanSixMonths.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion //Designer generated code
    }
	#endregion //FormManageAPBadDebt
}
