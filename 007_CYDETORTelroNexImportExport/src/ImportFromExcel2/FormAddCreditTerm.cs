/*
 * Modal prompt that shows a caller-supplied message and offers credit terms in a lookup that
 * DisplayTermLookupEditBuilder fills using the passed DBSetting, with an always checkbox. The
 * constructor preselects the first row when it can, so the dialog usually opens with a value.
 * After OK closes it with DialogResult.OK, the caller reads NewValue and IsAlways.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2 {
	public class FormAddCreditTerm : XtraForm {
		private DBSetting myDBSetting;
		private DisplayTermLookupEditBuilder myCreditTermLookupEditBuilder;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit chkedtAlways;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditCreditTerm;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblMessage;

		/// <summary>
		/// Returns the editor's displayed text, not its EditValue, so callers get what the user
		/// sees in the box.
		/// </summary>
		public string NewValue {
			get { return lookUpEditCreditTerm.Text; }
		}

		public bool IsAlways {
			get { return CYDETOR.Data.Convert.ToBoolean(chkedtAlways.EditValue); }
		}

		public FormAddCreditTerm(string message, DBSetting aDBSetting) {
			InitializeComponent();
			this.AfterInitializeComponent();

			myDBSetting = aDBSetting;
            myCreditTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
			// The lines below read DataSource and ValueMember after this call, so moving them
			// above it would inspect the editor before it is built.
			myCreditTermLookupEditBuilder.BuildLookupEdit(lookUpEditCreditTerm.Properties, myDBSetting);
            DataTable dataSource = lookUpEditCreditTerm.Properties.DataSource as DataTable;
            if(dataSource != null) {
                DataTable table = dataSource;
                // Preselects only when the table has rows and contains the ValueMember column;
                // with three rows, row 0's value is chosen, while an empty table or a missing
                // column leaves the editor unset.
                if(table != null && table.Rows.Count > 0 && table.Columns.IndexOf(lookUpEditCreditTerm.Properties.ValueMember) >= 0) {
                    lookUpEditCreditTerm.EditValue = table.Rows[0][lookUpEditCreditTerm.Properties.ValueMember];
                }
            }

			lblMessage.Text = message;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.FormAddCreditTerm));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.chkedtAlways = new DevExpress.XtraEditors.CheckEdit();
			this.lookUpEditCreditTerm = new DevExpress.XtraEditors.LookUpEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCreditTerm.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnOK);
			this.panelControl1.Controls.Add(this.chkedtAlways);
			this.panelControl1.Controls.Add(this.lookUpEditCreditTerm);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.lblMessage);
			this.panelControl1.Name = "panelControl1";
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
			// lookUpEditCreditTerm
			// 
			resources.ApplyResources(this.lookUpEditCreditTerm, "lookUpEditCreditTerm");
			this.lookUpEditCreditTerm.Name = "lookUpEditCreditTerm";
			this.lookUpEditCreditTerm.Properties.AccessibleDescription = resources.GetString("lookUpEditCreditTerm.Properties.AccessibleDescription");
			this.lookUpEditCreditTerm.Properties.AccessibleName = resources.GetString("lookUpEditCreditTerm.Properties.AccessibleName");
			this.lookUpEditCreditTerm.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditCreditTerm.Properties.AutoHeight")));
			this.lookUpEditCreditTerm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpEditCreditTerm.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lookUpEditCreditTerm.Properties.Mask.AutoComplete")));
			this.lookUpEditCreditTerm.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpEditCreditTerm.Properties.Mask.BeepOnError")));
			this.lookUpEditCreditTerm.Properties.Mask.EditMask = resources.GetString("lookUpEditCreditTerm.Properties.Mask.EditMask");
			this.lookUpEditCreditTerm.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpEditCreditTerm.Properties.Mask.IgnoreMaskBlank")));
			this.lookUpEditCreditTerm.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lookUpEditCreditTerm.Properties.Mask.MaskType")));
			this.lookUpEditCreditTerm.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpEditCreditTerm.Properties.Mask.PlaceHolder")));
			this.lookUpEditCreditTerm.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpEditCreditTerm.Properties.Mask.SaveLiteral")));
			this.lookUpEditCreditTerm.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpEditCreditTerm.Properties.Mask.ShowPlaceHolders")));
			this.lookUpEditCreditTerm.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpEditCreditTerm.Properties.Mask.UseMaskAsDisplayFormat")));
			this.lookUpEditCreditTerm.Properties.NullText = resources.GetString("lookUpEditCreditTerm.Properties.NullText");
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
			// FormAddCreditTerm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAddCreditTerm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCreditTerm.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
