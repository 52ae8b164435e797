/*
 * Lets an administrator scan base tables for decimal columns where testing the value against 0
 * directly and testing value+0 against 0 give different counts, and rewrites the matching values
 * as a plain 0. Loading the form reads the table list and sizes the progress bar. The button
 * checks the login, clears the memo and runs the scan, which walks tables and then their columns.
 * Each affected column is updated in its own transaction, and a success or error line is appended
 * to the memo. All database work goes through the DBSetting passed to the constructor.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using System.Data.SqlClient;
using CYDETOR;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using Microsoft.Win32;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock.ItemGroup;

namespace CYDETOR.TelroNex.Fixes
{
	public class FormFixZeroProblem : DevExpress.XtraEditors.XtraForm
	{
		private DBSetting myDBSetting;

		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private Label lblAction;
		private MemoEdit mmEdtFixedTable;
		private PanelControl panelControl1;
		private Label label2;
		private SimpleButton simpleButton1;
		private Label lblRecordCount;
		private Label label3;
		private ProgressBarControl progressBarControl1;
		/// <summary>
		/// Filled on Load; FixZeroProblem iterates it, so the scan relies on Load having run first.
		/// </summary>
		private DataTable myTableList;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

		public FormFixZeroProblem(DBSetting dbSetting)
		{
            InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			this.Icon = CYDETOR.TelroNex.Application.Icon;
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
            // The comparison ignores case, so "admin" also passes; any other login gets an error
            // and nothing runs.
            if (string.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FixZeroProblemFormStringId.ErrorMessage_AdminCanPerformThisFunc));
                return;
            }
			mmEdtFixedTable.Text = "";
			FixZeroProblem();
			AppMessage.ShowMessage(Localizer.GetString(FixZeroProblemFormStringId.ShowMessage_SuccessFixZeroProblem));
		}

		/// <summary>
		/// Doubles each closing bracket so the name stays one identifier in formatted SQL, e.g.
		/// "a]b" becomes "[a]]b]".
		/// </summary>
		private static string QuoteName(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}

		private void FixZeroProblem()
		{
			// Starts at 1 so the bar reaches Maximum, the table count, on the last table.
			int x = 1;
			foreach (DataRow row in myTableList.Rows)
			{
				UpdateProgress(x++);
				// Only schema dbo is searched, so tables from other schemas listed on Load yield
				// no columns and only advance the progress.
				DataTable columnInfo = myDBSetting.GetDataTable(
					"SELECT column_name FROM information_schema.columns WHERE table_schema = 'dbo' AND table_name = @tableName AND data_type ='decimal'",
					false, new SqlParameter("@tableName", row[0]));
				foreach (DataRow columnRow in columnInfo.Rows)
				{
					lblAction.Text = Localizer.GetString(FixZeroProblemFormStringId.FixTableColumn, row[0], columnRow[0]);
					// The WHERE does not depend on the row, so the result is 0 when both counts
					// match or the table is empty, and the table's row count otherwise; e.g. 5
					// rows with 2 zeros by one test and 3 by the other gives 5.
					int count = CYDETOR.Data.Convert.ToInt32(myDBSetting.ExecuteScalar(string.Format(
						"SELECT COUNT(*) FROM {0} WHERE (SELECT COUNT({1}) FROM {0} WHERE {1}=0) <> (SELECT COUNT({1}) FROM {0} WHERE {1}+0=0)",
						QuoteName(row[0].ToString()), QuoteName(columnRow[0].ToString())), false));
					if (count != 0)
					{
						try
						{
							// One transaction per column, so rolling back a failed column leaves
							// earlier committed columns in place.
							myDBSetting.StartTransaction();
							myDBSetting.ExecuteNonQuery(
							  string.Format("UPDATE {0} SET {1} = 0 WHERE {1}+0=0", QuoteName(row[0].ToString()),
											QuoteName(columnRow[0].ToString())));
							// The first entry has no leading newline; later entries go on new
							// lines.
							if (mmEdtFixedTable.Lines.Length == 0)
							{
								mmEdtFixedTable.Text = Localizer.GetString(FixZeroProblemFormStringId.FixTableColumn, row[0].ToString(), columnRow[0].ToString());
							}
							else
							{
								mmEdtFixedTable.Text += Environment.NewLine +
									Localizer.GetString(FixZeroProblemFormStringId.FixTableColumn, row[0].ToString(), columnRow[0].ToString());
							}
							myDBSetting.Commit();
						}
						catch (SqlException)
						{
							if (mmEdtFixedTable.Lines.Length == 0)
							{
								mmEdtFixedTable.Text = Localizer.GetString(FixZeroProblemFormStringId.ErrorUpdateTableColumn, row[0].ToString(), columnRow[0].ToString());
							}
							else
							{
								mmEdtFixedTable.Text += Environment.NewLine +
									Localizer.GetString(FixZeroProblemFormStringId.ErrorUpdateTableColumn, row[0].ToString(), columnRow[0].ToString());
							}
							// Only SqlException is caught; the error is logged and the loop
							// continues with the next column.
							myDBSetting.Rollback();
						}
					}
				}
			}
		}

		/// <summary>
		/// DoEvents lets the labels repaint, since the scan runs on the UI thread and would
		/// otherwise block painting.
		/// </summary>
		private void SetRecordCount(int count)
		{
			this.progressBarControl1.Properties.Maximum = count;
			this.progressBarControl1.Position = 0;
			this.lblRecordCount.Text = count.ToString();
			System.Windows.Forms.Application.DoEvents();
		}

		private void UpdateProgress(int pos)
		{
			this.progressBarControl1.Position = pos;
			System.Windows.Forms.Application.DoEvents();
		}

		private void FormFixZeroProblem_Load(object sender, EventArgs e)
		{
			// Views are excluded, and name ordering fixes the order of processing and of the memo
			// log.
			myTableList = myDBSetting.GetDataTable(
				"SELECT TABLE_NAME FROM INFORMATION_SCHEMA.Tables WHERE TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_NAME",
				false);
			SetRecordCount(myTableList.Rows.Count);
		}
	  

		#region Dispose
		/// <summary>
		/// Designer components are released only on an explicit Dispose, not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion


		#region Windows Form Designer generated code

		/// <summary>
		/// Wires the button Click and the form Load handlers, which the scan depends on.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.Fixes.FormFixZeroProblem));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.lblAction = new System.Windows.Forms.Label();
            this.mmEdtFixedTable = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.mmEdtFixedTable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            // 
            // mmEdtFixedTable
            // 
            resources.ApplyResources(this.mmEdtFixedTable, "mmEdtFixedTable");
            this.mmEdtFixedTable.Name = "mmEdtFixedTable";
            this.mmEdtFixedTable.Properties.AccessibleDescription = resources.GetString("mmEdtFixedTable.Properties.AccessibleDescription");
            this.mmEdtFixedTable.Properties.AccessibleName = resources.GetString("mmEdtFixedTable.Properties.AccessibleName");
            this.mmEdtFixedTable.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("mmEdtFixedTable.Properties.Appearance.Font")));
            this.mmEdtFixedTable.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mmEdtFixedTable.Properties.Appearance.GradientMode")));
            this.mmEdtFixedTable.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("mmEdtFixedTable.Properties.Appearance.Image")));
            this.mmEdtFixedTable.Properties.Appearance.Options.UseFont = true;
            this.mmEdtFixedTable.Properties.NullValuePrompt = resources.GetString("mmEdtFixedTable.Properties.NullValuePrompt");
            this.mmEdtFixedTable.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("mmEdtFixedTable.Properties.NullValuePromptShowForEmptyValue")));
            this.mmEdtFixedTable.UseOptimizedRendering = true;
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblAction);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.lblRecordCount);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.progressBarControl1);
            this.panelControl1.Name = "panelControl1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.AccessibleDescription = resources.GetString("progressBarControl1.Properties.AccessibleDescription");
            this.progressBarControl1.Properties.AccessibleName = resources.GetString("progressBarControl1.Properties.AccessibleName");
            this.progressBarControl1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.Appearance.GradientMode")));
            this.progressBarControl1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.Appearance.Image")));
            this.progressBarControl1.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.GradientMode")));
            this.progressBarControl1.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.Image")));
            this.progressBarControl1.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceFocused.GradientMode")));
            this.progressBarControl1.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceFocused.Image")));
            this.progressBarControl1.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.GradientMode")));
            this.progressBarControl1.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.Image")));
            this.progressBarControl1.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarControl1.Properties.AutoHeight")));
            // 
            // FormFixZeroProblem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.mmEdtFixedTable);
            this.Controls.Add(this.panelHeader1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixZeroProblem";
            this.Load += new System.EventHandler(this.FormFixZeroProblem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mmEdtFixedTable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
