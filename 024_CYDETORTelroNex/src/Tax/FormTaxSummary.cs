/*
 * A modal dialog that summarises the tax on a document, with one grid row per tax code or per the
 * code in the tax type's IRASTaxCode column, as picked in a combo box. The constructor keeps the
 * caller's master, detail and package detail tables, formats the controls, restores the saved
 * combo choice and builds the summary. Each combo change rebuilds the summary and saves the
 * choice. UpdateTaxSummary gets a one-row summary from CommonFunction.CalculateTaxSummary and
 * spreads its numbered columns into one row per code. The local-currency columns are shown only
 * when the currency rate is not 1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Tax {
	/// <summary>
	/// Form for Tax Summary
	/// </summary>
	public class FormTaxSummary : DevExpress.XtraEditors.XtraForm {
		#region Fields
		private DBSetting myDBSetting;
		private TaxSummaryCallerType myCallerType;
		/// <summary>
		/// The caller's tables are kept so the summary can be worked out again from them each time
		/// the grouping choice changes.
		/// </summary>
		private DataTable myMasterTable;
		private DataTable myDetailTable;
		private DataTable myPackageDetailTable;
		/// <summary>
		/// Rounds the local-currency amounts in the four-argument CreateTaxSummaryTable.
		/// </summary>
		private DecimalSetting myDecimalSetting;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.ComboBoxEdit cbEdtTaxSummaryBy;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxCode;
		private DevExpress.XtraGrid.Columns.GridColumn colNoOfItems;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colTax;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
		private DevExpress.XtraEditors.SimpleButton btnClose;
		private DevExpress.XtraGrid.Columns.GridColumn colToTaxCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxableAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
		#endregion

		#region Init Function
		/// <summary>
		/// Show Tax Summary
		/// </summary>
		/// <param name="owner">IWin32Window</param>
		/// <param name="dbSetting">DBSetting</param>
		/// <param name="masterTable">master table</param>
		/// <param name="detailTable">detail table</param>
		/// <param name="packageDetailTable">package detail table</param>
		/// <param name="callerType">TaxSummaryCallerType</param>
		public static void ShowTaxSummary(IWin32Window owner, DBSetting dbSetting, DataTable masterTable, DataTable detailTable, DataTable packageDetailTable, TaxSummaryCallerType callerType) {
			// The using block disposes the form once ShowDialog returns, because a form shown
			// modally is not disposed when it closes.
			using (FormTaxSummary form = new FormTaxSummary(dbSetting, masterTable, detailTable, packageDetailTable, callerType)) {
				form.ShowDialog(owner);
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dbSetting">DBSetting</param>
		/// <param name="masterTable">master table</param>
		/// <param name="detailTable">details table</param>
		/// <param name="packageDetailTable">packagedetail table</param>
		/// <param name="callerType">TaxSummaryCallerType</param>
		public FormTaxSummary(DBSetting dbSetting, DataTable masterTable, DataTable detailTable, DataTable packageDetailTable, TaxSummaryCallerType callerType) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			Icon = Application.Icon;

			myDBSetting = dbSetting;
			myCallerType = callerType;
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			myMasterTable = masterTable;
			myDetailTable = detailTable;
			myPackageDetailTable = packageDetailTable;
			// The 40-pixel header row leaves room for the two-line wrapped column headers set up
			// just below.
			gridView1.ColumnPanelRowHeight = 40;

			// enable wrapped column headers
			foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView1.Columns) {
				col.AppearanceHeader.Options.UseTextOptions = true;
				col.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			}

			// init form control formatting
			InitFormControls();

			LoadLocalSetting();
			// Called here so the grid is filled even when no saved choice is restored.
			UpdateTaxSummary();
		}
		/// <summary>
		/// Init Form Control
		/// </summary>		
		private void InitFormControls() {
			// Each AddField maps a grid field name to a kind of number format, and InitControls
			// applies those formats to the controls of this form.
			FormControlUtil u = new FormControlUtil(myDBSetting);

			u.AddField("TaxRate", "Percent");
			u.AddField("TaxableAmt", "Currency");
			u.AddField("Tax", "Currency");
			u.AddField("ToTaxCurrencyRate", "CurrencyRate");
			u.AddField("LocalTaxableAmt", "Currency");
			u.AddField("LocalTax", "Currency");
			u.InitControls(this);
		}
		#endregion

		#region Event Handler
		private void cbEdtTaxSummaryBy_SelectedIndexChanged(object sender, EventArgs e) {
			// The summary is rebuilt first and the choice saved afterwards, so the next opening of
			// the form restores the same grouping.
			UpdateTaxSummary();
			SaveLocalSetting();
		}
		#endregion

		#region Local Function
		/// <summary>
		/// Update Tax Summary
		/// </summary>
		private void UpdateTaxSummary() {
			TaxSummaryBy taxSummaryBy;
			// Index 0 picks TaxCode. Any other index, including -1 when nothing is selected, picks
			// GSTCode.
			if (cbEdtTaxSummaryBy.SelectedIndex == 0) {
				taxSummaryBy = TaxSummaryBy.TaxCode;
			} else {
				taxSummaryBy = TaxSummaryBy.GSTCode;
			}
			DataTable oneRowTaxSummary = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, myMasterTable, myDetailTable, myPackageDetailTable, myCallerType, taxSummaryBy);
			gridControl1.DataSource = ConvertToMultiRowTaxSummaryTable(oneRowTaxSummary);

			bool hasForexColumns = false;
			// For example, a rate of 1 hides the three local-currency columns and a rate of 4.2
			// shows them. An empty summary also hides them.
			if (oneRowTaxSummary.Rows.Count > 0 && CYDETOR.Data.Convert.ToDecimal(oneRowTaxSummary.Rows[0]["ToTaxCurrencyRate"]) != 1M) {
				hasForexColumns = true;
			}
			colToTaxCurrencyRate.Visible = hasForexColumns;
			colLocalTaxableAmt.Visible = hasForexColumns;
			colLocalTax.Visible = hasForexColumns;
		}
		/// <summary>
		/// Convert To Multi Row Tax Summary Table
		/// </summary>
		/// <param name="table">DataTable</param>
		/// <returns>DataTable</returns>
		private DataTable ConvertToMultiRowTaxSummaryTable(DataTable table) {
			DataTable taxSummaryTable = CreateTaxSummaryTable();
			if (table.Rows.Count > 0) {
				DataRow oneRow = table.Rows[0];
				// The single row holds up to ten codes in columns with the suffixes 0 to 9, such
				// as TaxCode0 and TaxRate0. The loop stops at the first empty TaxCode, so a filled
				// TaxCode0 and TaxCode1 with an empty TaxCode2 give two rows, and any later slots
				// are ignored.
				for (int i = 0; i < 10; i++) {
					string str = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
					if (oneRow["TaxCode" + str] == DBNull.Value) {
						break;
					}
					DataRow row = taxSummaryTable.NewRow();
					row["TaxCode"] = oneRow["TaxCode" + str];
					row["TaxRate"] = oneRow["TaxRate" + str];
					row["TaxableAmt"] = oneRow["TaxableAmt" + str];
					row["Tax"] = oneRow["Tax" + str];
					// The currency rate is one column without a suffix, shared by every code.
					row["ToTaxCurrencyRate"] = oneRow["ToTaxCurrencyRate"];
					row["LocalTaxableAmt"] = oneRow["LocalTaxableAmt" + str];
					row["LocalTax"] = oneRow["LocalTax" + str];
					row["NoOfItems"] = oneRow["NoOfItems" + str];
					row.EndEdit();
					// TaxCode is the primary key, so a code that appears in two slots makes Add
					// throw a ConstraintException.
					taxSummaryTable.Rows.Add(row);
				}
			}
			// AcceptChanges leaves every row Unchanged before the table is bound to the grid.
			taxSummaryTable.AcceptChanges();
			return taxSummaryTable;
		}
		#endregion
		
		#region Tax Summary Table Creation
		/// <summary>
		/// Create Tax Summary Table
		/// </summary>
		/// <returns>DataTable</returns>
		private static DataTable CreateTaxSummaryTable() {
			DataTable table = new DataTable("TaxSummary");
			table.Columns.Add("TaxCode", typeof(string));
			table.Columns.Add("TaxRate", typeof(decimal));
			table.Columns.Add("TaxableAmt", typeof(decimal));
			table.Columns.Add("Tax", typeof(decimal));
			table.Columns.Add("ToTaxCurrencyRate", typeof(decimal));
			table.Columns.Add("LocalTaxableAmt", typeof(decimal));
			table.Columns.Add("LocalTax", typeof(decimal));
			table.Columns.Add("NoOfItems", typeof(int));
			// The primary key lets Rows.Find pick up an existing summary row to add to, so each
			// code gets exactly one row.
			table.PrimaryKey = new DataColumn[] { table.Columns["TaxCode"] };
			return table;
		}
		/// <summary>
		/// Create Tax Summary Table
		/// </summary>
		/// <param name="masterTable">DataTable</param>
		/// <param name="detailTable">DataTable</param>
		/// <param name="taxSummaryBy">TaxSummaryBy</param>
		/// <param name="inclusiveTax">inclusiveTax</param>
		/// <returns>DataTable</returns>
		private DataTable CreateTaxSummaryTable(DataTable masterTable, DataTable detailTable, TaxSummaryBy taxSummaryBy, bool inclusiveTax) {
			// Builds the summary straight from the detail rows and footer amounts, rather than
			// from a one-row summary.
			DataTable table = CreateTaxSummaryTable();

			// Rows.Find is later called on this table with a tax code, which needs the table to
			// have a primary key.
			DataTable taxTypePoolTable = myDBSetting.GetDataTable("SELECT * FROM TaxType", true);
			// calculate total
			TaxType taxType = TaxType.Create(myDBSetting);
			foreach(DataRow row in detailTable.Rows) {
				// Deleted rows are skipped, because reading a field of a deleted DataRow throws.
				if (row.RowState != DataRowState.Deleted) {
					string taxCode = row["TaxType"].ToString();
					decimal taxRate = CYDETOR.Data.Convert.ToDecimal(row["TaxRate"]);
					// A line whose tax code is empty or not found in TaxType adds nothing to the
					// summary.
					if (taxCode.Length > 0) {
						DataRow taxTypeInfo = taxTypePoolTable.Rows.Find(taxCode);
						if (taxTypeInfo != null) {
							string taxCodeOrGSTCodeInKey;
							if (taxSummaryBy == TaxSummaryBy.TaxCode) {
								taxCodeOrGSTCodeInKey = taxCode;
							} else { // TaxSummaryBy.GSTCode
								// Grouping by this column merges several tax codes into one row.
								// That row keeps the TaxRate of the first line that created it.
								taxCodeOrGSTCodeInKey = taxTypeInfo["IRASTaxCode"].ToString();
							}
							DataRow summaryRow = table.Rows.Find(taxCodeOrGSTCodeInKey);
							if (summaryRow == null) {
								summaryRow = table.NewRow();
								summaryRow["TaxCode"] = taxCodeOrGSTCodeInKey;
								summaryRow["TaxRate"] = taxRate;
								table.Rows.Add(summaryRow);
							}

							// calculate tax
							decimal taxableAmount;
							// Journal lines carry debit and credit columns. For example, TaxableDR
							// 100 and TaxableCR 30 give a taxable amount of 70.
							if (detailTable.Columns.Contains("TaxableDR") && detailTable.Columns.Contains("TaxableCR")) {
								// Journal
								taxableAmount = CYDETOR.Data.Convert.ToDecimal(row["TaxableDR"]) - CYDETOR.Data.Convert.ToDecimal(row["TaxableCR"]);
							} else {
								taxableAmount = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
							}
							// The unrounded amounts are added up. Rounding applies only to the
							// local-currency amounts worked out at the end.
							TaxRecord tax = taxType.CalcTaxAmount(taxRate, taxableAmount, inclusiveTax);
							summaryRow["TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["TaxableAmt"]) + tax.UnroundedTaxableAmount;
							summaryRow["Tax"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["Tax"]) + tax.UnroundedTaxAmount;
							// NoOfItems counts the lines and footer entries that went into each
							// row.
							summaryRow["NoOfItems"] = CYDETOR.Data.Convert.ToInt32(summaryRow["NoOfItems"]) + 1;
							summaryRow.EndEdit();
						}
					}
				}
			}

			if (masterTable.Rows.Count > 0) {
				DataRow footerRow = masterTable.Rows[0];
				// Footer1 to Footer3 on the first master row are each treated as one more line.
				// Each is counted only when its TaxType and Amt columns exist.
				for(int i=1; i <= 3; i++) {
					string footerTaxType = string.Format("Footer{0}TaxType", i);
					string footerTaxRate = string.Format("Footer{0}TaxRate", i);
					string footerTaxAmt = string.Format("Footer{0}Amt", i);
					if (masterTable.Columns.Contains(footerTaxType) && masterTable.Columns.Contains(footerTaxAmt)) {
						string taxCode = footerRow[footerTaxType].ToString();
						decimal taxRate = CYDETOR.Data.Convert.ToDecimal(footerRow[footerTaxRate]);
						if (taxCode.Length > 0) {
							DataRow taxTypeInfo = taxTypePoolTable.Rows.Find(taxCode);
							if (taxTypeInfo != null) {
								string taxCodeOrGSTCodeInKey;
								if (taxSummaryBy == TaxSummaryBy.TaxCode) {
									taxCodeOrGSTCodeInKey = taxCode;
								} else { // TaxSummaryBy.GSTCode
									taxCodeOrGSTCodeInKey = taxTypeInfo["IRASTaxCode"].ToString();
								}
								DataRow summaryRow = table.Rows.Find(taxCodeOrGSTCodeInKey);
								if (summaryRow == null) {
									summaryRow = table.NewRow();
									summaryRow["TaxCode"] = taxCodeOrGSTCodeInKey;
									summaryRow["TaxRate"] = taxRate;
									table.Rows.Add(summaryRow);
								}

								// calculate tax
								decimal taxableAmount = CYDETOR.Data.Convert.ToDecimal(footerRow[footerTaxAmt]);
								TaxRecord tax = taxType.CalcTaxAmount(taxRate, taxableAmount, inclusiveTax);
								summaryRow["TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["TaxableAmt"]) + tax.UnroundedTaxableAmount;
								summaryRow["Tax"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["Tax"]) + tax.UnroundedTaxAmount;
								summaryRow["NoOfItems"] = CYDETOR.Data.Convert.ToInt32(summaryRow["NoOfItems"]) + 1;
								summaryRow.EndEdit();
							}
						}
					}
				}
			}

			foreach(DataRow row in table.Rows) {
				if (masterTable.Rows.Count > 0) {
					// Every summary row takes the master's ToTaxCurrencyRate, or 1 when there is
					// no master row.
					row["ToTaxCurrencyRate"] = masterTable.Rows[0]["ToTaxCurrencyRate"];
				} else {
					row["ToTaxCurrencyRate"] = 1.0M;
				}
				// calculate local taxable amt and local tax
				decimal toTaxCurRate = CYDETOR.Data.Convert.ToDecimal(row["ToTaxCurrencyRate"]);
				// For example, a TaxableAmt of 100 at a rate of 4.2 gives a LocalTaxableAmt of
				// 420, rounded to the currency's decimals.
				row["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]) * toTaxCurRate);
				row["LocalTax"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(row["Tax"]) * toTaxCurRate);
			}
			table.AcceptChanges();
			return table;
		}
		#endregion

		#region Local Setting
		private void SaveLocalSetting() {
			FormTaxSummarySetting setting = new FormTaxSummarySetting();
			setting.TaxSummaryIndex = cbEdtTaxSummaryBy.SelectedIndex;
			// Only the combo index is saved, under the per-user setting name that LoadLocalSetting
			// reads back.
			PersistenceUtil.SaveUserSetting(setting, "FormTaxSummary.setting");
		}

		private void LoadLocalSetting() {
			FormTaxSummarySetting setting = (FormTaxSummarySetting)PersistenceUtil.LoadUserSetting("FormTaxSummary.setting");
			if (setting != null) {
				// An index beyond the combo's items is ignored, so the combo keeps its default
				// when the item list is shorter than the saved index.
				if (setting.TaxSummaryIndex < cbEdtTaxSummaryBy.Properties.Items.Count) {
					cbEdtTaxSummaryBy.SelectedIndex = setting.TaxSummaryIndex;
				}
			}

		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The combo gets its two items from resources, the grid is read-only and sorted by TaxRate
		/// from highest to lowest, and btnClose is the CancelButton, so Esc closes the dialog.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTaxSummary));
			this.label1 = new System.Windows.Forms.Label();
			this.cbEdtTaxSummaryBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNoOfItems = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtTaxSummaryBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cbEdtTaxSummaryBy
			// 
			resources.ApplyResources(this.cbEdtTaxSummaryBy, "cbEdtTaxSummaryBy");
			this.cbEdtTaxSummaryBy.Name = "cbEdtTaxSummaryBy";
			this.cbEdtTaxSummaryBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtTaxSummaryBy.Properties.Buttons"))))});
			this.cbEdtTaxSummaryBy.Properties.Items.AddRange(new object[] {
				resources.GetString("cbEdtTaxSummaryBy.Properties.Items"),
				resources.GetString("cbEdtTaxSummaryBy.Properties.Items1")});
			this.cbEdtTaxSummaryBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbEdtTaxSummaryBy.SelectedIndexChanged += new System.EventHandler(this.cbEdtTaxSummaryBy_SelectedIndexChanged);
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colTaxCode,
				this.colTaxRate,
				this.colNoOfItems,
				this.colTaxableAmt,
				this.colTax,
				this.colToTaxCurrencyRate,
				this.colLocalTaxableAmt,
				this.colLocalTax});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTaxRate, DevExpress.Data.ColumnSortOrder.Descending)});
			// 
			// colTaxCode
			// 
			resources.ApplyResources(this.colTaxCode, "colTaxCode");
			this.colTaxCode.FieldName = "TaxCode";
			this.colTaxCode.Name = "colTaxCode";
			// 
			// colTaxRate
			// 
			resources.ApplyResources(this.colTaxRate, "colTaxRate");
			this.colTaxRate.FieldName = "TaxRate";
			this.colTaxRate.Name = "colTaxRate";
			// 
			// colNoOfItems
			// 
			resources.ApplyResources(this.colNoOfItems, "colNoOfItems");
			this.colNoOfItems.FieldName = "NoOfItems";
			this.colNoOfItems.Name = "colNoOfItems";
			// 
			// colTaxableAmt
			// 
			resources.ApplyResources(this.colTaxableAmt, "colTaxableAmt");
			this.colTaxableAmt.FieldName = "TaxableAmt";
			this.colTaxableAmt.Name = "colTaxableAmt";
			// 
			// colTax
			// 
			resources.ApplyResources(this.colTax, "colTax");
			this.colTax.FieldName = "Tax";
			this.colTax.Name = "colTax";
			// 
			// colToTaxCurrencyRate
			// 
			resources.ApplyResources(this.colToTaxCurrencyRate, "colToTaxCurrencyRate");
			this.colToTaxCurrencyRate.FieldName = "ToTaxCurrencyRate";
			this.colToTaxCurrencyRate.Name = "colToTaxCurrencyRate";
			// 
			// colLocalTaxableAmt
			// 
			resources.ApplyResources(this.colLocalTaxableAmt, "colLocalTaxableAmt");
			this.colLocalTaxableAmt.FieldName = "LocalTaxableAmt";
			this.colLocalTaxableAmt.Name = "colLocalTaxableAmt";
			// 
			// colLocalTax
			// 
			resources.ApplyResources(this.colLocalTax, "colLocalTax");
			this.colLocalTax.FieldName = "LocalTax";
			this.colLocalTax.Name = "colLocalTax";
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			// 
			// FormTaxSummary
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.cbEdtTaxSummaryBy);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTaxSummary";
			((System.ComponentModel.ISupportInitialize)(this.cbEdtTaxSummaryBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
	/// <summary>
	/// Form Tax Summary Setting
	/// </summary>
	[Serializable]
	public class FormTaxSummarySetting {
		/// <summary>
		/// This index is stored to pick the grouping in the combo box when the form opens again.
		/// </summary>
		public int TaxSummaryIndex;
	}
}
