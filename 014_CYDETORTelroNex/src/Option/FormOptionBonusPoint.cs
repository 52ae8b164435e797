/*
 * Holds the bonus-point and member-number option editors, whose panel is taken out through
 * OptionPanel for a host to show. LoadData fills the editors from the database registry once, and
 * every editor change handler then marks the form as modified. IsValid checks the two numeric
 * fields only after a change. SaveData writes all values back and then reloads the shared
 * bonus-point setting. Editing the member-number format or next number refreshes a read-only
 * sample built by Document.FormatDocumentNo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.BonusPoint;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Option
{
    public class FormOptionBonusPoint : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtBonusPointMethod;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtRounding;
        private DevExpress.XtraEditors.PanelControl panelBPDetail;
        private DevExpress.XtraEditors.TextEdit edtBonusPoint;
        private DevExpress.XtraEditors.TextEdit edtEntitledValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Panel pnlBonusPoint;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label16;
        private DevExpress.XtraEditors.TextEdit txtEdtSample;
        private System.Windows.Forms.Label lblNextNumber;
        private DevExpress.XtraEditors.SpinEdit spEdtNextNumber;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit txtedtFormat;
        private DBSetting myDBSetting;

        /// <summary>
        /// Set by every change handler and cleared only by LoadData; it gates both IsValid and
        /// SaveData.
        /// </summary>
        private bool myModified = false;
        /// <summary>
        /// Makes LoadData run once, so calling it again later keeps the user's unsaved edits.
        /// </summary>
        private bool myLoaded = false;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionBonusPoint));
            this.pnlBonusPoint = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtEdtSample = new DevExpress.XtraEditors.TextEdit();
            this.lblNextNumber = new System.Windows.Forms.Label();
            this.spEdtNextNumber = new DevExpress.XtraEditors.SpinEdit();
            this.lblFormat = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtedtFormat = new DevExpress.XtraEditors.TextEdit();
            this.panelBPDetail = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.cbEdtRounding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.edtBonusPoint = new DevExpress.XtraEditors.TextEdit();
            this.label37 = new System.Windows.Forms.Label();
            this.edtEntitledValue = new DevExpress.XtraEditors.TextEdit();
            this.label36 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.cbEdtBonusPointMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBonusPoint.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtSample.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtNextNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBPDetail)).BeginInit();
            this.panelBPDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtRounding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEntitledValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtBonusPointMethod.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBonusPoint
            // 
            this.pnlBonusPoint.Controls.Add(this.groupBox6);
            this.pnlBonusPoint.Controls.Add(this.panelBPDetail);
            this.pnlBonusPoint.Controls.Add(this.cbEdtBonusPointMethod);
            this.pnlBonusPoint.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlBonusPoint, "pnlBonusPoint");
            this.pnlBonusPoint.Name = "pnlBonusPoint";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.txtEdtSample);
            this.groupBox6.Controls.Add(this.lblNextNumber);
            this.groupBox6.Controls.Add(this.spEdtNextNumber);
            this.groupBox6.Controls.Add(this.lblFormat);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.txtedtFormat);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtEdtSample
            // 
            resources.ApplyResources(this.txtEdtSample, "txtEdtSample");
            this.txtEdtSample.Name = "txtEdtSample";
            this.txtEdtSample.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtEdtSample.Properties.Appearance.BackColor")));
            this.txtEdtSample.Properties.Appearance.Options.UseBackColor = true;
            this.txtEdtSample.Properties.MaxLength = 20;
            this.txtEdtSample.Properties.ReadOnly = true;
            this.txtEdtSample.TabStop = false;
            // 
            // lblNextNumber
            // 
            resources.ApplyResources(this.lblNextNumber, "lblNextNumber");
            this.lblNextNumber.Name = "lblNextNumber";
            // 
            // spEdtNextNumber
            // 
            resources.ApplyResources(this.spEdtNextNumber, "spEdtNextNumber");
            this.spEdtNextNumber.Name = "spEdtNextNumber";
            this.spEdtNextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtNextNumber.Properties.IsFloatValue = false;
            this.spEdtNextNumber.Properties.Mask.EditMask = resources.GetString("spEdtNextNumber.Properties.Mask.EditMask");
            this.spEdtNextNumber.EditValueChanged += new System.EventHandler(this.spEdtNextNumber_EditValueChanged);
            // 
            // lblFormat
            // 
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtedtFormat
            // 
            resources.ApplyResources(this.txtedtFormat, "txtedtFormat");
            this.txtedtFormat.Name = "txtedtFormat";
            this.txtedtFormat.Properties.MaxLength = 20;
            this.txtedtFormat.EditValueChanged += new System.EventHandler(this.txtedtFormat_EditValueChanged);
            // 
            // panelBPDetail
            // 
            this.panelBPDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBPDetail.Controls.Add(this.label2);
            this.panelBPDetail.Controls.Add(this.cbEdtRounding);
            this.panelBPDetail.Controls.Add(this.edtBonusPoint);
            this.panelBPDetail.Controls.Add(this.label37);
            this.panelBPDetail.Controls.Add(this.edtEntitledValue);
            this.panelBPDetail.Controls.Add(this.label36);
            this.panelBPDetail.Controls.Add(this.label40);
            resources.ApplyResources(this.panelBPDetail, "panelBPDetail");
            this.panelBPDetail.Name = "panelBPDetail";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbEdtRounding
            // 
            resources.ApplyResources(this.cbEdtRounding, "cbEdtRounding");
            this.cbEdtRounding.Name = "cbEdtRounding";
            this.cbEdtRounding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtRounding.Properties.Buttons"))))});
            this.cbEdtRounding.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtRounding.Properties.Items"),
            resources.GetString("cbEdtRounding.Properties.Items1"),
            resources.GetString("cbEdtRounding.Properties.Items2"),
            resources.GetString("cbEdtRounding.Properties.Items3")});
            this.cbEdtRounding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEdtRounding.SelectedIndexChanged += new System.EventHandler(this.cbEdtRounding_SelectedIndexChanged);
            // 
            // edtBonusPoint
            // 
            resources.ApplyResources(this.edtBonusPoint, "edtBonusPoint");
            this.edtBonusPoint.Name = "edtBonusPoint";
            this.edtBonusPoint.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // edtEntitledValue
            // 
            resources.ApplyResources(this.edtEntitledValue, "edtEntitledValue");
            this.edtEntitledValue.Name = "edtEntitledValue";
            this.edtEntitledValue.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // cbEdtBonusPointMethod
            // 
            resources.ApplyResources(this.cbEdtBonusPointMethod, "cbEdtBonusPointMethod");
            this.cbEdtBonusPointMethod.Name = "cbEdtBonusPointMethod";
            this.cbEdtBonusPointMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtBonusPointMethod.Properties.Buttons"))))});
            this.cbEdtBonusPointMethod.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtBonusPointMethod.Properties.Items"),
            resources.GetString("cbEdtBonusPointMethod.Properties.Items1"),
            resources.GetString("cbEdtBonusPointMethod.Properties.Items2"),
            resources.GetString("cbEdtBonusPointMethod.Properties.Items3")});
            this.cbEdtBonusPointMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEdtBonusPointMethod.SelectedIndexChanged += new System.EventHandler(this.cbEdtBonusPointMethod_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormOptionBonusPoint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlBonusPoint);
            this.Name = "FormOptionBonusPoint";
            this.pnlBonusPoint.ResumeLayout(false);
            this.pnlBonusPoint.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtSample.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtNextNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBPDetail)).EndInit();
            this.panelBPDetail.ResumeLayout(false);
            this.panelBPDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtRounding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEntitledValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtBonusPointMethod.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The database setting is stored here but first used in LoadData and SaveData, so LoadData
        /// must be called before the editors show stored values.
        /// </summary>
        public FormOptionBonusPoint(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
        }

        public bool IsValid
        {
            get
            {
                // An unchanged form is valid without parsing, since nothing will be saved.
                if (IsModified)
                {
                    try
                    {
                        // decimal.Parse throws on text that is not a number, which lands in the
                        // catch with the invalid-value message; for example "abc" gives that
                        // message, while "0" parses and reaches the greater-than-zero message
                        // below.
                        decimal.Parse(edtEntitledValue.Text);
                        if (Convert.ToDecimal(edtEntitledValue.Text) <= 0)
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_SaleDollarMustGreaterThan0));
                            edtEntitledValue.Focus();
                            return false;
                        }
                    }
                    catch
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_InvalidValue));
                        edtEntitledValue.Focus();
                        return false;
                    }
                    // The bonus point gets the same two-stage check; the first failing field takes
                    // focus and stops the check, so only one message shows at a time.
                    try
                    {
                        decimal.Parse(edtBonusPoint.Text);
                        if (Convert.ToDecimal(edtBonusPoint.Text) <= 0)
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_BonusPointMustGreaterThan0));
                            edtBonusPoint.Focus();
                            return false;
                        }
                    }
                    catch
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_InvalidValue));
                        edtBonusPoint.Focus();
                        return false;
                    }

                    return true;
                }
                return true;
            }
        }

        public bool IsModified
        {
            get
            {
                return myModified;
            }
        }

        /// <summary>
        /// Returns the raw editor text, which is checked only when IsValid is read.
        /// </summary>
        public string EntitledBonusPoint
        {
            get
            {
                return edtBonusPoint.Text;
            }
        }

        public void LoadData()
        {
            if (!myLoaded)
            {
                // Filling the editors raises their change handlers, which set myModified, so the
                // flag is cleared after loading to show no user change.
                LoadBonusPoint();

                myLoaded = true;
                myModified = false;
            }
        }

        public void SaveData()
        {
            if (myModified)
            {
                SaveBonusPoint();

                // Runs only after the registry writes, so the setting object reads the newly saved
                // values.
                Settings.BonusPointSetting.GetOrCreate(myDBSetting).Load();
            }
        }

        public Panel OptionPanel
        {
            get
            {
                return this.pnlBonusPoint;
            }
        }

        private void LoadBonusPoint()
        {
            DBRegistry reg = DBRegistry.Create(myDBSetting);

            BaseRegistryID id = new BonusPointCalculationMethod();
            // The stored number is used directly as the combo index, so it must match the order of
            // the four items set in InitializeComponent.
            cbEdtBonusPointMethod.SelectedIndex = reg.GetInt16(id);

            id = new BonusPointEntitledValueID();
            this.edtEntitledValue.Text = reg.GetDecimal(id).ToString();

            id = new BonusPointID();
            this.edtBonusPoint.Text = reg.GetDecimal(id).ToString();

            id = new BonusPointRoundingMethod();
            this.cbEdtRounding.SelectedIndex = reg.GetInt16(id);

            id = new NextMemberNo();
            spEdtNextNumber.Text = reg.GetString(id);

            id = new MemberNoFormat();
            txtedtFormat.Text = reg.GetString(id);

            // Only methods at index 2 or 3 show the entitled value, bonus point and rounding
            // fields; for example index 1 hides them.
            panelBPDetail.Visible = (cbEdtBonusPointMethod.SelectedIndex >= 2);
        }

        private void SaveBonusPoint()
        {
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            BaseRegistryID id;

            id = new BonusPointCalculationMethod();
            // Combo choices are saved as their indexes, matching how LoadBonusPoint reads them
            // back with GetInt16.
            id.NewValue = this.cbEdtBonusPointMethod.SelectedIndex;
            reg.SetValue(id);

            id = new BonusPointEntitledValueID();
            id.NewValue = this.edtEntitledValue.Text;
            reg.SetValue(id);

            id = new BonusPointID();
            id.NewValue = this.edtBonusPoint.Text;
            reg.SetValue(id);

            id = new BonusPointRoundingMethod();
            id.NewValue = this.cbEdtRounding.SelectedIndex;
            reg.SetValue(id);

            id = new NextMemberNo();
            id.NewValue = spEdtNextNumber.Text;
            reg.SetValue(id);

            // An empty format is not written, so clearing the editor keeps the format already
            // stored.
            if (txtedtFormat.Text.Length > 0)
            {
                id = new MemberNoFormat();
                id.NewValue = txtedtFormat.Text;
                reg.SetValue(id);
            }
        }

        /// <summary>
        /// Shared handler for both numeric text editors.
        /// </summary>
        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }

        private void FormatSample()
        {
            try
            {
                // The spin value is converted to an integer and combined with the format and the
                // current time, so the sample shows what a number issued now would look like.
                txtEdtSample.Text = Document.Document.FormatDocumentNo(txtedtFormat.Text, Convert.ToInt32(spEdtNextNumber.Value), DateTime.Now);
            }
            catch
            {
                // Any failure while formatting is reported with this message, and the sample keeps
                // its previous text.
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(OptionStringId.ErrorMessage_AcceptOnly0InNotEqual));
            }
        }

        private void cbEdtBonusPointMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the detail panel's visibility in step with the chosen method, using the same
            // index rule as LoadBonusPoint.
            panelBPDetail.Visible = (cbEdtBonusPointMethod.SelectedIndex >= 2);
            myModified = true;
        }

        private void cbEdtRounding_SelectedIndexChanged(object sender, EventArgs e)
        {
            myModified = true;
        }

        private void txtedtFormat_EditValueChanged(object sender, EventArgs e)
        {
            // The sample is rebuilt on each keystroke, so a half-typed format can raise the error
            // message from FormatSample.
            FormatSample();
            myModified = true;
        }

        private void spEdtNextNumber_EditValueChanged(object sender, EventArgs e)
        {
            FormatSample();
            myModified = true;
        }
    }
}
