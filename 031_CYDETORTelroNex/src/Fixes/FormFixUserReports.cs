/*
 * Rewrites saved report layouts for the ADMIN user and lists the reports it changed. Load fills
 * myUserReportTable with every ReportName in the Report table and sizes the progress bar from the
 * row count. A click later walks that table. For each row it loads the template and passes every
 * band to TraverseBand. Templates where any band returns true are added to the memo and saved back
 * through ReportDBUtil. TraverseControls rebinds label Text bindings whose last data-member
 * segment is CurrencyCode so they use CurrencySymbol, recursing into panels. Load must run before
 * the click because the table is filled only there.
 */
using System;
using CYDETOR.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Fixes
{
    public partial class FormFixUserReports : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private PanelHeader panelHeader1;
        private PanelControl panelControl1;
        private ProgressBarControl progressBarControl1;
        private SimpleButton simpleButton1;
        private Label label2;
        private MemoEdit mmEdtFixedReports;
        private Label label1;
        private Label lblAction;
        private Label lblRecordCount;

        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private DBSetting myDBSetting;
        /// <summary>
        /// Filled in FormFixUserReports_Load and read by FixUserReports; it is null until Load has
        /// run.
        /// </summary>
        private DataTable myUserReportTable;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixUserReports));
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            label2 = new System.Windows.Forms.Label();
            mmEdtFixedReports = new DevExpress.XtraEditors.MemoEdit();
            lblAction = new System.Windows.Forms.Label();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            lblRecordCount = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(mmEdtFixedReports.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(progressBarControl1.Properties)).BeginInit();
            SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(label2);
            panelControl1.Controls.Add(mmEdtFixedReports);
            panelControl1.Controls.Add(lblAction);
            panelControl1.Controls.Add(simpleButton1);
            panelControl1.Controls.Add(lblRecordCount);
            panelControl1.Controls.Add(label1);
            panelControl1.Controls.Add(progressBarControl1);
            panelControl1.Name = "panelControl1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // mmEdtFixedReports
            // 
            resources.ApplyResources(mmEdtFixedReports, "mmEdtFixedReports");
            mmEdtFixedReports.Name = "mmEdtFixedReports";
            mmEdtFixedReports.Properties.AccessibleDescription = resources.GetString("mmEdtFixedReports.Properties.AccessibleDescription");
            mmEdtFixedReports.Properties.AccessibleName = resources.GetString("mmEdtFixedReports.Properties.AccessibleName");
            mmEdtFixedReports.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("mmEdtFixedReports.Properties.Appearance.Font")));
            mmEdtFixedReports.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mmEdtFixedReports.Properties.Appearance.GradientMode")));
            mmEdtFixedReports.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("mmEdtFixedReports.Properties.Appearance.Image")));
            mmEdtFixedReports.Properties.Appearance.Options.UseFont = true;
            mmEdtFixedReports.Properties.NullValuePrompt = resources.GetString("mmEdtFixedReports.Properties.NullValuePrompt");
            mmEdtFixedReports.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("mmEdtFixedReports.Properties.NullValuePromptShowForEmptyValue")));
            mmEdtFixedReports.UseOptimizedRendering = true;
            // 
            // lblAction
            // 
            resources.ApplyResources(lblAction, "lblAction");
            lblAction.Name = "lblAction";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(simpleButton1, "simpleButton1");
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Click += new System.EventHandler(simpleButton1_Click);
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(lblRecordCount, "lblRecordCount");
            lblRecordCount.Name = "lblRecordCount";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(progressBarControl1, "progressBarControl1");
            progressBarControl1.Name = "progressBarControl1";
            progressBarControl1.Properties.AccessibleDescription = resources.GetString("progressBarControl1.Properties.AccessibleDescription");
            progressBarControl1.Properties.AccessibleName = resources.GetString("progressBarControl1.Properties.AccessibleName");
            progressBarControl1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.Appearance.GradientMode")));
            progressBarControl1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.Appearance.Image")));
            progressBarControl1.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.GradientMode")));
            progressBarControl1.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.Image")));
            progressBarControl1.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceFocused.GradientMode")));
            progressBarControl1.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceFocused.Image")));
            progressBarControl1.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.GradientMode")));
            progressBarControl1.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.Image")));
            progressBarControl1.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarControl1.Properties.AutoHeight")));
            // 
            // panelHeader1
            // 
            resources.ApplyResources(panelHeader1, "panelHeader1");
            panelHeader1.Name = "panelHeader1";
            // 
            // FormFixUserReports
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(panelControl1);
            Controls.Add(panelHeader1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormFixUserReports";
            ShowInTaskbar = false;
            Load += new System.EventHandler(FormFixUserReports_Load);
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(mmEdtFixedReports.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(progressBarControl1.Properties)).EndInit();
            ResumeLayout(false);

        }

        public FormFixUserReports(DBSetting dbSetting)
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Same case-insensitive ADMIN check as the other fix forms; other users see the error
            // and no report is touched.
            if (string.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString((FixUserReportsFormStringId.ErrorMessage_AdminCanPerformThisFunc)));
                return;
            }

            // There is no try block here, so an exception on one report stops the loop and skips
            // the success message. Reports saved before it stay saved.
            FixUserReports();

            AppMessage.ShowMessage(Localizer.GetString((FixUserReportsFormStringId.ShowMessage_SuccessFixUserReports)));
        }

        /// <summary>
        /// Sets the bar's range once from the report count and resets its position; zero reports
        /// give a maximum of 0 and the loop never runs.
        /// </summary>
        private void SetRecordCount(int count)
        {
            progressBarControl1.Properties.Maximum = count;
            progressBarControl1.Position = 0;
            lblRecordCount.Text = count.ToString();

            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// DoEvents lets the labels and bar repaint between reports while the loop runs on the UI
        /// thread.
        /// </summary>
        private void UpdateProgress(string action, int pos)
        {
            lblAction.Text = action;
            progressBarControl1.Position = pos;

            System.Windows.Forms.Application.DoEvents();
        }

        private void FixUserReports()
        {
            ReportDBUtil reportDBUtil = ReportDBUtil.Create(myDBSetting);
            TelroNexReport reportHandler = TelroNexReport.GetInstance();
            // Starting at 1 makes the last report reach the maximum: with 3 rows the positions
            // shown are 1, 2, 3.
            int count = 1;

            foreach (DataRow row in myUserReportTable.Rows)
            {
                UpdateProgress(Localizer.GetString(FixUserReportsFormStringId.FixUserReport, row["ReportName"].ToString()), count++);
                
                ReportTemplate template =  reportHandler.GetReport(row["ReportName"].ToString(), null, myDBSetting, false);
                bool isChanged = false;

                // The loop has no break, so every band is traversed even after one has reported a
                // change.
                foreach (Band band in template.Report.Bands)
                {
                    if (TraverseBand(band))
                        isChanged = true;
                }

                if (isChanged)
                {
                    // The first changed name is written without a leading newline and later ones
                    // are appended on new lines, giving one name per line.
                    if (mmEdtFixedReports.Lines.Length == 0)
                        mmEdtFixedReports.Text = row["ReportName"].ToString();
                    else
                        mmEdtFixedReports.Text += Environment.NewLine + row["ReportName"].ToString();
                    // Forces the memo to repaint immediately instead of waiting for the loop to
                    // finish.
                    mmEdtFixedReports.Update();

                    // Saving happens under the same name and only for changed templates; unchanged
                    // reports are never written back.
                    reportDBUtil.SaveReport(row["ReportName"].ToString(), template);
                }
            }
        }

        /// <summary>
        /// Returns true if any label in this collection, or in panels nested inside it at any
        /// depth, was rebound.
        /// </summary>
        private bool TraverseControls(XRControlCollection collection)
        {
            bool isChanged = false;

            foreach (XRControl control in collection)
            {
                if (control is XRLabel)
                {
                    XRLabel label = (XRLabel)control;

                    XRBinding textBinding = label.DataBindings["Text"];

                    if (textBinding != null)
                    {
                        // Change DataMember
                        string[] labelDataMemberSplit = textBinding.DataMember.Split('.');

                        // The match ignores case and uses the invariant culture. For example,
                        // "Master.CurrencyCode" splits into "Master" and "CurrencyCode" and is
                        // rebuilt below as "Master.CurrencySymbol".
                        if (labelDataMemberSplit.Length > 0 && String.Compare(labelDataMemberSplit[labelDataMemberSplit.Length - 1], "CurrencyCode", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        {
                            labelDataMemberSplit[labelDataMemberSplit.Length -1] = "CurrencySymbol";
                            string newDataMember = "";
                            for (int i = 0; i < labelDataMemberSplit.Length; i++)
                            {
                                if (newDataMember.Length > 0)
                                    newDataMember += ".";
                                newDataMember += labelDataMemberSplit[i];
                            }

                            // The new binding keeps the old property name, data source and format
                            // string, so only the data member differs. The old binding is removed
                            // before the replacement is added.
                            XRBinding newTextBinding = new XRBinding(textBinding.PropertyName, textBinding.DataSource, newDataMember, textBinding.FormatString);
                            label.DataBindings.Remove(textBinding);
                            label.DataBindings.Add(newTextBinding);
                            isChanged = true;
                        }
                    }
                }

                if (control is XRPanel)
                {
                    XRPanel panel = (XRPanel)control;
                    if (TraverseControls(panel.Controls))
                        isChanged = true;
                }
            }

            return isChanged;
        }

        private void FormFixUserReports_Load(object sender, EventArgs e)
        {
            // Only the ReportName column is read; each name is later used both to load and to save
            // its template.
            myUserReportTable = myDBSetting.GetDataTable("SELECT ReportName FROM Report", false);
            SetRecordCount(myUserReportTable.Rows.Count);
        }

    }
}
