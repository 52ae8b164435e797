
namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    partial class StockUpdateCostFormSetting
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
            this.components = new System.ComponentModel.Container();
            CYDETOR.TelroNex.Invoicing.FormSettingScriptParameter formSettingScriptParameter1 = new CYDETOR.TelroNex.Invoicing.FormSettingScriptParameter();
            System.Collections.Generic.List<CYDETOR.TelroNex.CustomizedField.CustomizedPrintField> customizedPrintFields1 = new System.Collections.Generic.List<CYDETOR.TelroNex.CustomizedField.CustomizedPrintField>();
            CYDETOR.TelroNex.Invoicing.FormSettingScriptParameter formSettingScriptParameter2 = new CYDETOR.TelroNex.Invoicing.FormSettingScriptParameter();
            this.formBackPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // fieldLabelController1
            // 
            this.fieldLabelController1.FormName = null;
            // 
            // formBackPanel
            // 
            this.formBackPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.formBackPanel.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.formBackPanel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.formBackPanel.Appearance.Options.UseBackColor = true;
            this.formBackPanel.Appearance.Options.UseForeColor = true;
            this.formBackPanel.Size = new System.Drawing.Size(1258, 10);
            // 
            // docFormatSelector
            // 
            this.docFormatSelector.ActiveFormSetting = formSettingScriptParameter1;
            this.docFormatSelector.AllFormSetting = customizedPrintFields1;
            this.docFormatSelector.Location = new System.Drawing.Point(776, 11);
            // 
            // scriptParameter
            // 
            this.scriptParameter.ActiveFormSetting = formSettingScriptParameter2;
            this.scriptParameter.AllFormSetting = customizedPrintFields1;
            this.scriptParameter.Location = new System.Drawing.Point(365, 11);
            // 
            // formIDUserControl
            // 
            this.formIDUserControl.Location = new System.Drawing.Point(0, 0);
            // 
            // formImageControl
            // 
            this.formImageControl.FullViewImagePath = "";
            this.formImageControl.Location = new System.Drawing.Point(-27, 32);
            this.formImageControl.MinimumSize = new System.Drawing.Size(100, 20);
            this.formImageControl.Size = new System.Drawing.Size(319, 50);
            // 
            // widthControl
            // 
            this.widthControl.Size = new System.Drawing.Size(200, 20);
            // 
            // heightControl
            // 
            this.heightControl.Size = new System.Drawing.Size(200, 20);
            // 
            // btnExportDesignSample
            // 
            this.btnExportDesignSample.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.btnExportDesignSample.Appearance.Options.UseForeColor = true;
            this.btnExportDesignSample.Location = new System.Drawing.Point(497, 11);
            // 
            // btnResetFormSetting
            // 
            this.btnResetFormSetting.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.btnResetFormSetting.Appearance.Options.UseForeColor = true;
            this.btnResetFormSetting.Location = new System.Drawing.Point(629, 11);
            // 
            // StockUpdateCostFormSetting
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseForeColor = true;
            this.AppearanceCustom1.BackColor = System.Drawing.Color.White;
            this.AppearanceCustom1.BackColor2 = System.Drawing.Color.DarkBlue;
            this.AppearanceCustom1.Options.UseBackColor = true;
            this.AppearanceCustom2.Options.UseTextOptions = true;
            this.AppearanceCustom2.TextOptions.Alignment = DevExpress.Utils.HorzAlignment.Far;
            this.AppearanceCustom2.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AppearanceCustom2.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.AppearanceCustom2.TextOptions.VertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.AppearanceCustom3.Options.UseTextOptions = true;
            this.AppearanceCustom3.TextOptions.Alignment = DevExpress.Utils.HorzAlignment.Far;
            this.AppearanceCustom3.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AppearanceCustom3.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.AppearanceCustom3.TextOptions.VertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.AppearanceCustom5.BackColor = System.Drawing.Color.White;
            this.AppearanceCustom5.Options.UseBackColor = true;
            this.Name = "StockUpdateCostFormSetting";
            this.SetStatus("");
            this.formBackPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



    }
}
