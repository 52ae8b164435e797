/*
 * Modal prompt that shows a caller-supplied message and lets the user pick a statement type from a
 * lookup, plus an "always" flag. The Load handler fills the lookup and presets it to "O", so the
 * choices are set up when the form is shown rather than in the constructor. OK closes the dialog
 * without any check, and the caller reads NewValue and IsAlways afterwards.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;

using CYDETOR.Application;

using CYDETOR.Localization;

using Convert = CYDETOR.Data.Convert;

#endregion


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    public class FormAddStatementType : DevExpress.XtraEditors.XtraForm
    {
        #region Local Properties

        /// <summary>
        /// Calls ToString on EditValue directly, so the lookup must hold a value when this is read;
        /// the Load preset supplies one.
        /// </summary>
        public string NewValue
        {
            get
            {
                return lookUpEditStatementType.EditValue.ToString();
            }
        }

        public bool IsAlways
        {
            get
            {
                return Convert.ToBoolean(chkedtAlways.EditValue);
            }
        }

        #endregion

        public FormAddStatementType(string message)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            lblMessage.Text = message;
        }

        /// <summary>
        /// Fills the lookup first, then presets it; the preset is what NewValue returns if the user
        /// makes no change.
        /// </summary>
        private void FormAddStatementType_Load(object sender, EventArgs e)
        {
            Import.StatementTypeLookupEditBuilder(lookUpEditStatementType.Properties);
            lookUpEditStatementType.EditValue = "O";                
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit chkedtAlways;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditStatementType;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Has DialogResult.OK and no Click handler, so pressing it always closes the dialog with
        /// OK.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMessage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddStatementType));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEditStatementType = new DevExpress.XtraEditors.LookUpEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtAlways = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStatementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lookUpEditStatementType);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.chkedtAlways);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lblMessage);
            this.panelControl1.Name = "panelControl1";
            // 
            // lookUpEditStatementType
            // 
            resources.ApplyResources(this.lookUpEditStatementType, "lookUpEditStatementType");
            this.lookUpEditStatementType.Name = "lookUpEditStatementType";
            this.lookUpEditStatementType.Properties.AccessibleDescription = resources.GetString("lookUpEditStatementType.Properties.AccessibleDescription");
            this.lookUpEditStatementType.Properties.AccessibleName = resources.GetString("lookUpEditStatementType.Properties.AccessibleName");
            this.lookUpEditStatementType.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditStatementType.Properties.AutoHeight")));
            this.lookUpEditStatementType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditStatementType.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lookUpEditStatementType.Properties.Mask.AutoComplete")));
            this.lookUpEditStatementType.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpEditStatementType.Properties.Mask.BeepOnError")));
            this.lookUpEditStatementType.Properties.Mask.EditMask = resources.GetString("lookUpEditStatementType.Properties.Mask.EditMask");
            this.lookUpEditStatementType.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpEditStatementType.Properties.Mask.IgnoreMaskBlank")));
            this.lookUpEditStatementType.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lookUpEditStatementType.Properties.Mask.MaskType")));
            this.lookUpEditStatementType.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpEditStatementType.Properties.Mask.PlaceHolder")));
            this.lookUpEditStatementType.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpEditStatementType.Properties.Mask.SaveLiteral")));
            this.lookUpEditStatementType.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpEditStatementType.Properties.Mask.ShowPlaceHolders")));
            this.lookUpEditStatementType.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpEditStatementType.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            // 
            // chkedtAlways
            // 
            resources.ApplyResources(this.chkedtAlways, "chkedtAlways");
            this.chkedtAlways.Name = "chkedtAlways";
            this.chkedtAlways.Properties.AccessibleDescription = resources.GetString("chkedtAlways.Properties.AccessibleDescription");
            this.chkedtAlways.Properties.AccessibleName = resources.GetString("chkedtAlways.Properties.AccessibleName");
            this.chkedtAlways.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtAlways.Properties.AutoHeight")));
            this.chkedtAlways.Properties.Caption = resources.GetString("chkedtAlways.Properties.Caption");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // FormAddStatementType
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddStatementType";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormAddStatementType_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStatementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
