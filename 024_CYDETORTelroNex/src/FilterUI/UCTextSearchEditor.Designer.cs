namespace CYDETOR.TelroNex.FilterUI
{
	partial class UCTextSearchEditor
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
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTextSearchEditor));
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textEditTo = new DevExpress.XtraEditors.TextEdit();
            this.textEditFrom = new DevExpress.XtraEditors.TextEdit();
            this.lblAnd = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditOption.Properties.Buttons"))))});
            this.comboBoxEditOption.Properties.DropDownRows = 13;
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOption.Properties.Items"),
            resources.GetString("comboBoxEditOption.Properties.Items1"),
            resources.GetString("comboBoxEditOption.Properties.Items2"),
            resources.GetString("comboBoxEditOption.Properties.Items3"),
            resources.GetString("comboBoxEditOption.Properties.Items4"),
            resources.GetString("comboBoxEditOption.Properties.Items5"),
            resources.GetString("comboBoxEditOption.Properties.Items6"),
            resources.GetString("comboBoxEditOption.Properties.Items7"),
            resources.GetString("comboBoxEditOption.Properties.Items8"),
            resources.GetString("comboBoxEditOption.Properties.Items9"),
            resources.GetString("comboBoxEditOption.Properties.Items10"),
            resources.GetString("comboBoxEditOption.Properties.Items11"),
            resources.GetString("comboBoxEditOption.Properties.Items12")});
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textEditTo);
            this.panel1.Controls.Add(this.textEditFrom);
            this.panel1.Controls.Add(this.lblAnd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // textEditTo
            // 
            resources.ApplyResources(this.textEditTo, "textEditTo");
            this.textEditTo.Name = "textEditTo";
            this.textEditTo.EditValueChanged += new System.EventHandler(this.textEditTo_EditValueChanged);
            // 
            // textEditFrom
            // 
            resources.ApplyResources(this.textEditFrom, "textEditFrom");
            this.textEditFrom.Name = "textEditFrom";
            this.textEditFrom.EditValueChanged += new System.EventHandler(this.textEditFrom_EditValueChanged);
            // 
            // lblAnd
            // 
            resources.ApplyResources(this.lblAnd, "lblAnd");
            this.lblAnd.Name = "lblAnd";
            // 
            // UCTextSearchEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Name = "UCTextSearchEditor";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }

		#endregion

		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
		private DevExpress.XtraEditors.TextEdit textEditFrom;
		private DevExpress.XtraEditors.TextEdit textEditTo;
		private System.Windows.Forms.Label lblAnd;
		private System.Windows.Forms.Panel panel1;
	}
}
