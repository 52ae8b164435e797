/*
 * Shows one row of a caller-supplied DataTable as six data-bound taxable-amount fields. Edits are
 * written back to that row when the form closes. Double-clicking a field opens a tax transaction
 * drill-down for the form's date range. It covers the tax type codes listed for that field.
 * Drill-down needs both the canDrillDown flag and the SYS_BHV_DRILLDOWN access right. The R4 list
 * is also extended, at construction, with tax types from the database whose IRAS tax code is IES.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.GSTProcessor
{
	public class FormSetPartialExemptionExcludedSupplies : XtraForm
	{
		/// <summary>
		/// Each list holds the tax type codes one field drills down into. The R1_O2 list is the
		/// R1_O1 list plus ES-CG.
		/// </summary>
		List<string> myR1_O1TaxableAmtList = new List<string>(new string[] { "SR-CG", "ZRE-CG", "RS-CG", "GS-CG", "ZDA-CG", "OS-TXM-CG", "NTX-CG" });
		List<string> myR1_O2TaxableAmtList = new List<string>(new string[] { "SR-CG", "ZRE-CG", "ES-CG", "RS-CG", "GS-CG", "ZDA-CG", "OS-TXM-CG", "NTX-CG" });
		List<string> myR2TaxableAmtList = new List<string>(new string[] { "DS-ATMS" });
		List<string> myR3TaxableAmtList = new List<string>(new string[] { "DS-I" });
		/// <summary>
		/// Starts with IES and gains matching database tax types in RebuildDrillDownTaxList.
		/// </summary>
		List<string> myR4TaxableAmtList = new List<string>(new string[] { "IES" });
		List<string> myR5TaxableAmtList = new List<string>(new string[] { "ES-GU" });

		#region private variables

		DBSetting myDBSetting;
		UserAuthentication myUserAuthentication;
		/// <summary>
		/// The same table object is the key for BindingContext lookups, so every lookup returns the
		/// one manager shared by the six bindings.
		/// </summary>
		object myDataSource;
		bool myCanDrillDown;
		DateTime myFromDate;
		DateTime myToDate;
		#endregion private variables

		#region Constructor/Destructor

		public FormSetPartialExemptionExcludedSupplies(DBSetting dbSetting, DataTable table, int rowIndex, bool canEdit, bool canDrillDown, DateTime fromDate, DateTime toDate)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = TelroNex.Application.Icon;
			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myDataSource = table;
			myCanDrillDown = canDrillDown;
			myFromDate = fromDate;
			myToDate = toDate;

			this.txtR1_O1.DataBindings.Add(new Binding("EditValue", table, "R1_O1TaxableAmt"));
			this.txtR1_O2.DataBindings.Add(new Binding("EditValue", table, "R1_O2TaxableAmt"));
			this.txtR2.DataBindings.Add(new Binding("EditValue", table, "R2TaxableAmt"));
			this.txtR3.DataBindings.Add(new Binding("EditValue", table, "R3TaxableAmt"));
			this.txtR4.DataBindings.Add(new Binding("EditValue", table, "R4TaxableAmt"));
			this.txtR5.DataBindings.Add(new Binding("EditValue", table, "R5TaxableAmt"));
			// Commits any pending edit before moving the current row. Setting Position then makes
			// all six bound fields show the row at rowIndex.
			this.txtR5.BindingContext[myDataSource].EndCurrentEdit();
			this.txtR5.BindingContext[myDataSource].Position = rowIndex;

			// Read-only fields can still be double-clicked, so drill-down stays available when
			// editing is not allowed.
			this.txtR1_O1.Properties.ReadOnly = !canEdit;
			this.txtR1_O2.Properties.ReadOnly = !canEdit;
			this.txtR2.Properties.ReadOnly = !canEdit;
			this.txtR3.Properties.ReadOnly = !canEdit;
			this.txtR4.Properties.ReadOnly = !canEdit;
			this.txtR5.Properties.ReadOnly = !canEdit;

			this.txtR1_O1.Focus();
			InitForm();

			RebuildDrillDownTaxList();
		}

		private void RebuildDrillDownTaxList()
		{
			// Reads every tax type whose IRASTaxCode is neither null nor empty. Only those mapped
			// to IES are used below.
			DataTable taxTypeTable = myDBSetting.GetDataTable("Select * From TaxType Where ISNULL(IRASTaxCode, '') != ''", false, new object[0]);
			foreach (DataRow taxTypeRow in taxTypeTable.Rows)
			{
				string taxType = taxTypeRow["TaxType"].ToString();
				string irasTaxCode = taxTypeRow["IRASTaxCode"].ToString();

				// Case-insensitive, so a code stored as "ies" is also matched.
				if (string.Compare(irasTaxCode, "IES", true) == 0)
				{
					// The Contains check keeps a tax type out of the list twice, for example one
					// already named IES.
					if (!myR4TaxableAmtList.Contains(taxType)) { myR4TaxableAmtList.Add(taxType); }
				}
			}
		}

		/// <summary>
		/// Registers each bound column as a Currency field with FormControlUtil, which InitControls
		/// then applies to this form's controls.
		/// </summary>
		private void InitForm()
		{
			FormControlUtil formControl = new FormControlUtil(myDBSetting);
			formControl.AddField("R1_O1TaxableAmt", "Currency");
			formControl.AddField("R1_O2TaxableAmt", "Currency");
			formControl.AddField("R2TaxableAmt", "Currency");
			formControl.AddField("R3TaxableAmt", "Currency");
			formControl.AddField("R4TaxableAmt", "Currency");
			formControl.AddField("R5TaxableAmt", "Currency");
			formControl.InitControls(this);
		}

		/// <summary>
		/// Writes the value still being edited into the table row. Otherwise the caller would not
		/// see it after the form closes, including a close by Escape through CancelButton.
		/// </summary>
		private void FormSetPartialExemptionExcludedSupplies_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.txtR5.BindingContext[myDataSource].EndCurrentEdit();
		}

		/// <summary>
		/// Returns silently when drill-down is off or the user lacks the right. Otherwise opens a
		/// non-modal drill-down over a copy of the R1_O1 codes. The other five double-click
		/// handlers follow the same pattern with their own lists.
		/// </summary>
		private void txtR1_O1_DoubleClick(object sender, EventArgs e)
		{
			if (!myCanDrillDown) return;
			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) return;
			FormTaxTransactionDrillDown f = new FormTaxTransactionDrillDown(myDBSetting, myR1_O1TaxableAmtList.ToArray(), myFromDate, myToDate);
			f.Show();
		}

		private void txtR1_O2_DoubleClick(object sender, EventArgs e)
		{
			if (!myCanDrillDown) return;
			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) return;
			FormTaxTransactionDrillDown f = new FormTaxTransactionDrillDown(myDBSetting, myR1_O2TaxableAmtList.ToArray(), myFromDate, myToDate);
			f.Show();
		}

		private void txtR2_DoubleClick(object sender, EventArgs e)
		{
			if (!myCanDrillDown) return;
			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) return;
			FormTaxTransactionDrillDown f = new FormTaxTransactionDrillDown(myDBSetting, myR2TaxableAmtList.ToArray(), myFromDate, myToDate);
			f.Show();
		}

		private void txtR3_DoubleClick(object sender, EventArgs e)
		{
			if (!myCanDrillDown) return;
			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) return;
			FormTaxTransactionDrillDown f = new FormTaxTransactionDrillDown(myDBSetting, myR3TaxableAmtList.ToArray(), myFromDate, myToDate);
			f.Show();
		}

		private void txtR4_DoubleClick(object sender, EventArgs e)
		{
			if (!myCanDrillDown) return;
			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) return;
			FormTaxTransactionDrillDown f = new FormTaxTransactionDrillDown(myDBSetting, myR4TaxableAmtList.ToArray(), myFromDate, myToDate);
			f.Show();
		}

		private void txtR5_DoubleClick(object sender, EventArgs e)
		{
			if (!myCanDrillDown) return;
			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) return;
			FormTaxTransactionDrillDown f = new FormTaxTransactionDrillDown(myDBSetting, myR5TaxableAmtList.ToArray(), myFromDate, myToDate);
			f.Show();
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion Constructor/Destructor

		#region Designer generated code

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetPartialExemptionExcludedSupplies));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtR1_O2 = new DevExpress.XtraEditors.TextEdit();
			this.lblR1_O2 = new System.Windows.Forms.Label();
			this.txtR1_O1 = new DevExpress.XtraEditors.TextEdit();
			this.lblR1_O1 = new System.Windows.Forms.Label();
			this.lblR1 = new System.Windows.Forms.Label();
			this.txtR5 = new DevExpress.XtraEditors.TextEdit();
			this.lblR5 = new System.Windows.Forms.Label();
			this.txtR4 = new DevExpress.XtraEditors.TextEdit();
			this.lblR4 = new System.Windows.Forms.Label();
			this.txtR3 = new DevExpress.XtraEditors.TextEdit();
			this.lblR3 = new System.Windows.Forms.Label();
			this.txtR2 = new DevExpress.XtraEditors.TextEdit();
			this.lblR2 = new System.Windows.Forms.Label();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtR1_O2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtR1_O1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtR5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtR4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtR3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtR2.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.label12);
			this.panelControl1.Controls.Add(this.label11);
			this.panelControl1.Controls.Add(this.label10);
			this.panelControl1.Controls.Add(this.label9);
			this.panelControl1.Controls.Add(this.label8);
			this.panelControl1.Controls.Add(this.label7);
			this.panelControl1.Controls.Add(this.txtR1_O2);
			this.panelControl1.Controls.Add(this.lblR1_O2);
			this.panelControl1.Controls.Add(this.txtR1_O1);
			this.panelControl1.Controls.Add(this.lblR1_O1);
			this.panelControl1.Controls.Add(this.lblR1);
			this.panelControl1.Controls.Add(this.txtR5);
			this.panelControl1.Controls.Add(this.lblR5);
			this.panelControl1.Controls.Add(this.txtR4);
			this.panelControl1.Controls.Add(this.lblR4);
			this.panelControl1.Controls.Add(this.txtR3);
			this.panelControl1.Controls.Add(this.lblR3);
			this.panelControl1.Controls.Add(this.txtR2);
			this.panelControl1.Controls.Add(this.lblR2);
			this.panelControl1.Controls.Add(this.sbtnClose);
			this.panelControl1.Name = "panelControl1";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Name = "label12";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Name = "label11";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Name = "label10";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Name = "label9";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Name = "label8";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Name = "label7";
			// 
			// txtR1_O2
			// 
			resources.ApplyResources(this.txtR1_O2, "txtR1_O2");
			this.txtR1_O2.Name = "txtR1_O2";
			this.txtR1_O2.DoubleClick += new System.EventHandler(this.txtR1_O2_DoubleClick);
			// 
			// lblR1_O2
			// 
			resources.ApplyResources(this.lblR1_O2, "lblR1_O2");
			this.lblR1_O2.BackColor = System.Drawing.Color.Transparent;
			this.lblR1_O2.Name = "lblR1_O2";
			// 
			// txtR1_O1
			// 
			resources.ApplyResources(this.txtR1_O1, "txtR1_O1");
			this.txtR1_O1.Name = "txtR1_O1";
			this.txtR1_O1.DoubleClick += new System.EventHandler(this.txtR1_O1_DoubleClick);
			// 
			// lblR1_O1
			// 
			resources.ApplyResources(this.lblR1_O1, "lblR1_O1");
			this.lblR1_O1.BackColor = System.Drawing.Color.Transparent;
			this.lblR1_O1.Name = "lblR1_O1";
			// 
			// lblR1
			// 
			resources.ApplyResources(this.lblR1, "lblR1");
			this.lblR1.BackColor = System.Drawing.Color.Transparent;
			this.lblR1.Name = "lblR1";
			// 
			// txtR5
			// 
			resources.ApplyResources(this.txtR5, "txtR5");
			this.txtR5.Name = "txtR5";
			this.txtR5.DoubleClick += new System.EventHandler(this.txtR5_DoubleClick);
			// 
			// lblR5
			// 
			resources.ApplyResources(this.lblR5, "lblR5");
			this.lblR5.BackColor = System.Drawing.Color.Transparent;
			this.lblR5.Name = "lblR5";
			// 
			// txtR4
			// 
			resources.ApplyResources(this.txtR4, "txtR4");
			this.txtR4.Name = "txtR4";
			this.txtR4.DoubleClick += new System.EventHandler(this.txtR4_DoubleClick);
			// 
			// lblR4
			// 
			resources.ApplyResources(this.lblR4, "lblR4");
			this.lblR4.BackColor = System.Drawing.Color.Transparent;
			this.lblR4.Name = "lblR4";
			// 
			// txtR3
			// 
			resources.ApplyResources(this.txtR3, "txtR3");
			this.txtR3.Name = "txtR3";
			this.txtR3.DoubleClick += new System.EventHandler(this.txtR3_DoubleClick);
			// 
			// lblR3
			// 
			resources.ApplyResources(this.lblR3, "lblR3");
			this.lblR3.BackColor = System.Drawing.Color.Transparent;
			this.lblR3.Name = "lblR3";
			// 
			// txtR2
			// 
			resources.ApplyResources(this.txtR2, "txtR2");
			this.txtR2.Name = "txtR2";
			this.txtR2.DoubleClick += new System.EventHandler(this.txtR2_DoubleClick);
			// 
			// lblR2
			// 
			resources.ApplyResources(this.lblR2, "lblR2");
			this.lblR2.BackColor = System.Drawing.Color.Transparent;
			this.lblR2.Name = "lblR2";
			// 
			// sbtnClose
			// 
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			// 
			// FormSetPartialExemptionExcludedSupplies
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSetPartialExemptionExcludedSupplies";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSetPartialExemptionExcludedSupplies_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtR1_O2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtR1_O1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtR5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtR4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtR3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtR2.Properties)).EndInit();
			this.ResumeLayout(false);

	}
		#endregion

		TextEdit txtR2;
		System.Windows.Forms.Label lblR2;
		SimpleButton sbtnClose;
		TextEdit txtR1_O2;
		System.Windows.Forms.Label lblR1_O2;
		TextEdit txtR1_O1;
		System.Windows.Forms.Label lblR1_O1;
		System.Windows.Forms.Label lblR1;
		TextEdit txtR5;
		System.Windows.Forms.Label lblR5;
		TextEdit txtR4;
		System.Windows.Forms.Label lblR4;
		TextEdit txtR3;
		System.Windows.Forms.Label lblR3;
		System.Windows.Forms.Label label12;
		System.Windows.Forms.Label label11;
		System.Windows.Forms.Label label10;
		System.Windows.Forms.Label label9;
		System.Windows.Forms.Label label8;
		System.Windows.Forms.Label label7;
		private PanelControl panelControl1;
		#endregion
}
}
