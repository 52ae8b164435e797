/*
 * Lets the user overwrite chosen creditor columns on every selected row of an import grid in one
 * step. RangeSet is the entry point. It fills the editors from the focused row, shows this form as
 * a modal dialog, and on OK copies each ticked field's value into each selected row. The value
 * properties move data between a row and the editors, and the Select properties report which check
 * boxes are ticked. The lookups are filled in the Load handler using the DBSetting given to the
 * constructor, and sbtnOK_Click keeps the dialog open until the input passes its checks.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Tax;
using System.Windows.Forms;
using AppCtrl = DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Creditor
{
    public partial class FormImportCreditorRangeSet : XtraForm
    {
        /// <summary>
        /// Set once in the constructor. It is read by the lookup builders in the Load handler and
        /// by the currency rounding in the CreditLimit, OverdueLimit and DiscountPercent setters.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// The lookup properties pass EditValue through unchanged. A DBNull from the row reaches
        /// the editor as it is, and whatever the editor holds on OK is written back to the rows.
        /// </summary>
        public object AreaCode
        {
            get { return lookUpEditArea.EditValue; }
            set { lookUpEditArea.EditValue = value; }
        }

        public object PurchaseAgent
        {
            get { return lookUpEditPurchaseAgent.EditValue; }
            set { lookUpEditPurchaseAgent.EditValue = value; }
        }

        public object CreditorType
        {
            get { return lookUpEditCreditorType.EditValue; }
            set { lookUpEditCreditorType.EditValue = value; }
        }

        public object DisplayTerm
        {
            get { return lookUpEditDisplayTerm.EditValue; }
            set { lookUpEditDisplayTerm.EditValue = value; }
        }

        public object CurrencyCode
        {
            get { return lookUpEditCurrency.EditValue; }
            set { lookUpEditCurrency.EditValue = value; }
        }

        public object TaxType
        {
            get { return lookUpEditTaxType.EditValue; }
            set { lookUpEditTaxType.EditValue = value; }
        }

        public object PriceCategory
        {
            get { return lookUpEditPriceCategory.EditValue; }
            set { lookUpEditPriceCategory.EditValue = value; }
        }

        public object AgingOn
        {
            get { return lookUpEditAgingOn.EditValue; }
            // The value is converted to its string form before it is assigned, so the aging editor
            // always receives text rather than the row's original type.
            set { lookUpEditAgingOn.EditValue = value.ToString(); }
        }

        public object StatementType
        {
            get { return lookUpEditStatementType.EditValue; }
            set { lookUpEditStatementType.EditValue = value; }
        }

        public object Company_Name
        {
            get { return txtCompanyName.Text; }
            // DBNull shows as an empty box. The getter returns Text, so an empty box is written
            // back to the rows as an empty string, not as DBNull.
            set { if (value != System.DBNull.Value) { txtCompanyName.Text = value.ToString(); } else { txtCompanyName.Text = ""; } }
        }

        public object DetailDiscount
        {
            get { return txtDetailDiscount.Text; }
            // Handled as Company_Name is. This box has no KeyPress filter, and sbtnOK_Click does
            // not parse it.
            set { if (value != System.DBNull.Value) { txtDetailDiscount.Text = value.ToString(); } else { txtDetailDiscount.Text = ""; } }
        }

        public object CreditLimit
        {
            get { return txtCreditLimit.EditValue; }
            // Non-null values are rounded by the currency setting of myDBSetting before display,
            // and DBNull is passed through. The getter returns EditValue, so the rows receive
            // whatever the editor holds after the user edits it.
            set { if (value != System.DBNull.Value) { txtCreditLimit.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value); } else { txtCreditLimit.EditValue = value; } }
        }

        public object OverdueLimit
        {
            get { return txtOverdueLimit.EditValue; }
            set { if (value != System.DBNull.Value) { txtOverdueLimit.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value); } else { txtOverdueLimit.EditValue = value; } }
        }

        public object DiscountPercent
        {
            get { return txtDiscountPercent.EditValue; }
            set { if (value != System.DBNull.Value) { txtDiscountPercent.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value); } else { txtDiscountPercent.EditValue = value; } }
        }

        public bool SelectCompanyName
        {
            get { return chkedtCompanyName.Checked; }
        }

        public bool SelectAreaCode
        {
            get { return chkedtAreaCode.Checked; }
        }

        public bool SelectPurchaseAgent
        {
            get { return chkedtPurchaseAgent.Checked; }
        }

        public bool SelectCreditorType
        {
            get { return chkedtCreditorType.Checked; }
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

        public int TotalRowsAffected
        {
            // Write-only. It shows the count in the localized "rows updated" message.
            set { lblAffectedRows.Text = Localizer.GetString(ImportExportStringId.ErrorMessage_TotalRowsUpdated, value.ToString()); }
        }

        /// <summary>
        /// Initializes a new instance of the FormImportCreditorRangeSet form.
        /// </summary>
        /// <param name="dbSetting"></param>
        public FormImportCreditorRangeSet(DBSetting dbSetting)
        {
            // The controls are built here, but the lookups stay empty until Load runs. Load runs
            // after myDBSetting is assigned below, and after RangeSet has set the initial values.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
        }

        public static void RangeSet(IWin32Window owner, DevExpress.XtraGrid.Views.Grid.GridView gridView, DBSetting dbSetting)
        {
            // With an empty grid an error is shown and the dialog is never opened.
            if (gridView.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_NoCreditorApply));
                return;
            }

            using (FormImportCreditorRangeSet form = new FormImportCreditorRangeSet(dbSetting))
            {
                // Only the focused row fills the editors. If it has no data row, every editor
                // starts empty, and the dialog still opens.
                System.Data.DataRow data = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (data != null)
                {
                    form.Company_Name = data["CompanyName"];
                    form.AreaCode = data["AreaCode"];
                    form.PurchaseAgent = data["PurchaseAgent"];
                    form.CreditorType = data["CreditorType"];
                    form.CurrencyCode = data["CurrencyCode"];
                    form.DisplayTerm = data["DisplayTerm"];
                    form.PriceCategory = data["PriceCategory"];
                    form.TaxType = data["TaxType"];
                    form.AgingOn = data["AgingOn"];
                    form.StatementType = data["StatementType"];
                    form.CreditLimit = data["CreditLimit"];
                    form.OverdueLimit = data["OverdueLimit"];
                    form.DiscountPercent = data["DiscountPercent"];
                    form.DetailDiscount = data["DetailDiscount"];
                }
                // Shows the number of selected rows. Selected handles that have no data row are
                // skipped in the loop below, so fewer rows may actually change.
                form.TotalRowsAffected = gridView.SelectedRowsCount;

                // Only OK applies changes. On Cancel the form is disposed and the grid is left as
                // it was.
                if (form.ShowDialog(owner) == DialogResult.OK)
                {
                    // Wraps all row writes so the grid refreshes once after the loop instead of
                    // once per assignment.
                    gridView.BeginUpdate();
                    foreach (int rowHandle in gridView.GetSelectedRows())
                    {
                        System.Data.DataRow row = gridView.GetDataRow(rowHandle);
                        // Handles that do not map to a DataRow are skipped.
                        if (row != null)
                        {
                            // Each column is written only when its box is ticked, and unticked
                            // columns keep their own value in every row. For example, with 3 rows
                            // selected and only Tax Type ticked, all 3 rows get the chosen TaxType
                            // and every other column stays as it was.
                            if (form.SelectCompanyName)
                            {
                                row["CompanyName"] = form.Company_Name;
                            }
                            if (form.SelectAreaCode)
                            {
                                row["AreaCode"] = form.AreaCode;
                            }
                            if (form.SelectPurchaseAgent)
                            {
                                row["PurchaseAgent"] = form.PurchaseAgent;
                            }
                            if (form.SelectCreditorType)
                            {
                                row["CreditorType"] = form.CreditorType;
                            }
                            if (form.SelectDisplayTerm)
                            {
                                row["DisplayTerm"] = form.DisplayTerm;
                            }
                            if (form.SelectCurrency)
                            {
                                row["CurrencyCode"] = form.CurrencyCode;
                            }
                            if (form.SelectPriceCategory)
                            {
                                row["PriceCategory"] = form.PriceCategory;
                            }
                            if (form.SelectTaxType)
                            {
                                row["TaxType"] = form.TaxType;
                            }
                            if (form.SelectAgingOn)
                            {
                                // Writes the string form that the AgingOn setter put into the
                                // editor, unless the user changed the selection.
                                row["AgingOn"] = form.AgingOn;
                            }
                            if (form.SelectStatementType)
                            {
                                row["StatementType"] = form.StatementType;
                            }
                            if (form.SelectCreditLimit)
                            {
                                row["CreditLimit"] = form.CreditLimit;
                            }
                            if (form.SelectOverdueLimit)
                            {
                                row["OverdueLimit"] = form.OverdueLimit;
                            }
                            if (form.SelectDetailDiscount)
                            {
                                row["DetailDiscount"] = form.DetailDiscount;
                            }
                            if (form.SelectDiscountPercent)
                            {
                                row["DiscountPercent"] = form.DiscountPercent;
                            }
                        }
                    }
                    gridView.EndUpdate();
                }
            }
        }

        private void FormImportCreditorRangeSet_Load(object sender, EventArgs e)
        {
            // Each builder loads its list through myDBSetting. That is why this runs on Load,
            // after the constructor has stored the setting.
            new AreaLookupEditBuilder().BuildLookupEdit(lookUpEditArea.Properties, myDBSetting);
            new PurchaseAgentLookupEditBuilder().BuildLookupEdit(lookUpEditPurchaseAgent.Properties, myDBSetting);
            new CreditorTypeLookupEditBuilder().BuildLookupEdit(lookUpEditCreditorType.Properties, myDBSetting);
            new DisplayTermLookupEditBuilder().BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);
            new CurrencyLookupEditBuilder().BuildLookupEdit(lookUpEditCurrency.Properties, myDBSetting);
            new PriceCategoryLookupEditBuilder().BuildLookupEdit(lookUpEditPriceCategory.Properties, myDBSetting);
            // Tax types are built for the purchase side.
            new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Purchase).BuildLookupEdit(lookUpEditTaxType.Properties, myDBSetting);
            // These two lists come from static helpers on ImportCreditor and take no DBSetting.
            ImportCreditor.AgingOnLookupEditBuilder(lookUpEditAgingOn.Properties);
            ImportCreditor.StatementTypeLookupEditBuilder(lookUpEditStatementType.Properties);
        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only characters that char.IsNumber allows, plus backspace (char 8). Any
            // other key, including a decimal separator or a minus sign, is swallowed by setting
            // Handled. It is attached to the credit limit, overdue limit and discount percent
            // boxes.
            if (!(char.IsNumber(e.KeyChar) || e.KeyChar == (char)8))
            {
                e.Handled = true;
            }
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // The designer gives the OK button DialogResult.OK, which would close the form after
            // this handler. Resetting it to None first keeps the dialog open when a check below
            // returns early. Only the last line of this method sets OK again.
            this.DialogResult = DialogResult.None;

            // At least one box must be ticked. Otherwise an error is shown and focus moves to the
            // company name box.
            if (!(chkedtCompanyName.Checked || chkedtAreaCode.Checked || chkedtAgingOn.Checked || chkedtAreaCode.Checked || chkedtPurchaseAgent.Checked
                || chkedtCurrencyCode.Checked || chkedtCreditorType.Checked || chkedtDisplayTerm.Checked || chkedtDiscountPercent.Checked || chkedtDetailDiscount.Checked
                || chkedtCreditLimit.Checked || chkedtOverdueLimit.Checked || chkedtPriceCategory.Checked || chkedtStatementType.Checked || chkedtTaxType.Checked))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_CheckColumn));
                chkedtCompanyName.Focus();
                return;
            }
            // The parse only checks the text, and its result is discarded. Empty or non-numeric
            // text throws, so a ticked but blank credit limit fails. For example, "" shows the
            // error and "1500" passes.
            if (chkedtCreditLimit.Checked)
            {
                try
                {
                    decimal.Parse(txtCreditLimit.Text);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidCreditLimit));
                    txtCreditLimit.Focus();
                    return;
                }
            }
            // Same check as the credit limit, with its own error message and focus.
            if (chkedtOverdueLimit.Checked)
            {
                try
                {
                    decimal.Parse(txtOverdueLimit.Text);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidOverdueLimit));
                    txtOverdueLimit.Focus();
                    return;
                }
            }
            // Same check for the discount percent.
            if (chkedtDiscountPercent.Checked)
            {
                try
                {
                    decimal.Parse(txtDiscountPercent.Text);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDiscountPercent));
                    txtDiscountPercent.Focus();
                    return;
                }
            }

            // Reached only when every check passes. It closes the dialog with OK, and RangeSet
            // then applies the ticked fields.
            this.DialogResult = DialogResult.OK;
        }
    }
}
