/*
 * Shows a modal dialog for one sales agent commission, binding its WithinDay and Percentage
 * editors to the entity's commission table so that typed values land in that table's row. Clicking
 * OK or closing the window first pushes pending edits into the row with EndCurrentEdit, then saves
 * through the entity. A failed save shows the error and keeps the dialog open. A WithinDay of zero
 * is treated as a new entry, which changes the title and skips the unsaved-changes prompt on
 * close.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
	public class FormCommissionEdit : DevExpress.XtraEditors.XtraForm
	{
		private SalesAgentCommissionEntity mySalesAgentCommissionEntity;
		private DBSetting myDBSetting;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton myCancelButton;
		private DevExpress.XtraEditors.SimpleButton myOKButton;
		private DevExpress.XtraEditors.TextEdit txtedtPercentage;
		private DevExpress.XtraEditors.TextEdit txtedtWithinDay;
		private System.Windows.Forms.Label lblPercentage;
		private System.Windows.Forms.Label lblWithinDay;
		private System.Windows.Forms.Panel panel1;

		public FormCommissionEdit(SalesAgentCommissionEntity entity, DBSetting dbSetting)
		{
			InitializeComponent();

			this.AfterInitializeComponent();

			this.Icon = Application.Icon;
			
			this.mySalesAgentCommissionEntity = entity;
			this.myDBSetting = dbSetting;
			this.BindingData();

			FormControlUtil ctlUtil = new FormControlUtil(myDBSetting);
			ctlUtil.SetupRepositoryItem(this.txtedtWithinDay.Properties, "Integer"); 
			ctlUtil.SetupRepositoryItem(this.txtedtPercentage.Properties, "Percent"); 
			ctlUtil.InitControls(this);
		}

		#region Utils

		/// <summary>
		/// Each editor's bindings are cleared before one is added, so a repeated call leaves a
		/// single binding per editor; a second binding on the same EditValue property would fail.
		/// </summary>
		private void BindingData()
		{
			DataTable dataTable = this.mySalesAgentCommissionEntity.SalesAgentCommissionTable;
			this.txtedtWithinDay.DataBindings.Clear();
			this.txtedtWithinDay.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dataTable, "WithinDay"));
			this.txtedtPercentage.DataBindings.Clear();
			this.txtedtPercentage.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dataTable, "Percentage"));
		}

		private bool Save()
		{
			try 
			{
				this.mySalesAgentCommissionEntity.Save();
				return true;
			} 
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return false;
			}
		}

		private void EndCurrentEdit()
		{
			// Both editors are bound to the same DataTable, so this one binding manager commits
			// the pending values of both into the row. Without this step, a value still being
			// typed would be missing from Save and from IsModified.
			this.txtedtWithinDay.BindingManager.EndCurrentEdit();
		}
		#endregion
		
		#region Window Events
		private void myOKButton_Click(object sender, System.EventArgs e)
		{
			this.EndCurrentEdit();
			// The OK button's DialogResult has already been applied to the form when this handler
			// runs. Resetting it to None keeps the modal dialog open after a failed save, so the
			// entry can be corrected.
			if (!this.Save())
				this.DialogResult = DialogResult.None;
		}

		private void myCancelButton_Click(object sender, System.EventArgs e)
		{
			// Closing goes through FormClosing, which may still ask whether to save modified data.
			this.Close();
		}
		
		private void DialogCommissionMaintenance_Load(object sender, System.EventArgs e)
		{
			this.Icon = Application.Icon;
			// A WithinDay of 0 is treated as a new commission and gets the new-entry title.
			// Otherwise the title includes the day count, for example 30.
			if (this.mySalesAgentCommissionEntity.WithinDay == 0) 
			{
				this.Text = Localization.Localizer.GetString(GeneralMaintStringId.Code_NewSalesAgentCommission);
			} 
			else 
			{
				this.Text = Localization.Localizer.GetString(GeneralMaintStringId.Code_EditSalesAgentCommission, this.mySalesAgentCommissionEntity.WithinDay.ToString());
			}
		}

		private void DialogCommissionMaintenance_Activated(object sender, System.EventArgs e)
		{
			// This runs on every activation, so focus returns to WithinDay whenever the dialog
			// regains focus.
			txtedtWithinDay.Focus();
		}
		
		private void FormCommissionEdit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			this.EndCurrentEdit();

			// The prompt appears only for modified entries with a nonzero WithinDay. A zero
			// WithinDay closes without asking, and answering No closes without saving.
			if (this.mySalesAgentCommissionEntity.IsModified && this.mySalesAgentCommissionEntity.WithinDay != 0) 
			{
				DialogResult dlgResult = AppMessage.ShowConfirmSaveChangesMessage();
				if (dlgResult == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
				else if (dlgResult == DialogResult.Yes) // 保存
				{
					// Save reports its own error, and a failure here cancels the close so the
					// edits stay in the dialog.
					if (!this.Save())
						e.Cancel = true;
				}
			}
		}
		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCommissionEdit));
			this.lblWithinDay = new System.Windows.Forms.Label();
			this.lblPercentage = new System.Windows.Forms.Label();
			this.txtedtWithinDay = new DevExpress.XtraEditors.TextEdit();
			this.txtedtPercentage = new DevExpress.XtraEditors.TextEdit();
			this.panel1 = new System.Windows.Forms.Panel();
			this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
			this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.txtedtWithinDay.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtPercentage.Properties)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblWithinDay
			// 
			resources.ApplyResources(this.lblWithinDay, "lblWithinDay");
			this.lblWithinDay.Name = "lblWithinDay";
			// 
			// lblPercentage
			// 
			resources.ApplyResources(this.lblPercentage, "lblPercentage");
			this.lblPercentage.Name = "lblPercentage";
			// 
			// txtedtWithinDay
			// 
			resources.ApplyResources(this.txtedtWithinDay, "txtedtWithinDay");
			this.txtedtWithinDay.Name = "txtedtWithinDay";
			this.txtedtWithinDay.Properties.AccessibleDescription = resources.GetString("txtedtWithinDay.Properties.AccessibleDescription");
			this.txtedtWithinDay.Properties.AccessibleName = resources.GetString("txtedtWithinDay.Properties.AccessibleName");
			this.txtedtWithinDay.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtWithinDay.Properties.AutoHeight")));
			this.txtedtWithinDay.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtWithinDay.Properties.Mask.AutoComplete")));
			this.txtedtWithinDay.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtWithinDay.Properties.Mask.BeepOnError")));
			this.txtedtWithinDay.Properties.Mask.EditMask = resources.GetString("txtedtWithinDay.Properties.Mask.EditMask");
			this.txtedtWithinDay.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtWithinDay.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtWithinDay.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtWithinDay.Properties.Mask.MaskType")));
			this.txtedtWithinDay.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtWithinDay.Properties.Mask.PlaceHolder")));
			this.txtedtWithinDay.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtWithinDay.Properties.Mask.SaveLiteral")));
			this.txtedtWithinDay.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtWithinDay.Properties.Mask.ShowPlaceHolders")));
			this.txtedtWithinDay.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtWithinDay.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtWithinDay.Properties.NullValuePrompt = resources.GetString("txtedtWithinDay.Properties.NullValuePrompt");
			this.txtedtWithinDay.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtWithinDay.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// txtedtPercentage
			// 
			resources.ApplyResources(this.txtedtPercentage, "txtedtPercentage");
			this.txtedtPercentage.Name = "txtedtPercentage";
			this.txtedtPercentage.Properties.AccessibleDescription = resources.GetString("txtedtPercentage.Properties.AccessibleDescription");
			this.txtedtPercentage.Properties.AccessibleName = resources.GetString("txtedtPercentage.Properties.AccessibleName");
			this.txtedtPercentage.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtPercentage.Properties.AutoHeight")));
			this.txtedtPercentage.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtPercentage.Properties.Mask.AutoComplete")));
			this.txtedtPercentage.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtPercentage.Properties.Mask.BeepOnError")));
			this.txtedtPercentage.Properties.Mask.EditMask = resources.GetString("txtedtPercentage.Properties.Mask.EditMask");
			this.txtedtPercentage.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtPercentage.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtPercentage.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtPercentage.Properties.Mask.MaskType")));
			this.txtedtPercentage.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtPercentage.Properties.Mask.PlaceHolder")));
			this.txtedtPercentage.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtPercentage.Properties.Mask.SaveLiteral")));
			this.txtedtPercentage.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtPercentage.Properties.Mask.ShowPlaceHolders")));
			this.txtedtPercentage.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtPercentage.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtPercentage.Properties.NullValuePrompt = resources.GetString("txtedtPercentage.Properties.NullValuePrompt");
			this.txtedtPercentage.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtPercentage.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.myOKButton);
			this.panel1.Controls.Add(this.myCancelButton);
			this.panel1.Name = "panel1";
			// 
			// myOKButton
			// 
			resources.ApplyResources(this.myOKButton, "myOKButton");
			this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.myOKButton.Name = "myOKButton";
			this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
			// 
			// myCancelButton
			// 
			resources.ApplyResources(this.myCancelButton, "myCancelButton");
			this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.myCancelButton.Name = "myCancelButton";
			this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
			// 
			// FormCommissionEdit
			// 
			this.AcceptButton = this.myOKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.myCancelButton;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.txtedtPercentage);
			this.Controls.Add(this.txtedtWithinDay);
			this.Controls.Add(this.lblPercentage);
			this.Controls.Add(this.lblWithinDay);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCommissionEdit";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.DialogCommissionMaintenance_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCommissionEdit_FormClosing);
			this.Load += new System.EventHandler(this.DialogCommissionMaintenance_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtedtWithinDay.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtPercentage.Properties)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
