namespace CYDETOR.TelroNex.GL.BankRecon 
{
    partial class FormUnclearedBankTransaction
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUnclearedBankTransaction));
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewBankReconDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcolDebit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditCreditDebit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gcolCredit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlbottom = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblBankAccNo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBankReconDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCreditDebit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlbottom)).BeginInit();
            this.pnlbottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;            
            this.myGridControl.MainView = this.gridViewBankReconDetail;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditCreditDebit});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBankReconDetail});
            // 
            // gridViewBankReconDetail
            // 
            this.gridViewBankReconDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcolDebit,
            this.gcolCredit,
            this.colChequeNo,
            this.colDocNo,
            this.colDocDate,
            this.colDescription,
            this.colPaymentAmt,
            this.gcolAccNo});
            this.gridViewBankReconDetail.GridControl = this.myGridControl;
            this.gridViewBankReconDetail.Name = "gridViewBankReconDetail";
            this.gridViewBankReconDetail.OptionsCustomization.AllowFilter = false;
            this.gridViewBankReconDetail.OptionsCustomization.AllowSort = false;
            this.gridViewBankReconDetail.OptionsSelection.InvertSelection = true;
            this.gridViewBankReconDetail.OptionsSelection.MultiSelect = true;
            this.gridViewBankReconDetail.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewBankReconDetail.OptionsView.ShowGroupPanel = false;
            this.gridViewBankReconDetail.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewBankReconDetail_InitNewRow);
            this.gridViewBankReconDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewBankReconDetail_CellValueChanged);
            // 
            // gcolDebit
            // 
            resources.ApplyResources(this.gcolDebit, "gcolDebit");
            this.gcolDebit.ColumnEdit = this.repositoryItemTextEditCreditDebit;
            this.gcolDebit.FieldName = "Debit";
            this.gcolDebit.Name = "gcolDebit";
            // 
            // repositoryItemTextEditCreditDebit
            // 
            resources.ApplyResources(this.repositoryItemTextEditCreditDebit, "repositoryItemTextEditCreditDebit");
            this.repositoryItemTextEditCreditDebit.Name = "repositoryItemTextEditCreditDebit";
            // 
            // gcolCredit
            // 
            resources.ApplyResources(this.gcolCredit, "gcolCredit");
            this.gcolCredit.ColumnEdit = this.repositoryItemTextEditCreditDebit;
            this.gcolCredit.FieldName = "Credit";
            this.gcolCredit.Name = "gcolCredit";
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            this.colPaymentAmt.OptionsColumn.AllowEdit = false;
            // 
            // gcolAccNo
            // 
            resources.ApplyResources(this.gcolAccNo, "gcolAccNo");
            this.gcolAccNo.FieldName = "AccNo";
            this.gcolAccNo.Name = "gcolAccNo";
            this.gcolAccNo.OptionsColumn.AllowEdit = false;
            // 
            // pnlbottom
            // 
            this.pnlbottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlbottom.Controls.Add(this.btnOK);
            this.pnlbottom.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlbottom, "pnlbottom");
            this.pnlbottom.Name = "pnlbottom";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.lblDesc);
            this.pnlTop.Controls.Add(this.lblBankAccNo);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblDesc.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDesc.Name = "lblDesc";
            // 
            // lblBankAccNo
            // 
            this.lblBankAccNo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblBankAccNo, "lblBankAccNo");
            this.lblBankAccNo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblBankAccNo.Name = "lblBankAccNo";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label1.Name = "label1";
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDescription.Name = "lblDescription";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Bank_Slip.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormUnclearedBankTransaction
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.myGridControl);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlbottom);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormUnclearedBankTransaction";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormUnclearedBankTransaction_Closing);
            this.Load += new System.EventHandler(this.FormUnclearedBankTransaction_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormUnclearedBankTransaction_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBankReconDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCreditDebit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlbottom)).EndInit();
            this.pnlbottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBankReconDetail;
        private DevExpress.XtraGrid.Columns.GridColumn gcolDebit;
        private DevExpress.XtraGrid.Columns.GridColumn gcolCredit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditCreditDebit;
        private DevExpress.XtraGrid.Columns.GridColumn gcolAccNo;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraEditors.PanelControl pnlbottom;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblBankAccNo;
        private System.Windows.Forms.Label lblDesc;
        private TelroNex.Controls.PanelHeader panelHeader1;
    }
}
