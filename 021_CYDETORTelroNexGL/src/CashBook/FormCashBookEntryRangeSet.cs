/*
 * Lets the user set chosen fields on every selected row of a cash-book grid in one step. RangeSet
 * builds the dialog, fills its editors from the focused row, shows it modally and, on OK, writes
 * each ticked field into each selected row. A flag picks one of two field sets, each on its own
 * panel: account, project, department, tax type, amount and description, or currency rate, taxable
 * amount, tax type and permit number. Only that set is filled, checked and written back. Tax type
 * editing needs three things: the registry tax setting, the caller's allowRunTaxType and the
 * user's access right.
 */
using CYDETOR.TelroNex.Authentication;
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.GL.CashBook {
	public partial class FormCashBookEntryRangeSet : XtraForm {
		private DBSetting myDBSetting;
		private TaxSupplyPurchase mySupplyPurchase;
		/// <summary>
		/// Used by the Amount, IGTaxableAmt and IGCurrencyRate setters to round values, so it must
		/// be set before those setters run.
		/// </summary>
		protected DecimalSetting myDecimalSetting;
		private bool myAllowRunTaxType = true;
		/// <summary>
		/// Picks the visible panel in the Load handler and the checkbox set that sbtnOK_Click
		/// checks.
		/// </summary>
		private bool myIsCashBookIGDetail = false;

		public FormCashBookEntryRangeSet(DBSetting dbSetting, TaxSupplyPurchase supplyPurchase, bool allowRunTaxType, bool isCashBookIGDetail) {
			InitializeComponent();
			this.AfterInitializeComponent();

			this.myDBSetting = dbSetting;
			// RangeSet fills the rounding properties only after this constructor returns, so the
			// decimal setting is ready by then.
			this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			this.mySupplyPurchase = supplyPurchase;
			this.myAllowRunTaxType = allowRunTaxType;
			this.myIsCashBookIGDetail = isCashBookIGDetail;
		}

		public static void RangeSet(IWin32Window owner, GridView gridView, CYDETOR.Data.DBSetting dbSetting, TaxSupplyPurchase supplyPurchase, bool allowRunTaxType, bool isCashBookIGDetail) {
			// These two checks repeat the ones in the Load handler, so tax type is filled here
			// exactly when its editors are enabled there.
			bool taxpmenabled = DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
			bool taxaccessright = UserAuthentication.GetOrCreate(
					dbSetting
				).AccessRight.IsAccessible(
					CYDETOR.TelroNex.Authentication.AccessRightStringId.CanChangeTaxType.ToString()
				);

			FormCashBookEntryRangeSet form = new FormCashBookEntryRangeSet(dbSetting, supplyPurchase, allowRunTaxType, isCashBookIGDetail);
			try {
				// Only the focused row fills the editors. If no row is focused, the dialog opens
				// with empty editors and still applies to the selected rows.
				DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
				if (row != null) {
					if (!isCashBookIGDetail) {
						form.AccountNo = row["AccNo"];
						form.ProjNo = row["ProjNo"];
						form.DeptNo = row["DeptNo"];
						// When tax type is locked, its lookup stays empty rather than showing a
						// value the user cannot change.
						if (taxpmenabled && allowRunTaxType && taxaccessright) {
							form.TaxType = row["TaxType"];
						}
						form.Amount = row["Amount"];
						form.Description = row["Description"];
						// Copies the column's length limit to the editor. DataColumn.MaxLength is
						// -1 when the column sets no limit.
						form.edtDescription.Properties.MaxLength = row.Table.Columns["Description"].MaxLength;
					} else {
						form.IGCurrencyRate = row["CurrencyRate"];
						form.IGTaxableAmt = row["TaxableAmt"];
						if (taxpmenabled && allowRunTaxType && taxaccessright) {
							form.IGTaxType = row["TaxType"];
						}
						form.IGTaxPermitNo = row["TaxPermitNo"];
						form.edtIGTaxPermitNo.Properties.MaxLength = row.Table.Columns["TaxPermitNo"].MaxLength;
					}
				}
				// The label shows the selected-row count, which can differ from the focused row
				// used to fill the editors.
				form.TotalRowsAffected = gridView.SelectedRowsCount;
				if (form.ShowDialog(owner) == DialogResult.OK) {
					// Fields left unticked are never written. For example, with three rows
					// selected and only Amount ticked, each row gets the dialog's amount and keeps
					// its other columns.
					foreach (int rowHandle in gridView.GetSelectedRows()) {
						DataRow selectedRow = gridView.GetDataRow(rowHandle);
						// Handles with no data row, such as group rows, are skipped.
						if (selectedRow != null) { 
							if (!isCashBookIGDetail) {
								if (form.SelectAccountNo) {
									selectedRow["AccNo"] = form.AccountNo;
								}
								if (form.SelectDescription) {
									selectedRow["Description"] = form.Description;
								}
								if (form.SelectTaxType) {
									selectedRow["TaxType"] = form.TaxType;
								}
								if (form.SelectProjNo) {
									selectedRow["ProjNo"] = form.ProjNo;
								}
								if (form.SelectDeptNo) {
									selectedRow["DeptNo"] = form.DeptNo;
								}
								if (form.SelectAmount) {
									selectedRow["Amount"] = form.Amount;
								}
							} else {
								if (form.SelectIGCurrencyRate) {
									selectedRow["CurrencyRate"] = form.IGCurrencyRate;
								}
								if (form.SelectIGTaxableAmt) {
									selectedRow["TaxableAmt"] = form.IGTaxableAmt;
								}
								if (form.SelectIGTaxType) {
									selectedRow["TaxType"] = form.IGTaxType;
								}
								if (form.SelectIGTaxPermitNo) {
									selectedRow["TaxPermitNo"] = form.IGTaxPermitNo;
								}
							}
							// Commits each row's edits as soon as that row is done.
							selectedRow.EndEdit();
						}
					}
				}
			} finally {
				// Runs even if writing to a row throws, so the dialog is always disposed.
				form.Dispose();
			}
		}
		
		public bool SelectAccountNo {
			get { return this.chkEdtAccountNo.Checked; }
		}

		public bool SelectProjNo {
			get { return this.chkEdtProjNo.Checked; }
		}

		public bool SelectDeptNo {
			get { return this.chkEdtDeptNo.Checked; }
		}

		public bool SelectTaxType {
			get { return this.chkEdtTaxType.Checked; }
		}

		public bool SelectAmount {
			get { return this.chkEdtAmount.Checked; }
		}

		public bool SelectDescription {
			get { return this.chkEdtDescription.Checked; }
		}
		
		public bool SelectIGTaxType {
			get { return this.chkEdtIGTaxType.Checked; }
		}

		public bool SelectIGTaxableAmt {
			get { return this.chkEdtIGTaxableAmt.Checked; }
		}

		public bool SelectIGCurrencyRate {
			get { return this.chkEdtIGCurrencyRate.Checked; }
		}

		public bool SelectIGTaxPermitNo {
			get { return this.chkEdtIGTaxPermitNo.Checked; }
		}

		public object AccountNo {
			get { return this.luAccountNo.EditValue; }
			set { this.luAccountNo.EditValue = value; }
		}

		public object TaxType {
			get { return this.luTaxType.EditValue; }
			set { this.luTaxType.EditValue = value; }
		}

		public object ProjNo {
			get { return this.luProjNo.EditValue; }
			set { this.luProjNo.EditValue = value; }
		}

		public object DeptNo {
			get { return this.luDeptNo.EditValue; }
			set { this.luDeptNo.EditValue = value; }
		}

		/// <summary>
		/// Non-DBNull values pass through RoundCurrency, so a filled-in amount shows at the
		/// database's currency precision. DBNull is stored unchanged.
		/// </summary>
		public object Amount {
			get { return this.edtAmount.EditValue; }
			set { 
				if (value != DBNull.Value) {
					this.edtAmount.EditValue = this.myDecimalSetting.RoundCurrency(value);
				} else {
					this.edtAmount.EditValue = value;
				}
			}
		}

		public object Description {
			get { return this.edtDescription.EditValue; }
			set { this.edtDescription.EditValue = value; }
		}

		/// <summary>
		/// Uses the currency-rate rounding, which is separate from the amount precision used by
		/// Amount and IGTaxableAmt.
		/// </summary>
		public object IGCurrencyRate {
			get { return this.edtIGCurrencyRate.EditValue; }
			set {
				if (value != DBNull.Value) {
					this.edtIGCurrencyRate.EditValue = this.myDecimalSetting.RoundCurrencyRate(value);					
				} else {
					this.edtIGCurrencyRate.EditValue = value;
				}
			}
		}

		public object IGTaxableAmt {
			get { return this.edtIGTaxableAmt.EditValue; }
			set {
				if (value != DBNull.Value) {
					this.edtIGTaxableAmt.EditValue = this.myDecimalSetting.RoundCurrency(value);					
				} else {
					this.edtIGTaxableAmt.EditValue = value;
				}
			}
		}

		public object IGTaxType {
			get { return this.luIGTaxType.EditValue; }
			set { this.luIGTaxType.EditValue = value; }
		}

		public object IGTaxPermitNo {
			get { return this.edtIGTaxPermitNo.EditValue; }
			set { this.edtIGTaxPermitNo.EditValue = value; }
		}

		/// <summary>
		/// Write-only. The count is formatted into a localized message shown on the bottom label.
		/// </summary>
		public int TotalRowsAffected {
			set { lblAffectedRows.Text = Localizer.GetString(CashBookStringId.ShowMessage_TotalRowUpdated, value.ToString()); }
		}

		/// <summary>
		/// Builds the lookups for both panels, even the hidden one. Both tax lookups use the supply
		/// or the purchase list, depending on mySupplyPurchase.
		/// </summary>
		private void FormStockDocumentBulkSet_Load(object sender, EventArgs e) {
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			this.panelControlCashBookDetail.Visible = !this.myIsCashBookIGDetail;
			this.panelControlCashBookIGDetail.Visible = this.myIsCashBookIGDetail;

			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CashBookEntryAccountLookupEditBuilder.BuildLookupEdit(this.luAccountNo.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.luProjNo.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.luDeptNo.Properties, this.myDBSetting);
			if (this.mySupplyPurchase == TaxSupplyPurchase.Supply) {
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.luTaxType.Properties, this.myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.luIGTaxType.Properties, this.myDBSetting);
			} else {
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.luTaxType.Properties, this.myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.luIGTaxType.Properties, this.myDBSetting);
			}

			bool taxpmenabled = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
			bool taxaccessright = UserAuthentication.GetOrCreate(
					myDBSetting
				).AccessRight.IsAccessible(
					CYDETOR.TelroNex.Authentication.AccessRightStringId.CanChangeTaxType.ToString()
				);

			// When any of the three conditions fails, the tax checkboxes and lookups are disabled,
			// so tax type cannot be chosen for a bulk set.
			this.chkEdtTaxType.Enabled = (taxpmenabled && this.myAllowRunTaxType) && taxaccessright;
			this.chkEdtIGTaxType.Enabled = (taxpmenabled && this.myAllowRunTaxType) && taxaccessright;

			this.luTaxType.Enabled = (taxpmenabled && this.myAllowRunTaxType) && taxaccessright;
			this.luIGTaxType.Enabled = (taxpmenabled && this.myAllowRunTaxType) && taxaccessright;
		}

		private void sbtnOK_Click(object sender, EventArgs e) {
			// sbtnOK's DialogResult is OK, so a click would close the dialog. Resetting it to None
			// keeps the dialog open when a check below returns early.
			this.DialogResult = DialogResult.None;

			if (!this.myIsCashBookIGDetail) {
				// At least one field must be ticked, or there would be nothing to apply.
				if (!this.chkEdtAccountNo.Checked && 
					!this.chkEdtTaxType.Checked && 
					!this.chkEdtProjNo.Checked && 
					!this.chkEdtDeptNo.Checked && 
					!this.chkEdtAmount.Checked && 
					!this.chkEdtDescription.Checked) {
						AppMessage.ShowErrorMessage(Localizer.GetString(CashBookStringId.ErrorMessage_CheckBox));
					this.chkEdtAccountNo.Focus();
					return;
				}

				// The amount is checked only when ticked. If conversion throws, an error is shown
				// and focus moves to the amount editor.
				if (chkEdtAmount.Checked == true) {
					try {
						CYDETOR.Data.Convert.ToDecimal(this.edtAmount.EditValue);
					} catch {
						AppMessage.ShowErrorMessage(Localizer.GetString(CashBookStringId.ErrorMessage_InvalidAmount));
						this.edtAmount.Focus();
						return;
					}
				}
			} else {
				if (!this.chkEdtIGCurrencyRate.Checked && 
					!this.chkEdtIGTaxableAmt.Checked && 
					!this.chkEdtIGTaxType.Checked && 
					!this.chkEdtIGTaxPermitNo.Checked) {
						AppMessage.ShowErrorMessage(Localizer.GetString(CashBookStringId.ErrorMessage_CheckBox));
					this.chkEdtIGCurrencyRate.Focus();
					return;
				}

				// Same conversion check for the rate, with its own error message.
				if (chkEdtIGCurrencyRate.Checked == true) {
					try {
						CYDETOR.Data.Convert.ToDecimal(this.edtIGCurrencyRate.EditValue);
					} catch {
						AppMessage.ShowErrorMessage(Localizer.GetString(CashBookStringId.ErrorMessage_InvalidCurrRate));
						this.edtIGCurrencyRate.Focus();
						return;
					}
				}

				// The taxable amount reuses the amount error message.
				if (chkEdtIGTaxableAmt.Checked == true) {
					try {
						CYDETOR.Data.Convert.ToDecimal(this.edtIGTaxableAmt.EditValue);
					} catch {
						AppMessage.ShowErrorMessage(Localizer.GetString(CashBookStringId.ErrorMessage_InvalidAmount));
						this.edtIGTaxableAmt.Focus();
						return;
					}
				}
			}

			// Reached only when every check passes. RangeSet then sees OK and writes the rows.
			this.DialogResult = DialogResult.OK;
		}
	}
}
