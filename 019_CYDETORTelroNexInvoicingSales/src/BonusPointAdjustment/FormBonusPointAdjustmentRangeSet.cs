/*
 * A modal dialog that writes a member number, a point value or both into the selected rows of a
 * grid at once. RangeSet seeds the dialog from the focused row and shows how many rows are
 * selected. After OK it copies only the checked fields into each selected row's DataRow. The OK
 * handler keeps the dialog open until at least one field is checked and any checked point converts
 * to a decimal.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using CYDETOR.Data;
	using DevExpress.Data;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid.Views.Grid;

	public partial class FormBonusPointAdjustmentRangeSet : DevExpress.XtraEditors.XtraForm {
		DBSetting myDBSetting;
		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

		#region Form Property
		public bool SelectMemberNo {
			get { return this.chkEdtMemberNo.Checked; }
		}

		public bool SelectPoint {
			get { return this.chkEdtPoint.Checked; }
		}

		public object MemberNo {
			get { return this.luMemberNo.EditValue; }
			set { this.luMemberNo.EditValue = value; }
		}

		public object Point {
			get { return this.edtPoint.EditValue; }
			// Values other than DBNull pass through the currency rounding; DBNull is kept as is so
			// the editor shows an empty point.
			set {
				if (value != DBNull.Value)
					this.edtPoint.EditValue = this.myDecimalSetting.RoundCurrency(value);
				else
					this.edtPoint.EditValue = value;
			}
		}

		public int TotalRowsAffected {
			set { this.lblAffectedRows.Text = CYDETOR.Localization.Localizer.GetString(BonusPointAdjustmentStringId.InfoMessage_TotalRowsUpdated, value.ToString()); }
		}
		#endregion

		#region Constructor
		public FormBonusPointAdjustmentRangeSet(DBSetting dbSetting) {
			this.InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myDBSetting = dbSetting;
			// Must be set before Point is assigned, because the Point setter uses it.
			this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
		}
		#endregion

		#region Methods
		public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting) {
			using (FormBonusPointAdjustmentRangeSet form = new FormBonusPointAdjustmentRangeSet(dbSetting)) {
				// With no focused row the fields are left empty, and the selected-row count is
				// still shown.
				System.Data.DataRow dr = gridView.GetDataRow(gridView.FocusedRowHandle);
				if (dr != null) {
					form.MemberNo = dr["MemberNo"];
					form.Point = dr["Point"];
				}
				form.TotalRowsAffected = gridView.SelectedRowsCount;
				if (form.ShowDialog(owner) == DialogResult.OK) {
					int[] rowHandles = gridView.GetSelectedRows();
					List<string> list = new List<string>();
					if (form.SelectMemberNo)
						list.Add("MemberNo");
					if (form.SelectPoint)
						list.Add("Point");
					string[] columnNames = list.ToArray();

					// Every handle is turned into its DataRow before any value is written.
					List<System.Data.DataRow> dataRows = new List<System.Data.DataRow>();
					foreach (int rowHandle in rowHandles)
						dataRows.Add(gridView.GetDataRow(rowHandle));

					foreach (System.Data.DataRow dr2 in dataRows) {
						if (dr2 != null) {
							if (form.SelectMemberNo)
								dr2["MemberNo"] = form.MemberNo;

							if (form.SelectPoint)
								dr2["Point"] = form.Point;

							// Commits each row's edit as soon as its fields are written.
							dr2.EndEdit();
						}
					}
				}
			}
		}
		#endregion

		#region Form event

		private void FormBonusPointAdjustmentRangeSet_Load(object sender, EventArgs e) {
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.MemberLookupEditBuilder().BuildLookupEdit(this.luMemberNo.Properties, this.myDBSetting);
		}

		private void sbtnOK_Click(object sender, EventArgs e) {
			// The button's preset OK result would otherwise close the dialog even when validation
			// fails, so it is cleared first and set again only at the end.
			this.DialogResult = DialogResult.None;
			if (!this.chkEdtMemberNo.Checked && !this.chkEdtPoint.Checked) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_CheckBox));
				this.chkEdtMemberNo.Focus();
				return;
			}

			if (this.chkEdtPoint.Checked) {
				try {
					// The converted value is thrown away; this only checks that the text converts.
					CYDETOR.Data.Convert.ToDecimal(this.edtPoint.EditValue);
				} catch {
					CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_InvalidPoint));
					this.edtPoint.Focus();
					return;
				}
			}
			this.DialogResult = DialogResult.OK;
		}
		#endregion

	}
}
