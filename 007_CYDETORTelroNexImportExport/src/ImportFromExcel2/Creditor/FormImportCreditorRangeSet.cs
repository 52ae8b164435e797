/*
 * Lets the user give one value to chosen creditor columns across every selected row of a grid. The
 * static RangeSet entry point checks that the grid has rows, opens this dialog pre-filled from the
 * focused row and shows how many rows are selected. On OK it copies only the fields whose check
 * box is ticked into each selected row, inside a BeginUpdate/EndUpdate pair. The constructor keeps
 * the database setting that Load uses to fill the lookup editors and that the numeric setters use
 * for rounding. The OK handler keeps the dialog open until at least one box is ticked and each
 * ticked numeric field parses as a decimal.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Creditor
{
	public partial class FormImportCreditorRangeSet : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Set once in the constructor. Read by the lookup builders in Load and by the rounding in
		/// the CreditLimit, OverdueLimit and DiscountPercent setters, so it must be set before
		/// those setters run.
		/// </summary>
		DBSetting myDBSetting;

		#region FormImportCreditorRangeSet
		public FormImportCreditorRangeSet(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			// Stored after InitializeComponent, so the controls exist before any property setter
			// can touch them.
			this.myDBSetting = dbSetting;
		}
		#endregion

		#region RangeSet
		/// <summary>
		/// The focused row seeds the editors, but the result is written to all selected rows.
		/// Example: three rows are selected and only the credit limit box is ticked with 2000. Each
		/// of the three rows gets CreditLimit set to that editor value, and every other column is
		/// left as it was.
		/// </summary>
		public static void RangeSet(IWin32Window owner, GridView gridView, CYDETOR.Data.DBSetting dbSetting)
		{
			// An empty grid is reported and no dialog is opened.
			if (gridView.RowCount < 1)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_NoCreditorApply));
				return;
			}
			// The using block disposes the form once the values have been copied back.
			using (FormImportCreditorRangeSet form = new FormImportCreditorRangeSet(dbSetting) )
			{
				// GetDataRow can return null for a handle with no data row behind it. In that case
				// the editors keep their designer defaults.
				DataRow dataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
				if (dataRow != null)
				{
					// These assignments run before ShowDialog, so the values reach the lookup
					// editors before Load builds their data sources.
					form.Company_Name = dataRow["CompanyName"];
					form.AreaCode = dataRow["AreaCode"];
					form.PurchaseAgent = dataRow["PurchaseAgent"];
					form.CreditorType = dataRow["CreditorType"];
					form.CurrencyCode = dataRow["CurrencyCode"];
					form.DisplayTerm = dataRow["DisplayTerm"];
					form.PriceCategory = dataRow["PriceCategory"];
					form.TaxType = dataRow["TaxType"];
					form.AgingOn = dataRow["AgingOn"];
					form.StatementType = dataRow["StatementType"];
					form.CreditLimit = dataRow["CreditLimit"];
					form.OverdueLimit = dataRow["OverdueLimit"];
					form.DiscountPercent = dataRow["DiscountPercent"];
					form.DetailDiscount = dataRow["DetailDiscount"];
				}
				// Shows the selected row count, not the total grid row count.
				form.TotalRowsAffected = gridView.SelectedRowsCount;
				if (form.ShowDialog(owner) == DialogResult.OK)
				{
					// BeginUpdate holds back grid repainting while many cells change; EndUpdate
					// below repaints once.
					gridView.BeginUpdate();
					int[] rows = gridView.GetSelectedRows();
					foreach (int row in rows)
					{
						// Rows whose handle gives no DataRow are skipped.
						dataRow = gridView.GetDataRow(row);
						if (dataRow != null)
						{
							// Each column is written only when its check box is ticked, so
							// unticked fields keep their per-row values.
							if (form.SelectCompanyName)
								dataRow["CompanyName"] = form.Company_Name;
							if (form.SelectAreaCode)
								dataRow["AreaCode"] = form.AreaCode;
							if (form.SelectPurchaseAgent)
								dataRow["PurchaseAgent"] = form.PurchaseAgent;
							if (form.SelectCreditorType)
								dataRow["CreditorType"] = form.CreditorType;
							if (form.SelectDisplayTerm)
								dataRow["DisplayTerm"] = form.DisplayTerm;
							if (form.SelectCurrency)
								dataRow["CurrencyCode"] = form.CurrencyCode;
							if (form.SelectPriceCategory)
								dataRow["PriceCategory"] = form.PriceCategory;
							if (form.SelectTaxType)
								dataRow["TaxType"] = form.TaxType;
							if (form.SelectAgingOn)
								dataRow["AgingOn"] = form.AgingOn;
							if (form.SelectStatementType)
								dataRow["StatementType"] = form.StatementType;
							if (form.SelectCreditLimit)
								dataRow["CreditLimit"] = form.CreditLimit;
							if (form.SelectOverdueLimit)
								dataRow["OverdueLimit"] = form.OverdueLimit;
							if (form.SelectDetailDiscount)
								dataRow["DetailDiscount"] = form.DetailDiscount;
							if (form.SelectDiscountPercent)
								dataRow["DiscountPercent"] = form.DiscountPercent;
						}
					}
					gridView.EndUpdate();
				}
			}
		}
		#endregion

		#region FormImportCreditorRangeSet_Load
		/// <summary>
		/// Runs when the dialog is first shown. Seven lookups are filled through builders that take
		/// the database setting. Aging-on and statement-type are filled by Import helpers that take
		/// only the editor properties.
		/// </summary>
		private void FormImportCreditorRangeSet_Load(object sender, EventArgs e)
		{
			new AreaLookupEditBuilder().BuildLookupEdit(this.lookUpEditArea.Properties, myDBSetting);
			new PurchaseAgentLookupEditBuilder().BuildLookupEdit(this.lookUpEditPurchaseAgent.Properties, myDBSetting);
			new CreditorTypeLookupEditBuilder().BuildLookupEdit(this.lookUpEditCreditorType.Properties, myDBSetting);
			new DisplayTermLookupEditBuilder().BuildLookupEdit(this.lookUpEditDisplayTerm.Properties, myDBSetting);
			new CurrencyLookupEditBuilder().BuildLookupEdit(this.lookUpEditCurrency.Properties, myDBSetting);
			new PriceCategoryLookupEditBuilder().BuildLookupEdit(this.lookUpEditPriceCategory.Properties, myDBSetting);
			new TaxTypeLookupEditBuilder(Tax.TaxSupplyPurchase.None).BuildLookupEdit(this.lookUpEditTaxType.Properties, myDBSetting);
			Import.AgingOnLookupEditBuilder(lookUpEditAgingOn.Properties);
			Import.StatementTypeLookupEditBuilder(lookUpEditStatementType.Properties);
		}
		#endregion

		#region TextBox_KeyPress
		/// <summary>
		/// Wired in the designer to the credit limit, overdue limit and discount percent boxes, but
		/// not to the detail discount box. Only keys that Char.IsNumber accepts, plus Backspace,
		/// get through. A decimal point or a minus sign is swallowed, and pasted text is not
		/// filtered, which is why sbtnOK_Click still parses the text.
		/// </summary>
		private void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Char.IsNumber(e.KeyChar) && (e.KeyChar != (int)System.Windows.Forms.Keys.Back))
				e.Handled = true;
		}
		#endregion

		#region Properties

		#region AreaCode
		public object AreaCode
		{
			get
			{
				return this.lookUpEditArea.EditValue;
			}
			set
			{
				this.lookUpEditArea.EditValue = value;
			}
		}
		#endregion

		#region PurchaseAgent
		public object PurchaseAgent
		{
			get
			{
				return this.lookUpEditPurchaseAgent.EditValue;
			}
			set
			{
				this.lookUpEditPurchaseAgent.EditValue = value;
			}
		}
		#endregion

		#region CreditorType
		public object CreditorType
		{
			get
			{
				return this.lookUpEditCreditorType.EditValue;
			}
			set
			{
				this.lookUpEditCreditorType.EditValue = value;
			}
		}
		#endregion

		#region DisplayTerm
		public object DisplayTerm
		{
			get
			{
				return this.lookUpEditDisplayTerm.EditValue;
			}
			set
			{
				this.lookUpEditDisplayTerm.EditValue = value;
			}
		}
		#endregion

		#region CurrencyCode
		public object CurrencyCode
		{
			get
			{
				return this.lookUpEditCurrency.EditValue;
			}
			set
			{
				this.lookUpEditCurrency.EditValue = value;
			}
		}
		#endregion

		#region TaxType
		public object TaxType
		{
			get
			{
				return this.lookUpEditTaxType.EditValue;
			}
			set
			{
				this.lookUpEditTaxType.EditValue = value;
			}
		}
		#endregion

		#region PriceCategory
		public object PriceCategory
		{
			get
			{
				return this.lookUpEditPriceCategory.EditValue;
			}
			set
			{
				this.lookUpEditPriceCategory.EditValue = value;
			}
		}
		#endregion

		#region AgingOn
		/// <summary>
		/// Unlike the other lookup properties, the setter stores the value's string form rather
		/// than the raw object.
		/// </summary>
		public object AgingOn
		{
			get
			{
				return this.lookUpEditAgingOn.EditValue;
			}
			set
			{
				this.lookUpEditAgingOn.EditValue = (object)value.ToString();
			}
		}
		#endregion
		
		#region StatementType
		public object StatementType
		{
			get
			{
				return this.lookUpEditStatementType.EditValue;
			}
			set
			{
				this.lookUpEditStatementType.EditValue = value;
			}
		}
		#endregion

		#region Company_Name
		/// <summary>
		/// DBNull is shown as an empty box. The getter returns Text, so an emptied box is written
		/// back as an empty string, not as DBNull.
		/// </summary>
		public object Company_Name
		{
			get
			{
				return this.txtCompanyName.Text;
			}
			set
			{
				if (value != System.DBNull.Value)
					this.txtCompanyName.Text = value.ToString();
				else
					this.txtCompanyName.Text = "";
			}
		}
		#endregion

		#region DetailDiscount
		public object DetailDiscount
		{
			get
			{
				return this.txtDetailDiscount.Text;
			}
			set
			{
				if (value != System.DBNull.Value)
					this.txtDetailDiscount.Text = value.ToString();
				else
					this.txtDetailDiscount.Text = "";
			}
		}
		#endregion

		#region CreditLimit
		/// <summary>
		/// The setter rounds non-null values with RoundCurrency from the database's decimal
		/// settings and passes DBNull through unchanged. The getter returns EditValue as it stands
		/// after editing.
		/// </summary>
		public object CreditLimit
		{
			get
			{
				return this.txtCreditLimit.EditValue;
			}
			set
			{
				if (value != System.DBNull.Value)
					this.txtCreditLimit.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value);
				else
					this.txtCreditLimit.EditValue = value;
			}
		}
		#endregion

		#region OverdueLimit
		public object OverdueLimit
		{
			get
			{
				return this.txtOverdueLimit.EditValue;
			}
			set
			{
				if (value != System.DBNull.Value)
					this.txtOverdueLimit.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value);
				else
					this.txtOverdueLimit.EditValue = value;
			}
		}
		#endregion

		#region DiscountPercent
		/// <summary>
		/// Rounded with the same RoundCurrency call as the two limit properties.
		/// </summary>
		public object DiscountPercent
		{
			get
			{
				return this.txtDiscountPercent.EditValue;
			}
			set
			{
				if (value != System.DBNull.Value)
					this.txtDiscountPercent.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value);
				else
					this.txtDiscountPercent.EditValue = value;
			}
		}
		#endregion

		#region SelectCompanyName
		/// <summary>
		/// Each Select flag is read-only and mirrors its check box. RangeSet copies a field into
		/// the rows only when its flag is true.
		/// </summary>
		public bool SelectCompanyName
		{
			get
			{
				return this.chkedtCompanyName.Checked;
			}
		}
		#endregion

		#region SelectAreaCode
		public bool SelectAreaCode
		{
			get
			{
				return this.chkedtAreaCode.Checked;
			}
		}
		#endregion

		#region SelectPurchaseAgent
		public bool SelectPurchaseAgent
		{
			get
			{
				return this.chkedtPurchaseAgent.Checked;
			}
		}
		#endregion

		#region SelectCreditorType
		public bool SelectCreditorType
		{
			get
			{
				return this.chkedtCreditorType.Checked;
			}
		}
		#endregion

		#region SelectCurrency
		public bool SelectCurrency
		{
			get
			{
				return this.chkedtCurrencyCode.Checked;
			}
		}
		#endregion

		#region SelectPriceCategory
		public bool SelectPriceCategory
		{
			get
			{
				return this.chkedtPriceCategory.Checked;
			}
		}
		#endregion

		#region SelectTaxType
		public bool SelectTaxType
		{
			get
			{
				return this.chkedtTaxType.Checked;
			}
		}
		#endregion

		#region SelectAgingOn
		public bool SelectAgingOn
		{
			get
			{
				return this.chkedtAgingOn.Checked;
			}
		}
		#endregion

		#region SelectStatementType
		public bool SelectStatementType
		{
			get
			{
				return this.chkedtStatementType.Checked;
			}
		}
		#endregion

		#region SelectDisplayTerm
		public bool SelectDisplayTerm
		{
			get
			{
				return this.chkedtDisplayTerm.Checked;
			}
		}
		#endregion

		#region SelectCreditLimit
		public bool SelectCreditLimit
		{
			get
			{
				return this.chkedtCreditLimit.Checked;
			}
		}
		#endregion

		#region SelectOverdueLimit
		public bool SelectOverdueLimit
		{
			get
			{
				return this.chkedtOverdueLimit.Checked;
			}
		}
		#endregion

		#region SelectDetailDiscount
		public bool SelectDetailDiscount
		{
			get
			{
				return this.chkedtDetailDiscount.Checked;
			}
		}
		#endregion

		#region SelectDiscountPercent
		public bool SelectDiscountPercent
		{
			get
			{
				return this.chkedtDiscountPercent.Checked;
			}
		}
		#endregion

		#region TotalRowsAffected
		/// <summary>
		/// Write-only. It formats the count into the localized text of lblAffectedRows.
		/// </summary>
		public int TotalRowsAffected
		{
			set
			{
				this.lblAffectedRows.Text = Localizer.GetString(ImportExportStringId.ErrorMessage_TotalRowsUpdated, value.ToString());
			}
		}
		#endregion

		#endregion

		#region Button Events

		#region sbtnOK_Click
		private void sbtnOK_Click(object sender, EventArgs e)
		{
			// sbtnOK carries DialogResult.OK from the designer, so clicking it would close the
			// dialog. Resetting the result to None first keeps the dialog open whenever a check
			// below returns early.
			this.DialogResult = DialogResult.None;

			#region Check 'CheckEdit' - All not selected
			// All fourteen check boxes are covered. If none is ticked, the user is told and focus
			// moves to the first box.
			if (!chkedtCompanyName.Checked &&
				!chkedtAreaCode.Checked && !chkedtAgingOn.Checked &&
				!chkedtAreaCode.Checked && !chkedtPurchaseAgent.Checked &&
				!chkedtCurrencyCode.Checked && !chkedtCreditorType.Checked &&
				!chkedtDisplayTerm.Checked && !chkedtDiscountPercent.Checked &&
				!chkedtDetailDiscount.Checked && !chkedtCreditLimit.Checked &&
				!chkedtOverdueLimit.Checked && !chkedtPriceCategory.Checked &&
				!chkedtStatementType.Checked && !chkedtTaxType.Checked)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_CheckColumn));
				chkedtCompanyName.Focus();
				return;
			}
			#endregion

			#region Check 'CreditLimit' Is Number
			if (chkedtCreditLimit.Checked)
            {
                try
                {
					// The parsed value is thrown away; this only checks that the text parses,
					// using the current culture. For example, "1500" passes, while empty text
					// throws and shows the error.
					decimal.Parse(txtCreditLimit.Text);
                }
                catch
                {
					AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidCreditLimit));
					this.txtCreditLimit.Focus();
					return;
                }
            }
			#endregion

			#region Check 'OverdueLimit' Is Number
			if (chkedtOverdueLimit.Checked)
			{
				try
				{
					decimal.Parse(txtOverdueLimit.Text);
				}
				catch
				{
					AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidOverdueLimit));
					this.txtOverdueLimit.Focus();
					return;
				}
			}
			#endregion

			#region Check 'DiscountPercent' Is Number
			if (chkedtDiscountPercent.Checked)
			{
				try
				{
					decimal.Parse(txtDiscountPercent.Text);
				}
				catch
				{
					AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDiscountPercent));
					this.txtDiscountPercent.Focus();
					return;
				}
			}
			#endregion

			// Reached only when every check passed. Setting OK here closes the dialog, and
			// RangeSet then copies the values.
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#endregion
	}
}
