namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Member
{
    partial class FormImportMemberRangeSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportMemberRangeSet));
            this.checkEditMemberType = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.textEditOpeningPoints = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditMemberType = new DevExpress.XtraEditors.LookUpEdit();
            this.applyButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditRace = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditGender = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAreaCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditOpeningPoints = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRegisterDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditExpiryDate = new DevExpress.XtraEditors.CheckEdit();
            this.labelAffectedRows = new System.Windows.Forms.Label();
            this.lookUpEditRace = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditGender = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditArea = new DevExpress.XtraEditors.LookUpEdit();
            this.dateEditRegisterDate = new DevExpress.XtraEditors.DateEdit();
            this.dateEditExpiryDate = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMemberType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOpeningPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMemberType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAreaCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOpeningPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRegisterDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRegisterDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRegisterDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEditMemberType
            // 
            resources.ApplyResources(this.checkEditMemberType, "checkEditMemberType");
            this.checkEditMemberType.Name = "checkEditMemberType";
            this.checkEditMemberType.Properties.Caption = resources.GetString("checkEditMemberType.Properties.Caption");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // textEditOpeningPoints
            // 
            resources.ApplyResources(this.textEditOpeningPoints, "textEditOpeningPoints");
            this.textEditOpeningPoints.Name = "textEditOpeningPoints";
            // 
            // lookUpEditMemberType
            // 
            resources.ApplyResources(this.lookUpEditMemberType, "lookUpEditMemberType");
            this.lookUpEditMemberType.Name = "lookUpEditMemberType";
            this.lookUpEditMemberType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditMemberType.Properties.Buttons"))))});
            this.lookUpEditMemberType.Properties.NullText = resources.GetString("lookUpEditMemberType.Properties.NullText");
            // 
            // applyButton
            // 
            this.applyButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // checkEditRace
            // 
            resources.ApplyResources(this.checkEditRace, "checkEditRace");
            this.checkEditRace.Name = "checkEditRace";
            this.checkEditRace.Properties.Caption = resources.GetString("checkEditRace.Properties.Caption");
            // 
            // checkEditGender
            // 
            resources.ApplyResources(this.checkEditGender, "checkEditGender");
            this.checkEditGender.Name = "checkEditGender";
            this.checkEditGender.Properties.Caption = resources.GetString("checkEditGender.Properties.Caption");
            // 
            // checkEditAreaCode
            // 
            resources.ApplyResources(this.checkEditAreaCode, "checkEditAreaCode");
            this.checkEditAreaCode.Name = "checkEditAreaCode";
            this.checkEditAreaCode.Properties.Caption = resources.GetString("checkEditAreaCode.Properties.Caption");
            // 
            // checkEditOpeningPoints
            // 
            resources.ApplyResources(this.checkEditOpeningPoints, "checkEditOpeningPoints");
            this.checkEditOpeningPoints.Name = "checkEditOpeningPoints";
            this.checkEditOpeningPoints.Properties.Caption = resources.GetString("checkEditOpeningPoints.Properties.Caption");
            // 
            // checkEditRegisterDate
            // 
            resources.ApplyResources(this.checkEditRegisterDate, "checkEditRegisterDate");
            this.checkEditRegisterDate.Name = "checkEditRegisterDate";
            this.checkEditRegisterDate.Properties.Caption = resources.GetString("checkEditRegisterDate.Properties.Caption");
            // 
            // checkEditExpiryDate
            // 
            resources.ApplyResources(this.checkEditExpiryDate, "checkEditExpiryDate");
            this.checkEditExpiryDate.Name = "checkEditExpiryDate";
            this.checkEditExpiryDate.Properties.Caption = resources.GetString("checkEditExpiryDate.Properties.Caption");
            // 
            // labelAffectedRows
            // 
            resources.ApplyResources(this.labelAffectedRows, "labelAffectedRows");
            this.labelAffectedRows.Name = "labelAffectedRows";
            // 
            // lookUpEditRace
            // 
            resources.ApplyResources(this.lookUpEditRace, "lookUpEditRace");
            this.lookUpEditRace.Name = "lookUpEditRace";
            this.lookUpEditRace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditRace.Properties.Buttons"))))});
            this.lookUpEditRace.Properties.NullText = resources.GetString("lookUpEditRace.Properties.NullText");
            // 
            // lookUpEditGender
            // 
            resources.ApplyResources(this.lookUpEditGender, "lookUpEditGender");
            this.lookUpEditGender.Name = "lookUpEditGender";
            this.lookUpEditGender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditGender.Properties.Buttons"))))});
            this.lookUpEditGender.Properties.DisplayMember = "GenderText";
            this.lookUpEditGender.Properties.NullText = resources.GetString("lookUpEditGender.Properties.NullText");
            this.lookUpEditGender.Properties.ValueMember = "GenderValue";
            // 
            // lookUpEditArea
            // 
            resources.ApplyResources(this.lookUpEditArea, "lookUpEditArea");
            this.lookUpEditArea.Name = "lookUpEditArea";
            this.lookUpEditArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditArea.Properties.Buttons"))))});
            this.lookUpEditArea.Properties.NullText = resources.GetString("lookUpEditArea.Properties.NullText");
            // 
            // dateEditRegisterDate
            // 
            resources.ApplyResources(this.dateEditRegisterDate, "dateEditRegisterDate");
            this.dateEditRegisterDate.Name = "dateEditRegisterDate";
            this.dateEditRegisterDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditRegisterDate.Properties.Buttons"))))});
            this.dateEditRegisterDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditRegisterDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // dateEditExpiryDate
            // 
            resources.ApplyResources(this.dateEditExpiryDate, "dateEditExpiryDate");
            this.dateEditExpiryDate.Name = "dateEditExpiryDate";
            this.dateEditExpiryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditExpiryDate.Properties.Buttons"))))});
            this.dateEditExpiryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditExpiryDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // FormImportMemberRangeSet
            // 
            this.AcceptButton = this.applyButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.dateEditExpiryDate);
            this.Controls.Add(this.dateEditRegisterDate);
            this.Controls.Add(this.lookUpEditArea);
            this.Controls.Add(this.lookUpEditGender);
            this.Controls.Add(this.lookUpEditRace);
            this.Controls.Add(this.labelAffectedRows);
            this.Controls.Add(this.checkEditExpiryDate);
            this.Controls.Add(this.checkEditRegisterDate);
            this.Controls.Add(this.checkEditOpeningPoints);
            this.Controls.Add(this.checkEditAreaCode);
            this.Controls.Add(this.checkEditGender);
            this.Controls.Add(this.checkEditRace);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.textEditOpeningPoints);
            this.Controls.Add(this.lookUpEditMemberType);
            this.Controls.Add(this.checkEditMemberType);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImportMemberRangeSet";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormImportMemberRangeSet_Activated);
            this.Deactivate += new System.EventHandler(this.FormImportMemberRangeSet_Deactivate);
            this.Load += new System.EventHandler(this.FormImportMemberRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMemberType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOpeningPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMemberType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAreaCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOpeningPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRegisterDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRegisterDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRegisterDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit checkEditMemberType;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit textEditOpeningPoints;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditMemberType;
        private DevExpress.XtraEditors.SimpleButton applyButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.CheckEdit checkEditRace;
        private DevExpress.XtraEditors.CheckEdit checkEditGender;
        private DevExpress.XtraEditors.CheckEdit checkEditAreaCode;
        private DevExpress.XtraEditors.CheckEdit checkEditOpeningPoints;
        private DevExpress.XtraEditors.CheckEdit checkEditRegisterDate;
        private DevExpress.XtraEditors.CheckEdit checkEditExpiryDate;
        private System.Windows.Forms.Label labelAffectedRows;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditRace;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditGender;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditArea;
        private DevExpress.XtraEditors.DateEdit dateEditRegisterDate;
        private DevExpress.XtraEditors.DateEdit dateEditExpiryDate;
    }
}
