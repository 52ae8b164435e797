namespace CYDETOR.TelroNex.FilterUI
{
    partial class UCSearchResult
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSearchResult));
			this.chkKeepResult = new DevExpress.XtraEditors.CheckEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.sbtnDeleteUnchecked = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnUncheckAllInSelection = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
			this.pnlProjectView = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.chkKeepResult.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlProjectView)).BeginInit();
			this.pnlProjectView.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkKeepResult
			// 
			resources.ApplyResources(this.chkKeepResult, "chkKeepResult");
			this.chkKeepResult.Name = "chkKeepResult";
			this.chkKeepResult.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkKeepResult.Properties.Appearance.BackColor")));
			this.chkKeepResult.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("chkKeepResult.Properties.Appearance.ForeColor")));
			this.chkKeepResult.Properties.Appearance.Options.UseBackColor = true;
			this.chkKeepResult.Properties.Appearance.Options.UseForeColor = true;
			this.chkKeepResult.Properties.Caption = resources.GetString("chkKeepResult.Properties.Caption");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Name = "label1";
			// 
			// sbtnDeleteUnchecked
			// 
			this.sbtnDeleteUnchecked.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDeleteUnchecked.Appearance.ForeColor")));
			this.sbtnDeleteUnchecked.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.sbtnDeleteUnchecked, "sbtnDeleteUnchecked");
			this.sbtnDeleteUnchecked.Name = "sbtnDeleteUnchecked";
			this.sbtnDeleteUnchecked.Click += new System.EventHandler(this.sbtnDeleteUnchecked_Click);
			// 
			// sbtnUncheckAllInSelection
			// 
			resources.ApplyResources(this.sbtnUncheckAllInSelection, "sbtnUncheckAllInSelection");
			this.sbtnUncheckAllInSelection.Name = "sbtnUncheckAllInSelection";
			this.sbtnUncheckAllInSelection.Click += new System.EventHandler(this.sbtnUncheckAllInSelection_Click);
			// 
			// sbtnUncheckAll
			// 
			resources.ApplyResources(this.sbtnUncheckAll, "sbtnUncheckAll");
			this.sbtnUncheckAll.Name = "sbtnUncheckAll";
			this.sbtnUncheckAll.Click += new System.EventHandler(this.sbtnUncheckAll_Click);
			// 
			// sbtnCheckAll
			// 
			resources.ApplyResources(this.sbtnCheckAll, "sbtnCheckAll");
			this.sbtnCheckAll.Name = "sbtnCheckAll";
			this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
			// 
			// pnlProjectView
			// 
			this.pnlProjectView.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlProjectView.Appearance.BackColor")));
			this.pnlProjectView.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("pnlProjectView.Appearance.BackColor2")));
			this.pnlProjectView.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pnlProjectView.Appearance.GradientMode")));
			this.pnlProjectView.Appearance.Options.UseBackColor = true;
			this.pnlProjectView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlProjectView.Controls.Add(this.sbtnCheckAll);
			this.pnlProjectView.Controls.Add(this.chkKeepResult);
			this.pnlProjectView.Controls.Add(this.label1);
			this.pnlProjectView.Controls.Add(this.sbtnDeleteUnchecked);
			this.pnlProjectView.Controls.Add(this.sbtnUncheckAllInSelection);
			this.pnlProjectView.Controls.Add(this.sbtnUncheckAll);
			resources.ApplyResources(this.pnlProjectView, "pnlProjectView");
			this.pnlProjectView.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.pnlProjectView.LookAndFeel.UseDefaultLookAndFeel = false;
			this.pnlProjectView.Name = "pnlProjectView";
			// 
			// UCSearchResult
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UCSearchResult.Appearance.BackColor")));
			this.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("UCSearchResult.Appearance.BackColor2")));
			this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("UCSearchResult.Appearance.GradientMode")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.pnlProjectView);
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.Name = "UCSearchResult";
			((System.ComponentModel.ISupportInitialize)(this.chkKeepResult.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlProjectView)).EndInit();
			this.pnlProjectView.ResumeLayout(false);
			this.pnlProjectView.PerformLayout();
			this.ResumeLayout(false);

        }
#endregion

        #region Class Components

        private DevExpress.XtraEditors.CheckEdit chkKeepResult;
        private DevExpress.XtraEditors.PanelControl pnlProjectView;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteUnchecked;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllInSelection;
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        private System.Windows.Forms.Label label1;

        #endregion
    }
}
