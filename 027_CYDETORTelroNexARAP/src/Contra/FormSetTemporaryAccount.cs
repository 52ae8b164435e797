/*
 * Dialog for choosing a temporary account number. The caller passes the current number, and Load
 * builds the account lookup and shows that number. Activated refreshes the lookup each time the
 * form gains focus. OK copies the selection back into TempAccNo, and Cancel leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Contra {
    public class FormSetTemporaryAccount : XtraForm {
        private DBSetting myDBSetting;
        private NormalAccountLookupEditBuilder myAccountLookupEdit;
        private string myTempAccNo;
        private IContainer components;
        private LookUpEdit lookUpEdit1;
        private PanelControl panelControl1;
        private SimpleButton cancelButton;
        private SimpleButton okButton;
        private Label label1;
        public string TempAccNo { get { return myTempAccNo; } set { myTempAccNo = value; } }

        public FormSetTemporaryAccount(DBSetting dbSetting, string tempAccNo) {
            myDBSetting = dbSetting;
            myTempAccNo = tempAccNo;
            Icon = global::CYDETOR.TelroNex.Application.Icon;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
        }

        private void okButton_Click(object sender, EventArgs e) {
            // Convert.ToString returns an empty string when nothing is selected, so TempAccNo is
            // then empty rather than null.
            TempAccNo = System.Convert.ToString(lookUpEdit1.EditValue);
        }

        private void FormSetTemporaryAccount_Load(object sender, EventArgs e) {
            // The builder is created in Load, which runs before the first Activated, so the
            // refresh on activation always has a builder to use.
            myAccountLookupEdit = new NormalAccountLookupEditBuilder();
            myAccountLookupEdit.BuildLookupEdit(lookUpEdit1.Properties, myDBSetting);
            // EditValue is set only after the lookup is built, so the incoming number can be
            // matched against the loaded accounts.
            lookUpEdit1.EditValue = TempAccNo;
        }

        private void FormSetTemporaryAccount_Activated(object sender, EventArgs e) {
            // Re-reads the account list each time the form is activated.
            myAccountLookupEdit.Refresh(lookUpEdit1.Properties);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the OK button returns DialogResult.OK and is the AcceptButton, so Enter
        /// runs okButton_Click and then closes the dialog.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSetTemporaryAccount));
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            label1 = new Label();
            lookUpEdit1 = new LookUpEdit();
            panelControl1 = new PanelControl();
            ((ISupportInitialize)lookUpEdit1.Properties).BeginInit();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.Name = "cancelButton";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lookUpEdit1
            // 
            resources.ApplyResources(lookUpEdit1, "lookUpEdit1");
            lookUpEdit1.Name = "lookUpEdit1";
            lookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpEdit1.Properties.Buttons"))});
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(lookUpEdit1);
            panelControl1.Controls.Add(label1);
            panelControl1.Controls.Add(cancelButton);
            panelControl1.Controls.Add(okButton);
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Name = "panelControl1";
            // 
            // FormSetTemporaryAccount
            // 
            AcceptButton = okButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = cancelButton;
            Controls.Add(panelControl1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSetTemporaryAccount";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Activated += new EventHandler(FormSetTemporaryAccount_Activated);
            Load += new EventHandler(FormSetTemporaryAccount_Load);
            ((ISupportInitialize)lookUpEdit1.Properties).EndInit();
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
