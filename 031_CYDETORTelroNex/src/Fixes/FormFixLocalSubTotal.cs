/*
 * Recalculates LocalSubtotal on the detail lines of seventeen document types as each line's
 * subTotal times its header's CurrencyRate. The button handler opens one transaction. For each
 * type it reads every header's DocKey and rate with GetMasterTable, then has FixLocalSubTotal run
 * one parameterised UPDATE per header on the matching detail table. All seventeen types go through
 * that transaction and are committed together at the end. UpdateProgress labels each step and
 * advances the bar, whose designer Maximum of 17 matches the step count.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using System.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Fixes
{
    /// <summary>
    /// Summary description for FormFixLocalSubTotal.
    /// </summary>
    public class FormFixLocalSubTotal : XtraForm
    {


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_FixLocal;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.Label lblRecordCount;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixLocalSubTotal));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblAction = new System.Windows.Forms.Label();
            this.simpleButton_FixLocal = new DevExpress.XtraEditors.SimpleButton();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblAction);
            this.panelControl1.Controls.Add(this.simpleButton_FixLocal);
            this.panelControl1.Controls.Add(this.lblRecordCount);
            this.panelControl1.Controls.Add(this.progressBarControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            // 
            // simpleButton_FixLocal
            // 
            resources.ApplyResources(this.simpleButton_FixLocal, "simpleButton_FixLocal");
            this.simpleButton_FixLocal.Name = "simpleButton_FixLocal";
            this.simpleButton_FixLocal.Click += new System.EventHandler(this.simpleButton_FixLocal_Click);
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.Maximum = 17;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormFixLocalSubTotal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixLocalSubTotal";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Supplied by the caller; StartTransaction is called on it to get the transaction-bound
        /// setting used for every read and write.
        /// </summary>
        private DBSetting myDBSetting;

        public FormFixLocalSubTotal(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent( this);

            this.myDBSetting = dbSetting;
            this.Icon = TelroNex.Application.Icon;
        }

        private void simpleButton_FixLocal_Click(object sender, EventArgs e)
        {
            try
            {
                // newDBSetting carries the transaction; every GetMasterTable and FixLocalSubTotal
                // call below receives it rather than myDBSetting.
                DBSetting newDBSetting = myDBSetting.StartTransaction();
                try
                {
                    try
                    {
                        int i =0;
                        DataTable dt = new DataTable();

                        // i counts steps: this start message shows position 0, the QT step 1, and
                        // so on up to XP at 17, the designer Maximum, so adding a type means
                        // raising that Maximum too.
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFix), i++);

                        //QT start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingQT), i++);
                        // Each step pairs a header table with its detail table by appending DTL;
                        // dt is reassigned each time, so only the current table is held.
                        dt = GetMasterTable("QT", newDBSetting);
                        this.FixLocalSubTotal(dt, "QTDTL", newDBSetting);
                        //QT end

                        //SO start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingSO), i++);
                        dt = GetMasterTable("SO", newDBSetting);
                        this.FixLocalSubTotal(dt, "SODTL", newDBSetting);
                        //SO end

                        //DO start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingDO), i++);
                        dt = GetMasterTable("DO", newDBSetting);
                        this.FixLocalSubTotal(dt, "DODTL", newDBSetting);
                        //DO end

                        //IV start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingIV), i++);
                        dt = GetMasterTable("IV", newDBSetting);
                        this.FixLocalSubTotal(dt, "IVDTL", newDBSetting);
                        //IV end

                        //CS start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingCS), i++);
                        dt = GetMasterTable("CS", newDBSetting);
                        this.FixLocalSubTotal(dt, "CSDTL", newDBSetting);
                        //CS end

                        //CN start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingCN), i++);
                        dt = GetMasterTable("CN", newDBSetting);
                        this.FixLocalSubTotal(dt, "CNDTL", newDBSetting);
                        //CN end

                        //DN start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingDN), i++);
                        dt = GetMasterTable("DN", newDBSetting);
                        this.FixLocalSubTotal(dt, "DNDTL", newDBSetting);
                        //DN end

                        //DR start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingDR), i++);
                        dt = GetMasterTable("DR", newDBSetting);
                        this.FixLocalSubTotal(dt, "DRDTL", newDBSetting);
                        //DR end

                        //XS start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingXS), i++);
                        dt = GetMasterTable("XS", newDBSetting);
                        this.FixLocalSubTotal(dt, "XSDTL", newDBSetting);
                        //XS end

                        //RQ start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingRQ), i++);
                        dt = GetMasterTable("RQ", newDBSetting);
                        this.FixLocalSubTotal(dt, "RQDTL", newDBSetting);
                        //RQ end

                        //PO start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingPO), i++);
                        dt = GetMasterTable("PO", newDBSetting);
                        this.FixLocalSubTotal(dt, "PODTL", newDBSetting);
                        //PO end

                        //GR start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingGR), i++);
                        dt = GetMasterTable("GR", newDBSetting);
                        this.FixLocalSubTotal(dt, "GRDTL", newDBSetting);
                        //GR end

                        //PI start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingPI), i++);
                        dt = GetMasterTable("PI", newDBSetting);
                        this.FixLocalSubTotal(dt, "PIDTL", newDBSetting);
                        //PI end

                        //CP start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingCP), i++);
                        dt = GetMasterTable("CP", newDBSetting);
                        this.FixLocalSubTotal(dt, "CPDTL", newDBSetting);
                        //CP end

                        //PR start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingPR), i++);
                        dt = GetMasterTable("PR", newDBSetting);
                        this.FixLocalSubTotal(dt, "PRDTL", newDBSetting);
                        //PR end

                        //GT start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingGT), i++);
                        dt = GetMasterTable("GT", newDBSetting);
                        this.FixLocalSubTotal(dt, "GTDTL", newDBSetting);
                        //GT end

                        //XP start
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.StartFixingXP), i++);
                        dt = GetMasterTable("XP", newDBSetting);
                        this.FixLocalSubTotal(dt, "XPDTL", newDBSetting);
                        //XP end

                        newDBSetting.Commit();
                        // Reached only after all seventeen steps succeed and Commit has run;
                        // position 0 returns the bar to empty beside the Done text.
                        this.UpdateProgress(Localizer.GetString(FixLocalSubTotalFormStringId.Done), 0);
                    }
                    catch (System.Data.SqlClient.SqlException ex)
                    {
                        // An SqlException from any step skips Commit and the remaining steps;
                        // DataError handles it and control falls through to EndTransaction.
                        DataError.HandleSqlException(ex);
                    }
                }
                finally
                {
                    // Ends the transaction on both the committed path and the failed path.
                    newDBSetting.EndTransaction();
                }

            }
            catch (AppException ex)
            {
                // An AppException thrown by StartTransaction, a step or EndTransaction is shown as
                // an error box; other exception types are not caught here.
                AppMessage.ShowErrorMessage(ex.Message);
            }

        }

        /// <summary>
        /// Returns every row of the header table with no filter, so every document of that type is
        /// recomputed. The table name is concatenated into the SQL text; the handler passes only
        /// its literal codes.
        /// </summary>
        private DataTable GetMasterTable(string masterTable,DBSetting newDBSetting)
        {
            string sql = "Select docKey, CurrencyRate From " + masterTable;
            return newDBSetting.GetDataTable(sql, false);
        }

        /// <summary>
        /// An empty header table returns before any command is built. Otherwise one command is
        /// created for the detail table and run once per header row with that row's values.
        /// </summary>
        private void FixLocalSubTotal(DataTable dtMaster, string detailTable, DBSetting dbSetting)
        {
            if (dtMaster.Rows.Count == 0)
                return;

            // Example: a header with CurrencyRate 4.2 and detail lines with subTotal 100 and 50
            // gives LocalSubtotal 420 and 210. A NULL rate yields NULL, and a header with no lines
            // updates zero rows.
            string sql = string.Format("Update {0} Set LocalSubtotal = subTotal * @CurrencyRate where docKey = @DocKey", detailTable);

            System.Data.SqlClient.SqlCommand cmd = dbSetting.CreateCommand(sql);

            foreach (DataRow dr in dtMaster.Rows)
            {
                // Clearing before re-adding means each execution carries exactly one @CurrencyRate
                // and one @DocKey.
                cmd.Parameters.Clear();
                // The parameter's Value is overwritten with the header's rate, so the value sent
                // to SQL comes from the row.
                cmd.Parameters.AddWithValue("@CurrencyRate", SqlDbType.Decimal).Value = dr["CurrencyRate"];
                cmd.Parameters.AddWithValue("@DocKey", dr["DocKey"]);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// DoEvents repaints the label and bar between steps, since the whole fix runs on the UI
        /// thread.
        /// </summary>
        private void UpdateProgress(string action, int pos)
        {
            this.lblAction.Text = action;
            this.progressBarControl1.Position = pos;
            System.Windows.Forms.Application.DoEvents();
        }

    }
}
