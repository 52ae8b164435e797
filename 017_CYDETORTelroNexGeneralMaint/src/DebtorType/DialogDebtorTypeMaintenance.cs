/*
 * A modal dialog for editing one debtor type record held in a DebtorTypeEntity. The constructor
 * binds four editors to the entity's DebtorTypeTable, then asks UDFUtil to add extra tabs for that
 * table. If no tabs are added, the dialog hides the tab control and shrinks the form.
 * FormControlUtil then sets up the form's controls. On OK, pending edits are pushed into the
 * table, an empty code is rejected, and the entity is saved; either failure keeps the dialog open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Application;

using CYDETOR.TelroNex.GeneralMaint.DebtorType;

namespace CYDETOR.TelroNex.GeneralMaint.DebtorType
{
	public class DialogDebtorTypeMaintenance : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Set by the constructor and read by BindingData and Save. The DebtorTypeEntity setter
		/// replaces it without rebinding the editors, so the editors stay bound to the earlier
		/// table.
		/// </summary>
		private DebtorTypeEntity myDebtorTypeEntity;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit chkEdtIsActive;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton myCancelButton;
		private DevExpress.XtraEditors.SimpleButton myOKButton;
		private DevExpress.XtraEditors.TextEdit txtedtDebtorType;
		private DevExpress.XtraEditors.TextEdit txtedtDesc;
		private DevExpress.XtraEditors.TextEdit txtedtDesc2;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private Label lblDebtorType;
		private Label lblDesc;
		
		#region "Constructor and Binding"
		public DialogDebtorTypeMaintenance(CYDETOR.TelroNex.GeneralMaint.DebtorType.DebtorTypeEntity debtorType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);		
			
			this.Icon = Application.Icon;
			this.myDebtorTypeEntity = debtorType;
			this.BindingData();

            InitFormControls();
		}
		

		private void BindingData()
		{
			DataTable dt = myDebtorTypeEntity.DebtorTypeTable;
			
			txtedtDebtorType.DataBindings.Clear();
			txtedtDebtorType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dt, "DebtorType"));
			txtedtDesc.DataBindings.Clear();
			txtedtDesc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dt, "Description"));
            txtedtDesc2.DataBindings.Clear();
            txtedtDesc2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dt, "Desc2"));
            chkEdtIsActive.DataBindings.Clear();
            chkEdtIsActive.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dt, "IsActive"));

            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(this.myDebtorTypeEntity.Command.DBSetting);
            udfUtil.SetupTabControl(xtraTabControl1, "DebtorType", dt);
            if (xtraTabControl1.TabPages.Count == 0)
            {
                xtraTabControl1.Visible = false;
                // Takes back the hidden tab area's height so no blank band remains; a 150-pixel
                // tab control makes the form 150 pixels shorter.
                this.Height -= xtraTabControl1.Height;
            }
		}

        private void InitFormControls()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(this.myDebtorTypeEntity.Command.DBSetting);
            formControlUtil.InitControls(this);
        }
		
		public CYDETOR.TelroNex.GeneralMaint.DebtorType.DebtorTypeEntity DebtorTypeEntity
		{
			set { this.myDebtorTypeEntity  = value;}
		}
		
		public string DebtorType
		{
			// Reads the editor rather than the table, so it reflects typing that EndCurrentEdit
			// has not yet pushed into the row.
			get { return txtedtDebtorType.EditValue.ToString(); }
			set { txtedtDebtorType.EditValue = value; }
		}
		
		public string Description
		{
			get { return txtedtDesc.EditValue.ToString(); }
			set { txtedtDesc.EditValue = value; }
		}
		
        public string Description2
		{
            get { return txtedtDesc2.EditValue.ToString(); }
            set { txtedtDesc2.EditValue = value; }
		}
		
		/// <summary>
		/// Uses the same "T"/"F" codes that chkEdtIsActive stores as ValueChecked and
		/// ValueUnchecked. In the setter, any value other than "T", including null, unchecks the
		/// box.
		/// </summary>
		public string IsActive
		{
			get
			{
				if (chkEdtIsActive.Checked == true)
					return "T";
				else
					return "F";
			}
			set
			{
				if (value == "T")
					chkEdtIsActive.Checked = true;
				else
					chkEdtIsActive.Checked = false;
			}
		}
		#endregion		
		
		private void btnOk_Click_1(object sender, System.EventArgs e)
		{
			// Commits the editors' values into the current DataTable row before validating;
			// without this, Save would write the row as it was before the latest edits.
			this.EndCurrentEdit();
			
			if (this.DebtorType.Trim() == string.Empty)
            {
                AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorMsg_EmptyDebtorType, new object[0]));
                // The OK button carries DialogResult.OK, so resetting it to None stops the dialog
                // from closing after the error.
                this.DialogResult = DialogResult.None;
				this.txtedtDebtorType.Focus();
				return;
			}
			if (!Save())
				this.DialogResult = DialogResult.None;
		}
		
		/// <summary>
		/// Returns false only for AppException, after showing its message; other exceptions are not
		/// caught here and pass out of the click handler.
		/// </summary>
		private bool Save()
		{
			try
			{
				myDebtorTypeEntity.Save();
			}
			catch (AppException e)
			{
				AppMessage.ShowErrorMessage(e.Message);
				return false;
			}
			return true;
		}
		
		private void EndCurrentEdit()
		{
			// All four editors bind to the same DataTable, so ending the edit through one editor's
			// binding manager commits the shared row for all of them.
			this.txtedtDebtorType.BindingManager.EndCurrentEdit();
		}
		
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Auto Generate code by Visual Studio .NET
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogDebtorTypeMaintenance));
            this.txtedtDebtorType = new DevExpress.XtraEditors.TextEdit();
            this.lblDebtorType = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtedtDesc = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.txtedtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDebtorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtedtDebtorType
            // 
            resources.ApplyResources(this.txtedtDebtorType, "txtedtDebtorType");
            this.txtedtDebtorType.Name = "txtedtDebtorType";
            this.txtedtDebtorType.Properties.AccessibleDescription = resources.GetString("txtedtDebtorType.Properties.AccessibleDescription");
            this.txtedtDebtorType.Properties.AccessibleName = resources.GetString("txtedtDebtorType.Properties.AccessibleName");
            this.txtedtDebtorType.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDebtorType.Properties.AutoHeight")));
            this.txtedtDebtorType.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDebtorType.Properties.Mask.AutoComplete")));
            this.txtedtDebtorType.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDebtorType.Properties.Mask.BeepOnError")));
            this.txtedtDebtorType.Properties.Mask.EditMask = resources.GetString("txtedtDebtorType.Properties.Mask.EditMask");
            this.txtedtDebtorType.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDebtorType.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDebtorType.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDebtorType.Properties.Mask.MaskType")));
            this.txtedtDebtorType.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDebtorType.Properties.Mask.PlaceHolder")));
            this.txtedtDebtorType.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDebtorType.Properties.Mask.SaveLiteral")));
            this.txtedtDebtorType.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDebtorType.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDebtorType.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDebtorType.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDebtorType.Properties.MaxLength = 20;
            this.txtedtDebtorType.Properties.NullValuePrompt = resources.GetString("txtedtDebtorType.Properties.NullValuePrompt");
            this.txtedtDebtorType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDebtorType.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblDebtorType
            // 
            resources.ApplyResources(this.lblDebtorType, "lblDebtorType");
            this.lblDebtorType.Name = "lblDebtorType";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            // 
            // txtedtDesc
            // 
            resources.ApplyResources(this.txtedtDesc, "txtedtDesc");
            this.txtedtDesc.Name = "txtedtDesc";
            this.txtedtDesc.Properties.AccessibleDescription = resources.GetString("txtedtDesc.Properties.AccessibleDescription");
            this.txtedtDesc.Properties.AccessibleName = resources.GetString("txtedtDesc.Properties.AccessibleName");
            this.txtedtDesc.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDesc.Properties.AutoHeight")));
            this.txtedtDesc.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDesc.Properties.Mask.AutoComplete")));
            this.txtedtDesc.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.BeepOnError")));
            this.txtedtDesc.Properties.Mask.EditMask = resources.GetString("txtedtDesc.Properties.Mask.EditMask");
            this.txtedtDesc.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDesc.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDesc.Properties.Mask.MaskType")));
            this.txtedtDesc.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDesc.Properties.Mask.PlaceHolder")));
            this.txtedtDesc.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.SaveLiteral")));
            this.txtedtDesc.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDesc.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDesc.Properties.MaxLength = 40;
            this.txtedtDesc.Properties.NullValuePrompt = resources.GetString("txtedtDesc.Properties.NullValuePrompt");
            this.txtedtDesc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDesc.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtIsActive
            // 
            resources.ApplyResources(this.chkEdtIsActive, "chkEdtIsActive");
            this.chkEdtIsActive.Name = "chkEdtIsActive";
            this.chkEdtIsActive.Properties.AccessibleDescription = resources.GetString("chkEdtIsActive.Properties.AccessibleDescription");
            this.chkEdtIsActive.Properties.AccessibleName = resources.GetString("chkEdtIsActive.Properties.AccessibleName");
            this.chkEdtIsActive.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtIsActive.Properties.AutoHeight")));
            this.chkEdtIsActive.Properties.Caption = resources.GetString("chkEdtIsActive.Properties.Caption");
            this.chkEdtIsActive.Properties.DisplayValueChecked = resources.GetString("chkEdtIsActive.Properties.DisplayValueChecked");
            this.chkEdtIsActive.Properties.DisplayValueGrayed = resources.GetString("chkEdtIsActive.Properties.DisplayValueGrayed");
            this.chkEdtIsActive.Properties.DisplayValueUnchecked = resources.GetString("chkEdtIsActive.Properties.DisplayValueUnchecked");
            this.chkEdtIsActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.chkEdtIsActive.Properties.ValueChecked = "T";
            this.chkEdtIsActive.Properties.ValueUnchecked = "F";
            // 
            // txtedtDesc2
            // 
            resources.ApplyResources(this.txtedtDesc2, "txtedtDesc2");
            this.txtedtDesc2.Name = "txtedtDesc2";
            this.txtedtDesc2.Properties.AccessibleDescription = resources.GetString("txtedtDesc2.Properties.AccessibleDescription");
            this.txtedtDesc2.Properties.AccessibleName = resources.GetString("txtedtDesc2.Properties.AccessibleName");
            this.txtedtDesc2.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDesc2.Properties.AutoHeight")));
            this.txtedtDesc2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDesc2.Properties.Mask.AutoComplete")));
            this.txtedtDesc2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.BeepOnError")));
            this.txtedtDesc2.Properties.Mask.EditMask = resources.GetString("txtedtDesc2.Properties.Mask.EditMask");
            this.txtedtDesc2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDesc2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDesc2.Properties.Mask.MaskType")));
            this.txtedtDesc2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDesc2.Properties.Mask.PlaceHolder")));
            this.txtedtDesc2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.SaveLiteral")));
            this.txtedtDesc2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDesc2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDesc2.Properties.MaxLength = 40;
            this.txtedtDesc2.Properties.NullValuePrompt = resources.GetString("txtedtDesc2.Properties.NullValuePrompt");
            this.txtedtDesc2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDesc2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Controls.Add(this.myOKButton);
            this.panel1.Name = "panel1";
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.btnOk_Click_1);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.txtedtDebtorType);
            this.panelControl1.Controls.Add(this.txtedtDesc2);
            this.panelControl1.Controls.Add(this.chkEdtIsActive);
            this.panelControl1.Controls.Add(this.txtedtDesc);
            this.panelControl1.Controls.Add(this.lblDesc);
            this.panelControl1.Controls.Add(this.lblDebtorType);
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // DialogDebtorTypeMaintenance
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogDebtorTypeMaintenance";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDebtorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
