/*
 * Creates a fiscal year just before the earliest or just after the latest one in a FiscalYear's
 * table, or edits an existing year. The constructor sorts the table by start date and pre-fills
 * the dates, locking any boundary that touches a neighbouring year. On OK the name and dates are
 * checked, then the chosen row is updated or a new inactive row is added, and the FiscalYear is
 * saved. The constructor also gives the FiscalYear two callbacks: one asks the user to confirm an
 * AR/AP-affecting start-date change, the other reposts all AR/AP documents dated within a range.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.DBUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Help;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Data.SqlClient;
using DevExpress.Utils;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Tools.ManageFiscalYear
{
    public class FormEditFiscalYear : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.DateEdit edtFromDate;
        private DevExpress.XtraEditors.DateEdit edtToDate;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private DevExpress.XtraEditors.TextEdit edtFiscalYearName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
        /// <summary>
        /// Shared with the caller; its FiscalYearTable is read in the constructor and changed and
        /// saved on OK.
        /// </summary>
        private FiscalYear myFiscalYear;
        private EditFiscalYearAction myAction;
        /// <summary>
        /// Set only in edit mode, to the row whose name matches; it stays null in both create modes
        /// and when no name matches.
        /// </summary>
        private DataRow myActiveRow = null;
        private DBSetting myDBSetting;
        private GeneralSetting myGeneralSetting;

		/// <summary>
		/// Disposes the designer container along with the form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Layout and text come from the form's resources. This method wires the end date's
        /// Validated event, the OK click and Load. Cancel closes the dialog through its
        /// DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditFiscalYear));
            this.edtFromDate = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edtToDate = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.edtFiscalYearName = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.edtFromDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFromDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtToDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFiscalYearName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // edtFromDate
            // 
            resources.ApplyResources(this.edtFromDate, "edtFromDate");
            this.edtFromDate.Name = "edtFromDate";
            this.edtFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtFromDate.Properties.Buttons"))))});
            this.edtFromDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtFromDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.edtFromDate.Properties.CalendarTimeProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4);
            this.edtFromDate.Properties.CalendarTimeProperties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Default;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // edtToDate
            // 
            resources.ApplyResources(this.edtToDate, "edtToDate");
            this.edtToDate.Name = "edtToDate";
            this.edtToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtToDate.Properties.Buttons"))))});
            this.edtToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtToDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.edtToDate.Properties.CalendarTimeProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4);
            this.edtToDate.Properties.CalendarTimeProperties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Default;
            this.edtToDate.Validated += new System.EventHandler(this.edtToDate_Validated);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // edtFiscalYearName
            // 
            resources.ApplyResources(this.edtFiscalYearName, "edtFiscalYearName");
            this.edtFiscalYearName.Name = "edtFiscalYearName";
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
            this.panelControl1.Controls.Add(this.edtFiscalYearName);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.edtFromDate);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.edtToDate);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // FormEditFiscalYear
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditFiscalYear";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormEditFiscalYear_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edtFromDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFromDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtToDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFiscalYearName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The editFiscalYearName argument is used only in edit mode, both to find the row and for
        /// the title.
        /// </summary>
        public FormEditFiscalYear(DBSetting dbSetting, FiscalYear fiscalYear, EditFiscalYearAction action, string editFiscalYearName)
        {
            InitializeComponent();
			this.Icon = CYDETOR.TelroNex.Application.Icon;

            this.myDBSetting = dbSetting;
            this.myGeneralSetting = GeneralSetting.GetOrCreate(this.myDBSetting);
            this.myFiscalYear = fiscalYear;
            // Hands these two methods to the FiscalYear object through its delegate properties, so
            // it can reach the user and the AR/AP data access from here.
            this.myFiscalYear.HasARAPTransaction = new HasARAPTransactionDelegate(HasARAPTransaction);
            this.myFiscalYear.RepostARAPTransactions = new RepostARAPTransactionsDelegate(RepostARAPTransactions);

            this.myAction = action;

            // Limits the name editor to the column's declared length; a column reporting 0 falls
            // back to 20 characters.
            int maxLength = myFiscalYear.FiscalYearTable.Columns["FiscalYearName"].MaxLength;

            if (maxLength == 0)
                maxLength = 20;

            this.edtFiscalYearName.Properties.MaxLength = maxLength;

            // An empty filter returns every row, ordered by ascending FromDate, so index 0 is the
            // earliest year and the last index is the latest.
            DataRow[] fiscalYearRows = fiscalYear.FiscalYearTable.Select("", "FromDate");
            if (action == EditFiscalYearAction.NewPreviousFiscalYear)
            {
                Text = Localizer.GetString(ToolsStringId.Code_CreateNewPreviousFiscalYear);

                // With an empty table neither date nor name is pre-filled, and the user enters all
                // of them.
                if (fiscalYearRows.Length > 0)
                {
                    DataRow row = fiscalYearRows[0];
                    DateTime firstFiscalYearFromDate = Convert.ToDateTime(row["FromDate"]);
                    // The end is fixed to the day before the earliest start. For an earliest year
                    // starting 1 April of year N, the end becomes 31 March of N and the editable
                    // start becomes 1 April of N-1.
                    edtToDate.DateTime = firstFiscalYearFromDate.AddDays(-1);
                    edtToDate.Enabled = false;
                    edtFromDate.DateTime = firstFiscalYearFromDate.AddYears(-1);
                    edtFromDate.Enabled = true;

                    AutoFiscalYearName();
                }
            }
            else if (action == EditFiscalYearAction.NewNextFiscalYear)
            {
                Text = Localizer.GetString(ToolsStringId.Code_CreateNewNextFiscalYear);

                if (fiscalYearRows.Length > 0)
                {
                    DataRow row = fiscalYearRows[fiscalYearRows.Length - 1];
                    DateTime lastFiscalYearToDate = Convert.ToDateTime(row["ToDate"]);
                    // The start is fixed to the day after the latest end. For a latest year ending
                    // 31 March of N, the start becomes 1 April of N and the editable end becomes
                    // 31 March of N+1.
                    edtFromDate.DateTime = lastFiscalYearToDate.AddDays(1);
                    edtFromDate.Enabled = false;
                    edtToDate.DateTime = lastFiscalYearToDate.AddYears(1);
                    edtToDate.Enabled = true;

                    AutoFiscalYearName();
                }
            }
            else
            {
                Text = Localizer.GetString(ToolsStringId.Code_EditFiscalYear, editFiscalYearName);
                // Rows are matched by a culture-sensitive, case-sensitive name comparison, and the
                // first match wins.
                for (int i = 0; i < fiscalYearRows.Length; i++)
                {
                    DataRow row = fiscalYearRows[i];
                    if (string.Compare(row["FiscalYearName"].ToString(), editFiscalYearName) == 0)
                    {
                        myActiveRow = row;

                        edtFromDate.DateTime = Convert.ToDateTime(row["FromDate"]);
                        // Only the earliest year may move its start and only the latest may move
                        // its end, so inner boundaries between adjacent years cannot change here.
                        edtFromDate.Enabled = i == 0;

                        edtToDate.DateTime = Convert.ToDateTime(row["ToDate"]);
                        edtToDate.Enabled = i == (fiscalYearRows.Length - 1);

                        edtFiscalYearName.Text = editFiscalYearName;

                        break;
                    }
                }
            }
			System.Windows.Forms.HelpProvider hp = new System.Windows.Forms.HelpProvider();
			// Links F1 help for this form to its topic in the help file.
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(hp, this, "Manage_Fiscal_Year.htm#t051");
        }

        /// <summary>
        /// Validates the name and dates, then changes the table and saves. Any failed check shows a
        /// message and returns, leaving the dialog open with nothing saved.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            if (edtFiscalYearName.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_ProvideFiscalYearName));
                return;
            }

            // Focus goes to the start date if it is editable, otherwise to the end date.
            if (edtFromDate.DateTime > edtToDate.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_StartDateEarlierThanEndDate));
                if (edtFromDate.CanFocus)
                    edtFromDate.Focus();
                else if (edtToDate.CanFocus)
                    edtToDate.Focus();
                return;
            }

            // A start must be the first of a month; the 15th, for example, is rejected.
            if (edtFromDate.DateTime.Day != 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_StartDateMustOnDay1));
                if (edtFromDate.CanFocus)
                    edtFromDate.Focus();
                return;
            }

            // The end is accepted only if the next day is the 1st, meaning it is a month's last
            // day. The 30th of June gives the 1st of July and passes; the 29th gives the 30th and
            // fails.
            if (edtToDate.DateTime.AddDays(1).Day != 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EndDateMustLastDayOfMonth));
                if (edtToDate.CanFocus)
                    edtToDate.Focus();
                return;
            }

            if (myAction == EditFiscalYearAction.EditFiscalYear)
            {
                try
                {
                    // The name is written and EndEdit is called before the dates. A table
                    // constraint raised here is shown, and the method returns before any date is
                    // touched.
                    myActiveRow["FiscalYearName"] = edtFiscalYearName.Text;
                    myActiveRow.EndEdit();
                }
                catch (ConstraintException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                // For the active year a changed start goes through FiscalYear, which may refuse
                // with an AppException. An inactive year's start is written straight to the row.
                bool isActive = Convert.TextToBoolean(myActiveRow["IsActive"]);
                if (isActive)
                {
                    if (edtFromDate.DateTime != Convert.ToDateTime(myActiveRow["FromDate"]))
                    {
                        try
                        {
                            myFiscalYear.ChangeFiscalYearStartDate(edtFromDate.DateTime);
                        }
                        catch (CYDETOR.Application.AppException ex)
                        {
                            AppMessage.ShowErrorMessage(ex.Message);
                            return;
                        }
                    }
                }
                else
                {
                    myActiveRow["FromDate"] = edtFromDate.DateTime;
                }
                // The end date is stored as given in both cases, because only the latest year can
                // have it edited.
                myActiveRow["ToDate"] = edtToDate.DateTime;

                DateTime acutalDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
                // The registry is updated only for the active year, when its new range no longer
                // covers the actual data start date. This write happens before Save below, so it
                // persists even if Save later fails.
                if (isActive && (edtFromDate.DateTime > acutalDataStartDate
                    || edtToDate.DateTime < acutalDataStartDate))
                {
                    DBRegistry registry = DBRegistry.Create(myDBSetting);
                    // The period is encoded as year × 12 + month. A start in April of year 2000
                    // gives 2000 × 12 + 4 = 24004.
                    int acutalDataStartPeriod = edtFromDate.DateTime.Year * 12 + edtFromDate.DateTime.Month;
                    BaseRegistryID registryID = new CYDETOR.TelroNex.RegistryID.ActualDataStartPeriod();
                    registryID.NewValue = acutalDataStartPeriod;
                    registry.SetValue(registryID);
                }
            }
            else
            {
                // New years are always added as inactive. A constraint failure on Add, such as a
                // clashing name, leaves the row out of the table and keeps the dialog open.
                DataRow row = myFiscalYear.FiscalYearTable.NewRow();
                row["FiscalYearName"] = edtFiscalYearName.Text;
                row["FromDate"] = edtFromDate.DateTime;
                row["ToDate"] = edtToDate.DateTime;
                row["IsActive"] = Convert.BooleanToText(false);
                row.EndEdit();

                try
                {
                    myFiscalYear.FiscalYearTable.Rows.Add(row);
                }
                catch (ConstraintException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
            }

            // Saves the table changes. Setting DialogResult afterwards closes the modal dialog
            // with OK; if Save throws, the dialog stays open.
            myFiscalYear.Save();

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Applies the application's date editor setup to both date fields. It runs on Load, after
        /// the constructor has already filled in their values.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil fcUtil = new FormControlUtil(myDBSetting);
            fcUtil.SetupRepositoryItem(edtFromDate.Properties, "Date");
            fcUtil.SetupRepositoryItem(edtToDate.Properties, "Date");
        }

        private void FormEditFiscalYear_Load(object sender, System.EventArgs e)
        {
            InitFormControls();
        }

		/// <summary>
		/// Each time the end date is validated the name is regenerated, replacing any name the user
		/// typed, in every mode.
		/// </summary>
		private void edtToDate_Validated(object sender, System.EventArgs e)
		{
			AutoFiscalYearName();
		}

		/// <summary>
		/// The name is the localized prefix plus the end date's year. A year ending in March of
		/// 2025 becomes the prefix followed by "2025".
		/// </summary>
		private void AutoFiscalYearName()
		{
			edtFiscalYearName.Text = Localizer.GetString(ToolsStringId.Code_FiscalYear) + edtToDate.DateTime.Year.ToString();
		}

        /// <summary>
        /// Shows both dates in the general setting's short-date format and returns the user's
        /// yes/no answer from the confirm box.
        /// </summary>
        private bool HasARAPTransaction(DateTime newStartDate, DateTime oldStartDate)
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_ARAPTransactions,
                newStartDate.ToString(myGeneralSetting.ShortDateFormat), oldStartDate.ToString(myGeneralSetting.ShortDateFormat)));
        }

        /// <summary>
        /// Runs one query for each of eleven AR/AP document tables. Each query uses the half-open
        /// range DocDate &gt;= fromDate and &lt; toDate, so a document dated exactly toDate is
        /// skipped. Every matching document is loaded by key and saved again under its last
        /// modifier's ID. Tables run in a fixed order, with AR types first, then AP types, then
        /// contra.
        /// </summary>
        private void RepostARAPTransactions(DBSetting dbSetting, DateTime fromDate, DateTime toDate)
        {
            // One parameter array is built and passed to every one of the queries below.
            SqlParameter[] paramList = new SqlParameter[] {
                new SqlParameter("@FromDate", fromDate),
                new SqlParameter("@ToDate", toDate)
            };

            DataTable dataTable = dbSetting.GetDataTable("SELECT DocKey FROM ARInvoice WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            // A data access object is created only when the table has matching rows.
            if (dataTable.Rows.Count > 0)
            {
                ARAP.ARInvoice.ARInvoiceDataAccess docDA = ARAP.ARInvoice.ARInvoiceDataAccess.Create(dbSetting);
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.ARInvoice.ARInvoiceEntity doc = docDA.GetARInvoice(docKey);
                    // If the load returns null for a key, that document is skipped and is not
                    // saved.
                    if (doc != null)
                        docDA.SaveARInvoice(doc, doc.LastModifiedUserID);
                }
            }

            dataTable = dbSetting.GetDataTable("SELECT DocKey FROM ARDN WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            if (dataTable.Rows.Count > 0)
            {
                ARAP.ARDN.ARDNDataAccess docDA = ARAP.ARDN.ARDNDataAccess.Create(dbSetting);
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.ARDN.ARDNEntity doc = docDA.GetARDN(docKey);
                    if (doc != null)
                        docDA.SaveARDN(doc, doc.LastModifiedUserID);
                }
            }

            dataTable = dbSetting.GetDataTable("SELECT DocKey FROM ARCN WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            if (dataTable.Rows.Count > 0)
            {
                ARAP.ARCN.ARCNDataAccess docDA = ARAP.ARCN.ARCNDataAccess.Create(dbSetting);
                // Bad debt relief checking is turned off before resaving AR credit notes. Only the
                // two credit note types and contra documents do this.
                docDA.CheckBadDebtRelief = false;
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.ARCN.ARCNEntity doc = docDA.GetARCN(docKey);
                    if (doc != null)
                        docDA.SaveARCN(doc, doc.LastModifiedUserID);
                }
            }

            dataTable = dbSetting.GetDataTable("SELECT DocKey FROM ARPayment WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            if (dataTable.Rows.Count > 0)
            {
                ARAP.ARPayment.ARPaymentDataAccess docDA = ARAP.ARPayment.ARPaymentDataAccess.Create(dbSetting);
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.ARPayment.ARPaymentEntity doc = docDA.GetARPayment(docKey);
                    if (doc != null)
                        docDA.SaveARPayment(doc, doc.LastModifiedUserID);
                }
            }

            dataTable = dbSetting.GetDataTable("SELECT DocKey FROM ARRefund WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            if (dataTable.Rows.Count > 0)
            {
                ARAP.ARRefund.ARRefundDataAccess docDA = ARAP.ARRefund.ARRefundDataAccess.Create(dbSetting);
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.ARRefund.ARRefundEntity doc = docDA.GetARRefund(docKey);
                    if (doc != null)
                        docDA.SaveARRefund(doc, doc.LastModifiedUserID);
                }
            }

            // AP documents follow the same pattern as the AR ones above.
            dataTable = dbSetting.GetDataTable("SELECT DocKey FROM APInvoice WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            if (dataTable.Rows.Count > 0)
            {
                ARAP.APInvoice.APInvoiceDataAccess docDA = ARAP.APInvoice.APInvoiceDataAccess.Create(dbSetting);
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.APInvoice.APInvoiceEntity doc = docDA.GetAPInvoice(docKey);
                    if (doc != null)
                        docDA.SaveAPInvoice(doc, doc.LastModifiedUserID);
                }
            }

            dataTable = dbSetting.GetDataTable("SELECT DocKey FROM APDN WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            if (dataTable.Rows.Count > 0)
            {
                ARAP.APDN.APDNDataAccess docDA = ARAP.APDN.APDNDataAccess.Create(dbSetting);
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.APDN.APDNEntity doc = docDA.GetAPDN(docKey);
                    if (doc != null)
                        docDA.SaveAPDN(doc, doc.LastModifiedUserID);
                }
            }

            dataTable = dbSetting.GetDataTable("SELECT DocKey FROM APCN WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            if (dataTable.Rows.Count > 0)
            {
                ARAP.APCN.APCNDataAccess docDA = ARAP.APCN.APCNDataAccess.Create(dbSetting);
                // Turned off for AP credit notes too, matching the AR credit notes.
                docDA.CheckBadDebtRelief = false;
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.APCN.APCNEntity doc = docDA.GetAPCN(docKey);
                    if (doc != null)
                        docDA.SaveAPCN(doc, doc.LastModifiedUserID);
                }
            }

            dataTable = dbSetting.GetDataTable("SELECT DocKey FROM APPayment WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            if (dataTable.Rows.Count > 0)
            {
                ARAP.APPayment.APPaymentDataAccess docDA = ARAP.APPayment.APPaymentDataAccess.Create(dbSetting);
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.APPayment.APPaymentEntity doc = docDA.GetAPPayment(docKey);
                    if (doc != null)
                        docDA.SaveAPPayment(doc, doc.LastModifiedUserID);
                }
            }

            dataTable = dbSetting.GetDataTable("SELECT DocKey FROM APRefund WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            if (dataTable.Rows.Count > 0)
            {
                ARAP.APRefund.APRefundDataAccess docDA = ARAP.APRefund.APRefundDataAccess.Create(dbSetting);
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.APRefund.APRefundEntity doc = docDA.GetAPRefund(docKey);
                    if (doc != null)
                        docDA.SaveAPRefund(doc, doc.LastModifiedUserID);
                }
            }

            dataTable = dbSetting.GetDataTable("SELECT DocKey FROM ARAPContra WHERE DocDate >= @FromDate AND DocDate < @ToDate", false,
                paramList);
            if (dataTable.Rows.Count > 0)
            {
                ARAP.Contra.ContraDataAccess docDA = ARAP.Contra.ContraDataAccess.Create(dbSetting);
                // Contra documents, the last type reposted, also skip the bad debt relief check.
                docDA.CheckBadDebtRelief = false;
                foreach (DataRow row in dataTable.Rows)
                {
                    long docKey = Convert.ToInt64(row[0]);
                    ARAP.Contra.ContraEntity doc = docDA.GetContra(docKey);
                    if (doc != null)
                        docDA.SaveContra(doc, doc.LastModifiedUserID);
                }
            }
        }
    }
}
