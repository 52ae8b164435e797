/*
 * Lets the user overwrite chosen columns on every selected debtor row of an import grid in one
 * step. The static RangeSet entry point opens the dialog, fills its editors from the focused row
 * through the value properties, and shows the count of selected rows. When the dialog opens, the
 * Load handler fills the lookup lists. The OK handler keeps the dialog open until at least one
 * column is ticked and the ticked numeric fields parse. After OK, RangeSet copies each ticked
 * value, read back through the same properties, into the DataRow behind each selected row handle.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Debtor
{
    public partial class FormImportDebtorRangeSet : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        /// <summary>
        /// Shared by the Load handler, which passes it to each lookup builder, and by the numeric
        /// setters, which round through DecimalSetting; it is assigned in the constructor, so it is
        /// ready before RangeSet calls any setter.
        /// </summary>
        private DBSetting myDBSetting;

        #endregion

        #region Constructor

        /// <summary>
        /// The dbSetting is stored only after InitializeComponent, but nothing reads it until a
        /// property setter or the Load handler runs, both of which come after construction.
        /// </summary>
        public FormImportDebtorRangeSet(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The lookup-backed properties pass EditValue through unchanged, so a key such as an area
        /// code goes in and out as the same raw object, DBNull included.
        /// </summary>
        public Object AreaCode
        {
            get { return lookUpEditArea.EditValue; }
            set { lookUpEditArea.EditValue = value; }
        }

        public Object SalesAgent
        {
            get { return lookUpEditSalesAgent.EditValue; }
            set { lookUpEditSalesAgent.EditValue = value; }
        }

        public Object DebtorType
        {
            get { return lookUpEditDebtorType.EditValue; }
            set { lookUpEditDebtorType.EditValue = value; }
        }

        public Object DisplayTerm
        {
            get { return lookUpEditDisplayTerm.EditValue; }
            set { lookUpEditDisplayTerm.EditValue = value; }
        }

        public Object CurrencyCode
        {
            get { return lookUpEditCurrency.EditValue; }
            set { lookUpEditCurrency.EditValue = value; }
        }

        public Object TaxType
        {
            get { return lookUpEditTaxType.EditValue; }
            set { lookUpEditTaxType.EditValue = value; }
        }

        public Object PriceCategory
        {
            get { return lookUpEditPriceCategory.EditValue; }
            set { lookUpEditPriceCategory.EditValue = value; }
        }

        public Object AgingOn
        {
            get { return lookUpEditAgingOn.EditValue; }
            // Unlike the other lookups, the incoming value is turned into its string form before
            // it is stored, so the editor holds a string key.
            set { lookUpEditAgingOn.EditValue = value.ToString(); }
        }

        public Object StatementType
        {
            get { return lookUpEditStatementType.EditValue; }
            set { lookUpEditStatementType.EditValue = value; }
        }

        /// <summary>
        /// A DBNull cell becomes an empty string, so the getter then returns "" rather than DBNull;
        /// if the column is ticked, "" is what gets written back to the rows.
        /// </summary>
        public Object Company_Name
        {
            get { return txtCompanyName.Text; }
            set
            {
                if (value != DBNull.Value)
                {
                    txtCompanyName.Text = value.ToString();
                }
                else
                {
                    txtCompanyName.Text = "";
                }
            }
        }

        /// <summary>
        /// The getter returns the editor's Text, a string, while the setter stores a rounded
        /// EditValue; a DBNull value is stored as is and leaves the box blank.
        /// </summary>
        public Object DiscountPercent
        {
            get { return txtDiscountPercent.Text; }
            set
            { 
                if (value != DBNull.Value)
                {
                    // RoundCurrency uses the rounding rules held for this database setting, so the
                    // value shown is already rounded before the user edits it.
                    txtDiscountPercent.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value);
                }
                else
                {
                    txtDiscountPercent.EditValue = value;
                }
            }
        }

        /// <summary>
        /// Handled like Company_Name: DBNull shows as "" and any other value as its ToString text,
        /// with no rounding.
        /// </summary>
        public Object DetailDiscount
        {
            get { return txtDetailDiscount.Text; }
            set
            {
                if (value != DBNull.Value)
                {
                    txtDetailDiscount.Text = value.ToString();
                }
                else
                {
                    txtDetailDiscount.Text = "";
                }
            }
        }

        /// <summary>
        /// The getter returns EditValue rather than Text, so the object written back to the rows
        /// depends on what the editor holds at that moment.
        /// </summary>
        public Object CreditLimit
        {
            get { return txtCreditLimit.EditValue; }
            set
            {
                if (value != DBNull.Value)
                {
                    txtCreditLimit.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value);
                }
                else
                {
                    txtCreditLimit.EditValue = value;
                }
            }
        }

        public Object OverdueLimit
        {
            get { return txtOverdueLimit.EditValue; }
            set
            {
                if (value != DBNull.Value)
                {
                    txtOverdueLimit.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value);
                }
                else
                {
                    txtOverdueLimit.EditValue = value;
                }
            }
        }

        /// <summary>
        /// Stores the value's text in the combo box, so the true or false passed by RangeSet shows
        /// as "True" or "False"; the getter returns that text.
        /// </summary>
        public Object HasBonusPoint
        {
            get { return cbHasBonusPoint.Text; }
            set { cbHasBonusPoint.Text = value.ToString(); }
        }

        /// <summary>
        /// The Select* properties report which check boxes are ticked; RangeSet writes a column
        /// only when its box is ticked.
        /// </summary>
        public bool SelectCompanyName
        {
            get { return chkedtCompanyName.Checked; }
        }

        public bool SelectAreaCode
        {
            get { return chkedtAreaCode.Checked; }
        }

        public bool SelectSalesAgent
        {
            get { return chkedtSalesAgent.Checked; }
        }

        public bool SelectDebtorType
        {
            get { return chkedtDebtorType.Checked; }
        }

        public bool SelectCurrency
        {
            get { return chkedtCurrencyCode.Checked; }
        }

        public bool SelectPriceCategory
        {
            get { return chkedtPriceCategory.Checked; }
        }

        public bool SelectTaxType
        {
            get { return chkedtTaxType.Checked; }
        }   

        public bool SelectAgingOn
        {
            get { return chkedtAgingOn.Checked; }
        }

        public bool SelectStatementType
        {
            get { return chkedtStatementType.Checked; }
        }

        public bool SelectDisplayTerm
        {
            get { return chkedtDisplayTerm.Checked; }
        }

        public bool SelectCreditLimit
        {
            get { return chkedtCreditLimit.Checked; }
        }

        public bool SelectOverdueLimit
        {
            get { return chkedtOverdueLimit.Checked; }
        }

        public bool SelectDetailDiscount
        {
            get { return chkedtDetailDiscount.Checked; }
        }

        public bool SelectDiscountPercent
        {
            get { return chkedtDiscountPercent.Checked; }
        }

        public bool SelectHasBonusPoint
        {
            get { return CYDETOR.Data.Convert.ToBoolean(chkedtHasBonusPoint.Checked); }
        }

        /// <summary>
        /// Write-only; puts the number into the localized "rows updated" message on the dialog's
        /// label, so the user sees how many rows will change before pressing OK.
        /// </summary>
        public int TotalRowsAffected
        {
            set
            {
                lblAffectedRows.Text = Localizer.GetString((ImportExportStringId.ErrorMessage_TotalRowsUpdated), value.ToString());
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// With an empty grid it shows an error and returns without opening the dialog.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting)
        {
            if (gridView.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_NoDebtorApply));
                return;
            }

            // The using block disposes the form after the dialog closes, and the values the loop
            // below needs are read before that happens.
            using (FormImportDebtorRangeSet frm = new FormImportDebtorRangeSet(dbSetting))
            {
                // Only the focused row pre-fills the editors; if it has no DataRow, the editors
                // start empty, but the selected rows are still processed.
                DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (row != null)
                {
                    frm.Company_Name = row["CompanyName"];
                    frm.AreaCode = row["AreaCode"];
                    frm.SalesAgent = row["SalesAgent"];
                    frm.DebtorType = row["DebtorType"];
                    frm.CurrencyCode = row["CurrencyCode"];
                    frm.DisplayTerm = row["DisplayTerm"];
                    frm.PriceCategory = row["PriceCategory"];
                    frm.TaxType = row["TaxType"];
                    frm.AgingOn = row["AgingOn"];
                    frm.StatementType = row["StatementType"];
                    frm.CreditLimit = row["CreditLimit"];
                    frm.OverdueLimit = row["OverdueLimit"];
                    frm.DiscountPercent = row["DiscountPercent"];
                    frm.DetailDiscount = row["DetailDiscount"];
                    // The column stores "T" or "F". Any value other than exactly "T", including
                    // DBNull or "t", shows as false.
                    if (row["HasBonusPoint"].ToString() == "T")
                    {
                        frm.HasBonusPoint = true;
                    }
                    else
                    {
                        frm.HasBonusPoint = false;
                    }
                }
                // This counts the selected rows, not the focused one, since those are the rows the
                // loop below changes.
                frm.TotalRowsAffected = gridView.SelectedRowsCount;
                if (frm.ShowDialog(owner) == DialogResult.OK)
                {
                    // BeginUpdate holds back grid redraws while many cells change; the matching
                    // EndUpdate runs after the loop.
                    gridView.BeginUpdate();
                    // The selected handles are read once here, so the loop works on this fixed
                    // list of rows.
                    int[] intArr = gridView.GetSelectedRows();
                    foreach (int rowHandle in intArr)
                    {
                        // A handle that yields no DataRow is skipped.
                        DataRow rowValue = gridView.GetDataRow(rowHandle);
                        if (rowValue != null)
                        {
                            if (frm.SelectCompanyName)
                                rowValue["CompanyName"] = frm.Company_Name;

                            if (frm.SelectAreaCode)
                                rowValue["AreaCode"] = frm.AreaCode;

                            if (frm.SelectSalesAgent)
                                rowValue["SalesAgent"] = frm.SalesAgent;

                            if (frm.SelectDebtorType)
                                rowValue["DebtorType"] = frm.DebtorType;

                            if (frm.SelectDisplayTerm)
                                rowValue["DisplayTerm"] = frm.DisplayTerm;

                            if (frm.SelectCurrency)
                                rowValue["CurrencyCode"] = frm.CurrencyCode;

                            if (frm.SelectPriceCategory)
                                rowValue["PriceCategory"] = frm.PriceCategory;

                            if (frm.SelectTaxType)
                                rowValue["TaxType"] = frm.TaxType;

                            if (frm.SelectAgingOn)
                                rowValue["AgingOn"] = frm.AgingOn;

                            if (frm.SelectStatementType)
                                rowValue["StatementType"] = frm.StatementType;

                            if (frm.SelectCreditLimit)
                                rowValue["CreditLimit"] = frm.CreditLimit;

                            if (frm.SelectOverdueLimit)
                                rowValue["OverdueLimit"] = frm.OverdueLimit;

                            if (frm.SelectDetailDiscount)
                                rowValue["DetailDiscount"] = frm.DetailDiscount;

                            if (frm.SelectDiscountPercent)
                                rowValue["DiscountPercent"] = frm.DiscountPercent;

                            if (frm.SelectHasBonusPoint)
                            {
                                // This turns the combo text back into the stored flag. For
                                // example, a row with "T" shows "True", which becomes "TRUE" after
                                // Trim and ToUpper, so "T" is written. Any other text, including
                                // an item picked from the list that is not spelled true, is
                                // written as "F".
                                if (frm.HasBonusPoint.ToString().Trim().ToUpper() == "TRUE")
                                {
                                    rowValue["HasBonusPoint"] = "T";
                                }
                                else
                                {
                                    rowValue["HasBonusPoint"] = "F";
                                }
                            }
                        }
                    }
                    gridView.EndUpdate();
                }
            }
        }
        #endregion

        /// <summary>
        /// Load runs during ShowDialog, after RangeSet has already assigned the EditValues, so the
        /// lookup lists are filled around values that are already set.
        /// </summary>
        private void FormImportDebtorRangeSet_Load(object sender, EventArgs e)
        {
            AreaLookupEditBuilder areaLookupEditBuilder = new AreaLookupEditBuilder();
            areaLookupEditBuilder.BuildLookupEdit(lookUpEditArea.Properties, myDBSetting);

            SalesAgentLookupEditBuilder salesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
            salesAgentLookupEditBuilder.BuildLookupEdit(lookUpEditSalesAgent.Properties, myDBSetting);

            DebtorTypeLookupEditBuilder debtorTypeLookupEditBuilder = new DebtorTypeLookupEditBuilder();
            debtorTypeLookupEditBuilder.BuildLookupEdit(lookUpEditDebtorType.Properties, myDBSetting);

            DisplayTermLookupEditBuilder displayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
            displayTermLookupEditBuilder.BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);

            CurrencyLookupEditBuilder currencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            currencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrency.Properties, myDBSetting);

            PriceCategoryLookupEditBuilder priceCategoryLookupEditBuilder = new PriceCategoryLookupEditBuilder();
            priceCategoryLookupEditBuilder.BuildLookupEdit(lookUpEditPriceCategory.Properties, myDBSetting);

            // Tax types are built for the sales side, unlike the other builders, which take no
            // argument.
            TaxTypeLookupEditBuilder taxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(Tax.TaxSupplyPurchase.Sales);
            taxTypeLookupEditBuilder.BuildLookupEdit(lookUpEditTaxType.Properties, myDBSetting);

            // The aging-on and statement-type lists come from ImportDebtor helpers and are built
            // without the database setting.
            ImportDebtor.AgingOnLookupEditBuilder(lookUpEditAgingOn.Properties);
            ImportDebtor.StatementTypeLookupEditBuilder(lookUpEditStatementType.Properties);
        }

        /// <summary>
        /// This handler is attached to the credit limit, overdue limit and discount percent boxes.
        /// It lets through keys that char.IsNumber accepts plus backspace, which is char 8, and
        /// marks every other key as handled so it is not typed.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult is OK, which would close the form on click; resetting
            // it to None keeps the dialog open when a check below fails and returns.
            this.DialogResult = DialogResult.None;

            // This requires at least one ticked column, because an OK with nothing ticked would
            // change no row.
            if (!chkedtCompanyName.Checked && !chkedtAreaCode.Checked && !chkedtAgingOn.Checked &&
               !chkedtAreaCode.Checked && !chkedtSalesAgent.Checked && !chkedtCurrencyCode.Checked &&
               !chkedtDebtorType.Checked && !chkedtDisplayTerm.Checked && !chkedtDiscountPercent.Checked &&
               !chkedtDetailDiscount.Checked && 
               !chkedtCreditLimit.Checked && !chkedtOverdueLimit.Checked && !chkedtPriceCategory.Checked &&
               !chkedtHasBonusPoint.Checked && !chkedtStatementType.Checked && !chkedtTaxType.Checked)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_CheckColumn));
                chkedtCompanyName.Focus();
                return;
            }

            // Only ticked numeric fields are checked, since unticked ones are never written. For
            // example, empty text or "12a" makes decimal.Parse throw, which shows the matching
            // error and moves focus to the field's check box.
            if (chkedtCreditLimit.Checked == true)
            {
                try
                {
                    decimal.Parse(txtCreditLimit.Text);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidCreditLimit));
                    chkedtCreditLimit.Focus();
                    return;
                }
            }

            if (chkedtOverdueLimit.Checked == true)
            {
                try
                {
                    decimal.Parse(txtOverdueLimit.Text);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidOverdueLimit));
                    chkedtOverdueLimit.Focus();
                    return;
                }
            }

            if (chkedtDiscountPercent.Checked == true)
            {
                try
                {
                    decimal.Parse(txtDiscountPercent.Text);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDiscountPercent));
                    chkedtDiscountPercent.Focus();
                    return;
                }
            }
            // This is reached only when every check passes; setting OK here closes the dialog and
            // lets RangeSet apply the values.
            this.DialogResult = DialogResult.OK;
        }
    }
}
