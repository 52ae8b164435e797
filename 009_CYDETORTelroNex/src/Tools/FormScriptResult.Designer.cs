namespace CYDETOR.TelroNex.Tools
{
    partial class FormScriptResult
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScriptResult));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblPELLEVOEmail = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblIngeniousEmail = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblELSANOEmail = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblTelroNexEmail = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.chkIncludeSuccessScript = new DevExpress.XtraEditors.CheckEdit();
            this.txtContactPerson = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtContactNo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.sbtnSend = new DevExpress.XtraEditors.SimpleButton();
            this.txtToEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScriptDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResult = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPELLEVOEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIngeniousEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblELSANOEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTelroNexEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeSuccessScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactPerson.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelControl5);
            this.panelControl2.Controls.Add(this.myOKButton);
            this.panelControl2.Controls.Add(this.myCancelButton);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lblPELLEVOEmail);
            this.panelControl1.Controls.Add(this.lblIngeniousEmail);
            this.panelControl1.Controls.Add(this.lblELSANOEmail);
            this.panelControl1.Controls.Add(this.lblTelroNexEmail);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.chkIncludeSuccessScript);
            this.panelControl1.Controls.Add(this.txtContactPerson);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.txtContactNo);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.sbtnSend);
            this.panelControl1.Controls.Add(this.txtToEmail);
            this.panelControl1.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // lblPELLEVOEmail
            // 
            resources.ApplyResources(this.lblPELLEVOEmail, "lblPELLEVOEmail");
            this.lblPELLEVOEmail.Name = "lblPELLEVOEmail";
            this.lblPELLEVOEmail.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPELLEVOEmail.Properties.Appearance.BackColor")));
            this.lblPELLEVOEmail.Properties.Appearance.Options.UseBackColor = true;
            this.lblPELLEVOEmail.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPELLEVOEmail.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblPELLEVOEmail_OpenLink);
            // 
            // lblIngeniousEmail
            // 
            resources.ApplyResources(this.lblIngeniousEmail, "lblIngeniousEmail");
            this.lblIngeniousEmail.Name = "lblIngeniousEmail";
            this.lblIngeniousEmail.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblIngeniousEmail.Properties.Appearance.BackColor")));
            this.lblIngeniousEmail.Properties.Appearance.Options.UseBackColor = true;
            this.lblIngeniousEmail.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblIngeniousEmail.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblIngeniousEmail_OpenLink);
            // 
            // lblELSANOEmail
            // 
            resources.ApplyResources(this.lblELSANOEmail, "lblELSANOEmail");
            this.lblELSANOEmail.Name = "lblELSANOEmail";
            this.lblELSANOEmail.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblELSANOEmail.Properties.Appearance.BackColor")));
            this.lblELSANOEmail.Properties.Appearance.Options.UseBackColor = true;
            this.lblELSANOEmail.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblELSANOEmail.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblELSANOEmail_OpenLink);
            // 
            // lblTelroNexEmail
            // 
            resources.ApplyResources(this.lblTelroNexEmail, "lblTelroNexEmail");
            this.lblTelroNexEmail.Name = "lblTelroNexEmail";
            this.lblTelroNexEmail.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblTelroNexEmail.Properties.Appearance.BackColor")));
            this.lblTelroNexEmail.Properties.Appearance.Options.UseBackColor = true;
            this.lblTelroNexEmail.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblTelroNexEmail.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblTelroNexEmail_OpenLink);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // chkIncludeSuccessScript
            // 
            resources.ApplyResources(this.chkIncludeSuccessScript, "chkIncludeSuccessScript");
            this.chkIncludeSuccessScript.Name = "chkIncludeSuccessScript";
            this.chkIncludeSuccessScript.Properties.Caption = resources.GetString("chkIncludeSuccessScript.Properties.Caption");
            // 
            // txtContactPerson
            // 
            resources.ApplyResources(this.txtContactPerson, "txtContactPerson");
            this.txtContactPerson.Name = "txtContactPerson";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // txtContactNo
            // 
            resources.ApplyResources(this.txtContactNo, "txtContactNo");
            this.txtContactNo.Name = "txtContactNo";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sbtnSend
            // 
            resources.ApplyResources(this.sbtnSend, "sbtnSend");
            this.sbtnSend.Name = "sbtnSend";
            this.sbtnSend.Click += new System.EventHandler(this.sbtnSend_Click);
            // 
            // txtToEmail
            // 
            resources.ApplyResources(this.txtToEmail, "txtToEmail");
            this.txtToEmail.Name = "txtToEmail";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colScriptDesc,
            this.colResult,
            this.colLanguage,
            this.colSourceCode});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "ScriptName";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            // 
            // colScriptDesc
            // 
            resources.ApplyResources(this.colScriptDesc, "colScriptDesc");
            this.colScriptDesc.FieldName = "ScriptDesc";
            this.colScriptDesc.Name = "colScriptDesc";
            this.colScriptDesc.OptionsColumn.AllowEdit = false;
            // 
            // colResult
            // 
            resources.ApplyResources(this.colResult, "colResult");
            this.colResult.FieldName = "ResultDisplay";
            this.colResult.Name = "colResult";
            this.colResult.OptionsColumn.AllowEdit = false;
            // 
            // colLanguage
            // 
            resources.ApplyResources(this.colLanguage, "colLanguage");
            this.colLanguage.FieldName = "Language";
            this.colLanguage.Name = "colLanguage";
            this.colLanguage.OptionsColumn.AllowEdit = false;
            // 
            // colSourceCode
            // 
            resources.ApplyResources(this.colSourceCode, "colSourceCode");
            this.colSourceCode.ColumnEdit = this.repositoryItemButtonEdit1;
            this.colSourceCode.Name = "colSourceCode";
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit1.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonPressed);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridControl2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // gridControl2
            // 
            resources.ApplyResources(this.gridControl2, "gridControl2");
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit2});
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn5});
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "ReportName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "ReportType";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "ResultDisplay";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.ColumnEdit = this.repositoryItemButtonEdit2;
            this.gridColumn5.Name = "gridColumn5";
            // 
            // repositoryItemButtonEdit2
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit2, "repositoryItemButtonEdit2");
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.repositoryItemButtonEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit2.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit2_ButtonPressed);
            // 
            // FormScriptResult
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormScriptResult";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPELLEVOEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIngeniousEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblELSANOEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTelroNexEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeSuccessScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactPerson.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnSend;
        private DevExpress.XtraEditors.TextEdit txtToEmail;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colResult;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit txtContactNo;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtContactPerson;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraGrid.Columns.GridColumn colScriptDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceCode;
        private DevExpress.XtraEditors.CheckEdit chkIncludeSuccessScript;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraGrid.Columns.GridColumn colLanguage;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraEditors.HyperLinkEdit lblTelroNexEmail;
        private DevExpress.XtraEditors.HyperLinkEdit lblPELLEVOEmail;
        private DevExpress.XtraEditors.HyperLinkEdit lblIngeniousEmail;
        private DevExpress.XtraEditors.HyperLinkEdit lblELSANOEmail;
    }
}
