/*
 * A modal dialog lets the user choose between loading all data or only a number of days, and keeps
 * that choice per user between runs. The constructor builds the controls, then LoadSetting reads
 * the stored setting from the given file name, falls back to defaults, and fills the controls. The
 * two check boxes clear each other, and only the days option enables the spin editor. OK copies
 * the controls into the setting object, which the CmdFormStartupSetting property exposes, and
 * Dispose writes it back to the file.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Marked serializable; it is the object passed to PersistenceUtil for saving and loading.
    /// </summary>
    [Serializable()]
    public class CmdFormStartupSetting
    {
        public bool showAll;
        public bool showInDays;
        public int days;

        /// <summary>
        /// Defaults load everything; the 60 days only matter once the days option is chosen.
        /// </summary>
        public CmdFormStartupSetting()
        {
            this.showAll = true;
            this.showInDays = false;
            this.days = 60;
        }
    }

    public class FormLoadDataOption : DevExpress.XtraEditors.XtraForm
    {
        private CmdFormStartupSetting myCmdFormStartupSetting;
        private string mySettingFileName;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit chkedtLoadAll;
        private DevExpress.XtraEditors.CheckEdit chkedtLoadDays;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelShowGrid;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SpinEdit spEdtDays;

        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get { return myCmdFormStartupSetting; }
        }

        public FormLoadDataOption(string settingFileName)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = Application.Icon;
            
            mySettingFileName = settingFileName;
            LoadSetting();
        }

        private void LoadSetting()
        {
            myCmdFormStartupSetting = (CmdFormStartupSetting)PersistenceUtil.LoadUserSetting(mySettingFileName);

            // A missing setting, or a stored one with neither option set, is replaced by defaults
            // so the form never opens with both boxes clear.
            if (myCmdFormStartupSetting == null || (!myCmdFormStartupSetting.showAll && !myCmdFormStartupSetting.showInDays))
            {
                myCmdFormStartupSetting = new CmdFormStartupSetting();
            }

            // Setting Checked raises the CheckedChanged handlers, which also set
            // spEdtDays.Enabled; with defaults, chkedtLoadAll becomes checked and the spin editor
            // is disabled.
            chkedtLoadAll.Checked = myCmdFormStartupSetting.showAll;
            chkedtLoadDays.Checked = myCmdFormStartupSetting.showInDays;
            spEdtDays.EditValue = myCmdFormStartupSetting.days;
        }

        private void SaveSetting()
        {
            PersistenceUtil.SaveUserSetting(myCmdFormStartupSetting, mySettingFileName);
        }


        /// <summary>
        /// Unchecking does nothing here, so a user can clear both boxes; sBtnOK_Click rejects that
        /// state.
        /// </summary>
        private void chkedtLoadAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtLoadAll.Checked)
            {
                chkedtLoadDays.Checked = false;
                spEdtDays.Enabled = false;
            }
        }

        private void chkedtLoadDays_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtLoadDays.Checked)
            {
                chkedtLoadAll.Checked = false;
                spEdtDays.Enabled = true;
            }
        }
        
        #region Form Event

        /// <summary>
        /// Saving happens on every dispose, after OK or Cancel; after Cancel the setting as loaded
        /// is written unchanged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveSetting();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }        

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            if (!chkedtLoadAll.Checked && !chkedtLoadDays.Checked)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.InfoMessage_SelectLoadDataOption));
                // The OK button carries DialogResult.OK, so resetting it to None keeps the dialog
                // open.
                DialogResult = DialogResult.None;
                return;
            }

            myCmdFormStartupSetting.showAll = chkedtLoadAll.Checked;
            myCmdFormStartupSetting.showInDays = chkedtLoadDays.Checked;
            // The spin editor only accepts whole numbers from 1 to 1825, so this value stays in
            // that range.
            myCmdFormStartupSetting.days = CYDETOR.Data.Convert.ToInt32(spEdtDays.EditValue);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoadDataOption));
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtLoadDays = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLoadAll = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelShowGrid = new System.Windows.Forms.Label();
            this.spEdtDays = new DevExpress.XtraEditors.SpinEdit();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLoadDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLoadAll.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDays.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // chkedtLoadDays
            // 
            resources.ApplyResources(this.chkedtLoadDays, "chkedtLoadDays");
            this.chkedtLoadDays.Name = "chkedtLoadDays";
            this.chkedtLoadDays.Properties.Caption = resources.GetString("chkedtLoadDays.Properties.Caption");
            this.chkedtLoadDays.CheckedChanged += new System.EventHandler(this.chkedtLoadDays_CheckedChanged);
            // 
            // chkedtLoadAll
            // 
            resources.ApplyResources(this.chkedtLoadAll, "chkedtLoadAll");
            this.chkedtLoadAll.Name = "chkedtLoadAll";
            this.chkedtLoadAll.Properties.Caption = resources.GetString("chkedtLoadAll.Properties.Caption");
            this.chkedtLoadAll.CheckedChanged += new System.EventHandler(this.chkedtLoadAll_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelShowGrid);
            this.groupBox1.Controls.Add(this.spEdtDays);
            this.groupBox1.Controls.Add(this.chkedtLoadDays);
            this.groupBox1.Controls.Add(this.chkedtLoadAll);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelShowGrid
            // 
            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.BackColor = System.Drawing.Color.Transparent;
            this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
            // 
            // spEdtDays
            // 
            resources.ApplyResources(this.spEdtDays, "spEdtDays");
            this.spEdtDays.Name = "spEdtDays";
            this.spEdtDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtDays.Properties.IsFloatValue = false;
            this.spEdtDays.Properties.Mask.EditMask = resources.GetString("spEdtDays.Properties.Mask.EditMask");
            this.spEdtDays.Properties.MaxValue = new decimal(1825);
            this.spEdtDays.Properties.MinValue = new decimal(1);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // FormLoadDataOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLoadDataOption";
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLoadDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLoadAll.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDays.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
