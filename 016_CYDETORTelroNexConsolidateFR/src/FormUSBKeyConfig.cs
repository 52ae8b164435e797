/*
 * Edits the current row of a DataTable loaded through USBKeyConfig. The row holds a choice from
 * the USBKeyConfigType values, a server name and a port. The three editors are bound to columns of
 * that table, so input lands in the row, and EndCurrentEdit must run before the table is read or
 * checked for changes. The OK button and the closing prompt follow the same sequence: validate
 * with Save, write the values with SaveData, then call AcceptChanges so the table no longer
 * reports changes. Choice index 1 is the only one that enables and requires the server name and
 * port.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ConsolidateFR;

#endregion

namespace CYDETOR.TelroNex.ConsolidateFR
{
	public class FormUSBKeyConfig : DevExpress.XtraEditors.XtraForm
  	{
		/// <summary>
		/// Login setting, used only to set up the form's controls through FormControlUtil; the
		/// configuration itself is read and written through myUSBKeyConfig, which is created from
		/// the second constructor argument.
		/// </summary>
		private DBSetting myDBSetting;
        private USBKeyConfig myUSBKeyConfig;
        private DataTable myTable;

		private System.ComponentModel.IContainer components;

  private DevExpress.XtraEditors.SimpleButton sBtnOK;
  private DevExpress.XtraEditors.TextEdit txtServerName;
  private DevExpress.XtraEditors.LabelControl labelControl1;
  private DevExpress.XtraEditors.TextEdit txtPort;
  private DevExpress.XtraEditors.LabelControl labelControl2;
  private DevExpress.XtraEditors.SimpleButton sbtnCancel;
  private DevExpress.XtraEditors.LabelControl labelControl3;
  private DevExpress.XtraEditors.RadioGroup rdType;
		public FormUSBKeyConfig(DBSetting loginDBSetting, DBSetting dbSetting)
		{
            myDBSetting = loginDBSetting;

			//
			// Required for Windows Form Designer support
			//
  InitializeComponent();
  System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The radio items are filled from the enum before binding, so the bound ConfigType
            // value selects an item by its position; SelectedIndex is later cast back to
            // USBKeyConfigType when saving.
            rdType.Properties.Items.AddEnum(typeof(USBKeyConfigType));
            myUSBKeyConfig = USBKeyConfig.Create(dbSetting);
            myTable = myUSBKeyConfig.LoadUSBKeyConfig();
            DataBinding();
            InitFormControls();
            this.Icon = Application.Icon;
		}

        private void DataBinding()
        {
            rdType.DataBindings.Clear();
            // The binding is on SelectedIndex, so ConfigType holds the item's position rather than
            // its text.
            rdType.DataBindings.Add("SelectedIndex", myTable, "ConfigType");

            txtServerName.DataBindings.Clear();
            txtServerName.DataBindings.Add("EditValue", myTable, "ServerName");

            txtPort.DataBindings.Clear();
            txtPort.DataBindings.Add("EditValue", myTable, "Port");

        }

        private void InitFormControls()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formUtil.InitControls(this);
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // Commits what is typed in the editors into myTable before the values are validated
            // and saved.
            EndCurrentEdit();
            if (Save())
            {
                myUSBKeyConfig.SaveData((USBKeyConfigType)rdType.SelectedIndex, txtServerName.EditValue.ToString(), CYDETOR.Data.Convert.ToInt32(txtPort.EditValue));
                // Clearing the change state matters here: setting DialogResult closes the form,
                // and FormClosing would otherwise still see changes and ask to save again.
                myTable.AcceptChanges();
                DialogResult = DialogResult.OK;
            }
            else
            {
                // None keeps the dialog open so the user can correct the field that Save has
                // focused.
                DialogResult = DialogResult.None;
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel; either way the close goes
            // through FormClosing, which asks about unsaved changes.
            Close();
        }

        private void FormUSBKeyConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            EndCurrentEdit();
            // GetChanges returns null when the table has no added, changed or deleted rows, so an
            // unchanged form closes without a prompt.
            if (myTable.GetChanges() != null)
            {				
			    // Cancel keeps the form open, Yes validates and saves, and any other answer lets
			    // the form close with the edits left unsaved.
			    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
			
				if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
				else if (result == DialogResult.Yes)
				{
                    if (Save())
				    {
                        myUSBKeyConfig.SaveData((USBKeyConfigType)rdType.SelectedIndex, txtServerName.EditValue.ToString(), CYDETOR.Data.Convert.ToInt32(txtPort.EditValue));
		                myTable.AcceptChanges();
		                DialogResult = DialogResult.OK;
				    }
				    else
                        e.Cancel = true;
				}
            }
        }

        /// <summary>
        /// Only validates and writes nothing. It checks the fields only when choice 1 is selected,
        /// so other choices pass with an empty server and port. On an empty field it shows a
        /// message, focuses that field and returns false, checking the server name before the port.
        /// </summary>
        private bool Save()
        {
            if (rdType.SelectedIndex == 1)
            {
                if (txtServerName.EditValue.ToString().Trim().Length == 0)
                {
					AppMessage.ShowInformationMessage("Server Name must be filled.");
                    txtServerName.Focus();
                    return false ;
                }

                if (txtPort.EditValue.ToString().Trim().Length == 0)
                {
					AppMessage.ShowInformationMessage("Port must be filled.");
                    txtPort.Focus();
                    return false ;
                }
            }

            return true;
        }

        /// <summary>
        /// Ends the pending edit through the server name editor's binding manager so values typed
        /// into the bound editors reach myTable's row.
        /// </summary>
        private void EndCurrentEdit()
        {
            txtServerName.BindingManager.EndCurrentEdit();
        }

        private void rdType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Server name and port apply only to choice 1, matching the check in Save.
            txtServerName.Enabled = rdType.SelectedIndex == 1;
            txtPort.Enabled = rdType.SelectedIndex == 1;
        }

  		/// <summary> 
  		/// Clean up any resources being used.
  		/// </summary>
  		protected override void Dispose( bool disposing )
  		{
  			if( disposing )
  			{
  				if (components != null) 
                {
  					components.Dispose();
                }
  			}
  			base.Dispose( disposing );
  		}

  		#region Windows Form Designer generated code
  		/// <summary>
  		/// Required method for Designer support - do not modify
  		/// the contents of this method with the code editor.
  		/// </summary>
  		private void InitializeComponent()
  		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUSBKeyConfig));
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtServerName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtPort = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.rdType = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // txtServerName
            // 
            resources.ApplyResources(this.txtServerName, "txtServerName");
            this.txtServerName.Name = "txtServerName";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // txtPort
            // 
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.Name = "txtPort";
            this.txtPort.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPort.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // rdType
            // 
            resources.ApplyResources(this.rdType, "rdType");
            this.rdType.Name = "rdType";
            this.rdType.SelectedIndexChanged += new System.EventHandler(this.rdType_SelectedIndexChanged);
            // 
            // FormUSBKeyConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.rdType);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.sBtnOK);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUSBKeyConfig";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUSBKeyConfig_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
  		#endregion
  	}
}
