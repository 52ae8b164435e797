namespace CYDETOR.TelroNex.Invoicing
{
    partial class FormCashPayment
    {
        private System.ComponentModel.IContainer components = null;

        public decimal CashAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(edtCash.EditValue); }
        }

        public bool DoNoPrintReceipt
        {
            get { return chkPrintReceipt.Checked; }
        }

        public decimal Change
        {
            get { return CYDETOR.Data.Convert.ToDecimal(editChange.EditValue); }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashPayment));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.edtCash = new DevExpress.XtraEditors.TextEdit();
            this.editChange = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelPayment = new System.Windows.Forms.Panel();
            this.labelPaymentFullAmount = new System.Windows.Forms.Label();
            this.chkPrintReceipt = new DevExpress.XtraEditors.CheckEdit();
            this.panelRounding = new System.Windows.Forms.Panel();
            this.edtFinalTotal = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.edtRounding = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.panelNetTotal = new System.Windows.Forms.Panel();
            this.edtTotal = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCash.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.panelPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintReceipt.Properties)).BeginInit();
            this.panelRounding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtFinalTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRounding.Properties)).BeginInit();
            this.panelNetTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTotal.Properties)).BeginInit();
            this.SuspendLayout();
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelCurrency
            // 
            resources.ApplyResources(this.labelCurrency, "labelCurrency");
            this.labelCurrency.Name = "labelCurrency";
            // 
            // edtCash
            // 
            resources.ApplyResources(this.edtCash, "edtCash");
            this.edtCash.Name = "edtCash";
            this.edtCash.Properties.AccessibleDescription = resources.GetString("edtCash.Properties.AccessibleDescription");
            this.edtCash.Properties.AccessibleName = resources.GetString("edtCash.Properties.AccessibleName");
            this.edtCash.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtCash.Properties.Appearance.Font")));
            this.edtCash.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("edtCash.Properties.Appearance.GradientMode")));
            this.edtCash.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("edtCash.Properties.Appearance.Image")));
            this.edtCash.Properties.Appearance.Options.UseFont = true;
            this.edtCash.Properties.Appearance.Options.UseTextOptions = true;
            this.edtCash.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtCash.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("edtCash.Properties.AppearanceDisabled.GradientMode")));
            this.edtCash.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("edtCash.Properties.AppearanceDisabled.Image")));
            this.edtCash.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.edtCash.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtCash.Properties.AutoHeight = ((bool)(resources.GetObject("edtCash.Properties.AutoHeight")));
            this.edtCash.Properties.DisplayFormat.FormatString = "n2";
            this.edtCash.Properties.EditFormat.FormatString = "n2";
            this.edtCash.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtCash.Properties.Mask.AutoComplete")));
            this.edtCash.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtCash.Properties.Mask.BeepOnError")));
            this.edtCash.Properties.Mask.EditMask = resources.GetString("edtCash.Properties.Mask.EditMask");
            this.edtCash.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtCash.Properties.Mask.IgnoreMaskBlank")));
            this.edtCash.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtCash.Properties.Mask.MaskType")));
            this.edtCash.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtCash.Properties.Mask.PlaceHolder")));
            this.edtCash.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtCash.Properties.Mask.SaveLiteral")));
            this.edtCash.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtCash.Properties.Mask.ShowPlaceHolders")));
            this.edtCash.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtCash.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtCash.Properties.NullValuePrompt = resources.GetString("edtCash.Properties.NullValuePrompt");
            this.edtCash.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtCash.Properties.NullValuePromptShowForEmptyValue")));
            this.edtCash.Validated += new System.EventHandler(this.edtCash_Validated);
            //
            // editChange
            //
            resources.ApplyResources(this.editChange, "editChange");
            this.editChange.Name = "editChange";
            this.editChange.Properties.AccessibleDescription = resources.GetString("editChange.Properties.AccessibleDescription");
            this.editChange.Properties.AccessibleName = resources.GetString("editChange.Properties.AccessibleName");
            this.editChange.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("editChange.Properties.Appearance.Font")));
            this.editChange.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("editChange.Properties.Appearance.GradientMode")));
            this.editChange.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("editChange.Properties.Appearance.Image")));
            this.editChange.Properties.Appearance.Options.UseFont = true;
            this.editChange.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("editChange.Properties.AppearanceDisabled.BackColor")));
            this.editChange.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("editChange.Properties.AppearanceDisabled.ForeColor")));
            this.editChange.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("editChange.Properties.AppearanceDisabled.GradientMode")));
            this.editChange.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("editChange.Properties.AppearanceDisabled.Image")));
            this.editChange.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editChange.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editChange.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editChange.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editChange.Properties.AutoHeight = ((bool)(resources.GetObject("editChange.Properties.AutoHeight")));
            this.editChange.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("editChange.Properties.Mask.AutoComplete")));
            this.editChange.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("editChange.Properties.Mask.BeepOnError")));
            this.editChange.Properties.Mask.EditMask = resources.GetString("editChange.Properties.Mask.EditMask");
            this.editChange.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("editChange.Properties.Mask.IgnoreMaskBlank")));
            this.editChange.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editChange.Properties.Mask.MaskType")));
            this.editChange.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("editChange.Properties.Mask.PlaceHolder")));
            this.editChange.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("editChange.Properties.Mask.SaveLiteral")));
            this.editChange.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("editChange.Properties.Mask.ShowPlaceHolders")));
            this.editChange.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("editChange.Properties.Mask.UseMaskAsDisplayFormat")));
            this.editChange.Properties.NullValuePrompt = resources.GetString("editChange.Properties.NullValuePrompt");
            this.editChange.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editChange.Properties.NullValuePromptShowForEmptyValue")));
            this.editChange.TabStop = false;
            //
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnOK.Appearance.Font")));
            this.sbtnOK.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnOK.Appearance.GradientMode")));
            this.sbtnOK.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnOK.Appearance.Image")));
            this.sbtnOK.Appearance.Options.UseFont = true;
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnCancel.Appearance.Font")));
            this.sbtnCancel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnCancel.Appearance.ForeColor")));
            this.sbtnCancel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnCancel.Appearance.GradientMode")));
            this.sbtnCancel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnCancel.Appearance.Image")));
            this.sbtnCancel.Appearance.Options.UseFont = true;
            this.sbtnCancel.Appearance.Options.UseForeColor = true;
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.panelPayment);
            this.panelControl1.Controls.Add(this.panelRounding);
            this.panelControl1.Controls.Add(this.panelNetTotal);
            this.panelControl1.Name = "panelControl1";
            // 
            // panelPayment
            // 
            resources.ApplyResources(this.panelPayment, "panelPayment");
            this.panelPayment.Controls.Add(this.labelPaymentFullAmount);
            this.panelPayment.Controls.Add(this.edtCash);
            this.panelPayment.Controls.Add(this.chkPrintReceipt);
            this.panelPayment.Controls.Add(this.editChange);
            this.panelPayment.Controls.Add(this.sbtnOK);
            this.panelPayment.Controls.Add(this.label3);
            this.panelPayment.Controls.Add(this.sbtnCancel);
            this.panelPayment.Controls.Add(this.label2);
            this.panelPayment.Name = "panelPayment";
            // 
            // labelPaymentFullAmount
            // 
            resources.ApplyResources(this.labelPaymentFullAmount, "labelPaymentFullAmount");
            this.labelPaymentFullAmount.BackColor = System.Drawing.Color.LemonChiffon;
            this.labelPaymentFullAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPaymentFullAmount.ForeColor = System.Drawing.Color.Black;
            this.labelPaymentFullAmount.Name = "labelPaymentFullAmount";
            // 
            // chkPrintReceipt
            // 
            resources.ApplyResources(this.chkPrintReceipt, "chkPrintReceipt");
            this.chkPrintReceipt.Name = "chkPrintReceipt";
            this.chkPrintReceipt.Properties.AccessibleDescription = resources.GetString("chkPrintReceipt.Properties.AccessibleDescription");
            this.chkPrintReceipt.Properties.AccessibleName = resources.GetString("chkPrintReceipt.Properties.AccessibleName");
            this.chkPrintReceipt.Properties.AutoHeight = ((bool)(resources.GetObject("chkPrintReceipt.Properties.AutoHeight")));
            this.chkPrintReceipt.Properties.Caption = resources.GetString("chkPrintReceipt.Properties.Caption");
            this.chkPrintReceipt.Properties.DisplayValueChecked = resources.GetString("chkPrintReceipt.Properties.DisplayValueChecked");
            this.chkPrintReceipt.Properties.DisplayValueGrayed = resources.GetString("chkPrintReceipt.Properties.DisplayValueGrayed");
            this.chkPrintReceipt.Properties.DisplayValueUnchecked = resources.GetString("chkPrintReceipt.Properties.DisplayValueUnchecked");
            // 
            // panelRounding
            // 
            resources.ApplyResources(this.panelRounding, "panelRounding");
            this.panelRounding.Controls.Add(this.edtFinalTotal);
            this.panelRounding.Controls.Add(this.label5);
            this.panelRounding.Controls.Add(this.edtRounding);
            this.panelRounding.Controls.Add(this.label4);
            this.panelRounding.Name = "panelRounding";
            // 
            // edtFinalTotal
            // 
            resources.ApplyResources(this.edtFinalTotal, "edtFinalTotal");
            this.edtFinalTotal.Name = "edtFinalTotal";
            this.edtFinalTotal.Properties.AccessibleDescription = resources.GetString("edtFinalTotal.Properties.AccessibleDescription");
            this.edtFinalTotal.Properties.AccessibleName = resources.GetString("edtFinalTotal.Properties.AccessibleName");
            this.edtFinalTotal.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtFinalTotal.Properties.Appearance.Font")));
            this.edtFinalTotal.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("edtFinalTotal.Properties.Appearance.GradientMode")));
            this.edtFinalTotal.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("edtFinalTotal.Properties.Appearance.Image")));
            this.edtFinalTotal.Properties.Appearance.Options.UseFont = true;
            this.edtFinalTotal.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("edtFinalTotal.Properties.AppearanceDisabled.BackColor")));
            this.edtFinalTotal.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtFinalTotal.Properties.AppearanceDisabled.ForeColor")));
            this.edtFinalTotal.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("edtFinalTotal.Properties.AppearanceDisabled.GradientMode")));
            this.edtFinalTotal.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("edtFinalTotal.Properties.AppearanceDisabled.Image")));
            this.edtFinalTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.edtFinalTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.edtFinalTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.edtFinalTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtFinalTotal.Properties.AutoHeight = ((bool)(resources.GetObject("edtFinalTotal.Properties.AutoHeight")));
            this.edtFinalTotal.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtFinalTotal.Properties.Mask.AutoComplete")));
            this.edtFinalTotal.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtFinalTotal.Properties.Mask.BeepOnError")));
            this.edtFinalTotal.Properties.Mask.EditMask = resources.GetString("edtFinalTotal.Properties.Mask.EditMask");
            this.edtFinalTotal.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtFinalTotal.Properties.Mask.IgnoreMaskBlank")));
            this.edtFinalTotal.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtFinalTotal.Properties.Mask.MaskType")));
            this.edtFinalTotal.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtFinalTotal.Properties.Mask.PlaceHolder")));
            this.edtFinalTotal.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtFinalTotal.Properties.Mask.SaveLiteral")));
            this.edtFinalTotal.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtFinalTotal.Properties.Mask.ShowPlaceHolders")));
            this.edtFinalTotal.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtFinalTotal.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtFinalTotal.Properties.NullValuePrompt = resources.GetString("edtFinalTotal.Properties.NullValuePrompt");
            this.edtFinalTotal.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtFinalTotal.Properties.NullValuePromptShowForEmptyValue")));
            this.edtFinalTotal.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // edtRounding
            // 
            resources.ApplyResources(this.edtRounding, "edtRounding");
            this.edtRounding.Name = "edtRounding";
            this.edtRounding.Properties.AccessibleDescription = resources.GetString("edtRounding.Properties.AccessibleDescription");
            this.edtRounding.Properties.AccessibleName = resources.GetString("edtRounding.Properties.AccessibleName");
            this.edtRounding.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtRounding.Properties.Appearance.Font")));
            this.edtRounding.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("edtRounding.Properties.Appearance.GradientMode")));
            this.edtRounding.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("edtRounding.Properties.Appearance.Image")));
            this.edtRounding.Properties.Appearance.Options.UseFont = true;
            this.edtRounding.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("edtRounding.Properties.AppearanceDisabled.BackColor")));
            this.edtRounding.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtRounding.Properties.AppearanceDisabled.ForeColor")));
            this.edtRounding.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("edtRounding.Properties.AppearanceDisabled.GradientMode")));
            this.edtRounding.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("edtRounding.Properties.AppearanceDisabled.Image")));
            this.edtRounding.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.edtRounding.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.edtRounding.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.edtRounding.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtRounding.Properties.AutoHeight = ((bool)(resources.GetObject("edtRounding.Properties.AutoHeight")));
            this.edtRounding.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRounding.Properties.Mask.AutoComplete")));
            this.edtRounding.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRounding.Properties.Mask.BeepOnError")));
            this.edtRounding.Properties.Mask.EditMask = resources.GetString("edtRounding.Properties.Mask.EditMask");
            this.edtRounding.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRounding.Properties.Mask.IgnoreMaskBlank")));
            this.edtRounding.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRounding.Properties.Mask.MaskType")));
            this.edtRounding.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRounding.Properties.Mask.PlaceHolder")));
            this.edtRounding.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRounding.Properties.Mask.SaveLiteral")));
            this.edtRounding.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRounding.Properties.Mask.ShowPlaceHolders")));
            this.edtRounding.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRounding.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtRounding.Properties.NullValuePrompt = resources.GetString("edtRounding.Properties.NullValuePrompt");
            this.edtRounding.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRounding.Properties.NullValuePromptShowForEmptyValue")));
            this.edtRounding.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panelNetTotal
            // 
            resources.ApplyResources(this.panelNetTotal, "panelNetTotal");
            this.panelNetTotal.Controls.Add(this.label1);
            this.panelNetTotal.Controls.Add(this.edtTotal);
            this.panelNetTotal.Controls.Add(this.labelCurrency);
            this.panelNetTotal.Name = "panelNetTotal";
            // 
            // edtTotal
            // 
            resources.ApplyResources(this.edtTotal, "edtTotal");
            this.edtTotal.Name = "edtTotal";
            this.edtTotal.Properties.AccessibleDescription = resources.GetString("edtTotal.Properties.AccessibleDescription");
            this.edtTotal.Properties.AccessibleName = resources.GetString("edtTotal.Properties.AccessibleName");
            this.edtTotal.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtTotal.Properties.Appearance.Font")));
            this.edtTotal.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("edtTotal.Properties.Appearance.GradientMode")));
            this.edtTotal.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("edtTotal.Properties.Appearance.Image")));
            this.edtTotal.Properties.Appearance.Options.UseFont = true;
            this.edtTotal.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("edtTotal.Properties.AppearanceDisabled.BackColor")));
            this.edtTotal.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtTotal.Properties.AppearanceDisabled.ForeColor")));
            this.edtTotal.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("edtTotal.Properties.AppearanceDisabled.GradientMode")));
            this.edtTotal.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("edtTotal.Properties.AppearanceDisabled.Image")));
            this.edtTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.edtTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.edtTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.edtTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtTotal.Properties.AutoHeight = ((bool)(resources.GetObject("edtTotal.Properties.AutoHeight")));
            this.edtTotal.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtTotal.Properties.Mask.AutoComplete")));
            this.edtTotal.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtTotal.Properties.Mask.BeepOnError")));
            this.edtTotal.Properties.Mask.EditMask = resources.GetString("edtTotal.Properties.Mask.EditMask");
            this.edtTotal.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtTotal.Properties.Mask.IgnoreMaskBlank")));
            this.edtTotal.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtTotal.Properties.Mask.MaskType")));
            this.edtTotal.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtTotal.Properties.Mask.PlaceHolder")));
            this.edtTotal.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtTotal.Properties.Mask.SaveLiteral")));
            this.edtTotal.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtTotal.Properties.Mask.ShowPlaceHolders")));
            this.edtTotal.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtTotal.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtTotal.Properties.NullValuePrompt = resources.GetString("edtTotal.Properties.NullValuePrompt");
            this.edtTotal.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtTotal.Properties.NullValuePromptShowForEmptyValue")));
            this.edtTotal.TabStop = false;
            // 
            // FormCashPayment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCashPayment";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCashPayment_KeyDown);

            ((System.ComponentModel.ISupportInitialize)(this.edtCash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelPayment.ResumeLayout(false);
            this.panelPayment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintReceipt.Properties)).EndInit();
            this.panelRounding.ResumeLayout(false);
            this.panelRounding.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtFinalTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRounding.Properties)).EndInit();
            this.panelNetTotal.ResumeLayout(false);
            this.panelNetTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTotal.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.CheckEdit chkPrintReceipt;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit editChange;
        private DevExpress.XtraEditors.TextEdit edtCash;
        private DevExpress.XtraEditors.TextEdit edtFinalTotal;
        private DevExpress.XtraEditors.TextEdit edtRounding;
        private DevExpress.XtraEditors.TextEdit edtTotal;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelNetTotal;
        private System.Windows.Forms.Panel panelPayment;
        private System.Windows.Forms.Panel panelRounding;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelCurrency;
        private System.Windows.Forms.Label labelPaymentFullAmount;
    }
}
