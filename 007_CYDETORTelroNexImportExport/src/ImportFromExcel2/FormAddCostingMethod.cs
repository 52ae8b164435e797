/*
 * Modal prompt that shows a caller-supplied message and lets the user pick one of five
 * costing-method entries loaded from the form's resources, with an always checkbox. The OK button
 * carries DialogResult.OK, so clicking it closes a modal showing, after which the caller reads
 * NewValue and IsAlways.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2 {
	public class FormAddCostingMethod : XtraForm {
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit chkedtAlways;
		private DevExpress.XtraEditors.ComboBoxEdit cbEditCostingMethod;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label lblMessage;

		/// <summary>
		/// Zero-based position of the picked entry, 0 to 4, or -1 while nothing is picked; typing
		/// is disabled, so free text never reaches this.
		/// </summary>
		public int NewValue {
			get { return cbEditCostingMethod.SelectedIndex; }
		}

		public bool IsAlways {
			get { return CYDETOR.Data.Convert.ToBoolean(chkedtAlways.EditValue); }
		}

		public FormAddCostingMethod(string message) {
			InitializeComponent();
			this.AfterInitializeComponent();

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.FormAddCostingMethod));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.lblMessage = new System.Windows.Forms.Label();
			this.cbEditCostingMethod = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label44 = new System.Windows.Forms.Label();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.chkedtAlways = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEditCostingMethod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.lblMessage);
			this.panelControl1.Controls.Add(this.cbEditCostingMethod);
			this.panelControl1.Controls.Add(this.label44);
			this.panelControl1.Controls.Add(this.sbtnOK);
			this.panelControl1.Controls.Add(this.chkedtAlways);
			this.panelControl1.Name = "panelControl1";
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			// 
			// cbEditCostingMethod
			// 
			resources.ApplyResources(this.cbEditCostingMethod, "cbEditCostingMethod");
			this.cbEditCostingMethod.Name = "cbEditCostingMethod";
			this.cbEditCostingMethod.Properties.AccessibleDescription = resources.GetString("cbEditCostingMethod.Properties.AccessibleDescription");
			this.cbEditCostingMethod.Properties.AccessibleName = resources.GetString("cbEditCostingMethod.Properties.AccessibleName");
			this.cbEditCostingMethod.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditCostingMethod.Properties.AutoHeight")));
			this.cbEditCostingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbEditCostingMethod.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEditCostingMethod.Properties.Items"),
            resources.GetString("cbEditCostingMethod.Properties.Items1"),
            resources.GetString("cbEditCostingMethod.Properties.Items2"),
            resources.GetString("cbEditCostingMethod.Properties.Items3"),
            resources.GetString("cbEditCostingMethod.Properties.Items4")});
			this.cbEditCostingMethod.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("cbEditCostingMethod.Properties.Mask.AutoComplete")));
			this.cbEditCostingMethod.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("cbEditCostingMethod.Properties.Mask.BeepOnError")));
			this.cbEditCostingMethod.Properties.Mask.EditMask = resources.GetString("cbEditCostingMethod.Properties.Mask.EditMask");
			this.cbEditCostingMethod.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("cbEditCostingMethod.Properties.Mask.IgnoreMaskBlank")));
			this.cbEditCostingMethod.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("cbEditCostingMethod.Properties.Mask.MaskType")));
			this.cbEditCostingMethod.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("cbEditCostingMethod.Properties.Mask.PlaceHolder")));
			this.cbEditCostingMethod.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("cbEditCostingMethod.Properties.Mask.SaveLiteral")));
			this.cbEditCostingMethod.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("cbEditCostingMethod.Properties.Mask.ShowPlaceHolders")));
			this.cbEditCostingMethod.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("cbEditCostingMethod.Properties.Mask.UseMaskAsDisplayFormat")));
			this.cbEditCostingMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label44
			// 
			resources.ApplyResources(this.label44, "label44");
			this.label44.Name = "label44";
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
			// FormAddCostingMethod
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAddCostingMethod";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbEditCostingMethod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
