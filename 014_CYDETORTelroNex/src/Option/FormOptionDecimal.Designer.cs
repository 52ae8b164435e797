namespace CYDETOR.TelroNex.Option
{
    partial class FormOptionDecimal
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionDecimal));
            this.pnlDecimal = new System.Windows.Forms.Panel();
            this.ckEdtDisplayBonusPointDecimalAsFixedSize = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDisplayVolumeDecimalAsFixedSize = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDisplayWeightDecimalAsFixedSize = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDisplayCurrencyRateDecimalAsFixedSize = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDisplayPercentageDecimalAsFixedSize = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDisplayCostDecimalAsFixedSize = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDisplayPurchasePriceDecimalAsFixedSize = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDisplaySalesPriceDecimalAsFixedSize = new DevExpress.XtraEditors.CheckEdit();
            this.spEdtPointDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.ckEdtDisplayQuantityDecimalAsFixedSize = new DevExpress.XtraEditors.CheckEdit();
            this.labelBonusPointDecimal = new System.Windows.Forms.Label();
            this.comboBoxEditNegativeFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.spEdtPurchasePriceDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.spEdtPercentageDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.spEdtVolumeDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.lblVolumeDecimal = new System.Windows.Forms.Label();
            this.spEdtWeightDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.lblWeightDecimal = new System.Windows.Forms.Label();
            this.grpCtrl = new DevExpress.XtraEditors.GroupControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.ckEdtUseStandardRounding = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseBankerRounding = new DevExpress.XtraEditors.CheckEdit();
            this.spEdtCurrencyDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.spEdtCurrencyRateDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.spEdtCostDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.spEdtPriceDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.spEdtQtyDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlDecimal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayBonusPointDecimalAsFixedSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayVolumeDecimalAsFixedSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayWeightDecimalAsFixedSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayCurrencyRateDecimalAsFixedSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayPercentageDecimalAsFixedSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayCostDecimalAsFixedSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayPurchasePriceDecimalAsFixedSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplaySalesPriceDecimalAsFixedSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtPointDecimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayQuantityDecimalAsFixedSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNegativeFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtPurchasePriceDecimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtPercentageDecimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtVolumeDecimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtWeightDecimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtrl)).BeginInit();
            this.grpCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseStandardRounding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseBankerRounding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtCurrencyDecimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtCurrencyRateDecimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtCostDecimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtPriceDecimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtQtyDecimal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDecimal
            // 
            this.pnlDecimal.Controls.Add(this.ckEdtDisplayBonusPointDecimalAsFixedSize);
            this.pnlDecimal.Controls.Add(this.ckEdtDisplayVolumeDecimalAsFixedSize);
            this.pnlDecimal.Controls.Add(this.ckEdtDisplayWeightDecimalAsFixedSize);
            this.pnlDecimal.Controls.Add(this.ckEdtDisplayCurrencyRateDecimalAsFixedSize);
            this.pnlDecimal.Controls.Add(this.ckEdtDisplayPercentageDecimalAsFixedSize);
            this.pnlDecimal.Controls.Add(this.ckEdtDisplayCostDecimalAsFixedSize);
            this.pnlDecimal.Controls.Add(this.ckEdtDisplayPurchasePriceDecimalAsFixedSize);
            this.pnlDecimal.Controls.Add(this.ckEdtDisplaySalesPriceDecimalAsFixedSize);
            this.pnlDecimal.Controls.Add(this.spEdtPointDecimal);
            this.pnlDecimal.Controls.Add(this.ckEdtDisplayQuantityDecimalAsFixedSize);
            this.pnlDecimal.Controls.Add(this.labelBonusPointDecimal);
            this.pnlDecimal.Controls.Add(this.comboBoxEditNegativeFormat);
            this.pnlDecimal.Controls.Add(this.label14);
            this.pnlDecimal.Controls.Add(this.spEdtPurchasePriceDecimal);
            this.pnlDecimal.Controls.Add(this.label13);
            this.pnlDecimal.Controls.Add(this.spEdtPercentageDecimal);
            this.pnlDecimal.Controls.Add(this.label12);
            this.pnlDecimal.Controls.Add(this.spEdtVolumeDecimal);
            this.pnlDecimal.Controls.Add(this.lblVolumeDecimal);
            this.pnlDecimal.Controls.Add(this.spEdtWeightDecimal);
            this.pnlDecimal.Controls.Add(this.lblWeightDecimal);
            this.pnlDecimal.Controls.Add(this.grpCtrl);
            this.pnlDecimal.Controls.Add(this.spEdtCurrencyDecimal);
            this.pnlDecimal.Controls.Add(this.label9);
            this.pnlDecimal.Controls.Add(this.spEdtCurrencyRateDecimal);
            this.pnlDecimal.Controls.Add(this.label8);
            this.pnlDecimal.Controls.Add(this.spEdtCostDecimal);
            this.pnlDecimal.Controls.Add(this.label7);
            this.pnlDecimal.Controls.Add(this.spEdtPriceDecimal);
            this.pnlDecimal.Controls.Add(this.label5);
            this.pnlDecimal.Controls.Add(this.spEdtQtyDecimal);
            this.pnlDecimal.Controls.Add(this.label6);
            resources.ApplyResources(this.pnlDecimal, "pnlDecimal");
            this.pnlDecimal.Name = "pnlDecimal";
            // 
            // ckEdtDisplayBonusPointDecimalAsFixedSize
            // 
            resources.ApplyResources(this.ckEdtDisplayBonusPointDecimalAsFixedSize, "ckEdtDisplayBonusPointDecimalAsFixedSize");
            this.ckEdtDisplayBonusPointDecimalAsFixedSize.Name = "ckEdtDisplayBonusPointDecimalAsFixedSize";
            this.ckEdtDisplayBonusPointDecimalAsFixedSize.Properties.Caption = resources.GetString("ckEdtDisplayBonusPointDecimalAsFixedSize.Properties.Caption");
            this.ckEdtDisplayBonusPointDecimalAsFixedSize.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtDisplayVolumeDecimalAsFixedSize
            // 
            resources.ApplyResources(this.ckEdtDisplayVolumeDecimalAsFixedSize, "ckEdtDisplayVolumeDecimalAsFixedSize");
            this.ckEdtDisplayVolumeDecimalAsFixedSize.Name = "ckEdtDisplayVolumeDecimalAsFixedSize";
            this.ckEdtDisplayVolumeDecimalAsFixedSize.Properties.Caption = resources.GetString("ckEdtDisplayVolumeDecimalAsFixedSize.Properties.Caption");
            this.ckEdtDisplayVolumeDecimalAsFixedSize.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtDisplayWeightDecimalAsFixedSize
            // 
            resources.ApplyResources(this.ckEdtDisplayWeightDecimalAsFixedSize, "ckEdtDisplayWeightDecimalAsFixedSize");
            this.ckEdtDisplayWeightDecimalAsFixedSize.Name = "ckEdtDisplayWeightDecimalAsFixedSize";
            this.ckEdtDisplayWeightDecimalAsFixedSize.Properties.Caption = resources.GetString("ckEdtDisplayWeightDecimalAsFixedSize.Properties.Caption");
            this.ckEdtDisplayWeightDecimalAsFixedSize.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtDisplayCurrencyRateDecimalAsFixedSize
            // 
            resources.ApplyResources(this.ckEdtDisplayCurrencyRateDecimalAsFixedSize, "ckEdtDisplayCurrencyRateDecimalAsFixedSize");
            this.ckEdtDisplayCurrencyRateDecimalAsFixedSize.Name = "ckEdtDisplayCurrencyRateDecimalAsFixedSize";
            this.ckEdtDisplayCurrencyRateDecimalAsFixedSize.Properties.Caption = resources.GetString("ckEdtDisplayCurrencyRateDecimalAsFixedSize.Properties.Caption");
            this.ckEdtDisplayCurrencyRateDecimalAsFixedSize.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtDisplayPercentageDecimalAsFixedSize
            // 
            resources.ApplyResources(this.ckEdtDisplayPercentageDecimalAsFixedSize, "ckEdtDisplayPercentageDecimalAsFixedSize");
            this.ckEdtDisplayPercentageDecimalAsFixedSize.Name = "ckEdtDisplayPercentageDecimalAsFixedSize";
            this.ckEdtDisplayPercentageDecimalAsFixedSize.Properties.Caption = resources.GetString("ckEdtDisplayPercentageDecimalAsFixedSize.Properties.Caption");
            this.ckEdtDisplayPercentageDecimalAsFixedSize.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtDisplayCostDecimalAsFixedSize
            // 
            resources.ApplyResources(this.ckEdtDisplayCostDecimalAsFixedSize, "ckEdtDisplayCostDecimalAsFixedSize");
            this.ckEdtDisplayCostDecimalAsFixedSize.Name = "ckEdtDisplayCostDecimalAsFixedSize";
            this.ckEdtDisplayCostDecimalAsFixedSize.Properties.Caption = resources.GetString("ckEdtDisplayCostDecimalAsFixedSize.Properties.Caption");
            this.ckEdtDisplayCostDecimalAsFixedSize.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtDisplayPurchasePriceDecimalAsFixedSize
            // 
            resources.ApplyResources(this.ckEdtDisplayPurchasePriceDecimalAsFixedSize, "ckEdtDisplayPurchasePriceDecimalAsFixedSize");
            this.ckEdtDisplayPurchasePriceDecimalAsFixedSize.Name = "ckEdtDisplayPurchasePriceDecimalAsFixedSize";
            this.ckEdtDisplayPurchasePriceDecimalAsFixedSize.Properties.Caption = resources.GetString("ckEdtDisplayPurchasePriceDecimalAsFixedSize.Properties.Caption");
            this.ckEdtDisplayPurchasePriceDecimalAsFixedSize.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtDisplaySalesPriceDecimalAsFixedSize
            // 
            resources.ApplyResources(this.ckEdtDisplaySalesPriceDecimalAsFixedSize, "ckEdtDisplaySalesPriceDecimalAsFixedSize");
            this.ckEdtDisplaySalesPriceDecimalAsFixedSize.Name = "ckEdtDisplaySalesPriceDecimalAsFixedSize";
            this.ckEdtDisplaySalesPriceDecimalAsFixedSize.Properties.Caption = resources.GetString("ckEdtDisplaySalesPriceDecimalAsFixedSize.Properties.Caption");
            this.ckEdtDisplaySalesPriceDecimalAsFixedSize.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // spEdtPointDecimal
            // 
            resources.ApplyResources(this.spEdtPointDecimal, "spEdtPointDecimal");
            this.spEdtPointDecimal.Name = "spEdtPointDecimal";
            this.spEdtPointDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtPointDecimal.Properties.IsFloatValue = false;
            this.spEdtPointDecimal.Properties.Mask.EditMask = resources.GetString("spEdtPointDecimal.Properties.Mask.EditMask");
            this.spEdtPointDecimal.Properties.MaxValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spEdtPointDecimal.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtDisplayQuantityDecimalAsFixedSize
            // 
            resources.ApplyResources(this.ckEdtDisplayQuantityDecimalAsFixedSize, "ckEdtDisplayQuantityDecimalAsFixedSize");
            this.ckEdtDisplayQuantityDecimalAsFixedSize.Name = "ckEdtDisplayQuantityDecimalAsFixedSize";
            this.ckEdtDisplayQuantityDecimalAsFixedSize.Properties.Caption = resources.GetString("ckEdtDisplayQuantityDecimalAsFixedSize.Properties.Caption");
            this.ckEdtDisplayQuantityDecimalAsFixedSize.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // labelBonusPointDecimal
            // 
            resources.ApplyResources(this.labelBonusPointDecimal, "labelBonusPointDecimal");
            this.labelBonusPointDecimal.Name = "labelBonusPointDecimal";
            // 
            // comboBoxEditNegativeFormat
            // 
            resources.ApplyResources(this.comboBoxEditNegativeFormat, "comboBoxEditNegativeFormat");
            this.comboBoxEditNegativeFormat.Name = "comboBoxEditNegativeFormat";
            this.comboBoxEditNegativeFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditNegativeFormat.Properties.Buttons"))))});
            this.comboBoxEditNegativeFormat.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditNegativeFormat.Properties.Items"),
            resources.GetString("comboBoxEditNegativeFormat.Properties.Items1"),
            resources.GetString("comboBoxEditNegativeFormat.Properties.Items2"),
            resources.GetString("comboBoxEditNegativeFormat.Properties.Items3"),
            resources.GetString("comboBoxEditNegativeFormat.Properties.Items4")});
            this.comboBoxEditNegativeFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditNegativeFormat.ShowToolTips = false;
            this.comboBoxEditNegativeFormat.SelectedIndexChanged += new System.EventHandler(this.Modified);
            this.comboBoxEditNegativeFormat.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // spEdtPurchasePriceDecimal
            // 
            resources.ApplyResources(this.spEdtPurchasePriceDecimal, "spEdtPurchasePriceDecimal");
            this.spEdtPurchasePriceDecimal.Name = "spEdtPurchasePriceDecimal";
            this.spEdtPurchasePriceDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtPurchasePriceDecimal.Properties.IsFloatValue = false;
            this.spEdtPurchasePriceDecimal.Properties.Mask.EditMask = resources.GetString("spEdtPurchasePriceDecimal.Properties.Mask.EditMask");
            this.spEdtPurchasePriceDecimal.Properties.MaxValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.spEdtPurchasePriceDecimal.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // spEdtPercentageDecimal
            // 
            resources.ApplyResources(this.spEdtPercentageDecimal, "spEdtPercentageDecimal");
            this.spEdtPercentageDecimal.Name = "spEdtPercentageDecimal";
            this.spEdtPercentageDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtPercentageDecimal.Properties.IsFloatValue = false;
            this.spEdtPercentageDecimal.Properties.Mask.EditMask = resources.GetString("spEdtPercentageDecimal.Properties.Mask.EditMask");
            this.spEdtPercentageDecimal.Properties.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.spEdtPercentageDecimal.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spEdtPercentageDecimal.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // spEdtVolumeDecimal
            // 
            resources.ApplyResources(this.spEdtVolumeDecimal, "spEdtVolumeDecimal");
            this.spEdtVolumeDecimal.Name = "spEdtVolumeDecimal";
            this.spEdtVolumeDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtVolumeDecimal.Properties.IsFloatValue = false;
            this.spEdtVolumeDecimal.Properties.Mask.EditMask = resources.GetString("spEdtVolumeDecimal.Properties.Mask.EditMask");
            this.spEdtVolumeDecimal.Properties.MaxValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.spEdtVolumeDecimal.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lblVolumeDecimal
            // 
            resources.ApplyResources(this.lblVolumeDecimal, "lblVolumeDecimal");
            this.lblVolumeDecimal.Name = "lblVolumeDecimal";
            // 
            // spEdtWeightDecimal
            // 
            resources.ApplyResources(this.spEdtWeightDecimal, "spEdtWeightDecimal");
            this.spEdtWeightDecimal.Name = "spEdtWeightDecimal";
            this.spEdtWeightDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtWeightDecimal.Properties.IsFloatValue = false;
            this.spEdtWeightDecimal.Properties.Mask.EditMask = resources.GetString("spEdtWeightDecimal.Properties.Mask.EditMask");
            this.spEdtWeightDecimal.Properties.MaxValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.spEdtWeightDecimal.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lblWeightDecimal
            // 
            resources.ApplyResources(this.lblWeightDecimal, "lblWeightDecimal");
            this.lblWeightDecimal.Name = "lblWeightDecimal";
            // 
            // grpCtrl
            // 
            this.grpCtrl.Controls.Add(this.label2);
            this.grpCtrl.Controls.Add(this.label1);
            this.grpCtrl.Controls.Add(this.ckEdtUseStandardRounding);
            this.grpCtrl.Controls.Add(this.ckEdtUseBankerRounding);
            resources.ApplyResources(this.grpCtrl, "grpCtrl");
            this.grpCtrl.Name = "grpCtrl";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("label1.Appearance.ForeColor")));
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ckEdtUseStandardRounding
            // 
            resources.ApplyResources(this.ckEdtUseStandardRounding, "ckEdtUseStandardRounding");
            this.ckEdtUseStandardRounding.Name = "ckEdtUseStandardRounding";
            this.ckEdtUseStandardRounding.Properties.Caption = resources.GetString("ckEdtUseStandardRounding.Properties.Caption");
            this.ckEdtUseStandardRounding.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ckEdtUseStandardRounding.Properties.RadioGroupIndex = 0;
            this.ckEdtUseStandardRounding.TabStop = false;
            this.ckEdtUseStandardRounding.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtUseBankerRounding
            // 
            resources.ApplyResources(this.ckEdtUseBankerRounding, "ckEdtUseBankerRounding");
            this.ckEdtUseBankerRounding.Name = "ckEdtUseBankerRounding";
            this.ckEdtUseBankerRounding.Properties.Caption = resources.GetString("ckEdtUseBankerRounding.Properties.Caption");
            this.ckEdtUseBankerRounding.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ckEdtUseBankerRounding.Properties.RadioGroupIndex = 0;
            this.ckEdtUseBankerRounding.TabStop = false;
            this.ckEdtUseBankerRounding.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // spEdtCurrencyDecimal
            // 
            resources.ApplyResources(this.spEdtCurrencyDecimal, "spEdtCurrencyDecimal");
            this.spEdtCurrencyDecimal.Name = "spEdtCurrencyDecimal";
            this.spEdtCurrencyDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtCurrencyDecimal.Properties.IsFloatValue = false;
            this.spEdtCurrencyDecimal.Properties.Mask.EditMask = resources.GetString("spEdtCurrencyDecimal.Properties.Mask.EditMask");
            this.spEdtCurrencyDecimal.Properties.MaxValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spEdtCurrencyDecimal.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // spEdtCurrencyRateDecimal
            // 
            resources.ApplyResources(this.spEdtCurrencyRateDecimal, "spEdtCurrencyRateDecimal");
            this.spEdtCurrencyRateDecimal.Name = "spEdtCurrencyRateDecimal";
            this.spEdtCurrencyRateDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtCurrencyRateDecimal.Properties.IsFloatValue = false;
            this.spEdtCurrencyRateDecimal.Properties.Mask.EditMask = resources.GetString("spEdtCurrencyRateDecimal.Properties.Mask.EditMask");
            this.spEdtCurrencyRateDecimal.Properties.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.spEdtCurrencyRateDecimal.Properties.MinValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spEdtCurrencyRateDecimal.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // spEdtCostDecimal
            // 
            resources.ApplyResources(this.spEdtCostDecimal, "spEdtCostDecimal");
            this.spEdtCostDecimal.Name = "spEdtCostDecimal";
            this.spEdtCostDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtCostDecimal.Properties.IsFloatValue = false;
            this.spEdtCostDecimal.Properties.Mask.EditMask = resources.GetString("spEdtCostDecimal.Properties.Mask.EditMask");
            this.spEdtCostDecimal.Properties.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.spEdtCostDecimal.Properties.MinValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spEdtCostDecimal.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // spEdtPriceDecimal
            // 
            resources.ApplyResources(this.spEdtPriceDecimal, "spEdtPriceDecimal");
            this.spEdtPriceDecimal.Name = "spEdtPriceDecimal";
            this.spEdtPriceDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtPriceDecimal.Properties.IsFloatValue = false;
            this.spEdtPriceDecimal.Properties.Mask.EditMask = resources.GetString("spEdtPriceDecimal.Properties.Mask.EditMask");
            this.spEdtPriceDecimal.Properties.MaxValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.spEdtPriceDecimal.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // spEdtQtyDecimal
            // 
            resources.ApplyResources(this.spEdtQtyDecimal, "spEdtQtyDecimal");
            this.spEdtQtyDecimal.Name = "spEdtQtyDecimal";
            this.spEdtQtyDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtQtyDecimal.Properties.IsFloatValue = false;
            this.spEdtQtyDecimal.Properties.Mask.EditMask = resources.GetString("spEdtQtyDecimal.Properties.Mask.EditMask");
            this.spEdtQtyDecimal.Properties.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.spEdtQtyDecimal.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // FormOptionDecimal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pnlDecimal);
            this.Name = "FormOptionDecimal";
            this.pnlDecimal.ResumeLayout(false);
            this.pnlDecimal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayBonusPointDecimalAsFixedSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayVolumeDecimalAsFixedSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayWeightDecimalAsFixedSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayCurrencyRateDecimalAsFixedSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayPercentageDecimalAsFixedSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayCostDecimalAsFixedSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayPurchasePriceDecimalAsFixedSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplaySalesPriceDecimalAsFixedSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtPointDecimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDisplayQuantityDecimalAsFixedSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNegativeFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtPurchasePriceDecimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtPercentageDecimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtVolumeDecimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtWeightDecimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtrl)).EndInit();
            this.grpCtrl.ResumeLayout(false);
            this.grpCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseStandardRounding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseBankerRounding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtCurrencyDecimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtCurrencyRateDecimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtCostDecimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtPriceDecimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtQtyDecimal.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.CheckEdit ckEdtUseBankerRounding;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseStandardRounding;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditNegativeFormat;
        private DevExpress.XtraEditors.GroupControl grpCtrl;
        private DevExpress.XtraEditors.SpinEdit spEdtCostDecimal;
        private DevExpress.XtraEditors.SpinEdit spEdtCurrencyDecimal;
        private DevExpress.XtraEditors.SpinEdit spEdtCurrencyRateDecimal;
        private DevExpress.XtraEditors.SpinEdit spEdtPercentageDecimal;
        private DevExpress.XtraEditors.SpinEdit spEdtPointDecimal;
        private DevExpress.XtraEditors.SpinEdit spEdtPriceDecimal;
        private DevExpress.XtraEditors.SpinEdit spEdtPurchasePriceDecimal;
        private DevExpress.XtraEditors.SpinEdit spEdtQtyDecimal;
        private DevExpress.XtraEditors.SpinEdit spEdtVolumeDecimal;
        private DevExpress.XtraEditors.SpinEdit spEdtWeightDecimal;
        private System.Windows.Forms.Label labelBonusPointDecimal;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblVolumeDecimal;
        private System.Windows.Forms.Label lblWeightDecimal;
        private System.Windows.Forms.Panel pnlDecimal;
        private DevExpress.XtraEditors.CheckEdit ckEdtDisplayQuantityDecimalAsFixedSize;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.CheckEdit ckEdtDisplayBonusPointDecimalAsFixedSize;
        private DevExpress.XtraEditors.CheckEdit ckEdtDisplayVolumeDecimalAsFixedSize;
        private DevExpress.XtraEditors.CheckEdit ckEdtDisplayWeightDecimalAsFixedSize;
        private DevExpress.XtraEditors.CheckEdit ckEdtDisplayCurrencyRateDecimalAsFixedSize;
        private DevExpress.XtraEditors.CheckEdit ckEdtDisplayPercentageDecimalAsFixedSize;
        private DevExpress.XtraEditors.CheckEdit ckEdtDisplayCostDecimalAsFixedSize;
        private DevExpress.XtraEditors.CheckEdit ckEdtDisplayPurchasePriceDecimalAsFixedSize;
        private DevExpress.XtraEditors.CheckEdit ckEdtDisplaySalesPriceDecimalAsFixedSize;
    }
}
