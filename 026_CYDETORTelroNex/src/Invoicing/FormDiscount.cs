/*
 * Shows a modal dialog where the user enters a discount either as a percentage or as an amount,
 * and a description line for it. Callers read and write the value, the description and the mode
 * through the public properties, then read the result after OK or Cancel closes the dialog.
 * Changing either the number or the mode rebuilds the description from a localized prefix. The
 * number editor's format is applied from database settings when the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>Form to enable end-user to enter discount</summary>
    public class FormDiscount : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        private System.ComponentModel.IContainer components = null;
        /// <summary>Text Edit for Discount Description</summary>
        public DevExpress.XtraEditors.TextEdit textEditDiscountDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>Calculate Edit for Percentage</summary>
        public DevExpress.XtraEditors.CalcEdit calcEditDiscountPercent;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;
        private RadioGroup radioGroup1;
        private PanelControl panelControl1;

        /// <summary>
        /// Current Discount Value
        /// </summary>
        public decimal DiscountValue
        {
            get { return calcEditDiscountPercent.Value; }
            set { calcEditDiscountPercent.Value = value; }
        }
        /// <summary>
        /// Current Discount Description
        /// </summary>
        public string DiscountDescription
        {
            get { return textEditDiscountDescription.Text; }
            set { textEditDiscountDescription.Text = value; }
        }
        /// <summary>
        /// Option indicated by percentage/amount.
        /// <br />True = Percentage
        /// <br />False = Amount
        /// </summary>
        public bool ByPercent
        {
            // Only index 0 counts as percent, so any other index, including no selection (-1),
            // reads as an amount.
            get { return radioGroup1.SelectedIndex == 0; }
            set { radioGroup1.SelectedIndex = value ? 0: 1; }
        }

        /// <summary>Create a new instance of FormDiscount</summary>
        public FormDiscount(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            // This runs after InitializeComponent so that the helper sees every control the
            // designer created.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // Percent is the default mode, because index 0 is the first radio item.
            radioGroup1.SelectedIndex = 0;            
        }

        private void SetDiscountDescription()
        {
            // The culture-sensitive general format is used, so a value of 10 in percent mode
            // produces the localized prefix followed by "10 %", while amount mode gives the prefix
            // followed by "10".
            string s = DiscountValue.ToString("G");
            if (radioGroup1.SelectedIndex == 0)
                s+=" %";
            // This overwrites any text the user typed, each time the value or the mode changes.
            textEditDiscountDescription.Text = Localizer.GetString(InvoicingStringId.Code_Discount) + s;
        }

        /// <summary>
        /// Both the number editor and the radio group's SelectedIndexChanged event are wired to
        /// this handler.
        /// </summary>
        private void calcEditDiscountPercent_EditValueChanged(object sender, EventArgs e)
        {
            SetDiscountDescription();
        }

        private void FormDiscount_Load(object sender, EventArgs e)
        {
            // The "Percent" setup applies in both modes, since it runs once at load and not on
            // each mode change.
            new FormControlUtil(myDBSetting).SetupRepositoryItem(calcEditDiscountPercent.Properties, "Percent");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// The OK and Cancel buttons close the dialog through their DialogResult. Cancel is also
		/// the form's CancelButton, so pressing Esc cancels. The order of the radio items sets the
		/// meaning of ByPercent.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDiscount));
			this.textEditDiscountDescription = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.calcEditDiscountPercent = new DevExpress.XtraEditors.CalcEdit();
			this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.textEditDiscountDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calcEditDiscountPercent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textEditDiscountDescription
			// 
			resources.ApplyResources(this.textEditDiscountDescription, "textEditDiscountDescription");
			this.textEditDiscountDescription.Name = "textEditDiscountDescription";
			this.textEditDiscountDescription.Properties.AccessibleDescription = resources.GetString("textEditDiscountDescription.Properties.AccessibleDescription");
			this.textEditDiscountDescription.Properties.AccessibleName = resources.GetString("textEditDiscountDescription.Properties.AccessibleName");
			this.textEditDiscountDescription.Properties.AutoHeight = ((bool)(resources.GetObject("textEditDiscountDescription.Properties.AutoHeight")));
			this.textEditDiscountDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditDiscountDescription.Properties.Mask.AutoComplete")));
			this.textEditDiscountDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditDiscountDescription.Properties.Mask.BeepOnError")));
			this.textEditDiscountDescription.Properties.Mask.EditMask = resources.GetString("textEditDiscountDescription.Properties.Mask.EditMask");
			this.textEditDiscountDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditDiscountDescription.Properties.Mask.IgnoreMaskBlank")));
			this.textEditDiscountDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditDiscountDescription.Properties.Mask.MaskType")));
			this.textEditDiscountDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditDiscountDescription.Properties.Mask.PlaceHolder")));
			this.textEditDiscountDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditDiscountDescription.Properties.Mask.SaveLiteral")));
			this.textEditDiscountDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditDiscountDescription.Properties.Mask.ShowPlaceHolders")));
			this.textEditDiscountDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditDiscountDescription.Properties.Mask.UseMaskAsDisplayFormat")));
			this.textEditDiscountDescription.Properties.NullValuePrompt = resources.GetString("textEditDiscountDescription.Properties.NullValuePrompt");
			this.textEditDiscountDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditDiscountDescription.Properties.NullValuePromptShowForEmptyValue")));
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
			// sbtnOK
			// 
			resources.ApplyResources(this.sbtnOK, "sbtnOK");
			this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnOK.Name = "sbtnOK";
			// 
			// sbtnCancel
			// 
			resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
			this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnCancel.Name = "sbtnCancel";
			// 
			// calcEditDiscountPercent
			// 
			resources.ApplyResources(this.calcEditDiscountPercent, "calcEditDiscountPercent");
			this.calcEditDiscountPercent.Name = "calcEditDiscountPercent";
			this.calcEditDiscountPercent.Properties.AccessibleDescription = resources.GetString("calcEditDiscountPercent.Properties.AccessibleDescription");
			this.calcEditDiscountPercent.Properties.AccessibleName = resources.GetString("calcEditDiscountPercent.Properties.AccessibleName");
			this.calcEditDiscountPercent.Properties.AutoHeight = ((bool)(resources.GetObject("calcEditDiscountPercent.Properties.AutoHeight")));
			this.calcEditDiscountPercent.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("calcEditDiscountPercent.Properties.Mask.AutoComplete")));
			this.calcEditDiscountPercent.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("calcEditDiscountPercent.Properties.Mask.BeepOnError")));
			this.calcEditDiscountPercent.Properties.Mask.EditMask = resources.GetString("calcEditDiscountPercent.Properties.Mask.EditMask");
			this.calcEditDiscountPercent.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("calcEditDiscountPercent.Properties.Mask.IgnoreMaskBlank")));
			this.calcEditDiscountPercent.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("calcEditDiscountPercent.Properties.Mask.MaskType")));
			this.calcEditDiscountPercent.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("calcEditDiscountPercent.Properties.Mask.PlaceHolder")));
			this.calcEditDiscountPercent.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("calcEditDiscountPercent.Properties.Mask.SaveLiteral")));
			this.calcEditDiscountPercent.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("calcEditDiscountPercent.Properties.Mask.ShowPlaceHolders")));
			this.calcEditDiscountPercent.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("calcEditDiscountPercent.Properties.Mask.UseMaskAsDisplayFormat")));
			this.calcEditDiscountPercent.Properties.NullValuePrompt = resources.GetString("calcEditDiscountPercent.Properties.NullValuePrompt");
			this.calcEditDiscountPercent.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("calcEditDiscountPercent.Properties.NullValuePromptShowForEmptyValue")));
			this.calcEditDiscountPercent.EditValueChanged += new System.EventHandler(this.calcEditDiscountPercent_EditValueChanged);
			// 
			// radioGroup1
			// 
			resources.ApplyResources(this.radioGroup1, "radioGroup1");
			this.radioGroup1.Name = "radioGroup1";
			this.radioGroup1.Properties.AccessibleDescription = resources.GetString("radioGroup1.Properties.AccessibleDescription");
			this.radioGroup1.Properties.AccessibleName = resources.GetString("radioGroup1.Properties.AccessibleName");
			this.radioGroup1.Properties.Columns = 2;
			this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroup1.Properties.Items"), resources.GetString("radioGroup1.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroup1.Properties.Items2"), resources.GetString("radioGroup1.Properties.Items3"))});
			this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.calcEditDiscountPercent_EditValueChanged);
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.label2);
			this.panelControl1.Controls.Add(this.sbtnOK);
			this.panelControl1.Controls.Add(this.sbtnCancel);
			this.panelControl1.Controls.Add(this.calcEditDiscountPercent);
			this.panelControl1.Controls.Add(this.radioGroup1);
			this.panelControl1.Controls.Add(this.textEditDiscountDescription);
			this.panelControl1.Name = "panelControl1";
			// 
			// FormDiscount
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnCancel;
			this.Controls.Add(this.panelControl1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDiscount";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.FormDiscount_Load);
			((System.ComponentModel.ISupportInitialize)(this.textEditDiscountDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calcEditDiscountPercent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			this.ResumeLayout(false);

		}
    }
}
