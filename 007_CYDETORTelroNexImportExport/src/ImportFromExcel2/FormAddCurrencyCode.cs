/*
 * Modal prompt that shows a caller-supplied message and lets the user choose a currency from a
 * lookup that CurrencyLookupEditBuilder fills using the passed DBSetting, with an always checkbox.
 * The first currency row is preselected when possible; once OK closes the dialog with
 * DialogResult.OK, the caller reads NewValue and IsAlways.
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
	public class FormAddCurrencyCode : XtraForm {
		private DBSetting myDBSetting;
		private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit chkedtAlways;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrency;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblMessage;

		/// <summary>
		/// Gives the lookup's display text rather than its key value, so the result matches what
		/// the user picked on screen.
		/// </summary>
		public string NewValue {
			get { return lookUpEditCurrency.Text; }
		}

		public bool IsAlways {
			get { return CYDETOR.Data.Convert.ToBoolean(chkedtAlways.EditValue); }
		}

		public FormAddCurrencyCode(string message, DBSetting aDBSetting) {
			InitializeComponent();
			this.AfterInitializeComponent();

			myDBSetting = aDBSetting;
			myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
			// Runs after InitializeComponent creates the editor and before the DataSource check
			// below, which inspects the editor's properties as this call leaves them.
			myCurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrency.Properties, myDBSetting);
            DataTable dataSource = lookUpEditCurrency.Properties.DataSource as DataTable;
            if(dataSource != null) {
                DataTable table = dataSource;
                // An empty table, or one without the ValueMember column, leaves no currency
                // preselected; with rows present, row 0's ValueMember cell becomes EditValue.
                if(table != null && table.Rows.Count > 0 && table.Columns.IndexOf(lookUpEditCurrency.Properties.ValueMember) >= 0) {
                    lookUpEditCurrency.EditValue = table.Rows[0][lookUpEditCurrency.Properties.ValueMember];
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.FormAddCurrencyCode));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.lookUpEditCurrency = new DevExpress.XtraEditors.LookUpEdit();
			this.chkedtAlways = new DevExpress.XtraEditors.CheckEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrency.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnOK);
			this.panelControl1.Controls.Add(this.lookUpEditCurrency);
			this.panelControl1.Controls.Add(this.chkedtAlways);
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
			// lookUpEditCurrency
			// 
			resources.ApplyResources(this.lookUpEditCurrency, "lookUpEditCurrency");
			this.lookUpEditCurrency.Name = "lookUpEditCurrency";
			this.lookUpEditCurrency.Properties.AccessibleDescription = resources.GetString("lookUpEditCurrency.Properties.AccessibleDescription");
			this.lookUpEditCurrency.Properties.AccessibleName = resources.GetString("lookUpEditCurrency.Properties.AccessibleName");
			this.lookUpEditCurrency.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditCurrency.Properties.AutoHeight")));
			this.lookUpEditCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpEditCurrency.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lookUpEditCurrency.Properties.Mask.AutoComplete")));
			this.lookUpEditCurrency.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpEditCurrency.Properties.Mask.BeepOnError")));
			this.lookUpEditCurrency.Properties.Mask.EditMask = resources.GetString("lookUpEditCurrency.Properties.Mask.EditMask");
			this.lookUpEditCurrency.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpEditCurrency.Properties.Mask.IgnoreMaskBlank")));
			this.lookUpEditCurrency.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lookUpEditCurrency.Properties.Mask.MaskType")));
			this.lookUpEditCurrency.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpEditCurrency.Properties.Mask.PlaceHolder")));
			this.lookUpEditCurrency.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpEditCurrency.Properties.Mask.SaveLiteral")));
			this.lookUpEditCurrency.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpEditCurrency.Properties.Mask.ShowPlaceHolders")));
			this.lookUpEditCurrency.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpEditCurrency.Properties.Mask.UseMaskAsDisplayFormat")));
			this.lookUpEditCurrency.Properties.NullText = resources.GetString("lookUpEditCurrency.Properties.NullText");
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
			// FormAddCurrencyCode
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.panelControl1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAddCurrencyCode";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrency.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
