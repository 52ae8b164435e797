/*
 * Shows outstanding A/P documents for a GST processor period in four tabbed grids, one for each of
 * the tables named None, BDR, BD and BDWithBDR that APBadDebtCommand returns. The user ticks rows
 * and uses the create and undo buttons, which only rewrite the Status column in memory.
 * SetAPBadDebtControl recomputes which buttons show whenever ticks, tabs or data sources change.
 * Nothing reaches the database until a caller invokes GenerateBadDebt; it compares each row's
 * Status with the status stored for that document, creates or undoes the matching documents, then
 * saves and mails a log. GetDataTableResult previews the same transitions without writing
 * anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    /// <summary>
    /// Wizard form; the caller reads DataSet or GetDataTableResult to preview changes and calls
    /// GenerateBadDebt to apply them, passing the connection to use.
    /// </summary>
    public class FormManageAPBadDebtWizard : XtraForm
    {
        /// <summary>
        /// Connection settings given to the constructor; used for loading, layout storage, registry
        /// reads and the document-number lookups in GetDataTableResult.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Command built once in the constructor with criteria fixed to the period end;
        /// LoadBadDebtDataTable reuses it on every reload, and the button handlers reload its
        /// settings before checking accounts.
        /// </summary>
        private APBadDebtCommand myCommand;
        /// <summary>
        /// Entity of the row currently being processed, loaded in GenerateBadDebtTable or
        /// GetDataTableResult; CreateBadDebtRelief, CreateBadDebt and
        /// CreateBadDebtWithBadDebtRelief act on it, so it must be loaded before they run.
        /// </summary>
        private APBadDebtEntity myEntity;
        /// <summary>
        /// False until the first Load event; later Load events use it to rebind the grids instead
        /// of treating the load as the first one.
        /// </summary>
        private bool myInitialized = false;
        private DateTime myGSTProcessorStartDate = new DateTime();
        private DateTime myGSTProcessorEndDate = new DateTime();
        /// <summary>
        /// Cut-off date derived in the constructor; a document whose OriginalDocDate is on or
        /// before it counts as more than six months old.
        /// </summary>
        private DateTime mySixMonthDate = new DateTime();
        /// <summary>
        /// Dataset from the last LoadBadDebtDataTable call; replaced whole on each reload, so
        /// earlier in-memory status changes are dropped with it.
        /// </summary>
        private DataSet myDataSet = null;
        /// <summary>
        /// Copied from the command's UseCancelledDocForBadDebt; when false the Create helpers reset
        /// an existing uncancelled document before creating a new one.
        /// </summary>
        private bool myUseCancelDoc = false;

        /// <summary>
        /// Number formats read from the command in GenerateBadDebtTable and assigned to the
        /// entity's DocNoFormat just before each create call.
        /// </summary>
        private string myBadDebtDocNoFormat = string.Empty;
        private string myBadDebtReliefDocNoFormat = string.Empty;

        /// <summary>
        /// Tracks the mouse button on all four views so a double-click drills down only when it
        /// came from the left button.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;

        /// <summary>
        /// Grid control and view of the selected tab, re-pointed by each handler that has to act on
        /// the current tab.
        /// </summary>
        private DevExpress.XtraGrid.GridControl myGridControl;
        private GridView myGridView;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal1;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding1;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colBadDebtRecovery1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBDWithBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBD;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBDWithBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBD;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal1;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax1;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl gctrNone;
        private DevExpress.XtraGrid.Views.Grid.GridView gvNone;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect1;
        /// <summary>
        /// Check editor for the Select column of gvNone; its EditValueChanged handler is shared
        /// with the Select editors of the other three grids.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName1;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalDocDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent1;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal1;
        private DevExpress.XtraGrid.Columns.GridColumn colTax1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.SimpleButton sbtnUnCheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
        private DevExpress.XtraGrid.Columns.GridColumn colMoreThanSixMonths1;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeOutstandingDocument;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierInvoiceNo1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabNone;
        private DevExpress.XtraTab.XtraTabPage tabBDR;
        private DevExpress.XtraTab.XtraTabPage tabBD;
        private DevExpress.XtraTab.XtraTabPage tabBDWithBDR;
        private DevExpress.XtraGrid.GridControl gctrBDR;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBDR;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierInvoiceNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName2;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colTax2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax2;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding2;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colBadDebtRecovery2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn colMoreThanSixMonths2;
        private DevExpress.XtraGrid.GridControl gctrBD;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBD;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierInvoiceNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName3;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalDocDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription3;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent3;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal3;
        private DevExpress.XtraGrid.Columns.GridColumn colTax3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax3;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal3;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt3;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding3;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus3;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn colBadDebtRecovery3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraGrid.Columns.GridColumn colMoreThanSixMonths3;
        private DevExpress.XtraGrid.GridControl gctrBDWithBDR;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBDWithBDR;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit8;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierInvoiceNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName4;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalDocDate4;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate4;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription4;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal4;
        private DevExpress.XtraGrid.Columns.GridColumn colTax4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax4;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal4;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt4;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding4;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus4;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn colBadDebtRecovery4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private DevExpress.XtraGrid.Columns.GridColumn colMoreThanSixMonths4;
        private DevExpress.XtraEditors.LabelControl labelCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType4;

        /// <summary>
        /// Exposes the dataset bound to the four grids, including the Select and MoreThanSixMonths
        /// columns and any Status changes made through the buttons.
        /// </summary>
        public DataSet DataSet
        {
            get
            {
                return myDataSet;
            }
        }

        /// <summary>
        /// The order matters: InitializeComponent must run first because LoadBadDebtDataTable reads
        /// the checkbox and binds the grids, and the layout helpers and mouse helper attach to
        /// views that already exist.
        /// </summary>
        public FormManageAPBadDebtWizard(DBSetting dbSetting, DateTime GSTProcessorStartDate, DateTime GSTProcessorEndDate)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            this.myGSTProcessorStartDate = GSTProcessorStartDate;
            this.myGSTProcessorEndDate = GSTProcessorEndDate;

            // Adding a day and testing for day 1 detects an end date on the last day of its month;
            // then the cut-off is the last day of the month six months back. For a period ending
            // June 30, June 30 plus one day is July 1, six months back is January 1, minus a day
            // gives December 31, whereas AddMonths(-6) alone would give December 30. A mid-month
            // end such as June 15 gives December 15.
            if (myGSTProcessorEndDate.AddDays(1).Day == 1)
            {
                this.mySixMonthDate = myGSTProcessorEndDate.AddDays(1).AddMonths(-6).AddDays(-1);
            }
            else
            {
                this.mySixMonthDate = myGSTProcessorEndDate.AddMonths(-6);
            }

            // The command's search date and bad-debt date both use the period end, and an empty
            // creditor filter applies no creditor restriction.
            this.myCommand = APBadDebtCommand.Create(myDBSetting);

            this.myCommand.Criteria.SearchAPDocDate = myGSTProcessorEndDate;
            this.myCommand.Criteria.BadDebtDate = myGSTProcessorEndDate;
            this.myCommand.Criteria.CreditorFilter.Type = FilterType.Empty;

            // Binding the tables here fires DataSourceChanged on each view, whose handler already
            // runs SetAPBadDebtControl once during construction.
            LoadBadDebtDataTable();

            new CustomizeGridLayout(this.myDBSetting, this.Name, gvNone);
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvBDR);
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvBD);
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvBDWithBDR);

            InitializeUserControls();
            this.InitializeFormControl();

            this.myMouseDownHelper = new MouseDownHelper();
            this.myMouseDownHelper.Init(this.gvNone);
            this.myMouseDownHelper.Init(this.gvBDR);
            this.myMouseDownHelper.Init(this.gvBD);
            this.myMouseDownHelper.Init(this.gvBDWithBDR);
        }

        /// <summary>
        /// Reloads all four tables through the command, adds the two helper columns if the loaded
        /// tables lack them, fills them row by row and rebinds the grids; the checkbox handler
        /// calls it again, replacing unsaved status changes.
        /// </summary>
        private void LoadBadDebtDataTable()
        {
            bool includeOutstandingDoc = this.chkedtIncludeOutstandingDocument.Checked;
            // The checkbox is inverted into the criterion: unchecked sets IsMoreThanSixMonth to
            // true, checked sets it to false.
            this.myCommand.Criteria.IsMoreThanSixMonth = !includeOutstandingDoc;

            this.myDataSet = this.myCommand.LoadOutstandingAPDocumentWithTax(false);

            if (this.myDataSet != null)
            {
                if (this.myDataSet.Tables.Contains("None"))
                {
                    // The Select and MoreThanSixMonths columns are not part of the loaded data, so
                    // each table gets them here; the Contains checks stop a duplicate-column
                    // exception if the command already supplied one.
                    if (!this.myDataSet.Tables["None"].Columns.Contains("Select"))
                    {
                        this.myDataSet.Tables["None"].Columns.Add("Select", typeof(bool));
                    }

                    if (!this.myDataSet.Tables["None"].Columns.Contains("MoreThanSixMonths"))
                    {
                        this.myDataSet.Tables["None"].Columns.Add("MoreThanSixMonths", typeof(bool));
                    }

                    foreach (DataRow o in this.myDataSet.Tables["None"].Rows)
                    {
                        // The comparison is inclusive, so a document dated exactly on
                        // mySixMonthDate counts as more than six months old.
                        bool isMoreThanSixMonth = CYDETOR.Data.Convert.ToDateTime(o["OriginalDocDate"]) <= this.mySixMonthDate;
                        // Only the None tab is pre-ticked, and only for rows that are old and
                        // still have Status 0; for example, an old row whose Status is 1 stays
                        // unticked.
                        o["Select"] = isMoreThanSixMonth && CYDETOR.Data.Convert.ToInt32(o["Status"]) == 0;
                        o["MoreThanSixMonths"] = isMoreThanSixMonth;
                    }
                }

                if (this.myDataSet.Tables.Contains("BDR"))
                {
                    if (!this.myDataSet.Tables["BDR"].Columns.Contains("Select"))
                    {
                        this.myDataSet.Tables["BDR"].Columns.Add("Select", typeof(bool));
                    }

                    if (!this.myDataSet.Tables["BDR"].Columns.Contains("MoreThanSixMonths"))
                    {
                        this.myDataSet.Tables["BDR"].Columns.Add("MoreThanSixMonths", typeof(bool));
                    }

                    foreach (DataRow o in this.myDataSet.Tables["BDR"].Rows)
                    {
                        bool isMoreThanSixMonth = CYDETOR.Data.Convert.ToDateTime(o["OriginalDocDate"]) <= this.mySixMonthDate;
                        // Rows in the BDR, BD and BDWithBDR tabs always start unticked, so no
                        // action is proposed for them until the user ticks them.
                        o["Select"] = false;
                        o["MoreThanSixMonths"] = isMoreThanSixMonth;
                    }
                }

                if (this.myDataSet.Tables.Contains("BD"))
                {
                    if (!this.myDataSet.Tables["BD"].Columns.Contains("Select"))
                    {
                        this.myDataSet.Tables["BD"].Columns.Add("Select", typeof(bool));
                    }

                    if (!this.myDataSet.Tables["BD"].Columns.Contains("MoreThanSixMonths"))
                    {
                        this.myDataSet.Tables["BD"].Columns.Add("MoreThanSixMonths", typeof(bool));
                    }

                    foreach (DataRow o in this.myDataSet.Tables["BD"].Rows)
                    {
                        bool isMoreThanSixMonth = CYDETOR.Data.Convert.ToDateTime(o["OriginalDocDate"]) <= this.mySixMonthDate;
                        o["Select"] = false;
                        o["MoreThanSixMonths"] = isMoreThanSixMonth;
                    }
                }

                if (this.myDataSet.Tables.Contains("BDWithBDR"))
                {
                    if (!this.myDataSet.Tables["BDWithBDR"].Columns.Contains("Select"))
                    {
                        this.myDataSet.Tables["BDWithBDR"].Columns.Add("Select", typeof(bool));
                    }

                    if (!this.myDataSet.Tables["BDWithBDR"].Columns.Contains("MoreThanSixMonths"))
                    {
                        this.myDataSet.Tables["BDWithBDR"].Columns.Add("MoreThanSixMonths", typeof(bool));
                    }

                    foreach (DataRow o in this.myDataSet.Tables["BDWithBDR"].Rows)
                    {
                        bool isMoreThanSixMonth = CYDETOR.Data.Convert.ToDateTime(o["OriginalDocDate"]) <= this.mySixMonthDate;
                        o["Select"] = false;
                        o["MoreThanSixMonths"] = isMoreThanSixMonth;
                    }
                }


            }

            if (this.myDataSet != null)
            {
                // The DataTableCollection indexer returns null for a name the dataset lacks, so a
                // missing table leaves that grid without a data source.
                gctrNone.DataSource = this.myDataSet.Tables["None"];
                gctrBDR.DataSource = this.myDataSet.Tables["BDR"];
                gctrBD.DataSource = this.myDataSet.Tables["BD"];
                gctrBDWithBDR.DataSource = this.myDataSet.Tables["BDWithBDR"];
            }

        }

        /// <summary>
        /// Builds one lookup table shared by the four Status editors, mapping each localized
        /// APBadDebtType string to its position in the list, starting at 0, so the grids show text
        /// for the integer Status values.
        /// </summary>
        private void InitializeUserControls()
        {
			DataTable badDebt = new DataTable();
			badDebt.Columns.Add("Status", typeof(int));
			badDebt.Columns.Add("BadDebtType", typeof(string));

			int i = 0;

			foreach (string enumString in Localizer.GetEnumStrings(typeof(APBadDebtType)))
			{
				DataRow dataRow = badDebt.NewRow();
				dataRow["Status"] = i;
				dataRow["BadDebtType"] = enumString;
				badDebt.Rows.Add(dataRow);

				i++;
			}

            this.repositoryItemLookUpEdit1.DisplayMember = "BadDebtType";
            this.repositoryItemLookUpEdit1.ValueMember = "Status";
            this.repositoryItemLookUpEdit1.DataSource = badDebt;

            this.repositoryItemLookUpEdit2.DisplayMember = "BadDebtType";
            this.repositoryItemLookUpEdit2.ValueMember = "Status";
            this.repositoryItemLookUpEdit2.DataSource = badDebt;

            this.repositoryItemLookUpEdit3.DisplayMember = "BadDebtType";
            this.repositoryItemLookUpEdit3.ValueMember = "Status";
            this.repositoryItemLookUpEdit3.DataSource = badDebt;

            this.repositoryItemLookUpEdit4.DisplayMember = "BadDebtType";
            this.repositoryItemLookUpEdit4.ValueMember = "Status";
            this.repositoryItemLookUpEdit4.DataSource = badDebt;
        }

        /// <summary>
        /// Registers a date or currency format for each listed field name, then InitControls
        /// applies those formats to the matching controls on this form.
        /// </summary>
        private void InitializeFormControl()
        {
            // Init form
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting, true);
            formControlUtil.AddField("OriginalDocDate", "Date");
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
        /// Recomputes which create and undo buttons are visible for the ticked rows of the current
        /// tab; the checkbox, tab, data-source, selection and button handlers all call it after
        /// changing ticks or statuses.
        /// </summary>
        private void SetAPBadDebtControl()
        {
            if (xtraTabControl1.SelectedTabPage == this.tabNone)
            {
                myGridControl = this.gctrNone;
                myGridView = this.gvNone;
            }
            else if (xtraTabControl1.SelectedTabPage == this.tabBDR)
            {
                myGridControl = this.gctrBDR;
                myGridView = this.gvBDR;
            }
            else if (xtraTabControl1.SelectedTabPage == this.tabBD)
            {
                myGridControl = this.gctrBD;
                myGridView = this.gvBD;
            }
            else
            {
                myGridControl = this.gctrBDWithBDR;
                myGridView = this.gvBDWithBDR;
            }
            // Commits any pending cell edit first, so the tick the user just clicked is in the
            // DataRow before the loop reads it.
            GridViewUtils.UpdateData(myGridView);

            // The panel starts hidden and is shown again only when at least one row is ticked and
            // all ticked rows share one status; with nothing ticked fSameStatus stays false.
            this.panelControl1.Visible = false;
            APBadDebtType rowBadDebt = APBadDebtType.None;

            DataTable dataTable = (DataTable)myGridControl.DataSource;
            DataColumn dataColumn = dataTable.Columns["Select"];

            int selectedRows = 0;
            bool fSameStatus = false;
            bool moreThanSixMonths = false;
            bool canBadDebtRelief = true;

            foreach (DataRow dataRow in dataTable.Rows)
            {
                // The cast needs a non-null bool; LoadBadDebtDataTable fills Select on every
                // loaded row.
                if ((bool)dataRow[dataColumn])
                {
                    APBadDebtType status = APBadDebtType.None;
                    // A null Status is read as None.
                    if (dataRow["Status"] != DBNull.Value) status = (APBadDebtType)dataRow["Status"];

                    if (selectedRows == 0)
                    {
                        rowBadDebt = status;
                        fSameStatus = true;
                    }
                    else
                    {
                        // The first ticked row sets the reference status; the first ticked row
                        // with a different one clears fSameStatus and ends the scan, since no
                        // button applies to mixed statuses.
                        if (rowBadDebt != status)
                        {
                            fSameStatus = false;
                            break;
                        }
                    }

                    if (!moreThanSixMonths)
                    {
                        // Despite its name, this flag becomes true once any ticked row has an
                        // OriginalDocDate later than the cut-off, meaning a row younger than six
                        // months is among those ticked.
                        moreThanSixMonths = CYDETOR.Data.Convert.ToDateTime(dataRow["OriginalDocDate"]) > this.mySixMonthDate;
                    }

                    // Uses the status as loaded from the database, not the edited one; rows added
                    // in memory and rows loaded with a null status are skipped. Any ticked row
                    // loaded as BDR with no JEDocKey makes canBadDebtRelief false, hiding Undo
                    // BDR.
                    if (canBadDebtRelief && dataRow.RowState != DataRowState.Added && dataRow["Status", DataRowVersion.Original] != DBNull.Value)
                    {
                        canBadDebtRelief = !((APBadDebtType)dataRow["Status", DataRowVersion.Original] == APBadDebtType.BDR &&
                                             dataRow["JEDocKey"] == DBNull.Value);
                    }

                    selectedRows++;
                }
            }

            // Each status leads to a fixed set of buttons: None offers Create BDR and Create
            // BD-with-BDR, BDR offers Create BD and, when allowed, Undo BDR, BD offers Undo BD,
            // and BDWithBDR offers Undo BD-with-BDR.
            if (fSameStatus)
            {
                if (rowBadDebt == APBadDebtType.None)
                {
                    this.panelControl1.Visible = true;
                    this.sbtnCreateBD.Visible = false;
                    this.sbtnCreateBDR.Visible = true;
                    this.sbtnCreateBDWithBDR.Visible = true;
                    this.sbtnUndoBD.Visible = false;
                    this.sbtnUndoBDR.Visible = false;
                    this.sbtnUndoBDWithBDR.Visible = false;
                    // For example, ticking two None rows where one is newer than the cut-off shows
                    // both create buttons but disables Create BDR; Create BD-with-BDR stays
                    // enabled.
                    this.sbtnCreateBDR.Enabled = !moreThanSixMonths;
                }
                else if (rowBadDebt == APBadDebtType.BDR)
                {
                    this.panelControl1.Visible = true;
                    this.sbtnCreateBD.Visible = true;
                    this.sbtnCreateBDR.Visible = false;
                    this.sbtnCreateBDWithBDR.Visible = false;
                    this.sbtnUndoBD.Visible = false;
                    this.sbtnUndoBDR.Visible = canBadDebtRelief;
                    this.sbtnUndoBDWithBDR.Visible = false;
                }
                else if (rowBadDebt == APBadDebtType.BD)
                {
                    this.panelControl1.Visible = true;
                    this.sbtnCreateBD.Visible = false;
                    this.sbtnCreateBDR.Visible = false;
                    this.sbtnCreateBDWithBDR.Visible = false;
                    this.sbtnUndoBD.Visible = true;
                    this.sbtnUndoBDR.Visible = false;
                    this.sbtnUndoBDWithBDR.Visible = false;
                }
                else if (rowBadDebt == APBadDebtType.BDWithBDR)
                {
                    this.panelControl1.Visible = true;
                    this.sbtnCreateBD.Visible = false;
                    this.sbtnCreateBDR.Visible = false;
                    this.sbtnCreateBDWithBDR.Visible = false;
                    this.sbtnUndoBD.Visible = false;
                    this.sbtnUndoBDR.Visible = false;
                    this.sbtnUndoBDWithBDR.Visible = true;
                }
            }
        }

        /// <summary>
        /// Marks the ticked rows of the current tab as BDR after checking that both relief accounts
        /// are set; the finally block refreshes the buttons even when a check returns early or an
        /// exception is shown.
        /// </summary>
        private void sbtnCreateBDR_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the settings so an account number changed elsewhere since the form
                // opened is checked with its current value.
                this.myCommand.ReloadAPBadDebtSettings();
                if (this.myCommand.BadDebtReliefAccNo.ToString() == String.Empty)
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));
                    return;
                }
                if (this.myCommand.BadDebtReliefSalesAccNo.ToString() == String.Empty)
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtReliefSalesCannotBeEmpty));
                    return;
                }

                this.ChangeBadDebtType(APBadDebtType.BDR);
            }
            catch (Exception e2)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e2.Message);
            }
            finally
            {
                this.SetAPBadDebtControl();
            }
        }

        /// <summary>
        /// Marks the ticked rows as BD after confirming that both the bad-debt and relief accounts
        /// are set and that the user confirms the write-off; declining leaves the statuses
        /// unchanged.
        /// </summary>
        private void sbtnCreateBD_Click(object sender, EventArgs e)
        {
            try
            {
                this.myCommand.ReloadAPBadDebtSettings();
                if (this.myCommand.BadDebtAccNo.ToString() == String.Empty)
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));
                    return;
                }

                if (this.myCommand.BadDebtReliefAccNo.ToString() == String.Empty)
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));
                    return;
                }

                if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(this, Localizer.GetString(APBadDebtStringId.ConfirmMessage_WriteOffCreditor)))
                {
                    return;
                }

                this.ChangeBadDebtType(APBadDebtType.BD);
            }
            catch (Exception e2)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e2.Message);
            }
            finally
            {
                this.SetAPBadDebtControl();
            }
        }

        /// <summary>
        /// Marks the ticked rows as BDWithBDR; only the bad-debt account is required here, and the
        /// user must still confirm.
        /// </summary>
        private void sbtnCreateBDWithBDR_Click(object sender, EventArgs e)
        {
            try
            {
                this.myCommand.ReloadAPBadDebtSettings();
                if (this.myCommand.BadDebtAccNo.ToString() == String.Empty)
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));
                    return;
                }

                if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(this, Localizer.GetString(APBadDebtStringId.ConfirmMessage_WriteOffCreditor)))
                {
                    return;
                }

                this.ChangeBadDebtType(APBadDebtType.BDWithBDR);
            }
            catch (Exception e2)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e2.Message);
            }
            finally
            {
                this.SetAPBadDebtControl();
            }
        }

        /// <summary>
        /// Writes the given status into every row of the current tab's table whose Select is true;
        /// rows stay in their tab, and the database is untouched until GenerateBadDebt.
        /// </summary>
        private void ChangeBadDebtType(APBadDebtType badDebtType)
        {
            if (xtraTabControl1.SelectedTabPage == this.tabNone)
            {
                myGridControl = this.gctrNone;
                myGridView = this.gvNone;
            }
            else if (xtraTabControl1.SelectedTabPage == this.tabBDR)
            {
                myGridControl = this.gctrBDR;
                myGridView = this.gvBDR;
            }
            else if (xtraTabControl1.SelectedTabPage == this.tabBD)
            {
                myGridControl = this.gctrBD;
                myGridView = this.gvBD;
            }
            else
            {
                myGridControl = this.gctrBDWithBDR;
                myGridView = this.gvBDWithBDR;
            }
            GridViewUtils.UpdateData(myGridView);

            // The filter matches only rows whose Select is true, so rows with a null Select are
            // left alone.
            foreach (DataRow dataRow in ((DataTable)myGridControl.DataSource).Select("Select=true"))
            {
                dataRow["Status"] = (int)badDebtType;
            }
        }

        /// <summary>
        /// Sets the ticked rows back to None, which GenerateBadDebtTable turns into undoing the
        /// relief for a row stored as BDR.
        /// </summary>
        private void sbtnUndoBDR_Click(object sender, EventArgs e)
        {
            try
            {
                this.myCommand.ReloadAPBadDebtSettings();
                this.ChangeBadDebtType(APBadDebtType.None);
            }
            catch (Exception e2)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e2.Message);
            }
            finally
            {
                this.SetAPBadDebtControl();
            }
        }

        /// <summary>
        /// Steps BD rows back to BDR rather than None; GenerateBadDebtTable then undoes only the
        /// bad-debt document and keeps the relief.
        /// </summary>
        private void sbtnUndoBD_Click(object sender, EventArgs e)
        {
            try
            {
                this.myCommand.ReloadAPBadDebtSettings();
                this.ChangeBadDebtType(APBadDebtType.BDR);
            }
            catch (Exception e2)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e2.Message);
            }
            finally
            {
                this.SetAPBadDebtControl();
            }
        }

        /// <summary>
        /// Sets the ticked rows to None; a row stored as BDWithBDR then has its combined document
        /// undone in GenerateBadDebtTable.
        /// </summary>
        private void sbtnUndoBDWithBDR_Click(object sender, EventArgs e)
        {
            try
            {
                this.myCommand.ReloadAPBadDebtSettings();
                this.ChangeBadDebtType(APBadDebtType.None);
            }
            catch (Exception e2)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e2.Message);
            }
            finally
            {
                this.SetAPBadDebtControl();
            }
        }

		/// <summary>
		/// Commits pending edits in all four grids, applies every table's status changes in order,
		/// and saves and mails the log of old untreated documents; an exception from any table
		/// propagates and skips the log.
		/// </summary>
		public void GenerateBadDebt(DBSetting dbSetting)
        {
            string badDebtLog = string.Empty;

            GridViewUtils.UpdateData(gvNone);
            GridViewUtils.UpdateData(gvBDR);
            GridViewUtils.UpdateData(gvBD);
            GridViewUtils.UpdateData(gvBDWithBDR);

            // The log string is passed by reference through all four calls, so its header is
            // written once and the entries from every table go into one log.
            GenerateBadDebtTable(dbSetting, (DataTable)this.gctrNone.DataSource, ref badDebtLog);
			GenerateBadDebtTable(dbSetting, (DataTable)this.gctrBDR.DataSource, ref badDebtLog);
			GenerateBadDebtTable(dbSetting, (DataTable)this.gctrBD.DataSource, ref badDebtLog);
			GenerateBadDebtTable(dbSetting, (DataTable)this.gctrBDWithBDR.DataSource, ref badDebtLog);

            SendBadDebtLog(badDebtLog);
        }

        /// <summary>
        /// Walks every row of the table, not only ticked ones, compares the grid Status with the
        /// status stored for that document and runs the undo and create calls needed to reach it;
        /// rows whose status is unchanged are only checked for the log.
        /// </summary>
        private void GenerateBadDebtTable(DBSetting dbSetting, DataTable table, ref string badDebtLog)
        {
            string docNo = string.Empty;
            string docType = string.Empty;

            try
            {
                // A new command is built for each table from the dbSetting argument, with the same
                // criteria the constructor uses.
                APBadDebtCommand command = APBadDebtCommand.Create(dbSetting);

                command.Criteria.SearchAPDocDate = myGSTProcessorEndDate;
                command.Criteria.BadDebtDate = myGSTProcessorEndDate;
                command.Criteria.CreditorFilter.Type = FilterType.Empty;

                // These fields are read later by the Create helpers, so they must be set before
                // the loop calls any of them.
                this.myBadDebtDocNoFormat = command.BadDebtDocNoFormat;
                this.myBadDebtReliefDocNoFormat = command.BadDebtReliefDocNoFormat;
                this.myUseCancelDoc = command.UseCancelledDocForBadDebt;

                foreach (DataRow dataRow in table.Rows)
                {
                    APBadDebtType status = APBadDebtType.None;
                    // A null Status is treated as None, the same as in SetAPBadDebtControl.
                    if (dataRow["Status"] != DBNull.Value) status = (APBadDebtType)dataRow["Status"];

                    command.Criteria.BadDebtDate = myGSTProcessorEndDate;
                    // docNo and docType are set before the load, so an exception in this row is
                    // reported with this row's document number.
                    docNo = dataRow["DocNo"].ToString();
                    docType = dataRow["DocType"].ToString();
                    // Loads the stored bad-debt state of the source document by its key and type;
                    // the comparison below uses this entity's BadDebtType as the starting status.
                    this.myEntity = command.LoadAPBadDebt(CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]), dataRow["DocType"].ToString());

                    // A row older than the cut-off that is still None after the user's changes is
                    // listed in the log.
                    if (CYDETOR.Data.Convert.ToBoolean(dataRow["MoreThanSixMonths"]) && status == APBadDebtType.None)
                    {
                        // The header is written only while the log is empty, so it appears once,
                        // before the first entry.
                        if (badDebtLog.Length == 0)
                        {
                            string period = myGSTProcessorStartDate.ToString("MMM", System.Globalization.CultureInfo.InvariantCulture) + " - " +
                                            myGSTProcessorEndDate.ToString("MMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            badDebtLog = string.Format("GST Processor Period: {0}\r\n" +
                                                       "Found some outstanding A/P Invoice or A/P Debit Note(s) which more than 6 months haven't process A/P Bad Debt Relief!\r\n\r\n", period);
                        }
                        badDebtLog += string.Format("DocNo: {0} (DocType: {1}) DocDate: {2}\r\n", dataRow["DocNo"].ToString(), dataRow["DocType"].ToString(),
                                                    CYDETOR.Data.Convert.ToDateTime(dataRow["OriginalDocDate"]).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    }

                    // Each stored status to target status pair maps to a fixed sequence: BD
                    // includes a relief, so reaching BD from None creates the relief first, and
                    // leaving BD undoes the bad debt before the relief. For example, stored BD
                    // with target BDWithBDR runs UndoBadDebt, then UndoBadDebtRelief, then
                    // CreateBadDebtWithBadDebtRelief.
                    if (status != this.myEntity.BadDebtType) // Record has been changed
                    {
                        if (this.myEntity.BadDebtType == APBadDebtType.None)
                        {
                            if (status == APBadDebtType.BDR)
                            {
                                this.CreateBadDebtRelief();
                            }
                            else if (status == APBadDebtType.BD)
                            {
                                // Relief is created before the bad debt, the same order as the
                                // BDR-then-BD path through two separate button clicks.
                                this.CreateBadDebtRelief();
                                this.CreateBadDebt();
                            }
                            else if (status == APBadDebtType.BDWithBDR)
                            {
                                this.CreateBadDebtWithBadDebtRelief();
                            }
                        }
                        else if (this.myEntity.BadDebtType == APBadDebtType.BDR)
                        {
                            if (status == APBadDebtType.None)
                            {
                                this.myEntity.UndoBadDebtRelief();
                            }
                            else if (status == APBadDebtType.BD)
                            {
                                this.CreateBadDebt();
                            }
                            else if (status == APBadDebtType.BDWithBDR)
                            {
                                this.myEntity.UndoBadDebtRelief();
                                this.CreateBadDebtWithBadDebtRelief();
                            }
                        }
                        else if (this.myEntity.BadDebtType == APBadDebtType.BD)
                        {
                            if (status == APBadDebtType.None)
                            {
                                // Undone in reverse order of creation: the bad debt first, then
                                // the relief it was created after.
                                this.myEntity.UndoBadDebt();
                                this.myEntity.UndoBadDebtRelief();
                            }
                            else if (status == APBadDebtType.BDR)
                            {
                                this.myEntity.UndoBadDebt();
                            }
                            else if (status == APBadDebtType.BDWithBDR)
                            {
                                this.myEntity.UndoBadDebt();
                                this.myEntity.UndoBadDebtRelief();
                                this.CreateBadDebtWithBadDebtRelief();
                            }
                        }
                        else if (this.myEntity.BadDebtType == APBadDebtType.BDWithBDR)
                        {
                            if (status == APBadDebtType.None)
                            {
                                // BDWithBDR is undone with a single call, unlike BD, which needs
                                // two.
                                this.myEntity.UndoBadDebtWithBadDebtRelief();
                            }
                            else if (status == APBadDebtType.BDR)
                            {
                                this.myEntity.UndoBadDebtWithBadDebtRelief();
                                this.CreateBadDebtRelief();
                            }
                            else if (status == APBadDebtType.BD)
                            {
                                this.myEntity.UndoBadDebtWithBadDebtRelief();
                                this.CreateBadDebtRelief();
                                this.CreateBadDebt();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Wraps the failure with the document type and number when a row was reached; a
                // failure before the first row is rethrown with only its message.
                if (docNo.Length > 0)
                {
                    throw new Exception(Localizer.GetString(ManageAPBadDebtWizardStringId.ErrorOnAPBadDebt, docType, docNo, e.Message));
                }
                else
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Does nothing for an empty log; otherwise saves the log under the user's folder and mails
        /// it as an attachment, with the product, dealer and company values read from the registry
        /// and company profile in the subject.
        /// </summary>
        private void SendBadDebtLog(string badDebtLog)
        {
            if (badDebtLog.Length == 0) return;

            DBRegistry registry = DBRegistry.Create(myDBSetting);
            string productID = registry.GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.ProductID());
            string dealerCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.DealerCode());
            string dealerName = registry.GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.DealerName());
            string companyName = (string)GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.CompanyName;
            string companyRemark = (string)GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.Remark;
            string badDebtLogFolder = System.IO.Path.Combine(Application.MyTelroNexFolder, "AP Bad Debt Log");
            // Creates the log folder on first use.
            if (!System.IO.Directory.Exists(badDebtLogFolder)) System.IO.Directory.CreateDirectory(badDebtLogFolder);
            string fileTextCompanyNameRemark = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename(companyName, companyRemark);
            // The " for " prefix is added only when the company name and remark convert to
            // non-blank text, so the file name then reads "... for <name> at <time>.log".
            if (fileTextCompanyNameRemark.Trim().Length > 0) fileTextCompanyNameRemark = " for " + fileTextCompanyNameRemark;

            //Save to local folder
            string badDebtLogFileName = string.Format("AP Document unprocess AP Bad Debt{0} at {1}.log", fileTextCompanyNameRemark, DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
            // The timestamp in the name is to the second, and Append mode means two runs in the
            // same second add to one file rather than overwriting it.
            string badDebtLogFilePath = System.IO.Path.Combine(badDebtLogFolder, badDebtLogFileName);
            using (System.IO.FileStream fileStream = new System.IO.FileStream(badDebtLogFilePath, System.IO.FileMode.Append, System.IO.FileAccess.Write))
            {
                using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileStream))
                {
                    streamWriter.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                    streamWriter.Write(badDebtLog);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }

            //Send by email
            for (int i = 0; i < 3; i++)
            {
                // The loop tries the send at most three times; any exception moves on to the next
                // attempt, and after the third failure the method returns without reporting
                // anything.
                try
                {
                    System.Net.Mail.MailMessage newMessage = new System.Net.Mail.MailMessage("logsender@mailer.example", "errorreports@support.example");
                    newMessage.Subject = string.Format("AP Document unprocess AP Bad Debt. Product ID: {0}, Dealer Code: {1}, Dealer Name: {2}, Company Name: {3}", productID, dealerCode, dealerName, companyName);
                    newMessage.Body = "See the attachment.";
                    newMessage.IsBodyHtml = false;
                    newMessage.Attachments.Add(new System.Net.Mail.Attachment(badDebtLogFilePath));

                    System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient("smtp.mailer.example", 587);
                    System.Net.NetworkCredential networkCredential = new System.Net.NetworkCredential("logsender@mailer.example", "SMTP_PASSWORD_PLACEHOLDER");
                    smtpClient.Credentials = networkCredential;
                    // SmtpClient.Timeout is in milliseconds, so this allows 1,000,000 ms, about
                    // 16.7 minutes, per attempt.
                    smtpClient.Timeout = 1000000;
                    smtpClient.Send(newMessage);
                }
                catch
                {
                    continue;
                }
                // Reached only when Send returned without throwing, which ends the retries after
                // the first success.
                break;
            }
        }

        /// <summary>
        /// Creates the relief for myEntity using the relief number format; GenerateBadDebtTable
        /// must already have loaded the entity and read the formats and cancel flag.
        /// </summary>
        private void CreateBadDebtRelief()
        {
            // When the entity still has an uncancelled relief and cancelled documents are not
            // reused, the entity's relief state is reset before a new one is created.
            if (this.myEntity.IsUncancelBadDebtRelief() && !this.myUseCancelDoc)
            {
                this.myEntity.ResetBadDebtRelief();
            }
            this.myEntity.DocNoFormat = this.myBadDebtReliefDocNoFormat;
            this.myEntity.CreateBadDebtRelief();
        }

        /// <summary>
        /// Creates the bad debt for myEntity with the bad-debt number format, resetting first under
        /// the same rule as the relief.
        /// </summary>
        private void CreateBadDebt()
        {
            if (this.myEntity.IsUncancelBadDebt() && !this.myUseCancelDoc)
            {
                this.myEntity.ResetBadDebt();
            }

            this.myEntity.DocNoFormat = this.myBadDebtDocNoFormat;
            this.myEntity.CreateBadDebt();
        }

        private void CreateBadDebtWithBadDebtRelief()
        {
            if (this.myEntity.IsUncancelBadDebtWithBadDebtRelief() && !this.myUseCancelDoc)
            {
                this.myEntity.ResetBadDebtWithBadDebtRelief();
            }
            // The combined document takes the bad-debt number format, not the relief format.
            this.myEntity.DocNoFormat = this.myBadDebtDocNoFormat;
            this.myEntity.CreateBadDebtWithBadDebtRelief();
        }

        /// <summary>
        /// Builds a preview table of the documents GenerateBadDebt would create, update or cancel,
        /// running the same stored-to-target comparison without writing; result Status 1, 2 and 3
        /// tag relief, bad-debt and BD-with-BDR rows.
        /// </summary>
        public DataTable GetDataTableResult()
        {
            DataTable badDebtResult = new DataTable("APBadDebt");

            if (!badDebtResult.Columns.Contains("DocNo"))
            {
                badDebtResult.Columns.Add("DocNo", typeof(string));
            }

            if (!badDebtResult.Columns.Contains("DocDate"))
            {
                badDebtResult.Columns.Add("DocDate", typeof(DateTime));
            }

            if (!badDebtResult.Columns.Contains("CompanyName"))
            {
                badDebtResult.Columns.Add("CompanyName", typeof(string));
            }

            if (!badDebtResult.Columns.Contains("SourceDocNo"))
            {
                badDebtResult.Columns.Add("SourceDocNo", typeof(string));
            }

            if (!badDebtResult.Columns.Contains("Status"))
            {
                badDebtResult.Columns.Add("Status", typeof(int));
            }

            if (!badDebtResult.Columns.Contains("Action"))
            {
                badDebtResult.Columns.Add("Action", typeof(string));
            }

            // A separate command with the same criteria as the constructor's, used only to load
            // entities and read the cancel flag.
            APBadDebtCommand command = APBadDebtCommand.Create(this.myDBSetting);

            command.Criteria.SearchAPDocDate = myGSTProcessorEndDate;
            command.Criteria.BadDebtDate = myGSTProcessorEndDate;
            command.Criteria.CreditorFilter.Type = FilterType.Empty;

            // Also updates the shared field that the Create helpers read.
            this.myUseCancelDoc = command.UseCancelledDocForBadDebt;

            // Covers every table in the dataset, so rows in all four tabs are previewed, not only
            // the current tab.
            foreach (DataTable dataTable in this.myDataSet.Tables)
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    bool generateNewBadDebtRelief = false;
                    bool generateNewBadDebt = false;
                    bool generateNewBadDebtWithBadDebtRelief = false;

                    bool cancelBadDebtRelief = false;
                    bool cancelBadDebt = false;
                    bool cancelBadDebtWithBadDebtRelief = false;

                    APBadDebtType status = APBadDebtType.None;
                    if (dataRow["Status"] != DBNull.Value) status = (APBadDebtType)dataRow["Status"];

                    // Each row's stored state is loaded from the database, so the preview reflects
                    // what is saved now rather than the grid's original values.
                    this.myEntity = command.LoadAPBadDebt(CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]), dataRow["DocType"].ToString());

                    if (status != this.myEntity.BadDebtType) // Record has been changed
                    {
                        // The "<<New>>" placeholder stays for any kind of document whose existing
                        // number is not looked up or not found, and later decides whether Action
                        // is New or Update.
                        string badDebtReliefDocNo = "<<New>>";
                        string badDebtWithBDR = "<<New>>";
                        string badDebt = "<<New>>";

                        // Existing numbers are looked up only when cancelled documents are reused:
                        // the relief number from JE, the bad-debt and combined numbers from APCN,
                        // by the keys stored on the entity; a null scalar keeps the placeholder.
                        if (this.myUseCancelDoc)
                        {
                            object obj = myDBSetting.ExecuteScalar("Select DocNo From JE Where DocKey = ?", this.myEntity.JEDocKey);
                            object objBadDebtWithBDR = myDBSetting.ExecuteScalar("Select DocNo From APCN Where DocKey = ?", this.myEntity.BDWithBDRCNDocKey);
                            object objBadDebt = myDBSetting.ExecuteScalar("Select DocNo From APCN Where DocKey = ?", this.myEntity.BDCNDocKey);

                            if (obj != null) badDebtReliefDocNo = obj.ToString();
                            if (objBadDebtWithBDR != null) badDebtWithBDR = objBadDebtWithBDR.ToString();
                            if (objBadDebt != null) badDebt = objBadDebt.ToString();
                        }

                        // The flags follow the same transitions as GenerateBadDebtTable, with each
                        // create or undo call replaced by a generate or cancel flag.
                        if (this.myEntity.BadDebtType == APBadDebtType.None)
                        {
                            if (status == APBadDebtType.BDR)
                            {
                                generateNewBadDebtRelief = true;
                            }
                            else if (status == APBadDebtType.BD)
                            {
                                generateNewBadDebtRelief = true;
                                generateNewBadDebt = true;
                            }
                            else if (status == APBadDebtType.BDWithBDR)
                            {
                                generateNewBadDebtWithBadDebtRelief = true;
                            }
                        }
                        else if (this.myEntity.BadDebtType == APBadDebtType.BDR)
                        {
                            if (status == APBadDebtType.None)
                            {
                                cancelBadDebtRelief = true;
                            }
                            else if (status == APBadDebtType.BD)
                            {
                                generateNewBadDebt = true;
                            }
                            else if (status == APBadDebtType.BDWithBDR)
                            {
                                cancelBadDebtRelief = true;
                                generateNewBadDebtWithBadDebtRelief = true;
                            }
                        }
                        else if (this.myEntity.BadDebtType == APBadDebtType.BD)
                        {
                            if (status == APBadDebtType.None)
                            {
                                cancelBadDebt = true;
                                cancelBadDebtRelief = true;
                            }
                            else if (status == APBadDebtType.BDR)
                            {
                                cancelBadDebt = true;
                            }
                            else if (status == APBadDebtType.BDWithBDR)
                            {
                                cancelBadDebt = true;
                                cancelBadDebtRelief = true;
                                generateNewBadDebtWithBadDebtRelief = true;
                            }
                        }
                        else if (this.myEntity.BadDebtType == APBadDebtType.BDWithBDR)
                        {
                            if (status == APBadDebtType.None)
                            {
                                cancelBadDebtWithBadDebtRelief = true;
                            }
                            else if (status == APBadDebtType.BDR)
                            {
                                cancelBadDebtWithBadDebtRelief = true;
                                generateNewBadDebtRelief = true;
                            }
                            else if (status == APBadDebtType.BD)
                            {
                                cancelBadDebtWithBadDebtRelief = true;
                                generateNewBadDebtRelief = true;
                                generateNewBadDebt = true;
                            }
                        }

                        // For example, stored None and target BD without reuse give two rows, a
                        // relief row and a bad-debt row, both "<<New>>" with Action New.
                        if (generateNewBadDebtRelief)
                        {
                            DataRow newDataRow = badDebtResult.NewRow();
                            newDataRow["DocNo"] = badDebtReliefDocNo;
                            newDataRow["DocDate"] = this.myGSTProcessorEndDate;
                            newDataRow["CompanyName"] = dataRow["CompanyName"];
                            newDataRow["SourceDocNo"] = dataRow["DocNo"];
                            newDataRow["Status"] = 1;
                            newDataRow["Action"] = badDebtReliefDocNo == "<<New>>" ? "New" : "Update";
                            badDebtResult.Rows.Add(newDataRow);
                        }

                        if (generateNewBadDebt)
                        {
                            DataRow newDataRow = badDebtResult.NewRow();
                            newDataRow["DocNo"] = badDebt;
                            newDataRow["DocDate"] = this.myGSTProcessorEndDate;
                            newDataRow["CompanyName"] = dataRow["CompanyName"];
                            newDataRow["SourceDocNo"] = dataRow["DocNo"];
                            newDataRow["Status"] = 2;
                            newDataRow["Action"] = badDebt == "<<New>>" ? "New" : "Update";
                            badDebtResult.Rows.Add(newDataRow);
                        }

                        if (generateNewBadDebtWithBadDebtRelief)
                        {
                            DataRow newDataRow = badDebtResult.NewRow();
                            newDataRow["DocNo"] = badDebtWithBDR;
                            newDataRow["DocDate"] = this.myGSTProcessorEndDate;
                            newDataRow["CompanyName"] = dataRow["CompanyName"];
                            newDataRow["SourceDocNo"] = dataRow["DocNo"];
                            newDataRow["Status"] = 3;
                            newDataRow["Action"] = badDebtWithBDR == "<<New>>" ? "New" : "Update";
                            badDebtResult.Rows.Add(newDataRow);
                        }

                        // Cancel rows take their date from the document being cancelled on the
                        // entity, whereas generate rows use the period end date.
                        if (cancelBadDebtRelief)
                        {
                            DataRow newDataRow = badDebtResult.NewRow();
                            newDataRow["DocNo"] = badDebtReliefDocNo;
                            newDataRow["DocDate"] = myEntity.JEDocDate;
                            newDataRow["CompanyName"] = dataRow["CompanyName"];
                            newDataRow["SourceDocNo"] = dataRow["DocNo"];
                            newDataRow["Status"] = 1;
                            newDataRow["Action"] = "Cancel";
                            badDebtResult.Rows.Add(newDataRow);
                        }

                        if (cancelBadDebt)
                        {
                            DataRow newDataRow = badDebtResult.NewRow();
                            newDataRow["DocNo"] = badDebt;
                            newDataRow["DocDate"] = myEntity.BDCNDocDate;
                            newDataRow["CompanyName"] = dataRow["CompanyName"];
                            newDataRow["SourceDocNo"] = dataRow["DocNo"];
                            newDataRow["Status"] = 2;
                            newDataRow["Action"] = "Cancel";
                            badDebtResult.Rows.Add(newDataRow);
                        }

                        if (cancelBadDebtWithBadDebtRelief)
                        {
                            DataRow newDataRow = badDebtResult.NewRow();
                            newDataRow["DocNo"] = badDebtWithBDR;
                            newDataRow["DocDate"] = myEntity.BDWithBDRCNDocDate;
                            newDataRow["CompanyName"] = dataRow["CompanyName"];
                            newDataRow["SourceDocNo"] = dataRow["DocNo"];
                            newDataRow["Status"] = 3;
                            newDataRow["Action"] = "Cancel";
                            badDebtResult.Rows.Add(newDataRow);
                        }
                    }
                }
            }

            // Marks every result row Unchanged, so the returned table carries no pending changes.
            badDebtResult.AcceptChanges();

            return badDebtResult;
        }

        /// <summary>
        /// The first Load only sets myInitialized; on any later Load each grid is rebound by
        /// clearing and restoring its data source.
        /// </summary>
        private void FormManageAPBadDebt_Load(object sender, EventArgs e)
        {
            if (this.myInitialized)
            {
                DataTable dataTable;

                dataTable = (DataTable)gctrNone.DataSource;
                // Setting DataSource to null before restoring the same table makes the grid
                // re-read it and raises DataSourceChanged, which refreshes the buttons.
                gctrNone.DataSource = null;
                gctrNone.DataSource = dataTable;

                dataTable = (DataTable)gctrBDR.DataSource;
                gctrBDR.DataSource = null;
                gctrBDR.DataSource = dataTable;

                dataTable = (DataTable)gctrBD.DataSource;
                gctrBD.DataSource = null;
                gctrBD.DataSource = dataTable;

                dataTable = (DataTable)gctrBDWithBDR.DataSource;
                gctrBDWithBDR.DataSource = null;
                gctrBDWithBDR.DataSource = dataTable;
            }
            else
            {
                this.myInitialized = true;
            }
        }

        /// <summary>
        /// Shared by the Select editors of all four grids, so any tick change refreshes the button
        /// panel.
        /// </summary>
        private void repositoryItemCheckEdit2_EditValueChanged(object sender, EventArgs e)
        {
            this.SetAPBadDebtControl();
        }

        private void gvBadDebt_DataSourceChanged(object sender, EventArgs e)
        {
            this.SetAPBadDebtControl();
        }

        /// <summary>
        /// Ticks every row the current tab's view lists and refreshes the buttons; rows the view
        /// filters out are left as they were.
        /// </summary>
        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            if (xtraTabControl1.SelectedTabPage == this.tabNone)
            {
                myGridControl = this.gctrNone;
                myGridView = this.gvNone;
            }
            else if (xtraTabControl1.SelectedTabPage == this.tabBDR)
            {
                myGridControl = this.gctrBDR;
                myGridView = this.gvBDR;
            }
            else if (xtraTabControl1.SelectedTabPage == this.tabBD)
            {
                myGridControl = this.gctrBD;
                myGridView = this.gvBD;
            }
            else
            {
                myGridControl = this.gctrBDWithBDR;
                myGridView = this.gvBDWithBDR;
            }

            GridView gridView = (GridView)myGridControl.DefaultView;
            // DataRowCount and GetDataRow use view row handles, so the loop covers the rows as the
            // view presents them, not the underlying table directly.
            for (int i = 0; i < gridView.DataRowCount; i++)
            {
                gridView.GetDataRow(i)["Select"] = true;
            }

            SetAPBadDebtControl();
        }

        /// <summary>
        /// Clears the tick on every row the current tab's view lists, then refreshes the buttons,
        /// which hides the panel when no ticked rows remain.
        /// </summary>
        private void sbtnUnCheckAll_Click(object sender, EventArgs e)
        {
            if (xtraTabControl1.SelectedTabPage == this.tabNone)
            {
                myGridControl = this.gctrNone;
                myGridView = this.gvNone;
            }
            else if (xtraTabControl1.SelectedTabPage == this.tabBDR)
            {
                myGridControl = this.gctrBDR;
                myGridView = this.gvBDR;
            }
            else if (xtraTabControl1.SelectedTabPage == this.tabBD)
            {
                myGridControl = this.gctrBD;
                myGridView = this.gvBD;
            }
            else
            {
                myGridControl = this.gctrBDWithBDR;
                myGridView = this.gvBDWithBDR;
            }

            GridView gridView = (GridView)myGridControl.DefaultView;
            for (int i = 0; i < gridView.DataRowCount; i++)
            {
                gridView.GetDataRow(i)["Select"] = false;
            }

            SetAPBadDebtControl();
        }

        /// <summary>
        /// Reloads all tables with the criterion flipped; status changes not yet generated are lost
        /// because the dataset is replaced.
        /// </summary>
        private void chkedtIncludeOutstandingDocument_CheckedChanged(object sender, EventArgs e)
        {
            LoadBadDebtDataTable();
        }

        /// <summary>
        /// When more than one row is selected, sets Select on all selected rows to the opposite of
        /// the focused row's tick; for example, with the focused row ticked and three rows
        /// selected, all three end up unticked.
        /// </summary>
        private void gvBadDebt_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView view = (GridView)sender;

            DataRow dataRow = view.GetDataRow(view.FocusedRowHandle);
            // No focused data row, for example a group row, means there is no tick to base the
            // toggle on.
            if (dataRow == null) return;

            int[] intSelectedRows = view.GetSelectedRows();
            // A single-row selection is left to the check editor, so a plain click does not also
            // toggle the tick.
            if (intSelectedRows == null || intSelectedRows.Length == 1) return;

            bool check = CYDETOR.Data.Convert.ToBoolean(dataRow["Select"]);
            GridColumn dataColumn = view.Columns["Select"];

            // BeginUpdate and EndUpdate hold back repainting until all selected rows are set.
            view.BeginUpdate();

            for (int i = 0; i < intSelectedRows.Length; i++)
            {
                view.SetRowCellValue(intSelectedRows[i], dataColumn, !check);
            }

            view.EndUpdate();

            SetAPBadDebtControl();
        }

        /// <summary>
        /// Opens the source document of the double-clicked row, but only for a left-button
        /// double-click inside a data row.
        /// </summary>
        private void gvBadDebt_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown) return;

            GridView view = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(view).InRow)
            {
                // Drill-down also requires the user's SYS_BHV_DRILLDOWN access right; without it
                // the double-click does nothing.
                if (myCommand.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow dataRow = view.GetDataRow(view.FocusedRowHandle);
                    if (dataRow != null)
                    {
                        GoToDocument(dataRow["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
                    }
                }
            }
        }

        /// <summary>
        /// Hands the document type and key to DocumentDispatcher, which opens the matching
        /// document.
        /// </summary>
        private void GoToDocument(string sourceType, long sourceKey)
        {
            DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        /// <summary>
        /// Switching tabs changes which table's ticks drive the buttons, so the panel is recomputed
        /// for the new tab.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            this.SetAPBadDebtControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top panel with the checkbox and the tick-all buttons, a hidden
        /// action panel with six buttons, and four tabs whose grids have the same columns, where
        /// only Select is editable. It also wires the selection, double-click and data-source
        /// handlers of all four views and the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManageAPBadDebtWizard));
            this.colNetTotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBadDebtRecovery1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUndoBDWithBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreateBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreateBD = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndoBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreateBDWithBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndoBD = new DevExpress.XtraEditors.SimpleButton();
            this.colLocalNetTotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.labelCompanyName = new DevExpress.XtraEditors.LabelControl();
            this.chkedtIncludeOutstandingDocument = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnUnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.colLocalTax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabNone = new DevExpress.XtraTab.XtraTabPage();
            this.gctrNone = new DevExpress.XtraGrid.GridControl();
            this.gvNone = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelect1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierInvoiceNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalDocDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMoreThanSixMonths1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabBDR = new DevExpress.XtraTab.XtraTabPage();
            this.gctrBDR = new DevExpress.XtraGrid.GridControl();
            this.gvBDR = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelect2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierInvoiceNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBadDebtRecovery2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colMoreThanSixMonths2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabBD = new DevExpress.XtraTab.XtraTabPage();
            this.gctrBD = new DevExpress.XtraGrid.GridControl();
            this.gvBD = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelect3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocType3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierInvoiceNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalDocDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBadDebtRecovery3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colMoreThanSixMonths3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabBDWithBDR = new DevExpress.XtraTab.XtraTabPage();
            this.gctrBDWithBDR = new DevExpress.XtraGrid.GridControl();
            this.gvBDWithBDR = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelect4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocType4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierInvoiceNo4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalDocDate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBadDebtRecovery4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colMoreThanSixMonths4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeOutstandingDocument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabNone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.tabBDR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrBDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            this.tabBD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrBD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            this.tabBDWithBDR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrBDWithBDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBDWithBDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
            this.SuspendLayout();
            // 
            // colNetTotal1
            // 
            resources.ApplyResources(this.colNetTotal1, "colNetTotal1");
            this.colNetTotal1.FieldName = "NetTotal";
            this.colNetTotal1.Name = "colNetTotal1";
            this.colNetTotal1.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt1
            // 
            resources.ApplyResources(this.colPaymentAmt1, "colPaymentAmt1");
            this.colPaymentAmt1.FieldName = "PaymentAmt";
            this.colPaymentAmt1.Name = "colPaymentAmt1";
            this.colPaymentAmt1.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt1
            // 
            resources.ApplyResources(this.colLocalPaymentAmt1, "colLocalPaymentAmt1");
            this.colLocalPaymentAmt1.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt1.Name = "colLocalPaymentAmt1";
            this.colLocalPaymentAmt1.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding1
            // 
            resources.ApplyResources(this.colOutstanding1, "colOutstanding1");
            this.colOutstanding1.FieldName = "Outstanding";
            this.colOutstanding1.Name = "colOutstanding1";
            this.colOutstanding1.OptionsColumn.AllowEdit = false;
            // 
            // colStatus1
            // 
            resources.ApplyResources(this.colStatus1, "colStatus1");
            this.colStatus1.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colStatus1.FieldName = "Status";
            this.colStatus1.Name = "colStatus1";
            this.colStatus1.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // colBadDebtRecovery1
            // 
            resources.ApplyResources(this.colBadDebtRecovery1, "colBadDebtRecovery1");
            this.colBadDebtRecovery1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colBadDebtRecovery1.FieldName = "BadDebtRecovery";
            this.colBadDebtRecovery1.Name = "colBadDebtRecovery1";
            this.colBadDebtRecovery1.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueGrayed = "F";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnUndoBDWithBDR);
            this.panelControl1.Controls.Add(this.sbtnCreateBDR);
            this.panelControl1.Controls.Add(this.sbtnCreateBD);
            this.panelControl1.Controls.Add(this.sbtnUndoBDR);
            this.panelControl1.Controls.Add(this.sbtnCreateBDWithBDR);
            this.panelControl1.Controls.Add(this.sbtnUndoBD);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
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
            // sbtnUndoBDR
            // 
            resources.ApplyResources(this.sbtnUndoBDR, "sbtnUndoBDR");
            this.sbtnUndoBDR.Name = "sbtnUndoBDR";
            this.sbtnUndoBDR.Click += new System.EventHandler(this.sbtnUndoBDR_Click);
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
            // colLocalNetTotal1
            // 
            resources.ApplyResources(this.colLocalNetTotal1, "colLocalNetTotal1");
            this.colLocalNetTotal1.FieldName = "LocalNetTotal";
            this.colLocalNetTotal1.Name = "colLocalNetTotal1";
            this.colLocalNetTotal1.OptionsColumn.AllowEdit = false;
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.labelCompanyName);
            this.pnTop.Controls.Add(this.chkedtIncludeOutstandingDocument);
            this.pnTop.Controls.Add(this.sbtnUnCheckAll);
            this.pnTop.Controls.Add(this.sbtnCheckAll);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // labelCompanyName
            // 
            resources.ApplyResources(this.labelCompanyName, "labelCompanyName");
            this.labelCompanyName.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelCompanyName.Appearance.ForeColor")));
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.UseMnemonic = false;
            // 
            // chkedtIncludeOutstandingDocument
            // 
            resources.ApplyResources(this.chkedtIncludeOutstandingDocument, "chkedtIncludeOutstandingDocument");
            this.chkedtIncludeOutstandingDocument.Name = "chkedtIncludeOutstandingDocument";
            this.chkedtIncludeOutstandingDocument.Properties.Caption = resources.GetString("chkedtIncludeOutstandingDocument.Properties.Caption");
            this.chkedtIncludeOutstandingDocument.CheckedChanged += new System.EventHandler(this.chkedtIncludeOutstandingDocument_CheckedChanged);
            // 
            // sbtnUnCheckAll
            // 
            resources.ApplyResources(this.sbtnUnCheckAll, "sbtnUnCheckAll");
            this.sbtnUnCheckAll.Name = "sbtnUnCheckAll";
            this.sbtnUnCheckAll.Click += new System.EventHandler(this.sbtnUnCheckAll_Click);
            // 
            // sbtnCheckAll
            // 
            resources.ApplyResources(this.sbtnCheckAll, "sbtnCheckAll");
            this.sbtnCheckAll.Name = "sbtnCheckAll";
            this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
            // 
            // colLocalTax1
            // 
            resources.ApplyResources(this.colLocalTax1, "colLocalTax1");
            this.colLocalTax1.FieldName = "LocalTax";
            this.colLocalTax1.Name = "colLocalTax1";
            this.colLocalTax1.OptionsColumn.AllowEdit = false;
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.panelControl2);
            this.pnMiddle.Controls.Add(this.panelControl1);
            this.pnMiddle.Controls.Add(this.pnTop);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabNone;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNone,
            this.tabBDR,
            this.tabBD,
            this.tabBDWithBDR});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // tabNone
            // 
            this.tabNone.Controls.Add(this.gctrNone);
            this.tabNone.Name = "tabNone";
            resources.ApplyResources(this.tabNone, "tabNone");
            // 
            // gctrNone
            // 
            resources.ApplyResources(this.gctrNone, "gctrNone");
            this.gctrNone.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrNone.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrNone.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrNone.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrNone.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrNone.MainView = this.gvNone;
            this.gctrNone.Name = "gctrNone";
            this.gctrNone.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemCheckEdit2});
            this.gctrNone.UseEmbeddedNavigator = true;
            this.gctrNone.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvNone});
            // 
            // gvNone
            // 
            this.gvNone.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect1,
            this.colDocType1,
            this.colDocNo1,
            this.colSupplierInvoiceNo1,
            this.colCreditorCode1,
            this.colCompanyName1,
            this.colOriginalDocDate1,
            this.colDueDate1,
            this.colDescription1,
            this.colPurchaseAgent1,
            this.colCurrencyCode1,
            this.colTotal1,
            this.colLocalTotal1,
            this.colTax1,
            this.colLocalTax1,
            this.colNetTotal1,
            this.colLocalNetTotal1,
            this.colPaymentAmt1,
            this.colLocalPaymentAmt1,
            this.colOutstanding1,
            this.colStatus1,
            this.colBadDebtRecovery1,
            this.colMoreThanSixMonths1});
            this.gvNone.GridControl = this.gctrNone;
            this.gvNone.Name = "gvNone";
            this.gvNone.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvNone.OptionsSelection.MultiSelect = true;
            this.gvNone.OptionsView.ShowFooter = true;
            this.gvNone.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvBadDebt_SelectionChanged);
            this.gvNone.DoubleClick += new System.EventHandler(this.gvBadDebt_DoubleClick);
            this.gvNone.DataSourceChanged += new System.EventHandler(this.gvBadDebt_DataSourceChanged);
            // 
            // gridColumnSelect1
            // 
            this.gridColumnSelect1.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnSelect1.FieldName = "Select";
            this.gridColumnSelect1.Name = "gridColumnSelect1";
            this.gridColumnSelect1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSelect1.OptionsColumn.AllowMove = false;
            this.gridColumnSelect1.OptionsColumn.AllowSize = false;
            this.gridColumnSelect1.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect1.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect1.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect1, "gridColumnSelect1");
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            // 
            // colDocType1
            // 
            resources.ApplyResources(this.colDocType1, "colDocType1");
            this.colDocType1.FieldName = "DocType";
            this.colDocType1.Name = "colDocType1";
            this.colDocType1.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo1
            // 
            resources.ApplyResources(this.colDocNo1, "colDocNo1");
            this.colDocNo1.FieldName = "DocNo";
            this.colDocNo1.Name = "colDocNo1";
            this.colDocNo1.OptionsColumn.AllowEdit = false;
            // 
            // colSupplierInvoiceNo1
            // 
            resources.ApplyResources(this.colSupplierInvoiceNo1, "colSupplierInvoiceNo1");
            this.colSupplierInvoiceNo1.FieldName = "SupplierInvoiceNo";
            this.colSupplierInvoiceNo1.Name = "colSupplierInvoiceNo1";
            this.colSupplierInvoiceNo1.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode1
            // 
            resources.ApplyResources(this.colCreditorCode1, "colCreditorCode1");
            this.colCreditorCode1.FieldName = "CreditorCode";
            this.colCreditorCode1.Name = "colCreditorCode1";
            this.colCreditorCode1.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName1
            // 
            resources.ApplyResources(this.colCompanyName1, "colCompanyName1");
            this.colCompanyName1.FieldName = "CompanyName";
            this.colCompanyName1.Name = "colCompanyName1";
            this.colCompanyName1.OptionsColumn.AllowEdit = false;
            // 
            // colOriginalDocDate1
            // 
            resources.ApplyResources(this.colOriginalDocDate1, "colOriginalDocDate1");
            this.colOriginalDocDate1.FieldName = "OriginalDocDate";
            this.colOriginalDocDate1.Name = "colOriginalDocDate1";
            this.colOriginalDocDate1.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate1
            // 
            resources.ApplyResources(this.colDueDate1, "colDueDate1");
            this.colDueDate1.FieldName = "DueDate";
            this.colDueDate1.Name = "colDueDate1";
            this.colDueDate1.OptionsColumn.AllowEdit = false;
            // 
            // colDescription1
            // 
            resources.ApplyResources(this.colDescription1, "colDescription1");
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            this.colDescription1.OptionsColumn.AllowEdit = false;
            // 
            // colPurchaseAgent1
            // 
            resources.ApplyResources(this.colPurchaseAgent1, "colPurchaseAgent1");
            this.colPurchaseAgent1.FieldName = "PurchaseAgent";
            this.colPurchaseAgent1.Name = "colPurchaseAgent1";
            this.colPurchaseAgent1.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode1
            // 
            resources.ApplyResources(this.colCurrencyCode1, "colCurrencyCode1");
            this.colCurrencyCode1.FieldName = "CurrencyCode";
            this.colCurrencyCode1.Name = "colCurrencyCode1";
            this.colCurrencyCode1.OptionsColumn.AllowEdit = false;
            // 
            // colTotal1
            // 
            resources.ApplyResources(this.colTotal1, "colTotal1");
            this.colTotal1.FieldName = "Total";
            this.colTotal1.Name = "colTotal1";
            this.colTotal1.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal1
            // 
            resources.ApplyResources(this.colLocalTotal1, "colLocalTotal1");
            this.colLocalTotal1.FieldName = "LocalTotal";
            this.colLocalTotal1.Name = "colLocalTotal1";
            this.colLocalTotal1.OptionsColumn.AllowEdit = false;
            // 
            // colTax1
            // 
            resources.ApplyResources(this.colTax1, "colTax1");
            this.colTax1.FieldName = "Tax";
            this.colTax1.Name = "colTax1";
            this.colTax1.OptionsColumn.AllowEdit = false;
            // 
            // colMoreThanSixMonths1
            // 
            resources.ApplyResources(this.colMoreThanSixMonths1, "colMoreThanSixMonths1");
            this.colMoreThanSixMonths1.FieldName = "MoreThanSixMonths";
            this.colMoreThanSixMonths1.Name = "colMoreThanSixMonths1";
            this.colMoreThanSixMonths1.OptionsColumn.AllowEdit = false;
            // 
            // tabBDR
            // 
            this.tabBDR.Controls.Add(this.gctrBDR);
            this.tabBDR.Name = "tabBDR";
            resources.ApplyResources(this.tabBDR, "tabBDR");
            // 
            // gctrBDR
            // 
            resources.ApplyResources(this.gctrBDR, "gctrBDR");
            this.gctrBDR.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrBDR.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrBDR.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrBDR.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrBDR.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrBDR.MainView = this.gvBDR;
            this.gctrBDR.Name = "gctrBDR";
            this.gctrBDR.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemLookUpEdit2,
            this.repositoryItemCheckEdit4});
            this.gctrBDR.UseEmbeddedNavigator = true;
            this.gctrBDR.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBDR});
            // 
            // gvBDR
            // 
            this.gvBDR.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect2,
            this.colDocType2,
            this.colDocNo2,
            this.colSupplierInvoiceNo2,
            this.colCreditorCode2,
            this.colCompanyName2,
            this.colOriginalDocDate2,
            this.colDueDate2,
            this.colDescription2,
            this.colPurchaseAgent2,
            this.colCurrencyCode2,
            this.colTotal2,
            this.colLocalTotal2,
            this.colTax2,
            this.colLocalTax2,
            this.colNetTotal2,
            this.colLocalNetTotal2,
            this.colPaymentAmt2,
            this.colLocalPaymentAmt2,
            this.colOutstanding2,
            this.colStatus2,
            this.colBadDebtRecovery2,
            this.colMoreThanSixMonths2});
            this.gvBDR.GridControl = this.gctrBDR;
            this.gvBDR.Name = "gvBDR";
            this.gvBDR.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvBDR.OptionsSelection.MultiSelect = true;
            this.gvBDR.OptionsView.ShowFooter = true;
            this.gvBDR.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvBadDebt_SelectionChanged);
            this.gvBDR.DoubleClick += new System.EventHandler(this.gvBadDebt_DoubleClick);
            this.gvBDR.DataSourceChanged += new System.EventHandler(this.gvBadDebt_DataSourceChanged);
            // 
            // gridColumnSelect2
            // 
            this.gridColumnSelect2.ColumnEdit = this.repositoryItemCheckEdit4;
            this.gridColumnSelect2.FieldName = "Select";
            this.gridColumnSelect2.Name = "gridColumnSelect2";
            this.gridColumnSelect2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSelect2.OptionsColumn.AllowMove = false;
            this.gridColumnSelect2.OptionsColumn.AllowSize = false;
            this.gridColumnSelect2.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect2.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect2.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect2, "gridColumnSelect2");
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.repositoryItemCheckEdit4.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            // 
            // colDocType2
            // 
            resources.ApplyResources(this.colDocType2, "colDocType2");
            this.colDocType2.FieldName = "DocType";
            this.colDocType2.Name = "colDocType2";
            this.colDocType2.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo";
            this.colDocNo2.Name = "colDocNo2";
            this.colDocNo2.OptionsColumn.AllowEdit = false;
            // 
            // colSupplierInvoiceNo2
            // 
            resources.ApplyResources(this.colSupplierInvoiceNo2, "colSupplierInvoiceNo2");
            this.colSupplierInvoiceNo2.FieldName = "SupplierInvoiceNo";
            this.colSupplierInvoiceNo2.Name = "colSupplierInvoiceNo2";
            this.colSupplierInvoiceNo2.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode2
            // 
            resources.ApplyResources(this.colCreditorCode2, "colCreditorCode2");
            this.colCreditorCode2.FieldName = "CreditorCode";
            this.colCreditorCode2.Name = "colCreditorCode2";
            this.colCreditorCode2.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName2
            // 
            resources.ApplyResources(this.colCompanyName2, "colCompanyName2");
            this.colCompanyName2.FieldName = "CompanyName";
            this.colCompanyName2.Name = "colCompanyName2";
            this.colCompanyName2.OptionsColumn.AllowEdit = false;
            // 
            // colOriginalDocDate2
            // 
            resources.ApplyResources(this.colOriginalDocDate2, "colOriginalDocDate2");
            this.colOriginalDocDate2.FieldName = "OriginalDocDate";
            this.colOriginalDocDate2.Name = "colOriginalDocDate2";
            this.colOriginalDocDate2.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate2
            // 
            resources.ApplyResources(this.colDueDate2, "colDueDate2");
            this.colDueDate2.FieldName = "DueDate";
            this.colDueDate2.Name = "colDueDate2";
            this.colDueDate2.OptionsColumn.AllowEdit = false;
            // 
            // colDescription2
            // 
            resources.ApplyResources(this.colDescription2, "colDescription2");
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            this.colDescription2.OptionsColumn.AllowEdit = false;
            // 
            // colPurchaseAgent2
            // 
            resources.ApplyResources(this.colPurchaseAgent2, "colPurchaseAgent2");
            this.colPurchaseAgent2.FieldName = "PurchaseAgent";
            this.colPurchaseAgent2.Name = "colPurchaseAgent2";
            this.colPurchaseAgent2.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(this.colCurrencyCode2, "colCurrencyCode2");
            this.colCurrencyCode2.FieldName = "CurrencyCode";
            this.colCurrencyCode2.Name = "colCurrencyCode2";
            this.colCurrencyCode2.OptionsColumn.AllowEdit = false;
            // 
            // colTotal2
            // 
            resources.ApplyResources(this.colTotal2, "colTotal2");
            this.colTotal2.FieldName = "Total";
            this.colTotal2.Name = "colTotal2";
            this.colTotal2.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal2
            // 
            resources.ApplyResources(this.colLocalTotal2, "colLocalTotal2");
            this.colLocalTotal2.FieldName = "LocalTotal";
            this.colLocalTotal2.Name = "colLocalTotal2";
            this.colLocalTotal2.OptionsColumn.AllowEdit = false;
            // 
            // colTax2
            // 
            resources.ApplyResources(this.colTax2, "colTax2");
            this.colTax2.FieldName = "Tax";
            this.colTax2.Name = "colTax2";
            this.colTax2.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax2
            // 
            resources.ApplyResources(this.colLocalTax2, "colLocalTax2");
            this.colLocalTax2.FieldName = "LocalTax";
            this.colLocalTax2.Name = "colLocalTax2";
            this.colLocalTax2.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal2
            // 
            resources.ApplyResources(this.colNetTotal2, "colNetTotal2");
            this.colNetTotal2.FieldName = "NetTotal";
            this.colNetTotal2.Name = "colNetTotal2";
            this.colNetTotal2.OptionsColumn.AllowEdit = false;
            // 
            // colLocalNetTotal2
            // 
            resources.ApplyResources(this.colLocalNetTotal2, "colLocalNetTotal2");
            this.colLocalNetTotal2.FieldName = "LocalNetTotal";
            this.colLocalNetTotal2.Name = "colLocalNetTotal2";
            this.colLocalNetTotal2.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt2
            // 
            resources.ApplyResources(this.colPaymentAmt2, "colPaymentAmt2");
            this.colPaymentAmt2.FieldName = "PaymentAmt";
            this.colPaymentAmt2.Name = "colPaymentAmt2";
            this.colPaymentAmt2.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt2
            // 
            resources.ApplyResources(this.colLocalPaymentAmt2, "colLocalPaymentAmt2");
            this.colLocalPaymentAmt2.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt2.Name = "colLocalPaymentAmt2";
            this.colLocalPaymentAmt2.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding2
            // 
            resources.ApplyResources(this.colOutstanding2, "colOutstanding2");
            this.colOutstanding2.FieldName = "Outstanding";
            this.colOutstanding2.Name = "colOutstanding2";
            this.colOutstanding2.OptionsColumn.AllowEdit = false;
            // 
            // colStatus2
            // 
            resources.ApplyResources(this.colStatus2, "colStatus2");
            this.colStatus2.ColumnEdit = this.repositoryItemLookUpEdit2;
            this.colStatus2.FieldName = "Status";
            this.colStatus2.Name = "colStatus2";
            this.colStatus2.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit2
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit2, "repositoryItemLookUpEdit2");
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit2.Buttons"))))});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            // 
            // colBadDebtRecovery2
            // 
            resources.ApplyResources(this.colBadDebtRecovery2, "colBadDebtRecovery2");
            this.colBadDebtRecovery2.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colBadDebtRecovery2.FieldName = "BadDebtRecovery";
            this.colBadDebtRecovery2.Name = "colBadDebtRecovery2";
            this.colBadDebtRecovery2.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueGrayed = "F";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // colMoreThanSixMonths2
            // 
            resources.ApplyResources(this.colMoreThanSixMonths2, "colMoreThanSixMonths2");
            this.colMoreThanSixMonths2.FieldName = "MoreThanSixMonths";
            this.colMoreThanSixMonths2.Name = "colMoreThanSixMonths2";
            this.colMoreThanSixMonths2.OptionsColumn.AllowEdit = false;
            // 
            // tabBD
            // 
            this.tabBD.Controls.Add(this.gctrBD);
            this.tabBD.Name = "tabBD";
            resources.ApplyResources(this.tabBD, "tabBD");
            // 
            // gctrBD
            // 
            resources.ApplyResources(this.gctrBD, "gctrBD");
            this.gctrBD.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrBD.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrBD.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrBD.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrBD.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrBD.MainView = this.gvBD;
            this.gctrBD.Name = "gctrBD";
            this.gctrBD.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5,
            this.repositoryItemLookUpEdit3,
            this.repositoryItemCheckEdit6});
            this.gctrBD.UseEmbeddedNavigator = true;
            this.gctrBD.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBD});
            // 
            // gvBD
            // 
            this.gvBD.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect3,
            this.colDocType3,
            this.colDocNo3,
            this.colSupplierInvoiceNo3,
            this.colCreditorCode3,
            this.colCompanyName3,
            this.colOriginalDocDate3,
            this.colDueDate3,
            this.colDescription3,
            this.colPurchaseAgent3,
            this.colCurrencyCode3,
            this.colTotal3,
            this.colLocalTotal3,
            this.colTax3,
            this.colLocalTax3,
            this.colNetTotal3,
            this.colLocalNetTotal3,
            this.colPaymentAmt3,
            this.colLocalPaymentAmt3,
            this.colOutstanding3,
            this.colStatus3,
            this.colBadDebtRecovery3,
            this.colMoreThanSixMonths3});
            this.gvBD.GridControl = this.gctrBD;
            this.gvBD.Name = "gvBD";
            this.gvBD.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvBD.OptionsSelection.MultiSelect = true;
            this.gvBD.OptionsView.ShowFooter = true;
            this.gvBD.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvBadDebt_SelectionChanged);
            this.gvBD.DoubleClick += new System.EventHandler(this.gvBadDebt_DoubleClick);
            this.gvBD.DataSourceChanged += new System.EventHandler(this.gvBadDebt_DataSourceChanged);
            // 
            // gridColumnSelect3
            // 
            this.gridColumnSelect3.ColumnEdit = this.repositoryItemCheckEdit6;
            this.gridColumnSelect3.FieldName = "Select";
            this.gridColumnSelect3.Name = "gridColumnSelect3";
            this.gridColumnSelect3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSelect3.OptionsColumn.AllowMove = false;
            this.gridColumnSelect3.OptionsColumn.AllowSize = false;
            this.gridColumnSelect3.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect3.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect3.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect3, "gridColumnSelect3");
            // 
            // repositoryItemCheckEdit6
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit6, "repositoryItemCheckEdit6");
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            this.repositoryItemCheckEdit6.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            // 
            // colDocType3
            // 
            resources.ApplyResources(this.colDocType3, "colDocType3");
            this.colDocType3.FieldName = "DocType";
            this.colDocType3.Name = "colDocType3";
            this.colDocType3.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo3
            // 
            resources.ApplyResources(this.colDocNo3, "colDocNo3");
            this.colDocNo3.FieldName = "DocNo";
            this.colDocNo3.Name = "colDocNo3";
            this.colDocNo3.OptionsColumn.AllowEdit = false;
            // 
            // colSupplierInvoiceNo3
            // 
            resources.ApplyResources(this.colSupplierInvoiceNo3, "colSupplierInvoiceNo3");
            this.colSupplierInvoiceNo3.FieldName = "SupplierInvoiceNo";
            this.colSupplierInvoiceNo3.Name = "colSupplierInvoiceNo3";
            this.colSupplierInvoiceNo3.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode3
            // 
            resources.ApplyResources(this.colCreditorCode3, "colCreditorCode3");
            this.colCreditorCode3.FieldName = "CreditorCode";
            this.colCreditorCode3.Name = "colCreditorCode3";
            this.colCreditorCode3.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName3
            // 
            resources.ApplyResources(this.colCompanyName3, "colCompanyName3");
            this.colCompanyName3.FieldName = "CompanyName";
            this.colCompanyName3.Name = "colCompanyName3";
            this.colCompanyName3.OptionsColumn.AllowEdit = false;
            // 
            // colOriginalDocDate3
            // 
            resources.ApplyResources(this.colOriginalDocDate3, "colOriginalDocDate3");
            this.colOriginalDocDate3.FieldName = "OriginalDocDate";
            this.colOriginalDocDate3.Name = "colOriginalDocDate3";
            this.colOriginalDocDate3.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate3
            // 
            resources.ApplyResources(this.colDueDate3, "colDueDate3");
            this.colDueDate3.FieldName = "DueDate";
            this.colDueDate3.Name = "colDueDate3";
            this.colDueDate3.OptionsColumn.AllowEdit = false;
            // 
            // colDescription3
            // 
            resources.ApplyResources(this.colDescription3, "colDescription3");
            this.colDescription3.FieldName = "Description";
            this.colDescription3.Name = "colDescription3";
            this.colDescription3.OptionsColumn.AllowEdit = false;
            // 
            // colPurchaseAgent3
            // 
            resources.ApplyResources(this.colPurchaseAgent3, "colPurchaseAgent3");
            this.colPurchaseAgent3.FieldName = "PurchaseAgent";
            this.colPurchaseAgent3.Name = "colPurchaseAgent3";
            this.colPurchaseAgent3.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode3
            // 
            resources.ApplyResources(this.colCurrencyCode3, "colCurrencyCode3");
            this.colCurrencyCode3.FieldName = "CurrencyCode";
            this.colCurrencyCode3.Name = "colCurrencyCode3";
            this.colCurrencyCode3.OptionsColumn.AllowEdit = false;
            // 
            // colTotal3
            // 
            resources.ApplyResources(this.colTotal3, "colTotal3");
            this.colTotal3.FieldName = "Total";
            this.colTotal3.Name = "colTotal3";
            this.colTotal3.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal3
            // 
            resources.ApplyResources(this.colLocalTotal3, "colLocalTotal3");
            this.colLocalTotal3.FieldName = "LocalTotal";
            this.colLocalTotal3.Name = "colLocalTotal3";
            this.colLocalTotal3.OptionsColumn.AllowEdit = false;
            // 
            // colTax3
            // 
            resources.ApplyResources(this.colTax3, "colTax3");
            this.colTax3.FieldName = "Tax";
            this.colTax3.Name = "colTax3";
            this.colTax3.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax3
            // 
            resources.ApplyResources(this.colLocalTax3, "colLocalTax3");
            this.colLocalTax3.FieldName = "LocalTax";
            this.colLocalTax3.Name = "colLocalTax3";
            this.colLocalTax3.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal3
            // 
            resources.ApplyResources(this.colNetTotal3, "colNetTotal3");
            this.colNetTotal3.FieldName = "NetTotal";
            this.colNetTotal3.Name = "colNetTotal3";
            this.colNetTotal3.OptionsColumn.AllowEdit = false;
            // 
            // colLocalNetTotal3
            // 
            resources.ApplyResources(this.colLocalNetTotal3, "colLocalNetTotal3");
            this.colLocalNetTotal3.FieldName = "LocalNetTotal";
            this.colLocalNetTotal3.Name = "colLocalNetTotal3";
            this.colLocalNetTotal3.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt3
            // 
            resources.ApplyResources(this.colPaymentAmt3, "colPaymentAmt3");
            this.colPaymentAmt3.FieldName = "PaymentAmt";
            this.colPaymentAmt3.Name = "colPaymentAmt3";
            this.colPaymentAmt3.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt3
            // 
            resources.ApplyResources(this.colLocalPaymentAmt3, "colLocalPaymentAmt3");
            this.colLocalPaymentAmt3.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt3.Name = "colLocalPaymentAmt3";
            this.colLocalPaymentAmt3.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding3
            // 
            resources.ApplyResources(this.colOutstanding3, "colOutstanding3");
            this.colOutstanding3.FieldName = "Outstanding";
            this.colOutstanding3.Name = "colOutstanding3";
            this.colOutstanding3.OptionsColumn.AllowEdit = false;
            // 
            // colStatus3
            // 
            resources.ApplyResources(this.colStatus3, "colStatus3");
            this.colStatus3.ColumnEdit = this.repositoryItemLookUpEdit3;
            this.colStatus3.FieldName = "Status";
            this.colStatus3.Name = "colStatus3";
            this.colStatus3.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit3
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit3, "repositoryItemLookUpEdit3");
            this.repositoryItemLookUpEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit3.Buttons"))))});
            this.repositoryItemLookUpEdit3.Name = "repositoryItemLookUpEdit3";
            // 
            // colBadDebtRecovery3
            // 
            resources.ApplyResources(this.colBadDebtRecovery3, "colBadDebtRecovery3");
            this.colBadDebtRecovery3.ColumnEdit = this.repositoryItemCheckEdit5;
            this.colBadDebtRecovery3.FieldName = "BadDebtRecovery";
            this.colBadDebtRecovery3.Name = "colBadDebtRecovery3";
            this.colBadDebtRecovery3.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.repositoryItemCheckEdit5.ValueChecked = "T";
            this.repositoryItemCheckEdit5.ValueGrayed = "F";
            this.repositoryItemCheckEdit5.ValueUnchecked = "F";
            // 
            // colMoreThanSixMonths3
            // 
            resources.ApplyResources(this.colMoreThanSixMonths3, "colMoreThanSixMonths3");
            this.colMoreThanSixMonths3.FieldName = "MoreThanSixMonths";
            this.colMoreThanSixMonths3.Name = "colMoreThanSixMonths3";
            this.colMoreThanSixMonths3.OptionsColumn.AllowEdit = false;
            // 
            // tabBDWithBDR
            // 
            this.tabBDWithBDR.Controls.Add(this.gctrBDWithBDR);
            this.tabBDWithBDR.Name = "tabBDWithBDR";
            resources.ApplyResources(this.tabBDWithBDR, "tabBDWithBDR");
            // 
            // gctrBDWithBDR
            // 
            resources.ApplyResources(this.gctrBDWithBDR, "gctrBDWithBDR");
            this.gctrBDWithBDR.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrBDWithBDR.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrBDWithBDR.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrBDWithBDR.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrBDWithBDR.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrBDWithBDR.MainView = this.gvBDWithBDR;
            this.gctrBDWithBDR.Name = "gctrBDWithBDR";
            this.gctrBDWithBDR.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit7,
            this.repositoryItemLookUpEdit4,
            this.repositoryItemCheckEdit8});
            this.gctrBDWithBDR.UseEmbeddedNavigator = true;
            this.gctrBDWithBDR.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBDWithBDR});
            // 
            // gvBDWithBDR
            // 
            this.gvBDWithBDR.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect4,
            this.colDocType4,
            this.colDocNo4,
            this.colSupplierInvoiceNo4,
            this.colCreditorCode4,
            this.colCompanyName4,
            this.colOriginalDocDate4,
            this.colDueDate4,
            this.colDescription4,
            this.colPurchaseAgent4,
            this.colCurrencyCode4,
            this.colTotal4,
            this.colLocalTotal4,
            this.colTax4,
            this.colLocalTax4,
            this.colNetTotal4,
            this.colLocalNetTotal4,
            this.colPaymentAmt4,
            this.colLocalPaymentAmt4,
            this.colOutstanding4,
            this.colStatus4,
            this.colBadDebtRecovery4,
            this.colMoreThanSixMonths4});
            this.gvBDWithBDR.GridControl = this.gctrBDWithBDR;
            this.gvBDWithBDR.Name = "gvBDWithBDR";
            this.gvBDWithBDR.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvBDWithBDR.OptionsSelection.MultiSelect = true;
            this.gvBDWithBDR.OptionsView.ShowFooter = true;
            this.gvBDWithBDR.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvBadDebt_SelectionChanged);
            this.gvBDWithBDR.DoubleClick += new System.EventHandler(this.gvBadDebt_DoubleClick);
            this.gvBDWithBDR.DataSourceChanged += new System.EventHandler(this.gvBadDebt_DataSourceChanged);
            // 
            // gridColumnSelect4
            // 
            this.gridColumnSelect4.ColumnEdit = this.repositoryItemCheckEdit8;
            this.gridColumnSelect4.FieldName = "Select";
            this.gridColumnSelect4.Name = "gridColumnSelect4";
            this.gridColumnSelect4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSelect4.OptionsColumn.AllowMove = false;
            this.gridColumnSelect4.OptionsColumn.AllowSize = false;
            this.gridColumnSelect4.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect4.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect4.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect4, "gridColumnSelect4");
            // 
            // repositoryItemCheckEdit8
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit8, "repositoryItemCheckEdit8");
            this.repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
            this.repositoryItemCheckEdit8.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            // 
            // colDocType4
            // 
            resources.ApplyResources(this.colDocType4, "colDocType4");
            this.colDocType4.FieldName = "DocType";
            this.colDocType4.Name = "colDocType4";
            this.colDocType4.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo4
            // 
            resources.ApplyResources(this.colDocNo4, "colDocNo4");
            this.colDocNo4.FieldName = "DocNo";
            this.colDocNo4.Name = "colDocNo4";
            this.colDocNo4.OptionsColumn.AllowEdit = false;
            // 
            // colSupplierInvoiceNo4
            // 
            resources.ApplyResources(this.colSupplierInvoiceNo4, "colSupplierInvoiceNo4");
            this.colSupplierInvoiceNo4.FieldName = "SupplierInvoiceNo";
            this.colSupplierInvoiceNo4.Name = "colSupplierInvoiceNo4";
            this.colSupplierInvoiceNo4.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode4
            // 
            resources.ApplyResources(this.colCreditorCode4, "colCreditorCode4");
            this.colCreditorCode4.FieldName = "CreditorCode";
            this.colCreditorCode4.Name = "colCreditorCode4";
            this.colCreditorCode4.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName4
            // 
            resources.ApplyResources(this.colCompanyName4, "colCompanyName4");
            this.colCompanyName4.FieldName = "CompanyName";
            this.colCompanyName4.Name = "colCompanyName4";
            this.colCompanyName4.OptionsColumn.AllowEdit = false;
            // 
            // colOriginalDocDate4
            // 
            resources.ApplyResources(this.colOriginalDocDate4, "colOriginalDocDate4");
            this.colOriginalDocDate4.FieldName = "OriginalDocDate";
            this.colOriginalDocDate4.Name = "colOriginalDocDate4";
            this.colOriginalDocDate4.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate4
            // 
            resources.ApplyResources(this.colDueDate4, "colDueDate4");
            this.colDueDate4.FieldName = "DueDate";
            this.colDueDate4.Name = "colDueDate4";
            this.colDueDate4.OptionsColumn.AllowEdit = false;
            // 
            // colDescription4
            // 
            resources.ApplyResources(this.colDescription4, "colDescription4");
            this.colDescription4.FieldName = "Description";
            this.colDescription4.Name = "colDescription4";
            this.colDescription4.OptionsColumn.AllowEdit = false;
            // 
            // colPurchaseAgent4
            // 
            resources.ApplyResources(this.colPurchaseAgent4, "colPurchaseAgent4");
            this.colPurchaseAgent4.FieldName = "PurchaseAgent";
            this.colPurchaseAgent4.Name = "colPurchaseAgent4";
            this.colPurchaseAgent4.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode4
            // 
            resources.ApplyResources(this.colCurrencyCode4, "colCurrencyCode4");
            this.colCurrencyCode4.FieldName = "CurrencyCode";
            this.colCurrencyCode4.Name = "colCurrencyCode4";
            this.colCurrencyCode4.OptionsColumn.AllowEdit = false;
            // 
            // colTotal4
            // 
            resources.ApplyResources(this.colTotal4, "colTotal4");
            this.colTotal4.FieldName = "Total";
            this.colTotal4.Name = "colTotal4";
            this.colTotal4.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal4
            // 
            resources.ApplyResources(this.colLocalTotal4, "colLocalTotal4");
            this.colLocalTotal4.FieldName = "LocalTotal";
            this.colLocalTotal4.Name = "colLocalTotal4";
            this.colLocalTotal4.OptionsColumn.AllowEdit = false;
            // 
            // colTax4
            // 
            resources.ApplyResources(this.colTax4, "colTax4");
            this.colTax4.FieldName = "Tax";
            this.colTax4.Name = "colTax4";
            this.colTax4.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax4
            // 
            resources.ApplyResources(this.colLocalTax4, "colLocalTax4");
            this.colLocalTax4.FieldName = "LocalTax";
            this.colLocalTax4.Name = "colLocalTax4";
            this.colLocalTax4.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal4
            // 
            resources.ApplyResources(this.colNetTotal4, "colNetTotal4");
            this.colNetTotal4.FieldName = "NetTotal";
            this.colNetTotal4.Name = "colNetTotal4";
            this.colNetTotal4.OptionsColumn.AllowEdit = false;
            // 
            // colLocalNetTotal4
            // 
            resources.ApplyResources(this.colLocalNetTotal4, "colLocalNetTotal4");
            this.colLocalNetTotal4.FieldName = "LocalNetTotal";
            this.colLocalNetTotal4.Name = "colLocalNetTotal4";
            this.colLocalNetTotal4.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt4
            // 
            resources.ApplyResources(this.colPaymentAmt4, "colPaymentAmt4");
            this.colPaymentAmt4.FieldName = "PaymentAmt";
            this.colPaymentAmt4.Name = "colPaymentAmt4";
            this.colPaymentAmt4.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt4
            // 
            resources.ApplyResources(this.colLocalPaymentAmt4, "colLocalPaymentAmt4");
            this.colLocalPaymentAmt4.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt4.Name = "colLocalPaymentAmt4";
            this.colLocalPaymentAmt4.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding4
            // 
            resources.ApplyResources(this.colOutstanding4, "colOutstanding4");
            this.colOutstanding4.FieldName = "Outstanding";
            this.colOutstanding4.Name = "colOutstanding4";
            this.colOutstanding4.OptionsColumn.AllowEdit = false;
            // 
            // colStatus4
            // 
            resources.ApplyResources(this.colStatus4, "colStatus4");
            this.colStatus4.ColumnEdit = this.repositoryItemLookUpEdit4;
            this.colStatus4.FieldName = "Status";
            this.colStatus4.Name = "colStatus4";
            this.colStatus4.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit4
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit4, "repositoryItemLookUpEdit4");
            this.repositoryItemLookUpEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit4.Buttons"))))});
            this.repositoryItemLookUpEdit4.Name = "repositoryItemLookUpEdit4";
            // 
            // colBadDebtRecovery4
            // 
            resources.ApplyResources(this.colBadDebtRecovery4, "colBadDebtRecovery4");
            this.colBadDebtRecovery4.ColumnEdit = this.repositoryItemCheckEdit7;
            this.colBadDebtRecovery4.FieldName = "BadDebtRecovery";
            this.colBadDebtRecovery4.Name = "colBadDebtRecovery4";
            this.colBadDebtRecovery4.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit7
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit7, "repositoryItemCheckEdit7");
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            this.repositoryItemCheckEdit7.ValueChecked = "T";
            this.repositoryItemCheckEdit7.ValueGrayed = "F";
            this.repositoryItemCheckEdit7.ValueUnchecked = "F";
            // 
            // colMoreThanSixMonths4
            // 
            resources.ApplyResources(this.colMoreThanSixMonths4, "colMoreThanSixMonths4");
            this.colMoreThanSixMonths4.FieldName = "MoreThanSixMonths";
            this.colMoreThanSixMonths4.Name = "colMoreThanSixMonths4";
            this.colMoreThanSixMonths4.OptionsColumn.AllowEdit = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormManageAPBadDebtWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormManageAPBadDebtWizard";
            this.Load += new System.EventHandler(this.FormManageAPBadDebt_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeOutstandingDocument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabNone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.tabBDR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrBDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            this.tabBD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrBD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            this.tabBDWithBDR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrBDWithBDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBDWithBDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
