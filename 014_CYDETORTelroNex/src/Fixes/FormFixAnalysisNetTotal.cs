/*
 * Recomputes the stored analysis net total of every sales and purchase document from its detail
 * lines and footer amounts, then writes it back with its local-currency value. NeedRunFix reports
 * whether any document table holds rows, so a caller can decide whether to show the form at all.
 * RunFix, started by the button, walks each document table in turn on the UI thread, pumping
 * messages between rows to keep the progress bar live. The myInFixing flag, set for the whole run,
 * blocks closing the form while that pumping lets close requests through.
 */
namespace CYDETOR.TelroNex.Fixes
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Tax;
    using CYDETOR.TelroNex.Tools;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public class FormFixAnalysisNetTotal : XtraForm
    {
        private IContainer components;
        private DBSetting myDBSetting;
        private Footer myFooter;
        private TaxType myTaxType;
        private bool myInFixing;
        private PanelControl panelControl1;
        private ProgressBarControl progressBarControl1;
        private Label lblRecordCount;
        private Label label1;
        private Label lblAction;
        private SimpleButton sbtnStartFix;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;

        /// <summary>
        /// Stops at the first of these 17 tables with any row, so one non-empty table is enough to
        /// return true.
        /// </summary>
        public static bool NeedRunFix(DBSetting dbSetting)
        {
            string[] documents = new string[] { 
                "QT", "SO", "DO", "IV", "CS", "CN", "DN", "XS", "DR", "RQ", "PO", "GR", "PI", "CP", "PR", "XP", 
                "GT"
             };
            foreach (string str in documents)
            {
                if (NeedRunFixDocument(dbSetting, str))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool NeedRunFixDocument(DBSetting dbSetting, string docPrefix)
        {
            int recordCount = (int) dbSetting.ExecuteScalar(string.Format("SELECT COUNT(*) FROM {0}", docPrefix), new object[0]);
            return (recordCount > 0);
        }

        public FormFixAnalysisNetTotal(DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            base.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myDBSetting = dbSetting;
            this.myFooter = Footer.CreateFooter(this.myDBSetting);
            this.myFooter.LoadAllFooter();
            this.myTaxType = TaxType.Create(this.myDBSetting);
        }

        /// <summary>
        /// The button stays disabled for the run, because the DoEvents calls inside would otherwise
        /// let a second click start a nested run.
        /// </summary>
        public void RunFix()
        {
            this.sbtnStartFix.Enabled = false;
            try
            {
                this.FixAnalysisNetTotal();
            }
            finally
            {
                this.sbtnStartFix.Enabled = true;
            }
        }

        /// <summary>
        /// Sales prefixes take the sales footer settings and the rest take the purchase ones. An
        /// AppException aborts every table not yet done. The activity is logged and the flag
        /// cleared whether the run finishes or fails, and exceptions of other types still propagate
        /// after that.
        /// </summary>
        private void FixAnalysisNetTotal()
        {
            this.myInFixing = true;
            try
            {
                this.FixDocument("QT", true);
                this.FixDocument("SO", true);
                this.FixDocument("DO", true);
                this.FixDocument("IV", true);
                this.FixDocument("CS", true);
                this.FixDocument("CN", true);
                this.FixDocument("DN", true);
                this.FixDocument("XS", true);
                this.FixDocument("DR", true);
                this.FixDocument("RQ", false);
                this.FixDocument("PO", false);
                this.FixDocument("GR", false);
                this.FixDocument("PI", false);
                this.FixDocument("CP", false);
                this.FixDocument("PR", false);
                this.FixDocument("XP", false);
                this.FixDocument("GT", false);
            }
            catch (CYDETOR.Application.AppException exception)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(exception.Message);
            }
            finally
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(ToolsStringId.RunningFixAnalysisNetTotal, new object[] { CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID }), "");
                this.myInFixing = false;
            }
        }

        /// <summary>
        /// The inner join with the detail table leaves out documents with no detail line that
        /// passes the filters, so their totals are not updated. Only lines that are not of type S
        /// or P and have AddToSubTotal set to T are summed.
        /// </summary>
        private void FixDocument(string docPrefix, bool isSales)
        {
            string sql = string.Format("SELECT A.DocKey, A.DocNo, A.Footer1TaxType, A.Footer1Amt, A.Footer1Tax, A.Footer2TaxType, A.Footer2Amt, A.Footer2Tax, A.Footer3TaxType, A.Footer3Amt, A.Footer3Tax, A.AnalysisNetTotal, A.LocalAnalysisNetTotal, A.CurrencyRate, SUM(B.SubTotalExTax) AS NewAnalysisNetTotal, A.InclusiveTax FROM {0} A, {0}DTL B WHERE A.DocKey=B.DocKey AND B.DtlType<>'S' AND B.DtlType<>'P' AND B.AddToSubTotal='T' GROUP BY A.DocKey, A.DocNo, A.Footer1TaxType, A.Footer1Amt, A.Footer1Tax, A.Footer2TaxType, A.Footer2Amt, A.Footer2Tax, A.Footer3TaxType, A.Footer3Amt, A.Footer3Tax, A.AnalysisNetTotal, A.LocalAnalysisNetTotal, A.CurrencyRate, A.InclusiveTax", docPrefix);
            DataTable footerDataTable = this.myDBSetting.GetDataTable(sql, false, new object[0]);
            this.SetRecordCount(footerDataTable.Rows.Count);
            // Counting from 1 makes the last row set the bar to the Maximum that SetRecordCount
            // gave it.
            int pos = 1;
            foreach (DataRow row in footerDataTable.Rows)
            {
                this.UpdateProgress(Localizer.GetString(FixesStringId.Status_Fix, new object[] { CYDETOR.TelroNex.Document.DocumentType.DocTypeToString(docPrefix), row["DocNo"].ToString() }), pos++);
                decimal newAnalysisNetTotal = CYDETOR.Data.Convert.ToDecimal(row["NewAnalysisNetTotal"]);
                bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(row["InclusiveTax"]);
                // Each of the three footers counts only when it is both enabled and marked to add
                // to the analysis net total. For example, a line sum of 100 with footer 1 at 10
                // and tax 0.60 under inclusive tax gives 100 + 10 - 0.60 = 109.40.
                for (int footerNo = 1; footerNo <= 3; footerNo++)
                {
                    FooterRecord footer;
                    string amtField = "Footer" + footerNo.ToString() + "Amt";
                    if (isSales)
                    {
                        footer = this.myFooter.GetSalesFooter(footerNo);
                    }
                    else
                    {
                        footer = this.myFooter.GetPurchaseFooter(footerNo);
                    }
                    if (footer.Enable && footer.AddToAnalysisNetTotal)
                    {
                        newAnalysisNetTotal += CYDETOR.Data.Convert.ToDecimal(row[amtField]);
                        if (inclusiveTax)
                        {
                            string taxField = "Footer" + footerNo.ToString() + "Tax";
                            newAnalysisNetTotal -= CYDETOR.Data.Convert.ToDecimal(row[taxField]);
                        }
                    }
                }
                newAnalysisNetTotal = DecimalSetting.GetOrCreate(this.myDBSetting).RoundCurrency(newAnalysisNetTotal);
                // The local value is taken from the already rounded total, so 109.40 at rate 4.2
                // gives 459.48 before its own rounding.
                decimal newLocalAnalysisNetTotal = DecimalSetting.GetOrCreate(this.myDBSetting).RoundCurrency(newAnalysisNetTotal * CYDETOR.Data.Convert.ToDecimal(row["CurrencyRate"]));
                this.myDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET AnalysisNetTotal=?, LocalAnalysisNetTotal=? WHERE DocKey=?", docPrefix), new object[] { newAnalysisNetTotal, newLocalAnalysisNetTotal, CYDETOR.Data.Convert.ToInt64(row["DocKey"]) });
            }
        }

        /// <summary>
        /// Resets the bar for each table, since every document prefix starts a fresh count.
        /// </summary>
        private void SetRecordCount(int count)
        {
            this.progressBarControl1.Properties.Maximum = count;
            this.progressBarControl1.Position = 0;
            this.lblRecordCount.Text = count.ToString();
            // The loop runs on the UI thread, so without DoEvents the labels and bar would not
            // repaint until the run ended.
            System.Windows.Forms.Application.DoEvents();
        }

        private void UpdateProgress(string action, int pos)
        {
            this.lblAction.Text = action;
            this.progressBarControl1.Position = pos;
            System.Windows.Forms.Application.DoEvents();
        }

        private void sbtnStartFix_Click(object sender, EventArgs e)
        {
            this.RunFix();
        }

        /// <summary>
        /// Cancelling here matters because DoEvents lets a close request reach the form in the
        /// middle of a run.
        /// </summary>
        private void FormFixAnalysisNetTotal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.myInFixing)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resources. The Click and FormClosing
        /// handlers are wired here, so the constructor must call this before touching any control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixAnalysisNetTotal));
            this.lblAction = new Label();
            this.lblRecordCount = new Label();
            this.label1 = new Label();
            this.progressBarControl1 = new ProgressBarControl();
            this.sbtnStartFix = new SimpleButton();
            this.panelControl1 = new PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.progressBarControl1.Properties.BeginInit();
            this.panelControl1.BeginInit();
            this.panelControl1.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            resources.ApplyResources(this.sbtnStartFix, "sbtnStartFix");
            this.sbtnStartFix.Name = "sbtnStartFix";
            this.sbtnStartFix.Click += new EventHandler(this.sbtnStartFix_Click);
            this.panelControl1.Controls.Add(this.lblAction);
            this.panelControl1.Controls.Add(this.sbtnStartFix);
            this.panelControl1.Controls.Add(this.lblRecordCount);
            this.panelControl1.Controls.Add(this.progressBarControl1);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.panelControl1);
            base.Controls.Add(this.panelHeader1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormFixAnalysisNetTotal";
            base.FormClosing += new FormClosingEventHandler(this.FormFixAnalysisNetTotal_FormClosing);
            this.progressBarControl1.Properties.EndInit();
            this.panelControl1.EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
