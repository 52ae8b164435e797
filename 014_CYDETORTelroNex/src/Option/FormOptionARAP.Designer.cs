namespace CYDETOR.TelroNex.Option
{
    partial class FormOptionARAP
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource;
        private DevExpress.XtraEditors.GroupControl grpBxAgingFormat;
        private DevExpress.XtraEditors.GroupControl grpBxStatementWord;
        private DevExpress.XtraEditors.MemoEdit mmEdtStatementWord;
        private DevExpress.XtraEditors.PanelControl pnlBarCode;
        private DevExpress.XtraEditors.RadioGroup rdGrpAgingFormat;
        private DevExpress.XtraEditors.TextEdit edtRCHQDescription;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseTodayDateForDefaultKnockOffDate;
        private DevExpress.XtraEditors.CheckEdit ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionARAP));
            this.pnlBarCode = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseTodayDateForDefaultKnockOffDate = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource = new DevExpress.XtraEditors.CheckEdit();
            this.edtRCHQDescription = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.grpBxStatementWord = new DevExpress.XtraEditors.GroupControl();
            this.mmEdtStatementWord = new DevExpress.XtraEditors.MemoEdit();
            this.grpBxAgingFormat = new DevExpress.XtraEditors.GroupControl();
            this.rdGrpAgingFormat = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBarCode)).BeginInit();
            this.pnlBarCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseTodayDateForDefaultKnockOffDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRCHQDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxStatementWord)).BeginInit();
            this.grpBxStatementWord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmEdtStatementWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxAgingFormat)).BeginInit();
            this.grpBxAgingFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdGrpAgingFormat.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBarCode
            // 
            this.pnlBarCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBarCode.Controls.Add(this.ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate);
            this.pnlBarCode.Controls.Add(this.ckEdtUseTodayDateForDefaultKnockOffDate);
            this.pnlBarCode.Controls.Add(this.ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource);
            this.pnlBarCode.Controls.Add(this.edtRCHQDescription);
            this.pnlBarCode.Controls.Add(this.label1);
            this.pnlBarCode.Controls.Add(this.grpBxStatementWord);
            this.pnlBarCode.Controls.Add(this.grpBxAgingFormat);
            resources.ApplyResources(this.pnlBarCode, "pnlBarCode");
            this.pnlBarCode.Name = "pnlBarCode";
            // 
            // ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate
            // 
            resources.ApplyResources(this.ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate, "ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate");
            this.ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate.Name = "ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate";
            this.ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate.Properties.Caption = resources.GetString("ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate.Properties.Caption");
            this.ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate.TabStop = false;
            this.ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate.CheckedChanged += Modified;
            // 
            // ckEdtUseTodayDateForDefaultKnockOffDate
            // 
            resources.ApplyResources(this.ckEdtUseTodayDateForDefaultKnockOffDate, "ckEdtUseTodayDateForDefaultKnockOffDate");
            this.ckEdtUseTodayDateForDefaultKnockOffDate.Name = "ckEdtUseTodayDateForDefaultKnockOffDate";
            this.ckEdtUseTodayDateForDefaultKnockOffDate.Properties.Caption = resources.GetString("ckEdtUseTodayDateForDefaultKnockOffDate.Properties.Caption");
            this.ckEdtUseTodayDateForDefaultKnockOffDate.TabStop = false;
            this.ckEdtUseTodayDateForDefaultKnockOffDate.CheckedChanged += Modified;
            // 
            // ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource
            // 
            resources.ApplyResources(this.ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource, "ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource");
            this.ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource.Name = "ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource";
            this.ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource.Properties.Caption = resources.GetString("ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource.Properties.Caption");
            this.ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource.TabStop = false;
            this.ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource.CheckedChanged += Modified;
            // 
            // edtRCHQDescription
            // 
            resources.ApplyResources(this.edtRCHQDescription, "edtRCHQDescription");
            this.edtRCHQDescription.Name = "edtRCHQDescription";
            this.edtRCHQDescription.EditValueChanged += Modified;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // grpBxStatementWord
            // 
            this.grpBxStatementWord.Controls.Add(this.mmEdtStatementWord);
            resources.ApplyResources(this.grpBxStatementWord, "grpBxStatementWord");
            this.grpBxStatementWord.Name = "grpBxStatementWord";
            // 
            // mmEdtStatementWord
            // 
            resources.ApplyResources(this.mmEdtStatementWord, "mmEdtStatementWord");
            this.mmEdtStatementWord.Name = "mmEdtStatementWord";
            this.mmEdtStatementWord.Properties.MaxLength = 255;
            this.mmEdtStatementWord.UseOptimizedRendering = true;
            this.mmEdtStatementWord.EditValueChanged += Modified;
            // 
            // grpBxAgingFormat
            // 
            this.grpBxAgingFormat.Controls.Add(this.rdGrpAgingFormat);
            resources.ApplyResources(this.grpBxAgingFormat, "grpBxAgingFormat");
            this.grpBxAgingFormat.Name = "grpBxAgingFormat";
            // 
            // rdGrpAgingFormat
            // 
            resources.ApplyResources(this.rdGrpAgingFormat, "rdGrpAgingFormat");
            this.rdGrpAgingFormat.Name = "rdGrpAgingFormat";
            this.rdGrpAgingFormat.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdGrpAgingFormat.Properties.Items"))), resources.GetString("rdGrpAgingFormat.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdGrpAgingFormat.Properties.Items2"))), resources.GetString("rdGrpAgingFormat.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdGrpAgingFormat.Properties.Items4"))), resources.GetString("rdGrpAgingFormat.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdGrpAgingFormat.Properties.Items6"))), resources.GetString("rdGrpAgingFormat.Properties.Items7")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdGrpAgingFormat.Properties.Items8"))), resources.GetString("rdGrpAgingFormat.Properties.Items9")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdGrpAgingFormat.Properties.Items10"))), resources.GetString("rdGrpAgingFormat.Properties.Items11"))});
            this.rdGrpAgingFormat.SelectedIndexChanged += Modified;
            // 
            // FormOptionARAP
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlBarCode);
            this.Name = "FormOptionARAP";
            ((System.ComponentModel.ISupportInitialize)(this.pnlBarCode)).EndInit();
            this.pnlBarCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseTodayDateForDefaultKnockOffDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRCHQDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxStatementWord)).EndInit();
            this.grpBxStatementWord.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mmEdtStatementWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxAgingFormat)).EndInit();
            this.grpBxAgingFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdGrpAgingFormat.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
