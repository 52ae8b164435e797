/*
 * Lets the user review receivable documents on four tabs grouped by bad-debt status (None, BDR,
 * BD, BDWithBDR), tick rows and mark a target status for them, then turn those marks into
 * documents. The constructor loads the four tables through ARBadDebtCommand and binds one to each
 * grid. Create and undo buttons only rewrite Status in memory, and SetARBadDebtControl re-decides
 * which buttons show after every tick, tab or data change. GetDataTableResult previews the
 * resulting document actions, and GenerateBadDebt applies them by comparing each row's Status with
 * the stored state.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using System.Data;
using DevExpress.XtraTab;
using CYDETOR.Utils;
using System.IO;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    public partial class FormManageARBadDebtWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection setting passed in by the caller. It is used for the form-level command, the
        /// grid layouts, the field formats, the preview queries and drill-down.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Form-level command that loads the outstanding documents and reloads the bad-debt account
        /// settings before each button action. GenerateBadDebtTable builds its own command from the
        /// setting it is given.
        /// </summary>
        private ARBadDebtCommand myCommand;
        /// <summary>
        /// Bad-debt entity for the row being processed. GenerateBadDebtTable and GetDataTableResult
        /// load it once per row, and the Create helpers act on whatever it holds at that moment.
        /// </summary>
        private ARBadDebtEntity myEntity;
        /// <summary>
        /// Stays false until the first Load event. Every later Load rebinds the grids.
        /// </summary>
        private bool myInitialized = false;
        /// <summary>
        /// Period end date from the caller. It serves as the search date and the bad-debt date, and
        /// as the document date shown for new entries in the preview.
        /// </summary>
        private DateTime myGSTProcessorEndDate;
        /// <summary>
        /// Cut-off six months before the period end. A document dated on or before it counts as
        /// more than six months old.
        /// </summary>
        private DateTime mySixMonthDate;
        /// <summary>
        /// Holds four tables named None, BDR, BD and BDWithBDR. The whole set is replaced on each
        /// reload.
        /// </summary>
        private DataSet myDataSet;
        /// <summary>
        /// Whether cancelled documents are reused. GenerateBadDebtTable and GetDataTableResult read
        /// it from a command, and the Create helpers consult it.
        /// </summary>
        private bool myUseCancelDoc;
        /// <summary>
        /// Tracks mouse buttons on all four views, so a double-click drills down only for the left
        /// button.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Grid control and view of the selected tab. Each handler that needs them reassigns both
        /// at its start, so neither holds a meaningful value between calls.
        /// </summary>
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;

        /// <summary>
        /// Exposes the loaded data set, including any Status edits the user has made in the grids.
        /// </summary>
        public DataSet DataSet
        {
            get { return myDataSet; }
        }

        /// <summary>
        /// Number formats copied from the command at the start of GenerateBadDebtTable.
        /// CreateBadDebtRelief uses the relief format; the other two Create helpers use the
        /// bad-debt format.
        /// </summary>
        private string myBadDebtDocNoFormat = string.Empty;
        private string myBadDebtReliefDocNoFormat = string.Empty;

        public FormManageARBadDebtWizard(CYDETOR.Data.DBSetting dbSetting, DateTime GSTProcessorEndDate)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myGSTProcessorEndDate = GSTProcessorEndDate;
            // The test is true only when the end date is the last day of its month. The cut-off is
            // then computed via the first of the next month so it lands on the last day of the
            // month six months earlier. For example, the 30th of a 30-day month whose sixth
            // earlier month has 31 days gives that month's 31st, where AddMonths(-6) alone would
            // give its 30th.
            if (myGSTProcessorEndDate.AddDays(1).Day == 1)
            {
                mySixMonthDate = myGSTProcessorEndDate.AddDays(1).AddMonths(-6).AddDays(-1);
            }
            else
            {
                // For any other day, the cut-off keeps the same day number six months back;
                // AddMonths clamps it to the last day when that month is shorter.
                mySixMonthDate = myGSTProcessorEndDate.AddMonths(-6);
            }

            myCommand = ARBadDebtCommand.Create(myDBSetting);
            // Search and bad-debt dates are both the period end, and LoadBadDebtDataTable loads
            // with these criteria.
            myCommand.Criteria.SearchARDocDate = myGSTProcessorEndDate;
            myCommand.Criteria.BadDebtDate = myGSTProcessorEndDate;
            myCommand.Criteria.DebtorFilter.Type = FilterType.All;

            // Runs before the status lookups and field formats are set up. The include checkbox is
            // still at its default unchecked state here, so the first load asks only for documents
            // older than six months.
            LoadBadDebtDataTable();

            // Attaches layout customization to each of the four views under this form's name.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvNone);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvBDR);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvBD);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvBDWithBDR);

            InitializeUserControls();
            InitializeFormControl();

            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(gvNone);
            myMouseDownHelper.Init(gvBDR);
            myMouseDownHelper.Init(gvBD);
            myMouseDownHelper.Init(gvBDWithBDR);
        }

        /// <summary>
        /// Reloads all four tables from the command and binds them to the grids. An unchecked
        /// include box sets IsMoreThanSixMonth so only documents older than six months are loaded;
        /// checking it loads all outstanding ones. The Select and MoreThanSixMonths columns are
        /// added only if the loaded table lacks them, then filled row by row.
        /// </summary>
        private void LoadBadDebtDataTable()
        {
            bool includeOutstandingDocument = chkedtIncludeOutstandingDocument.Checked;

            myCommand.Criteria.IsMoreThanSixMonth = !includeOutstandingDocument;
            myDataSet = myCommand.LoadOutstandingARDocumentWithTax(false);
            if (myDataSet != null)
            {
                if (myDataSet.Tables.Contains("None"))
                {
                    if (!myDataSet.Tables["None"].Columns.Contains("Select"))
                    {
                        myDataSet.Tables["None"].Columns.Add("Select", typeof(bool));
                    }

                    if (!myDataSet.Tables["None"].Columns.Contains("MoreThanSixMonths"))
                    {
                        myDataSet.Tables["None"].Columns.Add("MoreThanSixMonths", typeof(bool));
                    }

                    foreach (DataRow dr in myDataSet.Tables["None"].Rows)
                    {
                        // A document dated exactly on the cut-off already counts as more than six
                        // months old.
                        bool moreThanSixMonths = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) <= mySixMonthDate;
                        // Only None rows start ticked, and only when they are old enough and still
                        // have Status None. Opening the wizard therefore pre-selects the old
                        // untreated documents.
                        dr["Select"] = moreThanSixMonths && CYDETOR.Data.Convert.ToInt32(dr["Status"]) == (int)ARBadDebtType.None;
                        dr["MoreThanSixMonths"] = moreThanSixMonths;
                    }
                }

                if (myDataSet.Tables.Contains("BDR"))
                {
                    if (!myDataSet.Tables["BDR"].Columns.Contains("Select"))
                    {
                        myDataSet.Tables["BDR"].Columns.Add("Select", typeof(bool));
                    }

                    if (!myDataSet.Tables["BDR"].Columns.Contains("MoreThanSixMonths"))
                    {
                        myDataSet.Tables["BDR"].Columns.Add("MoreThanSixMonths", typeof(bool));
                    }

                    foreach (DataRow dr in myDataSet.Tables["BDR"].Rows)
                    {
                        bool moreThanSixMonths = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) <= mySixMonthDate;
                        // Rows already in a bad-debt state start unticked, so nothing on those
                        // tabs is acted on until the user picks it.
                        dr["Select"] = false;
                        dr["MoreThanSixMonths"] = moreThanSixMonths;
                    }
                }

                if (myDataSet.Tables.Contains("BD"))
                {
                    if (!myDataSet.Tables["BD"].Columns.Contains("Select"))
                    {
                        myDataSet.Tables["BD"].Columns.Add("Select", typeof(bool));
                    }

                    if (!myDataSet.Tables["BD"].Columns.Contains("MoreThanSixMonths"))
                    {
                        myDataSet.Tables["BD"].Columns.Add("MoreThanSixMonths", typeof(bool));
                    }

                    foreach (DataRow dr in myDataSet.Tables["BD"].Rows)
                    {
                        bool moreThanSixMonths = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) <= mySixMonthDate;
                        dr["Select"] = false;
                        dr["MoreThanSixMonths"] = moreThanSixMonths;
                    }
                }

                if (myDataSet.Tables.Contains("BDWithBDR"))
                {
                    if (!myDataSet.Tables["BDWithBDR"].Columns.Contains("Select"))
                    {
                        myDataSet.Tables["BDWithBDR"].Columns.Add("Select", typeof(bool));
                    }

                    if (!myDataSet.Tables["BDWithBDR"].Columns.Contains("MoreThanSixMonths"))
                    {
                        myDataSet.Tables["BDWithBDR"].Columns.Add("MoreThanSixMonths", typeof(bool));
                    }

                    foreach (DataRow dr in myDataSet.Tables["BDWithBDR"].Rows)
                    {
                        bool moreThanSixMonths = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) <= mySixMonthDate;
                        dr["Select"] = false;
                        dr["MoreThanSixMonths"] = moreThanSixMonths;
                    }
                }
            }

            // These lines run only when the load returned a DataSet. Each grid shows the table for its
            // status, keyed by the names None, BDR, BD and BDWithBDR.
            if (myDataSet != null)
            {
                // The DataTableCollection indexer returns null for a missing name. A table the
                // command did not return therefore leaves its grid unbound.
                gctrNone.DataSource = myDataSet.Tables["None"];
                gctrBDR.DataSource = myDataSet.Tables["BDR"];
                gctrBD.DataSource = myDataSet.Tables["BD"];
                gctrBDWithBDR.DataSource = myDataSet.Tables["BDWithBDR"];
            }
        }

        /// <summary>
        /// Builds one lookup table shared by the four Status editors. Each localized ARBadDebtType
        /// string gets its zero-based position as Status, so a row's integer Status displays the
        /// string at that index.
        /// </summary>
        private void InitializeUserControls()
        {
            DataTable dtStatus = new DataTable();
            dtStatus.Columns.Add("Status", typeof(int));
            dtStatus.Columns.Add("BadDebtType", typeof(string));
            int i = 0;
            foreach (string s in Localization.Localizer.GetEnumStrings(typeof(ARBadDebtType)))
            {
                DataRow dr = dtStatus.NewRow();
                dr["Status"] = i;
                dr["BadDebtType"] = s;
                dtStatus.Rows.Add(dr);
                i++;
            }

            // None
            repositoryItemLookUpEdit1.DisplayMember = "BadDebtType";
            repositoryItemLookUpEdit1.ValueMember = "Status";
            repositoryItemLookUpEdit1.DataSource = dtStatus;

            // BDR
            repositoryItemLookUpEdit2.DisplayMember = "BadDebtType";
            repositoryItemLookUpEdit2.ValueMember = "Status";
            repositoryItemLookUpEdit2.DataSource = dtStatus;

            // BD
            repositoryItemLookUpEdit3.DisplayMember = "BadDebtType";
            repositoryItemLookUpEdit3.ValueMember = "Status";
            repositoryItemLookUpEdit3.DataSource = dtStatus;

            // BDWithBDR
            repositoryItemLookUpEdit4.DisplayMember = "BadDebtType";
            repositoryItemLookUpEdit4.ValueMember = "Status";
            repositoryItemLookUpEdit4.DataSource = dtStatus;
        }

        /// <summary>
        /// Registers date formatting for the two date fields and currency formatting for the amount
        /// fields, then applies them across this form through InitControls.
        /// </summary>
        private void InitializeFormControl()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, true);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("DueDate", "Date");
            formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("LocalTotal", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("LocalPaymentAmt", "Currency");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Recomputes which action buttons show for the ticked rows of the current tab. The button
        /// panel stays hidden unless at least one row is ticked and every ticked row has the same
        /// Status; the first mismatch ends the scan. It runs after ticks, check-all, tab changes,
        /// rebinds and every create or undo click.
        /// </summary>
        private void SetARBadDebtControl()
        {
            if (xtraTabControl1.SelectedTabPage == tabNone)
            {
                myGridControl = gctrNone;
                myGridView = gvNone;
            }
            else if (xtraTabControl1.SelectedTabPage == tabBDR)
            {
                myGridControl = gctrBDR;
                myGridView = gvBDR;
            }
            else if (xtraTabControl1.SelectedTabPage == tabBD)
            {
                myGridControl = gctrBD;
                myGridView = gvBD;
            }
            else
            {
                myGridControl = gctrBDWithBDR;
                myGridView = gvBDWithBDR;
            }

            GridViewUtils.UpdateData(myGridView);
            panelControl1.Visible = false;
            ARBadDebtType type = ARBadDebtType.None;
            DataTable dt = (DataTable)myGridControl.DataSource;
            DataColumn dcSelect = dt.Columns["Select"];
            int j = 0;
            bool isUniform = false;
            bool moreThanSixMonths = false;
            bool allowUndoBDR = true;
            foreach (DataRow dr in dt.Rows)
            {
                if ((bool)dr[dcSelect])
                {
                    // A null Status is treated as None.
                    var drType = ARBadDebtType.None;
                    if (dr["Status"] != DBNull.Value)
                    {
                        drType = (ARBadDebtType)dr["Status"];
                    }

                    // The first ticked row fixes the expected type. Any later ticked row with
                    // another type makes the selection mixed.
                    if (j == 0)
                    {
                        type = drType;
                        isUniform = true;
                    }
                    else if (type != drType)
                    {
                        isUniform = false;
                        break;
                    }

                    // Turns true once any ticked row's DocDate is after the cut-off, meaning a
                    // document not yet six months old. After that it stays true.
                    if (!moreThanSixMonths)
                    {
                        moreThanSixMonths = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) > mySixMonthDate;
                    }

                    // Reading the Original version of an Added row throws, so new rows and rows
                    // with no original Status are skipped. A ticked row whose stored Status was
                    // BDR but has no JEDocKey switches allowUndoBDR off for the whole selection,
                    // and it stays off.
                    if (allowUndoBDR &&
                        dr.RowState != DataRowState.Added &&
                        dr["Status", DataRowVersion.Original] != DBNull.Value)
                    {
                        allowUndoBDR = ((ARBadDebtType)dr["Status", DataRowVersion.Original] != ARBadDebtType.BDR || dr["JEDocKey"] != DBNull.Value);
                    }

                    j++;
                }
            }

            // With no ticked rows isUniform stays false, so the panel stays hidden.
            if (isUniform)
            {
                if (type == ARBadDebtType.None)
                {
                    panelControl1.Visible = true;

                    sbtnCreateBD.Visible = false;
                    sbtnCreateBDR.Visible = true;
                    sbtnCreateBDWithBDR.Visible = true;

                    sbtnUndoBD.Visible = false;
                    sbtnUndoBDR.Visible = false;
                    sbtnUndoBDWithBDR.Visible = false;

                    // Create BDR is disabled if any ticked row is younger than six months. For
                    // example, with two ticked rows and one dated after the cut-off, it is
                    // disabled, while Create BD with BDR is unaffected.
                    sbtnCreateBDR.Enabled = !moreThanSixMonths;
                }
                else if (type == ARBadDebtType.BDR)
                {
                    panelControl1.Visible = true;

                    // From BDR, the only options are moving on to BD or undoing the relief. The
                    // undo button shows only if allowUndoBDR survived the scan.
                    sbtnCreateBD.Visible = true;
                    sbtnCreateBDR.Visible = false;
                    sbtnCreateBDWithBDR.Visible = false;

                    sbtnUndoBD.Visible = false;
                    sbtnUndoBDR.Visible = allowUndoBDR;
                    sbtnUndoBDWithBDR.Visible = false;
                }
                else if (type == ARBadDebtType.BD)
                {
                    panelControl1.Visible = true;

                    sbtnCreateBD.Visible = false;
                    sbtnCreateBDR.Visible = false;
                    sbtnCreateBDWithBDR.Visible = false;

                    // A BD selection offers only undo, which steps the rows back to BDR.
                    sbtnUndoBD.Visible = true;
                    sbtnUndoBDR.Visible = false;
                    sbtnUndoBDWithBDR.Visible = false;
                }
                else if (type == ARBadDebtType.BDWithBDR)
                {
                    panelControl1.Visible = true;

                    sbtnCreateBD.Visible = false;
                    sbtnCreateBDR.Visible = false;
                    sbtnCreateBDWithBDR.Visible = false;

                    sbtnUndoBD.Visible = false;
                    sbtnUndoBDR.Visible = false;
                    sbtnUndoBDWithBDR.Visible = true;
                }
            }
        }

        /// <summary>
        /// Settings are reloaded so the account check sees the current configuration. Without a
        /// relief account a message is shown and no Status changes. The finally block refreshes the
        /// buttons on every path, including early returns and errors.
        /// </summary>
        private void sbtnCreateBDR_Click(object sender, EventArgs e)
        {
            try
            {
                myCommand.ReloadARBadDebtSettings();
                if (myCommand.BadDebtReliefAccNo.ToString() == string.Empty)
                {
                    AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));
                    return;
                }

                ChangeBadDebtType(ARBadDebtType.BDR);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// Marking BD needs both accounts, because GenerateBadDebtTable creates a relief before the
        /// bad debt when a row moves from None to BD. The user must also confirm the write-off
        /// before any Status changes.
        /// </summary>
        private void sbtnCreateBD_Click(object sender, EventArgs e)
        {
            try
            {
                myCommand.ReloadARBadDebtSettings();
                if (myCommand.BadDebtAccNo.ToString() == string.Empty)
                {
                    AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));
                    return;
                }

                if (myCommand.BadDebtReliefAccNo.ToString() == string.Empty)
                {
                    AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));
                    return;
                }

                if (!AppMessage.ShowConfirmMessage(this, Localization.Localizer.GetString(ARBadDebtStringId.ConfirmMessage_WriteOffDebtor)))
                {
                    return;
                }

                ChangeBadDebtType(ARBadDebtType.BD);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// Only the bad-debt account is checked, because CreateBadDebtWithBadDebtRelief produces
        /// the combined document in a single step.
        /// </summary>
        private void sbtnCreateBDWithBDR_Click(object sender, EventArgs e)
        {
            try
            {
                myCommand.ReloadARBadDebtSettings();
                if (myCommand.BadDebtAccNo.ToString() == string.Empty)
                {
                    AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));
                    return;
                }
                
                if (!AppMessage.ShowConfirmMessage(this, Localization.Localizer.GetString(ARBadDebtStringId.ConfirmMessage_WriteOffDebtor)))
                {
                    return;
                }

                ChangeBadDebtType(ARBadDebtType.BDWithBDR);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// Writes the target type into Status for every ticked row in the current tab's table. Rows
        /// stay in their table and keep their tick, and nothing reaches the database until
        /// GenerateBadDebt compares Status against the stored state. The filter skips rows whose
        /// Select is false or null.
        /// </summary>
        private void ChangeBadDebtType(ARBadDebtType badDebtType)
        {
            if (xtraTabControl1.SelectedTabPage == tabNone)
            {
                myGridControl = gctrNone;
                myGridView = gvNone;
            }
            else if (xtraTabControl1.SelectedTabPage == tabBDR)
            {
                myGridControl = gctrBDR;
                myGridView = gvBDR;
            }
            else if (xtraTabControl1.SelectedTabPage == tabBD)
            {
                myGridControl = gctrBD;
                myGridView = gvBD;
            }
            else
            {
                myGridControl = gctrBDWithBDR;
                myGridView = gvBDWithBDR;
            }

            GridViewUtils.UpdateData(myGridView);
            foreach (DataRow dr in ((DataTable)myGridControl.DataSource).Select("Select=true"))
            {
                dr["Status"] = (int)badDebtType;
            }
        }

        /// <summary>
        /// Undoing a relief returns the ticked rows to None; no account check is needed.
        /// </summary>
        private void sbtnUndoBDR_Click(object sender, EventArgs e)
        {
            try
            {
                myCommand.ReloadARBadDebtSettings();
                ChangeBadDebtType(ARBadDebtType.None);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// Undoing BD steps back to BDR rather than None, so the relief stays. GenerateBadDebtTable
        /// then undoes only the bad-debt document for that change.
        /// </summary>
        private void sbtnUndoBD_Click(object sender, EventArgs e)
        {
            try
            {
                myCommand.ReloadARBadDebtSettings();
                ChangeBadDebtType(ARBadDebtType.BDR);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// The combined document is undone as a whole, so rows go straight back to None.
        /// </summary>
        private void sbtnUndoBDWithBDR_Click(object sender, EventArgs e)
        {
            try
            {
                myCommand.ReloadARBadDebtSettings();
                ChangeBadDebtType(ARBadDebtType.None);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// Applies all pending Status changes. Each view's edits are settled first, then the four
        /// tables are processed in a fixed order. An exception from one table propagates, so the
        /// tables after it are not processed in that call.
        /// </summary>
        public void GenerateBadDebt(CYDETOR.Data.DBSetting dbSetting)
        {
            GridViewUtils.UpdateData(gvNone);
            GridViewUtils.UpdateData(gvBDR);
            GridViewUtils.UpdateData(gvBD);
            GridViewUtils.UpdateData(gvBDWithBDR);
            GenerateBadDebtTable(dbSetting, (DataTable)gctrNone.DataSource);
            GenerateBadDebtTable(dbSetting, (DataTable)gctrBDR.DataSource);
            GenerateBadDebtTable(dbSetting, (DataTable)gctrBD.DataSource);
            GenerateBadDebtTable(dbSetting, (DataTable)gctrBDWithBDR.DataSource);
        }

        /// <summary>
        /// Walks every row of one table and loads the stored bad-debt entity for its document. When
        /// the row's Status differs from the entity's BadDebtType, it runs the create and undo
        /// calls that move the stored state to the target. Rows whose Status already matches are
        /// left untouched.
        /// </summary>
        private void GenerateBadDebtTable(CYDETOR.Data.DBSetting dbSetting, DataTable table)
        {
            string docNo = string.Empty;
            string docType = string.Empty;
            try
            {
                ARBadDebtCommand command = ARBadDebtCommand.Create(dbSetting);
                command.Criteria.SearchARDocDate = myGSTProcessorEndDate;
                command.Criteria.BadDebtDate = myGSTProcessorEndDate;
                command.Criteria.DebtorFilter.Type = FilterType.All;

                // The Create helpers read these fields, so they must be set before the row loop
                // starts.
                myBadDebtDocNoFormat = command.BadDebtDocNoFormat;
                myBadDebtReliefDocNoFormat = command.BadDebtReliefDocNoFormat;
                myUseCancelDoc = command.UseCancelledDocForBadDebt;

                foreach (DataRow dr in table.Rows)
                {
                    ARBadDebtType badDebtType = ARBadDebtType.None;
                    if (dr["Status"] != DBNull.Value)
                    {
                        badDebtType = (ARBadDebtType)dr["Status"];
                    }

                    command.Criteria.BadDebtDate = myGSTProcessorEndDate;
                    // Recorded before the entity is loaded, so the catch can name the document
                    // that failed.
                    docNo = dr["DocNo"].ToString();
                    docType = dr["DocType"].ToString();
                    myEntity = command.LoadARBadDebt(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());
                    // BD is reached from None by creating a relief and then a bad debt, so leaving
                    // BD undoes the bad debt before the relief. BDWithBDR is a single combined
                    // document. For example, a row stored as BDR and marked BDWithBDR first undoes
                    // the relief, then creates the combined document.
                    if (badDebtType != myEntity.BadDebtType)
                    {
                        if (myEntity.BadDebtType == ARBadDebtType.None)
                        {
                            //Create Bad Debt Relief
                            if (badDebtType == ARBadDebtType.BDR)
                            {
                                CreateBadDebtRelief();
                            }
                            else if (badDebtType == ARBadDebtType.BD)
                            {
                                CreateBadDebtRelief();
                                CreateBadDebt();
                            }
                            else if (badDebtType == ARBadDebtType.BDWithBDR)
                            {
                                CreateBadDebtWithBadDebtRelief();
                            }
                        }
                        else if (myEntity.BadDebtType == ARBadDebtType.BDR)
                        {
                            if (badDebtType == ARBadDebtType.None)
                            {
                                myEntity.UndoBadDebtRelief();
                            }
                            else if (badDebtType == ARBadDebtType.BD)
                            {
                                CreateBadDebt();
                            }
                            else if (badDebtType == ARBadDebtType.BDWithBDR)
                            {
                                myEntity.UndoBadDebtRelief();
                                CreateBadDebtWithBadDebtRelief();
                            }
                        }
                        else if (myEntity.BadDebtType == ARBadDebtType.BD)
                        {
                            if (badDebtType == ARBadDebtType.None)
                            {
                                // This is the reverse of creation: the bad debt is undone first,
                                // then the relief.
                                myEntity.UndoBadDebt();
                                myEntity.UndoBadDebtRelief();
                            }
                            else if (badDebtType == ARBadDebtType.BDR)
                            {
                                myEntity.UndoBadDebt();
                            }
                            else if (badDebtType == ARBadDebtType.BDWithBDR)
                            {
                                myEntity.UndoBadDebt();
                                myEntity.UndoBadDebtRelief();
                                CreateBadDebtWithBadDebtRelief();
                            }
                        }
                        else if (myEntity.BadDebtType == ARBadDebtType.BDWithBDR)
                        {
                            if (badDebtType == ARBadDebtType.None)
                            {
                                // The combined document is undone in one call, before any
                                // replacement is created in the branches below.
                                myEntity.UndoBadDebtWithBadDebtRelief();
                            }
                            else if (badDebtType == ARBadDebtType.BDR)
                            {
                                myEntity.UndoBadDebtWithBadDebtRelief();
                                CreateBadDebtRelief();
                            }
                            else if (badDebtType == ARBadDebtType.BD)
                            {
                                myEntity.UndoBadDebtWithBadDebtRelief();
                                CreateBadDebtRelief();
                                CreateBadDebt();
                            }
                        }
                    }
                }
            }
            catch  (Exception ex)
            {
                // docNo is set once a row has started, so a failure before the first row is
                // rethrown with only the original message. Otherwise the localized message
                // includes the document type, its number and the original message.
                if (docNo.Length > 0)
                {
                    throw new Exception(Localization.Localizer.GetString(ManageARBadDebtWizardStringId.ErrorOnARBadDebt,
                        new string[]{ docType, docNo, ex.Message }));
                }
                else
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Depends on myEntity, myUseCancelDoc and the number formats set in GenerateBadDebtTable.
        /// When the entity reports an uncancelled relief and cancelled documents are not reused,
        /// the relief is reset first. The relief number format is applied just before creation.
        /// </summary>
        private void CreateBadDebtRelief()
        {
            if (myEntity.IsUncancelBadDebtRelief() && !myUseCancelDoc)
            {
                myEntity.ResetBadDebtRelief();
            }

            myEntity.DocNoFormat = myBadDebtReliefDocNoFormat;
            myEntity.CreateBadDebtRelief();
        }

        /// <summary>
        /// Follows the same reset-then-create pattern as the relief helper, using the bad-debt
        /// number format.
        /// </summary>
        private void CreateBadDebt()
        {
            if (myEntity.IsUncancelBadDebt() && !myUseCancelDoc)
            {
                myEntity.ResetBadDebt();
            }

            myEntity.DocNoFormat = myBadDebtDocNoFormat;
            myEntity.CreateBadDebt();
        }

        /// <summary>
        /// The combined document also takes the bad-debt number format, not the relief one.
        /// </summary>
        private void CreateBadDebtWithBadDebtRelief()
        {
            if (myEntity.IsUncancelBadDebtWithBadDebtRelief() && !myUseCancelDoc)
            {
                myEntity.ResetBadDebtWithBadDebtRelief();
            }

            myEntity.DocNoFormat = myBadDebtDocNoFormat;
            myEntity.CreateBadDebtWithBadDebtRelief();
        }

        /// <summary>
        /// Builds a preview of GenerateBadDebt, with one row per document to create, update or
        /// cancel. It follows the same transition branches but makes no create or undo calls.
        /// Status in the result is 1 for relief, 2 for bad debt and 3 for the combined document. It
        /// reads every table of myDataSet as it stands.
        /// </summary>
        public DataTable GetDataTableResult()
        {
            DataTable tbl = new DataTable("ARBadDebt");
            if (!tbl.Columns.Contains("DocNo"))
                tbl.Columns.Add("DocNo", typeof(string));
            if (!tbl.Columns.Contains("DocDate"))
                tbl.Columns.Add("DocDate", typeof(DateTime));
            if (!tbl.Columns.Contains("CompanyName"))
                tbl.Columns.Add("CompanyName", typeof(string));
            if (!tbl.Columns.Contains("SourceDocNo"))
                tbl.Columns.Add("SourceDocNo", typeof(string));
            if (!tbl.Columns.Contains("Status"))
                tbl.Columns.Add("Status", typeof(int));
            if (!tbl.Columns.Contains("Action"))
                tbl.Columns.Add("Action", typeof(string));

            ARBadDebtCommand command = ARBadDebtCommand.Create(myDBSetting);
            command.Criteria.SearchARDocDate = myGSTProcessorEndDate;
            command.Criteria.BadDebtDate = myGSTProcessorEndDate;
            command.Criteria.DebtorFilter.Type = FilterType.All;
            // Refreshes myUseCancelDoc here as well, since this can run before
            // GenerateBadDebtTable has set it.
            myUseCancelDoc = command.UseCancelledDocForBadDebt;

            foreach (DataTable data in myDataSet.Tables)
            {
                foreach (DataRow dr in data.Rows)
                {
                    bool badDebtReliefCreditNote = false;
                    bool badDebtCreditNoteWithBDR = false;
                    bool badDebtCreditNote = false;
                    bool undoBadDebtReliefCreditNote = false;
                    bool undoBadDebtCreditNoteWithBDR = false;
                    bool undoBadDebtCreditNote = false;

                    ARBadDebtType badDebtType = ARBadDebtType.None;
                    if (dr["Status"] != DBNull.Value)
                    {
                        badDebtType = (ARBadDebtType)dr["Status"];
                    }

                    myEntity = command.LoadARBadDebt(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());
                    if (badDebtType != myEntity.BadDebtType)
                    {
                        // Placeholder used when no existing document number is known. An entry
                        // carrying it gets Action New; any looked-up number gives Update.
                        string newBDRDocNo = "<<New>>";
                        string newBDWithBDRDocNo = "<<New>>";
                        string newBDDocNo = "<<New>>";

                        // With reuse of cancelled documents on, the entity's existing journal and
                        // credit-note numbers are looked up by key through parameterized queries.
                        // A null result keeps the placeholder.
                        if (myUseCancelDoc)
                        {
                            object tempBDR = myDBSetting.ExecuteScalar("Select DocNo From JE Where DocKey = ?", myEntity.JEDocKey);
                            object tempBDWithBDR = myDBSetting.ExecuteScalar("Select DocNo From ARCN Where DocKey = ?", myEntity.BDWithBDRCNDocKey);
                            object tempBD = myDBSetting.ExecuteScalar("Select DocNo From ARCN Where DocKey = ?", myEntity.BDCNDocKey);

                            if (tempBDR != null)
                                newBDRDocNo = tempBDR.ToString();
                            if (tempBDWithBDR != null)
                                newBDWithBDRDocNo = tempBDWithBDR.ToString();
                            if (tempBD != null)
                                newBDDocNo = tempBD.ToString();
                        }

                        // Mirrors the branches of GenerateBadDebtTable, setting flags instead of
                        // calling the entity.
                        if (myEntity.BadDebtType == ARBadDebtType.None)
                        {
                            //Create Bad Debt Relief
                            if (badDebtType == ARBadDebtType.BDR)
                            {
                                badDebtReliefCreditNote = true;
                            }
                            else if (badDebtType == ARBadDebtType.BD)
                            {
                                badDebtReliefCreditNote = true;
                                badDebtCreditNote = true;
                            }
                            else if (badDebtType == ARBadDebtType.BDWithBDR)
                            {
                                badDebtCreditNoteWithBDR = true;
                            }
                        }
                        else if (myEntity.BadDebtType == ARBadDebtType.BDR)
                        {
                            if (badDebtType == ARBadDebtType.None)
                            {
                                undoBadDebtReliefCreditNote = true;
                            }
                            else if (badDebtType == ARBadDebtType.BD)
                            {
                                badDebtCreditNote = true;
                            }
                            else if (badDebtType == ARBadDebtType.BDWithBDR)
                            {
                                undoBadDebtReliefCreditNote = true;
                                badDebtCreditNoteWithBDR = true;
                            }
                        }
                        else if (myEntity.BadDebtType == ARBadDebtType.BD)
                        {
                            if (badDebtType == ARBadDebtType.None)
                            {
                                undoBadDebtCreditNote = true;
                                undoBadDebtReliefCreditNote = true;
                            }
                            else if (badDebtType == ARBadDebtType.BDR)
                            {
                                undoBadDebtCreditNote = true;
                            }
                            else if (badDebtType == ARBadDebtType.BDWithBDR)
                            {
                                undoBadDebtCreditNote = true;
                                undoBadDebtReliefCreditNote = true;
                                badDebtCreditNoteWithBDR = true;
                            }
                        }
                        else if (myEntity.BadDebtType == ARBadDebtType.BDWithBDR)
                        {
                            if (badDebtType == ARBadDebtType.None)
                            {
                                undoBadDebtCreditNoteWithBDR = true;
                            }
                            else if (badDebtType == ARBadDebtType.BDR)
                            {
                                undoBadDebtCreditNoteWithBDR = true;
                                badDebtReliefCreditNote = true;
                            }
                            else if (badDebtType == ARBadDebtType.BD)
                            {
                                undoBadDebtCreditNoteWithBDR = true;
                                badDebtReliefCreditNote = true;
                                badDebtCreditNote = true;
                            }
                        }

                        // Create entries are dated at the period end. Cancel entries below carry
                        // the date of the document being undone.
                        if (badDebtReliefCreditNote)
                        {
                            DataRow drNew = tbl.NewRow();
                            drNew["DocNo"] = newBDRDocNo;
                            drNew["DocDate"] = myGSTProcessorEndDate;
                            drNew["CompanyName"] = dr["CompanyName"];
                            drNew["SourceDocNo"] = dr["DocNo"];
                            drNew["Status"] = 1;
                            // With reuse off, every new relief entry shows the placeholder and
                            // Action New. With reuse on and a journal found for the entity, it
                            // shows that number and Action Update.
                            drNew["Action"] = newBDRDocNo == "<<New>>" ? "New" : "Update";
                            tbl.Rows.Add(drNew);
                        }
                        if (badDebtCreditNote)
                        {
                            DataRow drNew = tbl.NewRow();
                            drNew["DocNo"] = newBDDocNo;
                            drNew["DocDate"] = myGSTProcessorEndDate;
                            drNew["CompanyName"] = dr["CompanyName"];
                            drNew["SourceDocNo"] = dr["DocNo"];
                            drNew["Status"] = 2;
                            drNew["Action"] = newBDDocNo == "<<New>>" ? "New" : "Update";
                            tbl.Rows.Add(drNew);
                        }
                        if (badDebtCreditNoteWithBDR)
                        {
                            DataRow drNew = tbl.NewRow();
                            drNew["DocNo"] = newBDWithBDRDocNo;
                            drNew["DocDate"] = myGSTProcessorEndDate;
                            drNew["CompanyName"] = dr["CompanyName"];
                            drNew["SourceDocNo"] = dr["DocNo"];
                            drNew["Status"] = 3;
                            drNew["Action"] = newBDWithBDRDocNo == "<<New>>" ? "New" : "Update";
                            tbl.Rows.Add(drNew);
                        }

                        if (undoBadDebtReliefCreditNote)
                        {
                            DataRow drNew = tbl.NewRow();
                            drNew["DocNo"] = newBDRDocNo;
                            // Cancel entries use the stored document's date and always carry
                            // Action Cancel.
                            drNew["DocDate"] = myEntity.JEDocDate;
                            drNew["CompanyName"] = dr["CompanyName"];
                            drNew["SourceDocNo"] = dr["DocNo"];
                            drNew["Status"] = 1;
                            drNew["Action"] = "Cancel";
                            tbl.Rows.Add(drNew);
                        }
                        if (undoBadDebtCreditNote)
                        {
                            DataRow drNew = tbl.NewRow();
                            drNew["DocNo"] = newBDDocNo;
                            drNew["DocDate"] = myEntity.BDCNDocDate;
                            drNew["CompanyName"] = dr["CompanyName"];
                            drNew["SourceDocNo"] = dr["DocNo"];
                            drNew["Status"] = 2;
                            drNew["Action"] = "Cancel";
                            tbl.Rows.Add(drNew);
                        }
                        if (undoBadDebtCreditNoteWithBDR)
                        {
                            DataRow drNew = tbl.NewRow();
                            drNew["DocNo"] = newBDWithBDRDocNo;
                            drNew["DocDate"] = myEntity.BDWithBDRCNDocDate;
                            drNew["CompanyName"] = dr["CompanyName"];
                            drNew["SourceDocNo"] = dr["DocNo"];
                            drNew["Status"] = 3;
                            drNew["Action"] = "Cancel";
                            tbl.Rows.Add(drNew);
                        }
                    }
                }
            }

            // Marks all result rows Unchanged before returning them.
            tbl.AcceptChanges();
            return tbl;
        }

        /// <summary>
        /// On the first Load this only records that initialization happened. On any later Load,
        /// each grid's source is set to null and back to the same table, which forces a rebind.
        /// </summary>
        private void FormManageARBadDebt_Load(object sender, EventArgs e)
        {
            if (myInitialized)
            {
                DataTable dt;
                dt = (DataTable)gctrNone.DataSource;
                gctrNone.DataSource = null;
                gctrNone.DataSource = dt;

                dt = (DataTable)gctrBDR.DataSource;
                gctrBDR.DataSource = null;
                gctrBDR.DataSource = dt;

                dt = (DataTable)gctrBD.DataSource;
                gctrBD.DataSource = null;
                gctrBD.DataSource = dt;

                dt = (DataTable)gctrBDWithBDR.DataSource;
                gctrBDWithBDR.DataSource = null;
                gctrBDWithBDR.DataSource = dt;

            }
            else
            {
                myInitialized = true;
            }
        }

        /// <summary>
        /// Shared EditValueChanged handler for the Select editors of all four grids.
        /// </summary>
        private void repositoryItemCheckEdit2_EditValueChanged(object sender, EventArgs e)
        {
            SetARBadDebtControl();
        }

        private void gvBadDebt_DataSourceChanged(object sender, EventArgs e)
        {
            SetARBadDebtControl();
        }        

        /// <summary>
        /// Ticks every row the current view holds. Handles 0 to DataRowCount-1 cover the data rows
        /// left after filtering, so rows hidden by a filter keep their value.
        /// </summary>
        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            if (xtraTabControl1.SelectedTabPage == tabNone)
            {
                myGridControl = gctrNone;
                myGridView = gvNone;
            }
            else if (xtraTabControl1.SelectedTabPage == tabBDR)
            {
                myGridControl = gctrBDR;
                myGridView = gvBDR;
            }
            else if (xtraTabControl1.SelectedTabPage == tabBD)
            {
                myGridControl = gctrBD;
                myGridView = gvBD;
            }
            else
            {
                myGridControl = gctrBDWithBDR;
                myGridView = gvBDWithBDR;
            }

            GridView gv = (GridView) myGridControl.DefaultView;
            for (int i = 0; i < gv.DataRowCount; i++)
            {
                gv.GetDataRow(i)["Select"] = true;
            }

            SetARBadDebtControl();
        }

        /// <summary>
        /// Clears the tick on the same set of rows that check-all would tick.
        /// </summary>
        private void sbtnUnCheckAll_Click(object sender, EventArgs e)
        {
            if (xtraTabControl1.SelectedTabPage == tabNone)
            {
                myGridControl = gctrNone;
                myGridView = gvNone;
            }
            else if (xtraTabControl1.SelectedTabPage == tabBDR)
            {
                myGridControl = gctrBDR;
                myGridView = gvBDR;
            }
            else if (xtraTabControl1.SelectedTabPage == tabBD)
            {
                myGridControl = gctrBD;
                myGridView = gvBD;
            }
            else
            {
                myGridControl = gctrBDWithBDR;
                myGridView = gvBDWithBDR;
            }

            GridView gv = (GridView)myGridControl.DefaultView;
            for (int i = 0; i < gv.DataRowCount; i++)
            {
                gv.GetDataRow(i)["Select"] = false;
            }

            SetARBadDebtControl();
        }

        /// <summary>
        /// Toggling reloads every table and replaces myDataSet. This drops all ticks and any Status
        /// marks not yet generated.
        /// </summary>
        private void chkedtIncludeOutstandingDocument_CheckedChanged(object sender, EventArgs e)
        {
            LoadBadDebtDataTable();
        }

        /// <summary>
        /// Lets one tick apply to a whole multi-row selection: every selected row gets the opposite
        /// of the focused row's current Select value. For example, with three rows selected and the
        /// focused row unticked, all three become ticked. A single-row or empty selection returns
        /// early and leaves the tick to the editor.
        /// </summary>
        private void gvBadDebt_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView gv = (GridView)sender;

            DataRow dr = (DataRow)gv.GetDataRow(gv.FocusedRowHandle);
            if (dr == null)
            {
                return;
            }

            int[] selectedRows = gv.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 1)
            {
                return;
            }

            bool b = CYDETOR.Data.Convert.ToBoolean(dr["Select"]);
            DevExpress.XtraGrid.Columns.GridColumn dc = gv.Columns["Select"];
            // Repainting is held until every selected row has been set.
            gv.BeginUpdate();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                gv.SetRowCellValue(selectedRows[i], dc, !b);
            }
            gv.EndUpdate();

            SetARBadDebtControl();
        }

        /// <summary>
        /// Drill-down runs only on a left-button double-click inside a data row, and only with the
        /// SYS_BHV_DRILLDOWN access right. It opens the focused row's source document by DocType
        /// and DocKey.
        /// </summary>
        private void gvBadDebt_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            GridView gv = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(gv).InRow)
            {
                if (myCommand.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow dr = (DataRow)gv.GetDataRow(gv.FocusedRowHandle);
                    if (dr != null)
                    {
                        GoToDocument(dr["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    }
                }
            }
        }

        /// <summary>
        /// Passes the type and key to DocumentDispatcher.Open along with the form's connection
        /// setting.
        /// </summary>
        private void GoToDocument(string sourceType, long sourceKey)
        {
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The buttons follow the ticked rows of the newly shown tab.
            SetARBadDebtControl();
        }
    }
}
