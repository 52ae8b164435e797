using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Studio
{
	public partial class FormSQLQuery
	{
		private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.MemoEdit mmEdtMessages;
        private DevExpress.XtraEditors.MemoEdit mmEdtSQL;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnExecute;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl tcResult;
        private DevExpress.XtraTab.XtraTabPage tpMessages;
        private DevExpress.XtraTab.XtraTabPage tpResult;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelroNex.Studio.FormSQLQuery));
            this.mmEdtSQL = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnExecute = new DevExpress.XtraEditors.SimpleButton();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.tcResult = new DevExpress.XtraTab.XtraTabControl();
            this.tpResult = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tpMessages = new DevExpress.XtraTab.XtraTabPage();
            this.mmEdtMessages = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mmEdtSQL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcResult)).BeginInit();
            this.tcResult.SuspendLayout();
            this.tpResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tpMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmEdtMessages.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mmEdtSQL
            // 
            resources.ApplyResources(this.mmEdtSQL, "mmEdtSQL");
            this.mmEdtSQL.Name = "mmEdtSQL";
            this.mmEdtSQL.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("mmEdtSQL.Properties.Appearance.Font")));
            this.mmEdtSQL.Properties.Appearance.Options.UseFont = true;
            this.mmEdtSQL.UseOptimizedRendering = true;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnExecute);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnExecute
            // 
            resources.ApplyResources(this.sbtnExecute, "sbtnExecute");
            this.sbtnExecute.Name = "sbtnExecute";
            this.sbtnExecute.TabStop = false;
            this.sbtnExecute.Click += new System.EventHandler(this.sbtnExecute_Click);
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // tcResult
            // 
            resources.ApplyResources(this.tcResult, "tcResult");
            this.tcResult.Name = "tcResult";
            this.tcResult.SelectedTabPage = this.tpResult;
            this.tcResult.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpResult,
            this.tpMessages});
            // 
            // tpResult
            // 
            this.tpResult.Controls.Add(this.gridControl1);
            this.tpResult.Name = "tpResult";
            resources.ApplyResources(this.tpResult, "tpResult");
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // tpMessages
            // 
            this.tpMessages.Controls.Add(this.mmEdtMessages);
            this.tpMessages.Name = "tpMessages";
            resources.ApplyResources(this.tpMessages, "tpMessages");
            // 
            // mmEdtMessages
            // 
            resources.ApplyResources(this.mmEdtMessages, "mmEdtMessages");
            this.mmEdtMessages.Name = "mmEdtMessages";
            this.mmEdtMessages.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("mmEdtMessages.Properties.Appearance.Font")));
            this.mmEdtMessages.Properties.Appearance.Options.UseFont = true;
            this.mmEdtMessages.Properties.ReadOnly = true;
            this.mmEdtMessages.UseOptimizedRendering = true;
            // 
            // FormSQLQuery
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.mmEdtSQL);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.tcResult);
            this.Name = "FormSQLQuery";
            ((System.ComponentModel.ISupportInitialize)(this.mmEdtSQL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcResult)).EndInit();
            this.tcResult.ResumeLayout(false);
            this.tpResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tpMessages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mmEdtMessages.Properties)).EndInit();
            this.ResumeLayout(false);
		}
	}
}
