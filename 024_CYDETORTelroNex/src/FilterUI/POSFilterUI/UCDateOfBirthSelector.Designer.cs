namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    partial class UCDateOfBirthSelector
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDateOfBirthSelector));
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.cbEdtTo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEdtFrom = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.dateEdtToDate = new DevExpress.XtraEditors.DateEdit();
            this.dateEdtFromDate = new DevExpress.XtraEditors.DateEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlDayMonth = new System.Windows.Forms.Panel();
            this.txtEdtToDayMonth = new DevExpress.XtraEditors.TextEdit();
            this.txtEdtFromDayMonth = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtFrom.Properties)).BeginInit();
            this.pnlDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtToDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtFromDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtFromDate.Properties)).BeginInit();
            this.pnlDayMonth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtToDayMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtFromDayMonth.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditOption.Properties.Buttons"))))});
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOption.Properties.Items"),
            resources.GetString("comboBoxEditOption.Properties.Items1"),
            resources.GetString("comboBoxEditOption.Properties.Items2"),
            resources.GetString("comboBoxEditOption.Properties.Items3"),
            resources.GetString("comboBoxEditOption.Properties.Items4"),
            resources.GetString("comboBoxEditOption.Properties.Items5")});
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditOption_SelectedIndexChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cbEdtTo);
            this.pnlMain.Controls.Add(this.cbEdtFrom);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.label2);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // cbEdtTo
            // 
            resources.ApplyResources(this.cbEdtTo, "cbEdtTo");
            this.cbEdtTo.Name = "cbEdtTo";
            this.cbEdtTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtToDay.Properties.Buttons"))))});
            this.cbEdtTo.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtToDay.Properties.Items"),
            resources.GetString("cbEdtToDay.Properties.Items1"),
            resources.GetString("cbEdtToDay.Properties.Items2"),
            resources.GetString("cbEdtToDay.Properties.Items3"),
            resources.GetString("cbEdtToDay.Properties.Items4"),
            resources.GetString("cbEdtToDay.Properties.Items5"),
            resources.GetString("cbEdtToDay.Properties.Items6"),
            resources.GetString("cbEdtToDay.Properties.Items7"),
            resources.GetString("cbEdtToDay.Properties.Items8"),
            resources.GetString("cbEdtToDay.Properties.Items9"),
            resources.GetString("cbEdtToDay.Properties.Items10"),
            resources.GetString("cbEdtToDay.Properties.Items11"),
            resources.GetString("cbEdtToDay.Properties.Items12"),
            resources.GetString("cbEdtToDay.Properties.Items13"),
            resources.GetString("cbEdtToDay.Properties.Items14"),
            resources.GetString("cbEdtToDay.Properties.Items15"),
            resources.GetString("cbEdtToDay.Properties.Items16"),
            resources.GetString("cbEdtToDay.Properties.Items17"),
            resources.GetString("cbEdtToDay.Properties.Items18"),
            resources.GetString("cbEdtToDay.Properties.Items19"),
            resources.GetString("cbEdtToDay.Properties.Items20"),
            resources.GetString("cbEdtToDay.Properties.Items21"),
            resources.GetString("cbEdtToDay.Properties.Items22"),
            resources.GetString("cbEdtToDay.Properties.Items23"),
            resources.GetString("cbEdtToDay.Properties.Items24"),
            resources.GetString("cbEdtToDay.Properties.Items25"),
            resources.GetString("cbEdtToDay.Properties.Items26"),
            resources.GetString("cbEdtToDay.Properties.Items27"),
            resources.GetString("cbEdtToDay.Properties.Items28"),
            resources.GetString("cbEdtToDay.Properties.Items29"),
            resources.GetString("cbEdtToDay.Properties.Items30")});
            this.cbEdtTo.SelectedIndexChanged += new System.EventHandler(this.cbEdtToDay_SelectedIndexChanged);
            // 
            // cbEdtFrom
            // 
            resources.ApplyResources(this.cbEdtFrom, "cbEdtFrom");
            this.cbEdtFrom.Name = "cbEdtFrom";
            this.cbEdtFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtFromDay.Properties.Buttons"))))});
            this.cbEdtFrom.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtFromDay.Properties.Items"),
            resources.GetString("cbEdtFromDay.Properties.Items1"),
            resources.GetString("cbEdtFromDay.Properties.Items2"),
            resources.GetString("cbEdtFromDay.Properties.Items3"),
            resources.GetString("cbEdtFromDay.Properties.Items4"),
            resources.GetString("cbEdtFromDay.Properties.Items5"),
            resources.GetString("cbEdtFromDay.Properties.Items6"),
            resources.GetString("cbEdtFromDay.Properties.Items7"),
            resources.GetString("cbEdtFromDay.Properties.Items8"),
            resources.GetString("cbEdtFromDay.Properties.Items9"),
            resources.GetString("cbEdtFromDay.Properties.Items10"),
            resources.GetString("cbEdtFromDay.Properties.Items11"),
            resources.GetString("cbEdtFromDay.Properties.Items12"),
            resources.GetString("cbEdtFromDay.Properties.Items13"),
            resources.GetString("cbEdtFromDay.Properties.Items14"),
            resources.GetString("cbEdtFromDay.Properties.Items15"),
            resources.GetString("cbEdtFromDay.Properties.Items16"),
            resources.GetString("cbEdtFromDay.Properties.Items17"),
            resources.GetString("cbEdtFromDay.Properties.Items18"),
            resources.GetString("cbEdtFromDay.Properties.Items19"),
            resources.GetString("cbEdtFromDay.Properties.Items20"),
            resources.GetString("cbEdtFromDay.Properties.Items21"),
            resources.GetString("cbEdtFromDay.Properties.Items22"),
            resources.GetString("cbEdtFromDay.Properties.Items23"),
            resources.GetString("cbEdtFromDay.Properties.Items24"),
            resources.GetString("cbEdtFromDay.Properties.Items25"),
            resources.GetString("cbEdtFromDay.Properties.Items26"),
            resources.GetString("cbEdtFromDay.Properties.Items27"),
            resources.GetString("cbEdtFromDay.Properties.Items28"),
            resources.GetString("cbEdtFromDay.Properties.Items29"),
            resources.GetString("cbEdtFromDay.Properties.Items30")});
            this.cbEdtFrom.SelectedIndexChanged += new System.EventHandler(this.cbEdtFromDay_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.dateEdtToDate);
            this.pnlDate.Controls.Add(this.dateEdtFromDate);
            this.pnlDate.Controls.Add(this.label6);
            this.pnlDate.Controls.Add(this.label7);
            resources.ApplyResources(this.pnlDate, "pnlDate");
            this.pnlDate.Name = "pnlDate";
            // 
            // dateEdtToDate
            // 
            resources.ApplyResources(this.dateEdtToDate, "dateEdtToDate");
            this.dateEdtToDate.Name = "dateEdtToDate";
            this.dateEdtToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtToDate.Properties.Buttons"))))});
            this.dateEdtToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtToDate.Properties.CalendarTimeProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4);
            this.dateEdtToDate.Properties.CalendarTimeProperties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Default;
            this.dateEdtToDate.EditValueChanged += new System.EventHandler(this.dateEdtToDate_EditValueChanged);
            // 
            // dateEdtFromDate
            // 
            resources.ApplyResources(this.dateEdtFromDate, "dateEdtFromDate");
            this.dateEdtFromDate.Name = "dateEdtFromDate";
            this.dateEdtFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtFromDate.Properties.Buttons"))))});
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtFromDate.Properties.CalendarTimeProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4);
            this.dateEdtFromDate.Properties.CalendarTimeProperties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Default;
            this.dateEdtFromDate.EditValueChanged += new System.EventHandler(this.dateEdtFromDate_EditValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // pnlDayMonth
            // 
            this.pnlDayMonth.Controls.Add(this.txtEdtToDayMonth);
            this.pnlDayMonth.Controls.Add(this.txtEdtFromDayMonth);
            this.pnlDayMonth.Controls.Add(this.label8);
            this.pnlDayMonth.Controls.Add(this.label9);
            resources.ApplyResources(this.pnlDayMonth, "pnlDayMonth");
            this.pnlDayMonth.Name = "pnlDayMonth";
            // 
            // txtEdtToDayMonth
            // 
            resources.ApplyResources(this.txtEdtToDayMonth, "txtEdtToDayMonth");
            this.txtEdtToDayMonth.Name = "txtEdtToDayMonth";
            this.txtEdtToDayMonth.Properties.Mask.EditMask = resources.GetString("txtEdtToDayMonth.Properties.Mask.EditMask");
            this.txtEdtToDayMonth.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtEdtToDayMonth.Properties.Mask.IgnoreMaskBlank")));
            this.txtEdtToDayMonth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtEdtToDayMonth.Properties.Mask.MaskType")));
            this.txtEdtToDayMonth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtEdtToDayMonth.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtEdtToDayMonth.Properties.NullText = resources.GetString("txtEdtToDayMonth.Properties.NullText");
            this.txtEdtToDayMonth.EditValueChanged += new System.EventHandler(this.txtEdtToDayMonth_EditValueChanged);
            this.txtEdtToDayMonth.Click += new System.EventHandler(this.txtEdtToDayMonth_Click);
            this.txtEdtToDayMonth.Enter += new System.EventHandler(this.txtEdtToDayMonth_Enter);
            // 
            // txtEdtFromDayMonth
            // 
            resources.ApplyResources(this.txtEdtFromDayMonth, "txtEdtFromDayMonth");
            this.txtEdtFromDayMonth.Name = "txtEdtFromDayMonth";
            this.txtEdtFromDayMonth.Properties.Mask.EditMask = resources.GetString("txtEdtFromDayMonth.Properties.Mask.EditMask");
            this.txtEdtFromDayMonth.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtEdtFromDayMonth.Properties.Mask.IgnoreMaskBlank")));
            this.txtEdtFromDayMonth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtEdtFromDayMonth.Properties.Mask.MaskType")));
            this.txtEdtFromDayMonth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtEdtFromDayMonth.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtEdtFromDayMonth.Properties.NullText = resources.GetString("txtEdtFromDayMonth.Properties.NullText");
            this.txtEdtFromDayMonth.EditValueChanged += new System.EventHandler(this.txtEdtFromDayMonth_EditValueChanged);
            this.txtEdtFromDayMonth.Click += new System.EventHandler(this.txtEdtFromDayMonth_Click);
            this.txtEdtFromDayMonth.Enter += new System.EventHandler(this.txtEdtFromDayMonth_Enter);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // UCDateOfBirthSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDayMonth);
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlDate);
            this.Name = "UCDateOfBirthSelector";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtFrom.Properties)).EndInit();
            this.pnlDate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtToDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtFromDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtFromDate.Properties)).EndInit();
            this.pnlDayMonth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtToDayMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtFromDayMonth.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        protected System.Windows.Forms.Panel pnlMain;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtFrom;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlDate;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtTo;
        private System.Windows.Forms.Panel pnlDayMonth;
        protected System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.DateEdit dateEdtFromDate;
        private DevExpress.XtraEditors.DateEdit dateEdtToDate;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.Label label9;
        protected DevExpress.XtraEditors.TextEdit txtEdtFromDayMonth;
        protected DevExpress.XtraEditors.TextEdit txtEdtToDayMonth;
    }
}
