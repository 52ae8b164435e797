/*
 * Three UI pieces for an opening-balance screen: a tree-list operation that totals home-currency
 * debit and credit over top-level nodes, a print-option dialog, and a report-options dialog.
 * Neither dialog returns a result object. Each writes the user's choices straight into the object
 * its caller passed in, OpeningBalanceFormHelper or OPCriteria, and the caller reads that object
 * after the dialog closes. FormPrintOption also saves the helper's settings when it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.OpeningBalance
{
    /// <summary>
    /// Run once per node by the tree list's node iteration. Totals build up across Execute calls,
    /// so use a fresh instance for each pass to get a fresh sum.
    /// </summary>
    public class TreeListOperationCalcSumHome : DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation
    {
        decimal mySumOfHomeDR;
        decimal mySumOfHomeCR;

        public TreeListOperationCalcSumHome()
        {
            mySumOfHomeDR = 0;
            mySumOfHomeCR = 0;
        }
        public override void Execute(DevExpress.XtraTreeList.Nodes.TreeListNode aNode)
        {
            // Child nodes are skipped, so only top-level rows add to the totals.
            if (aNode.ParentNode == null)
            {
                // The direct cast needs the tree to be bound to DataView rows; a record of another
                // type makes it throw. A node with no record is skipped.
                System.Data.DataRowView aDataRow = (System.Data.DataRowView)aNode.TreeList.GetDataRecordByNode(aNode);

                if (aDataRow != null)
                {
                    mySumOfHomeDR += CYDETOR.Data.Convert.ToDecimal(aDataRow["HomeDR"]);
                    mySumOfHomeCR += CYDETOR.Data.Convert.ToDecimal(aDataRow["HomeCR"]);
                }
            }
        }

        /// <summary>
        /// Debit total minus credit total over the visited root rows. For example, roots with DR
        /// 100/CR 0 and DR 0/CR 40 give 60, and balanced roots give 0.
        /// </summary>
        public decimal Difference
        {
            get
            {
                return mySumOfHomeDR - mySumOfHomeCR;
            }
        }
    }
    /// <summary>
    /// A dialog for choosing which report layout to use and whether to preview, print or only
    /// design it. The choice is stored on the shared form helper.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormPrintOption : DevExpress.XtraEditors.XtraForm
    {
        private OpeningBalanceFormHelper myFormHelper;
        /// <summary>
        /// Set to true only by the Preview, Print or OK buttons. Closing the form any other way
        /// leaves it false, and callers read it through Selection.
        /// </summary>
        private bool mySelection;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton sBtnPreview;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtPrintReport;
        private DevExpress.XtraEditors.SimpleButton sBtnPrint;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private DevExpress.XtraEditors.CheckEdit chkedtDisplayOneSide;

        public bool Selection { get { return mySelection; } }

        public FormPrintOption(CYDETOR.Data.DBSetting dbSetting, OpeningBalanceFormHelper formHelper,int SourceType)
        {
            InitializeComponent();

            this.AfterInitializeComponent();
            mySelection = false;

            // The items in the list depend on the helper's flags, and PrintReport later stores the
            // selected index into this list. With both flags set, index 2 is the
            // project-department view and TypeOfReport is 3. With one flag set there is one item
            // and TypeOfReport is 1. With neither flag set, no items are added and TypeOfReport is
            // left unchanged.
            if (formHelper.HasProject && formHelper.HasDepartment)
            {
                cboedtPrintReport.Properties.Items.AddRange(new object[] { Localizer.GetString(CommonStringId.ProjectViewReport)
                    , Localizer.GetString(CommonStringId.DepartmentViewReport)
                    , Localizer.GetString(CommonStringId.ProjectDepartmentViewReport)});
                formHelper.TypeOfReport = 3;
            }
            else if (formHelper.HasProject)
            {
                cboedtPrintReport.Properties.Items.AddRange(new object[] { Localizer.GetString(CommonStringId.ProjectViewReport) });
                formHelper.TypeOfReport = 1;
            }
            else if (formHelper.HasDepartment)
            {
                cboedtPrintReport.Properties.Items.AddRange(new object[] { Localizer.GetString(CommonStringId.DepartmentViewReport) });
                formHelper.TypeOfReport = 1;
            }
            cboedtPrintReport.SelectedIndex = 0;

            // A SourceType of 1 shows only the OK button. Any other value shows Preview and Print
            // instead.
            if (SourceType == 1)  //Design only
            {
                this.Text = Localizer.GetString(CommonStringId.DesignReportOption);
                label1.Text = Localizer.GetString(CommonStringId.ReportType);
                sBtnOK.Visible = true;
                sBtnPreview.Visible = false;
                sBtnPrint.Visible = false;
            }
            else
            {
                this.Text = Localizer.GetString(CommonStringId.PrintOption);
                label1.Text = Localizer.GetString(CommonStringId.PrintReport);
                sBtnOK.Visible = false;
                sBtnPreview.Visible = true;
                sBtnPrint.Visible = true;
            }

            // The helper is assigned before the checkbox is set, because setting Checked can raise
            // CheckedChanged, and that handler writes through myFormHelper.
            this.myFormHelper = formHelper;         
            chkedtDisplayOneSide.Checked = myFormHelper.Criteria.DisplayOneSide;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// If the access check is denied, the form stays open and nothing is recorded. Otherwise
        /// PreviewOrPrint becomes 1 here and 2 in the Print handler.
        /// </summary>
        private void sBtnPreview_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_OPENING_BALANCE_PREVIEW", this))
                return;
            myFormHelper.PrintReport = cboedtPrintReport.SelectedIndex;
            myFormHelper.PreviewOrPrint = 1;
            mySelection = true;
            this.Close();
        }

        /// <summary>
        /// The design path records only the report index. It makes no access check and leaves
        /// PreviewOrPrint untouched.
        /// </summary>
        private void sBtnOK_Click(object sender, EventArgs e)
        {
            myFormHelper.PrintReport = cboedtPrintReport.SelectedIndex;
            mySelection = true;
            this.Close();
        }

        private void sBtnPrint_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_OPENING_BALANCE_PRINT", this))
                return;

            myFormHelper.PrintReport = cboedtPrintReport.SelectedIndex;
            myFormHelper.PreviewOrPrint = 2;
            mySelection = true;
            this.Close();
        }

        private void chkedtDisplayOneSide_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.DisplayOneSide = chkedtDisplayOneSide.Checked;
        }

        /// <summary>
        /// Settings are saved however the form was closed, and any exception from the save is
        /// swallowed. Clearing the field afterwards stops a second save if the event is raised
        /// again.
        /// </summary>
        private void FormPrintOption_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch { }
                myFormHelper = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintOption));
            this.label1 = new System.Windows.Forms.Label();
            this.cboedtPrintReport = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sBtnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtDisplayOneSide = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtPrintReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDisplayOneSide.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboedtPrintReport
            // 
            this.cboedtPrintReport.AllowDrop = true;
            resources.ApplyResources(this.cboedtPrintReport, "cboedtPrintReport");
            this.cboedtPrintReport.Name = "cboedtPrintReport";
            this.cboedtPrintReport.Properties.AccessibleDescription = resources.GetString("cboedtPrintReport.Properties.AccessibleDescription");
            this.cboedtPrintReport.Properties.AccessibleName = resources.GetString("cboedtPrintReport.Properties.AccessibleName");
            this.cboedtPrintReport.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtPrintReport.Properties.Appearance.ForeColor")));
            this.cboedtPrintReport.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cboedtPrintReport.Properties.Appearance.GradientMode")));
            this.cboedtPrintReport.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cboedtPrintReport.Properties.Appearance.Image")));
            this.cboedtPrintReport.Properties.Appearance.Options.UseForeColor = true;
            this.cboedtPrintReport.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtPrintReport.Properties.AutoHeight")));
            this.cboedtPrintReport.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtPrintReport.Properties.Buttons"))))});
            this.cboedtPrintReport.Properties.DropDownRows = 8;
            this.cboedtPrintReport.Properties.NullValuePrompt = resources.GetString("cboedtPrintReport.Properties.NullValuePrompt");
            this.cboedtPrintReport.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtPrintReport.Properties.NullValuePromptShowForEmptyValue")));
            this.cboedtPrintReport.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // sBtnPreview
            // 
            resources.ApplyResources(this.sBtnPreview, "sBtnPreview");
            this.sBtnPreview.Name = "sBtnPreview";
            this.sBtnPreview.Click += new System.EventHandler(this.sBtnPreview_Click);
            // 
            // sBtnPrint
            // 
            resources.ApplyResources(this.sBtnPrint, "sBtnPrint");
            this.sBtnPrint.Name = "sBtnPrint";
            this.sBtnPrint.Click += new System.EventHandler(this.sBtnPrint_Click);
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // chkedtDisplayOneSide
            // 
            resources.ApplyResources(this.chkedtDisplayOneSide, "chkedtDisplayOneSide");
            this.chkedtDisplayOneSide.Name = "chkedtDisplayOneSide";
            this.chkedtDisplayOneSide.Properties.AccessibleDescription = resources.GetString("chkedtDisplayOneSide.Properties.AccessibleDescription");
            this.chkedtDisplayOneSide.Properties.AccessibleName = resources.GetString("chkedtDisplayOneSide.Properties.AccessibleName");
            this.chkedtDisplayOneSide.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDisplayOneSide.Properties.AutoHeight")));
            this.chkedtDisplayOneSide.Properties.Caption = resources.GetString("chkedtDisplayOneSide.Properties.Caption");
            this.chkedtDisplayOneSide.Properties.DisplayValueChecked = resources.GetString("chkedtDisplayOneSide.Properties.DisplayValueChecked");
            this.chkedtDisplayOneSide.Properties.DisplayValueGrayed = resources.GetString("chkedtDisplayOneSide.Properties.DisplayValueGrayed");
            this.chkedtDisplayOneSide.Properties.DisplayValueUnchecked = resources.GetString("chkedtDisplayOneSide.Properties.DisplayValueUnchecked");
            this.chkedtDisplayOneSide.CheckedChanged += new System.EventHandler(this.chkedtDisplayOneSide_CheckedChanged);
            // 
            // FormPrintOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.chkedtDisplayOneSide);
            this.Controls.Add(this.sBtnOK);
            this.Controls.Add(this.sBtnPrint);
            this.Controls.Add(this.sBtnPreview);
            this.Controls.Add(this.cboedtPrintReport);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormPrintOption";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPrintOption_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.cboedtPrintReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDisplayOneSide.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Edits an OPCriteria in place. Each checkbox and the fiscal-year lookup write to the criteria
    /// as soon as they change, so Cancel only closes the form and does not undo those edits.
    /// </summary>
    public class FormReportOptions : DevExpress.XtraEditors.XtraForm
    {
        private OPCriteria myCriteria;
        private DataTable myDtblFiscalYear;
        private DBSetting myDBSetting;
        private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit chkedtDisplayOneSide;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeZero;
        private DevExpress.XtraEditors.CheckEdit chkedtCalculateTotalOnLeafAccount;
        private DevExpress.XtraEditors.LookUpEdit luedtFiscalYear;
        private DevExpress.XtraEditors.LabelControl txtedtFiscalYear;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;

        public OPCriteria Criteria { get { return myCriteria; } }
        /// <summary>
        /// Stays true until Load has set the lookup's initial value. This keeps EditValueChanged
        /// from writing into the criteria while the lookup is being bound and initialised.
        /// </summary>
        private bool myIsBeforeLoad = true;
        private string myCurrentFiscalYearName = "";

        public FormReportOptions(CYDETOR.Data.DBSetting dbSetting, OPCriteria criteria)
        {
            InitializeComponent();

            this.AfterInitializeComponent();
            this.myDBSetting = dbSetting;
            this.myCriteria = criteria;
            chkedtIncludeZero.Checked = criteria.IncludeZeroBalance;
            chkedtDisplayOneSide.Checked = criteria.DisplayOneSide;
            chkedtCalculateTotalOnLeafAccount.Checked = criteria.CalculateTotalOnLeafAccount;

            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            FormatFiscalYearLookupEdit();
        }
        /// <summary>
        /// Fills the lookup with a copy of the fiscal-year rows whose FromDate is on or after the
        /// current FiscalYearStartDate, sorted by FromDate in ascending order. The first of those
        /// rows becomes the default name; if there are none, the default is an empty string.
        /// </summary>
        private void FormatFiscalYearLookupEdit()
        {
            CYDETOR.TelroNex.Common.FiscalYear aFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
            DataTable dtblTemp = aFiscalYear.GetFiscalYearTableCopy();
            myDtblFiscalYear = dtblTemp.Clone();
            // The date is formatted as yyyy-MM-dd with the invariant culture inside # delimiters.
            // That is the date-literal form DataTable.Select expects, so the machine's locale does
            // not change how the filter is parsed.
            DataRow[] aResult = dtblTemp.Select(string.Format("FromDate>=#{0}#", aFiscalYear.FiscalYearStartDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)), "FromDate");
            foreach (DataRow aRow in aResult)
            {
                myDtblFiscalYear.ImportRow(aRow);
            }
            if (aResult.Length > 0)
                myCurrentFiscalYearName = aResult[0]["FiscalYearName"].ToString();
            else
                myCurrentFiscalYearName = "";

            // DataSourceUpdateMode.Never keeps selections in the lookup from being written back
            // into the copied table.
            luedtFiscalYear.DataBindings.Add("EditValue", myDtblFiscalYear, "FiscalYearName", false, DataSourceUpdateMode.Never);

            luedtFiscalYear.Properties.DisplayMember = "FiscalYearName";
            // Value and display both use FiscalYearName, so EditValue is the name string that the
            // change handler copies into the criteria.
            luedtFiscalYear.Properties.ValueMember = "FiscalYearName";
            luedtFiscalYear.Properties.DataSource = myDtblFiscalYear;

            DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection aColl = luedtFiscalYear.Properties.Columns;
            aColl.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FiscalYearName", Localizer.GetString(CommonStringId.Name), 140));
            aColl.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FromDate", Localizer.GetString(CommonStringId.FromDate2), 80, DevExpress.Utils.FormatType.DateTime, myGeneralSetting.ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            aColl.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ToDate", Localizer.GetString(CommonStringId.ToDate2), 80, DevExpress.Utils.FormatType.DateTime, myGeneralSetting.ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));

            luedtFiscalYear.Properties.PopupWidth = 300;
            luedtFiscalYear.Properties.AutoSearchColumnIndex = 0;
        }

        private void chkedtIncludeZero_CheckedChanged(object sender, EventArgs e)
        {
            myCriteria.IncludeZeroBalance = chkedtIncludeZero.Checked;
        }

        private void chkedtDisplayOneSide_CheckedChanged(object sender, EventArgs e)
        {
            myCriteria.DisplayOneSide = chkedtDisplayOneSide.Checked;
        }

        private void chkedtCalculateTotalOnLeafAccount_CheckedChanged(object sender, EventArgs e)
        {
            myCriteria.CalculateTotalOnLeafAccount = chkedtCalculateTotalOnLeafAccount.Checked;
        }

        /// <summary>
        /// Ignores changes until Load finishes. After that, every selection immediately replaces
        /// the criteria's FiscalYearName.
        /// </summary>
        private void luedtFiscalYear_EditValueChanged(object sender, EventArgs e)
        {
            if (!myIsBeforeLoad)
                myCriteria.FiscalYearName = luedtFiscalYear.EditValue.ToString();
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// When the criteria has no fiscal year, the earliest eligible year is shown and also
        /// written into the criteria. Otherwise the stored name is shown. Only after this is the
        /// change handler allowed to write.
        /// </summary>
        private void FormReportOptions_Load(object sender, EventArgs e)
        {
            if (myCriteria.FiscalYearName == "" || myCriteria.FiscalYearName == null)
            {
                luedtFiscalYear.EditValue = myCurrentFiscalYearName;
                myCriteria.FiscalYearName = myCurrentFiscalYearName;
            }
            else
            {
                luedtFiscalYear.EditValue = myCriteria.FiscalYearName;
            }
            myIsBeforeLoad = false;
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, but the option changes made while
        /// the form was open have already been applied to the criteria.
        /// </summary>
        private void sBtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportOptions));
            this.chkedtDisplayOneSide = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludeZero = new DevExpress.XtraEditors.CheckEdit();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtCalculateTotalOnLeafAccount = new DevExpress.XtraEditors.CheckEdit();
            this.luedtFiscalYear = new DevExpress.XtraEditors.LookUpEdit();
            this.txtedtFiscalYear = new DevExpress.XtraEditors.LabelControl();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDisplayOneSide.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCalculateTotalOnLeafAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtFiscalYear.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkedtDisplayOneSide
            // 
            resources.ApplyResources(this.chkedtDisplayOneSide, "chkedtDisplayOneSide");
            this.chkedtDisplayOneSide.Name = "chkedtDisplayOneSide";
            this.chkedtDisplayOneSide.Properties.Caption = resources.GetString("chkedtDisplayOneSide.Properties.Caption");
            this.chkedtDisplayOneSide.CheckedChanged += new System.EventHandler(this.chkedtDisplayOneSide_CheckedChanged);
            // 
            // chkedtIncludeZero
            // 
            resources.ApplyResources(this.chkedtIncludeZero, "chkedtIncludeZero");
            this.chkedtIncludeZero.Name = "chkedtIncludeZero";
            this.chkedtIncludeZero.Properties.Caption = resources.GetString("chkedtIncludeZero.Properties.Caption");
            this.chkedtIncludeZero.CheckedChanged += new System.EventHandler(this.chkedtIncludeZero_CheckedChanged);
            // 
            // sBtnOK
            // 
            this.sBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // chkedtCalculateTotalOnLeafAccount
            // 
            resources.ApplyResources(this.chkedtCalculateTotalOnLeafAccount, "chkedtCalculateTotalOnLeafAccount");
            this.chkedtCalculateTotalOnLeafAccount.Name = "chkedtCalculateTotalOnLeafAccount";
            this.chkedtCalculateTotalOnLeafAccount.Properties.Caption = resources.GetString("chkedtCalculateTotalOnLeafAccount.Properties.Caption");
            this.chkedtCalculateTotalOnLeafAccount.CheckedChanged += new System.EventHandler(this.chkedtCalculateTotalOnLeafAccount_CheckedChanged);
            // 
            // luedtFiscalYear
            // 
            resources.ApplyResources(this.luedtFiscalYear, "luedtFiscalYear");
            this.luedtFiscalYear.Name = "luedtFiscalYear";
            this.luedtFiscalYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtFiscalYear.Properties.Buttons"))))});
            this.luedtFiscalYear.EditValueChanged += new System.EventHandler(this.luedtFiscalYear_EditValueChanged);
            // 
            // txtedtFiscalYear
            // 
            resources.ApplyResources(this.txtedtFiscalYear, "txtedtFiscalYear");
            this.txtedtFiscalYear.Name = "txtedtFiscalYear";
            // 
            // sBtnCancel
            // 
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // FormReportOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.sBtnCancel);
            this.Controls.Add(this.txtedtFiscalYear);
            this.Controls.Add(this.luedtFiscalYear);
            this.Controls.Add(this.chkedtCalculateTotalOnLeafAccount);
            this.Controls.Add(this.sBtnOK);
            this.Controls.Add(this.chkedtDisplayOneSide);
            this.Controls.Add(this.chkedtIncludeZero);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormReportOptions";
            this.Load += new System.EventHandler(this.FormReportOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDisplayOneSide.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCalculateTotalOnLeafAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtFiscalYear.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
