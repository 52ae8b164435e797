/*
 * Lets a user view and change lock flags for a range of periods and save them to a PeriodLock
 * table. FormPeriodLock gets a ManagePeriodLock from Create, and its Load builds an in-memory
 * table of Period, PeriodNo and Lock rows. The grid is bound directly to that table, so the grid
 * and the tick buttons edit the same rows that OK passes to Save. In the SQL subclass, Save
 * reconciles those rows against the stored rows inside a transaction.
 * PeriodLockExceptionDefaultFunction is a separate static registry of function names and localized
 * display names: it is seeded once, can be extended through RegisterFunction, and callers only
 * ever receive copies of it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Help;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// Modal dialog whose OK button saves and then closes with DialogResult.OK. Cancel closes
    /// through the button's DialogResult property without saving, so edits stay only in the
    /// in-memory table that is discarded with the form.
    /// </summary>
    public class FormPeriodLock : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null unless other code
        /// sets it, and Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components; 

        // Required by the Windows Form Designer 

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose; the base call runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        //NOTE: The following procedure is required by the Windows Form Designer 
        //It can be modified using the Windows Form Designer.   
        //Do not modify it using the code editor. 
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnManageExceptions;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnTickAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUntickAll;
        private DevExpress.XtraGrid.Columns.GridColumn colLock;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Layout and captions come from the resource file. colPeriod is read-only, so only the
        /// Lock column, shown as a check box, can be edited. The FieldName values "Period" and
        /// "Lock" must match the columns created in the ManagePeriodLock constructor, or the grid
        /// shows empty cells. The Click handlers and the Load handler are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPeriodLock));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnManageExceptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUntickAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnTickAll = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPeriod,
            this.colLock});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colPeriod
            // 
            resources.ApplyResources(this.colPeriod, "colPeriod");
            this.colPeriod.FieldName = "Period";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.OptionsColumn.AllowEdit = false;
            this.colPeriod.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPeriod.OptionsColumn.ReadOnly = true;
            // 
            // colLock
            // 
            resources.ApplyResources(this.colLock, "colLock");
            this.colLock.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colLock.FieldName = "Lock";
            this.colLock.Name = "colLock";
            this.colLock.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnManageExceptions);
            this.panelControl1.Controls.Add(this.sbtnUntickAll);
            this.panelControl1.Controls.Add(this.sbtnTickAll);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnManageExceptions
            // 
            resources.ApplyResources(this.sbtnManageExceptions, "sbtnManageExceptions");
            this.sbtnManageExceptions.Name = "sbtnManageExceptions";
            this.sbtnManageExceptions.Click += new System.EventHandler(this.sbtnManageExceptions_Click);
            // 
            // sbtnUntickAll
            // 
            resources.ApplyResources(this.sbtnUntickAll, "sbtnUntickAll");
            this.sbtnUntickAll.Name = "sbtnUntickAll";
            this.sbtnUntickAll.Click += new System.EventHandler(this.sbtnUntickAll_Click);
            // 
            // sbtnTickAll
            // 
            resources.ApplyResources(this.sbtnTickAll, "sbtnTickAll");
            this.sbtnTickAll.Name = "sbtnTickAll";
            this.sbtnTickAll.Click += new System.EventHandler(this.sbtnTickAll_Click);
            // 
            // FormPeriodLock
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.gridControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPeriodLock";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormPeriodLock_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        

        private DBSetting myDBSetting;
        private ManagePeriodLock myPeriodLock;
        private CYDETOR.TelroNex.GSTProcessor.GSTProcessorCommand myGSTProcessorCommand;

        #region Constructor
        /// <summary>
        /// All data is loaded before the form is shown, so the grid is filled on open. If the
        /// server type is not SQL, Create throws ArgumentException and the form is never built. If
        /// fromDate is later than toDate, Load returns early and the grid stays empty.
        /// </summary>
        public FormPeriodLock(DBSetting dbSetting, DateTime fromDate, DateTime toDate)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myPeriodLock = ManagePeriodLock.Create(dbSetting);
            myPeriodLock.Load(fromDate, toDate);
            // The grid binds to the same DataTable instance that Save later reads, so every
            // checkbox change is visible to Save with no copy step.
            this.gridControl1.DataSource = myPeriodLock.PeriodLockTable;
            myGSTProcessorCommand = CYDETOR.TelroNex.GSTProcessor.GSTProcessorCommand.Create(dbSetting);
            System.Windows.Forms.HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();
            // Attaches the fiscal-year help page anchor so that pressing help on this form opens
            // that topic.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(helpProvider, this, "Manage_Fiscal_Year.htm#t053");
        }
        #endregion

        #region Events
        /// <summary>
        /// Save runs first. If it throws, DialogResult is never assigned and the dialog stays open.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            myPeriodLock.Save();
            this.DialogResult = DialogResult.OK;
        }
        private void FormPeriodLock_Load(object sender, System.EventArgs e)
        {
            this.Icon = TelroNex.Application.Icon;
        }
        /// <summary>
        /// The cast to DataTable is valid because the constructor binds PeriodLockTable. Each row
        /// is wrapped in BeginEdit/EndEdit so the value is committed row by row and the grid
        /// refreshes. Nothing reaches the database until OK.
        /// </summary>
        private void SetTickAll(bool tick)
        {
            foreach (DataRow row in ((DataTable)this.gridControl1.DataSource).Rows)
            {
                row.BeginEdit();                
                row["Lock"] = (object)tick;
                row.EndEdit();
            }
        }

        private void sbtnTickAll_Click(object sender, EventArgs e)
        {
            SetTickAll(true);
        }

        private void sbtnUntickAll_Click(object sender, EventArgs e)
        {
            SetTickAll(false);
        }

        /// <summary>
        /// Opens the exception editor for the focused row's PeriodNo. When the grid has no focused
        /// data row, GetDataRow yields null and the click does nothing.
        /// </summary>
        private void sbtnManageExceptions_Click(object sender, EventArgs e)
        {
            DataRow drError = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);

            if (drError != null)
            {
                using (FormPeriodLockException frm = new FormPeriodLockException(myDBSetting, CYDETOR.Data.Convert.ToInt32(drError["PeriodNo"])))
                {
                    frm.ShowDialog(this);
                }
            }
        }
        #endregion
             



    }


    /// <summary>
    /// Base class whose data methods return null or do nothing. Only the subclass chosen by Create
    /// supplies real loading and saving, so instances are expected to come from Create.
    /// </summary>
    public class ManagePeriodLock
    {
        protected DBSetting myDBSetting;
        protected DataTable myPeriodLockTable;

        #region Static Function
        /// <summary>
        /// Chooses the storage subclass by server type. SQL is the only supported case; any other
        /// type throws ArgumentException, and the message names that type.
        /// </summary>
        public static ManagePeriodLock Create(DBSetting dbSetting)
        {
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                return new ManagePeriodLockSQL(dbSetting);
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
        }
        #endregion
        
        #region Constructor 
        /// <summary>
        /// Builds the empty three-column table the grid binds to: a display label (string), the
        /// period number (Int32) and the lock flag (Boolean).
        /// </summary>
        internal ManagePeriodLock(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            myPeriodLockTable = new DataTable();
            myPeriodLockTable.Columns.Add("Period", Type.GetType("System.String"));
            myPeriodLockTable.Columns.Add("PeriodNo", Type.GetType("System.Int32"));
            myPeriodLockTable.Columns.Add("Lock", Type.GetType("System.Boolean"));
        }
        #endregion

        #region Methods
        public DataTable PeriodLockTable
        {
            get { return myPeriodLockTable; }
        }

        /// <summary>
        /// Unfiltered read of every stored lock row. The base returns null; the SQL override
        /// returns a table keyed on PeriodNo, which Save depends on.
        /// </summary>
        public virtual DataTable LoadData()
        {
            return null;
        }
        /// <summary>
        /// Produces one row for each period number from the period of fromDate through the period
        /// of toDate, inclusive. For example, dates falling in periods 5 and 7 give rows 5, 6 and
        /// 7. Stored flags are looked up with Rows.Find, so the table from LoadData must have
        /// PeriodNo as its primary key.
        /// </summary>
        public void Load(DateTime fromDate, DateTime toDate)
        {
            // A reversed range returns before Clear, so rows from any earlier Load are kept
            // unchanged.
            if(fromDate > toDate)
            {
                return;
            }

            Period fromPeriod = new Period(fromDate);
            Period toPeriod = new Period(toDate); 
            DataTable tbl = LoadData(fromPeriod.PeriodNo, toPeriod.PeriodNo);

            // Clearing before rebuilding keeps a repeated Load from adding duplicate period rows
            // to the bound table.
            myPeriodLockTable.Clear();

            for (int period = fromPeriod.PeriodNo; period <= toPeriod.PeriodNo; period++)
            {
                Period p = new Period(period);
                DataRow row = myPeriodLockTable.NewRow();
                // The label is the period's start date as the year followed by the full month
                // name, formatted with the current culture.
                row["Period"] = p.StartDate.ToString("yyyy MMMM");
                row["PeriodNo"] = period;

                DataRow rowLock = tbl.Rows.Find(period);
                if (rowLock != null)
                {
                    // The stored Lock value is text and is converted with TextToBoolean. A period
                    // with no stored row counts as unlocked.
                    row["Lock"] = CYDETOR.Data.Convert.TextToBoolean(rowLock["Lock"]);
                }
                else
                {
                    row["Lock"] = false;
                }
                row.EndEdit();
                myPeriodLockTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// No-op in the base class, so an instance that is not the SQL subclass never writes
        /// anything.
        /// </summary>
        public virtual void Save()
        {            
        }

        protected virtual DataTable LoadData(int fromPeriodNo, int toPeriodNo)
        {
            return null;
        }
        #endregion


        #region ManagePeriodLock
        /// <summary>
        /// SQL Server implementation. It stores Lock as text and keeps rows only for locked
        /// periods.
        /// </summary>
        public class ManagePeriodLockSQL : ManagePeriodLock
        {
            #region Constructor
            internal ManagePeriodLockSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }
            #endregion

            #region Protected Methods                                            
            /// <summary>
            /// Inclusive, parameterized range query. Setting PeriodNo as the primary key afterward
            /// is what allows Load to call Rows.Find(period).
            /// </summary>
            protected override DataTable LoadData(int fromPeriodNo, int toPeriodNo)
            {
                string sql = "SELECT " +
                    "PeriodNo, Lock " +
                    "FROM PeriodLock " +
                    "WHERE PeriodNo>=@FromPeriodNo AND PeriodNo<=@ToPeriodNo";                    
                DataTable tbl = myDBSetting.GetDataTable(sql, false, new System.Data.SqlClient.SqlParameter("@FromPeriodNo", fromPeriodNo),
                                                                    new System.Data.SqlClient.SqlParameter("@ToPeriodNo", toPeriodNo)
                                                          );
                tbl.PrimaryKey = new DataColumn[] { tbl.Columns["PeriodNo"] };
                return tbl;
            }
            #endregion

            #region Methods
            /// <summary>
            /// Reads every stored row, not only the loaded range. Save therefore has the full
            /// table, and stored rows outside the form's range are kept untouched.
            /// </summary>
            public override DataTable LoadData()
            {
                DataTable tbl = myDBSetting.GetDataTable("SELECT PeriodNo, Lock FROM PeriodLock", false);;
                tbl.PrimaryKey = new DataColumn[] { tbl.Columns["PeriodNo"] };
                return tbl;
            }
            /// <summary>
            /// Reconciles the form's rows with the stored rows: each locked period is inserted or
            /// set to true, and each unlocked period's stored row is deleted. Periods not in
            /// myPeriodLockTable are left alone. For example, stored {3:true, 4:false} with form
            /// rows 3 unlocked, 4 locked and 5 locked deletes 3, sets 4 to true and inserts 5.
            /// </summary>
            public override void Save()
            {
                // The transaction-bound setting is disposed by the using block. If anything throws
                // before Commit, Commit is skipped.
                using (DBSetting dbSetting = myDBSetting.StartTransaction())
                {
                    DataTable tblPeriodLock = LoadData();

                    foreach (DataRow row in myPeriodLockTable.Rows)
                    {
                        bool lockPeriod = CYDETOR.Data.Convert.ToBoolean(row["Lock"]);
                        int periodNo = CYDETOR.Data.Convert.ToInt32(row["PeriodNo"]);

                        if (lockPeriod == true)
                        {
                            if (tblPeriodLock.Rows.Find(periodNo) != null)
                            {
                                // Assigning only when the stored value is false keeps
                                // already-locked rows unmodified, so they are not counted as
                                // changes.
                                if (CYDETOR.Data.Convert.TextToBoolean(tblPeriodLock.Rows.Find(periodNo)["Lock"]) == false)
                                {
                                    tblPeriodLock.Rows.Find(periodNo)["Lock"] = CYDETOR.Data.Convert.BooleanToText(true);
                                }
                            }
                            else
                            {
                                DataRow drNewPeriodLock = tblPeriodLock.NewRow();
                                drNewPeriodLock["PeriodNo"] = periodNo;
                                drNewPeriodLock["Lock"] = CYDETOR.Data.Convert.BooleanToText(true);
                                tblPeriodLock.Rows.Add(drNewPeriodLock);
                            }
                        }
                        else
                        {
                            if (tblPeriodLock.Rows.Find(periodNo) != null)
                            {
                                // Unlocking deletes the row instead of storing false, because Load
                                // already treats a missing row as unlocked.
                                tblPeriodLock.Rows.Find(periodNo).Delete();
                            }
                        }
                    }

                    // GetChanges returns null when no row was added, modified or deleted, which
                    // skips the save call. Commit still runs either way.
                    if (tblPeriodLock.GetChanges() != null)
                    {
                        dbSetting.SimpleSaveDataTable(tblPeriodLock, "SELECT * FROM PeriodLock");
                    }

                    dbSetting.Commit();
                }
            }
            #endregion
        }
        #endregion
    }

    /// <summary>
    /// Process-wide registry of function names that can be listed as period-lock exceptions, each
    /// with a display name.
    /// </summary>
    public class PeriodLockExceptionDefaultFunction
    {
        /// <summary>
        /// Static, so every caller in the application domain shares the same registered set.
        /// </summary>
        private static DataTable myPeriodLockExceptionTable;

        /// <summary>
        /// Runs once before the first use of the class. The primary key on FunctionName lets
        /// RegisterFunction find duplicates, and the defaults are added before any registration can
        /// happen.
        /// </summary>
        static PeriodLockExceptionDefaultFunction()
        {
            myPeriodLockExceptionTable = new DataTable();
            myPeriodLockExceptionTable.Columns.Add("FunctionName", typeof(string));
            myPeriodLockExceptionTable.Columns.Add("FunctionDisplayName", typeof(string));
            myPeriodLockExceptionTable.PrimaryKey = new DataColumn[] { myPeriodLockExceptionTable.Columns["FunctionName"] };

            AddDefaultFunctionNameTables();
        }

        /// <summary>
        /// Validation order is null name, null description, then a length above 40 characters
        /// (exactly 40 passes), then duplicates. The duplicate check also covers the built-in
        /// defaults, so registering "CashBook" throws ArgumentException.
        /// </summary>
        public static void RegisterFunction(string functionName, string description)
        {
            if (functionName == null)
            {
                throw new ArgumentNullException("functionName");
            }
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }
            if (functionName.Length > 40)
            {
                throw new ArgumentException("functionName exceeds 40 characters.");
            }

            // Checking explicitly gives an ArgumentException that names the function, before the
            // primary-key constraint on Rows.Add would reject the duplicate.
            if (myPeriodLockExceptionTable.Rows.Find(functionName) != null)
            {
                throw new ArgumentException(string.Format("functionName '{0}' is already exists in the default function.", functionName));
            }

            myPeriodLockExceptionTable.Rows.Add(new object[] { functionName, description });
        }

        /// <summary>
        /// Returns a copy with schema and rows, so callers can change it without altering the
        /// shared registry.
        /// </summary>
        public static DataTable GetPeriodLockExceptionDefaultFunctionTable()
        {
            return myPeriodLockExceptionTable.Copy();
        }

        /// <summary>
        /// Seeds the built-in function names. Each display name is fetched from the localizer once,
        /// when the static constructor runs, and is stored as a fixed string.
        /// </summary>
        private static void AddDefaultFunctionNameTables()
        {
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "CashBook", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.CashBook)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "JournalEntry", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.JournalEntry)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "ARInvoice", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.ARInvoice)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "ARDN", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.ARDN)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "ARCN", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.ARCN)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "ARPayment", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.ARPayment)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "ARRefund", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.ARRefund)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "ARDeposit", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.ARDeposit)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "Contra", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.Contra)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "APInvoice", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.APInvoice)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "APDN", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.APDN)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "APCN", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.APCN)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "APPayment", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.APPayment)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "APRefund", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.APRefund)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "APDeposit", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.APDeposit)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "BonusPointRedemption", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.BonusPointRedemption)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "Quotation", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.Quotation)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "SalesOrder", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.SalesOrder)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "DeliveryOrder", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.DeliveryOrder)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "Invoice", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.Invoice)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "CashSale", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.CashSale)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "CreditNote", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.CreditNote)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "DebitNote", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.DebitNote)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "CancelSO", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.CancelSO)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "DeliveryReturn", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.DeliveryReturn)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "Consignment", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.Consignment)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "RequestQuotation", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.RequestQuotation)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "PurchaseOrder", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.PurchaseOrder)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "GoodsReceivedNote", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.GoodsReceivedNote)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "PurchaseInvoice", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.PurchaseInvoice)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "CashPurchase", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.CashPurchase)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "PurchaseReturn", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.PurchaseReturn)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "CancelPO", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.CancelPO)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "GoodsReturn", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.GoodsReturn)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "SupplierConsignment", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.SupplierConsignment)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "StockAdjustment", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.StockAdjustment)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "StockIssue", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.StockIssue)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "StockReceive", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.StockReceive)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "StockTransfer", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.StockTransfer)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "StockWriteOff", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.StockWriteOff)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "StockUOMConversion", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.StockUOMConversion)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "StockUpdateCost", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.StockUpdateCost)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "StockAssembly", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.StockAssembly)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "StockAssemblyOrder", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.StockAssemblyOrder)});
            myPeriodLockExceptionTable.Rows.Add(new object[] { 
                "BankReconciliation", Localization.Localizer.GetString(PeriodLockExceptionDefaultFunctionNameStringId.BankReconciliation)});

        }
    }


}
