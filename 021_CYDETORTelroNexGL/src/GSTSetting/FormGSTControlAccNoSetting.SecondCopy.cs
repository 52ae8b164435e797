/*
 * A modal dialog for choosing and saving the GST control account number. The constructor sets up
 * the account lookup from the database setting and loads the stored value through
 * GSTSettingCommand. OK checks that an account is chosen, writes it back and closes with
 * DialogResult.OK. An empty choice keeps the dialog open. A link opens account maintenance when
 * the user has access, and the lookup list is refreshed each time the form is activated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL.AccountMaintenance;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using CYDETOR.Application;
using AppMessage = CYDETOR.Application.AppMessage;

namespace CYDETOR.TelroNex.GL.GSTSetting
{
    public class FormGSTControlAccNoSetting : XtraForm
    {
        CYDETOR.Data.DBSetting myDBSetting;
        GSTSettingCommand myCommand;
        UserAuthentication myUserAuthentication;
        private IContainer components;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnOK;
        private LookUpEdit luEdtGSTControlAccNo;
        private Label label2;
        private HyperLinkEdit hylinkEditOpenAccountMaint;
        NormalAccountLookupEditBuilder GSTCtrlLookupEdit = new NormalAccountLookupEditBuilder();

        public FormGSTControlAccNoSetting(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myCommand = GSTSettingCommand.Create(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // Must run after myDBSetting and myCommand are assigned, since it reads both.
            InitializeUserControls();
        }

        private void InitializeUserControls()
        {
            GSTCtrlLookupEdit.BuildLookupEdit(luEdtGSTControlAccNo.Properties, myDBSetting);
            // Set after BuildLookupEdit, so the stored number is shown in a lookup that is already
            // configured.
            luEdtGSTControlAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTControlAccNo);
        }

        private Boolean CheckEmptyAccNo()
        {
            // A null value and a value whose text is empty both count as missing. Either case
            // shows the message, moves focus back to the editor and returns false.
            if (luEdtGSTControlAccNo.EditValue == null || (luEdtGSTControlAccNo.EditValue).ToString() == string.Empty)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GSTControlAccNoSettingStringId.GSTControlAccountNoCannotBeEmpty));
                luEdtGSTControlAccNo.Focus();
                return false;
            }
            return true;
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (!CheckEmptyAccNo()) 
            { 
                // Resetting DialogResult to None keeps the dialog open so the user can correct the
                // entry.
                this.DialogResult = DialogResult.None; 
                return; 
            }
            string sGSTControlAccNo = luEdtGSTControlAccNo.EditValue == null ? string.Empty : luEdtGSTControlAccNo.EditValue.ToString();
            // The account number is saved in its string form.
            myCommand.SetGSTSetting(GSTSettingName.GSTControlAccNo, sGSTControlAccNo);
            this.DialogResult = DialogResult.OK;
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void hylinkEditOpenAccountMaint_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Returns without opening anything when the GL_ACC_OPEN access check fails.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_OPEN", true)) return;

            LaunchAppForm(typeof(FormAccountMaintenance).AssemblyQualifiedName);
        }

        public void LaunchAppForm(string className)
        {
            // Creates the form from its assembly-qualified name and passes myDBSetting as the
            // single constructor argument, typed by its runtime type.
            new ThreadForm(
                    className,
                    new Type[] { myDBSetting.GetType() },
                    new object[] { myDBSetting },
                    ThreadForm.DefaultInitFormFunc.Invoke
                ).Show();
        }

        private void FormGSTControlAccNoSetting_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so the list is reloaded whenever the form regains focus.
            GSTCtrlLookupEdit.Refresh(luEdtGSTControlAccNo.Properties);
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormGSTControlAccNoSetting));
            this.sbtnCancel = new SimpleButton();
            this.sbtnOK = new SimpleButton();
            this.luEdtGSTControlAccNo = new LookUpEdit();
            this.label2 = new Label();
            this.hylinkEditOpenAccountMaint = new HyperLinkEdit();
            ((ISupportInitialize)(this.luEdtGSTControlAccNo.Properties)).BeginInit();
            ((ISupportInitialize)(this.hylinkEditOpenAccountMaint.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new EventHandler(this.sbtnOK_Click);
            // 
            // luEdtGSTControlAccNo
            // 
            resources.ApplyResources(this.luEdtGSTControlAccNo, "luEdtGSTControlAccNo");
            this.luEdtGSTControlAccNo.Name = "luEdtGSTControlAccNo";
            this.luEdtGSTControlAccNo.Properties.AllowNullInput = DefaultBoolean.True;
            this.luEdtGSTControlAccNo.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("luEdtGSTControlAccNo.Properties.Buttons"))});
            this.luEdtGSTControlAccNo.Properties.NullText = resources.GetString("luEdtGSTControlAccNo.Properties.NullText");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // hylinkEditOpenAccountMaint
            // 
            resources.ApplyResources(this.hylinkEditOpenAccountMaint, "hylinkEditOpenAccountMaint");
            this.hylinkEditOpenAccountMaint.Name = "hylinkEditOpenAccountMaint";
            this.hylinkEditOpenAccountMaint.Properties.Appearance.BackColor = (Color)resources.GetObject("hylinkEditOpenAccountMaint.Properties.Appearance.BackColor");
            this.hylinkEditOpenAccountMaint.Properties.Appearance.Options.UseBackColor = true;
            this.hylinkEditOpenAccountMaint.Properties.BorderStyle = BorderStyles.NoBorder;
            this.hylinkEditOpenAccountMaint.OpenLink += new OpenLinkEventHandler(this.hylinkEditOpenAccountMaint_OpenLink);
            // 
            // FormGSTControlAccNoSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.hylinkEditOpenAccountMaint);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.luEdtGSTControlAccNo);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGSTControlAccNoSetting";
            this.ShowInTaskbar = false;
            this.Activated += new EventHandler(this.FormGSTControlAccNoSetting_Activated);
            ((ISupportInitialize)(this.luEdtGSTControlAccNo.Properties)).EndInit();
            ((ISupportInitialize)(this.hylinkEditOpenAccountMaint.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
