/*
 * Bulk-edits the selected debtor rows of a DevExpress grid through a modal dialog. RangeSet first
 * fills the dialog's editors from the grid's focused row and shows it. On OK it copies each field
 * whose checkbox is ticked into every selected row. The Load handler fills the lookup lists from
 * the DBSetting passed to the constructor, and the money setters use the same setting for
 * rounding. The OK handler keeps the dialog open when no field is ticked or a ticked number does
 * not parse.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms; 
using CYDETOR;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid; 


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Debtor
{
    public class FormImportDebtorRangeSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set by the constructor. It is read later by FormImportDebtorRangeSet_Load to build the
        /// lookup lists and by the CreditLimit, OverdueLimit and DiscountPercent setters to round
        /// values, so both depend on the constructor having run first.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// This property and the other lookup properties pass the raw EditValue through in both
        /// directions, so a DBNull read from a row lands in the editor unchanged, and whatever the
        /// editor holds on OK is written back to the rows.
        /// </summary>
        public object AreaCode
        {
            get { return lookUpEditArea.EditValue; }
            set { lookUpEditArea.EditValue = value; }
        }

        public object SalesAgent
        {
            get { return lookUpEditSalesAgent.EditValue; }
            set { lookUpEditSalesAgent.EditValue = value; }
        }

        public object DebtorType
        {
            get { return lookUpEditDebtorType.EditValue; }
            set { lookUpEditDebtorType.EditValue = value; }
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

        /// <summary>
        /// Unlike the other lookups, the setter stores the value's string form. A DBNull becomes an
        /// empty string, but a null reference would throw.
        /// </summary>
        public object AgingOn
        {
            get { return lookUpEditAgingOn.EditValue; }
            set { lookUpEditAgingOn.EditValue = value.ToString(); }
        }

        public object StatementType
        {
            get { return lookUpEditStatementType.EditValue; }
            set { lookUpEditStatementType.EditValue = value; }
        }

        /// <summary>
        /// Reads back Text, so when the box is left empty the rows receive an empty string rather
        /// than DBNull. The setter turns DBNull into an empty box.
        /// </summary>
        public object Company_Name
        {
            get { return txtCompanyName.Text; }
            set {
                if (value!=System.DBNull.Value)
                    txtCompanyName.Text = value.ToString();
                else
                    txtCompanyName.Text = "";
            }
        }

        /// <summary>
        /// The setter rounds with RoundCurrency from myDBSetting, while the getter returns the
        /// displayed Text. The rows therefore receive whatever string the box shows at OK, and
        /// sbtnOK_Click has already checked that it parses as a decimal.
        /// </summary>
        public object DiscountPercent
        {
            get { return txtDiscountPercent.Text; }
            set {
                if (value!=System.DBNull.Value)
                {
                    txtDiscountPercent.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value);                
                }
                else
                {
                    txtDiscountPercent.EditValue = value;
                }
            }
        }

        /// <summary>
        /// Plain text with no rounding and no key filter. sbtnOK_Click does not validate it either,
        /// so any typed text is written to the rows when this field is ticked.
        /// </summary>
        public object DetailDiscount
        {
            get { return txtDetailDiscount.Text; }
            set
            {
                if (value!=System.DBNull.Value)
                    txtDetailDiscount.Text = value.ToString();
                else
                    txtDetailDiscount.Text = "";
            }
        }

        /// <summary>
        /// Rounded on the way in like DiscountPercent, but the getter returns EditValue rather than
        /// Text. OverdueLimit follows the same pattern.
        /// </summary>
        public object CreditLimit
        {
            get { return txtCreditLimit.EditValue; }
            set
            {
                if (value!=System.DBNull.Value)
                {
                    txtCreditLimit.EditValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(value);                
                }
                else
                {
                    txtCreditLimit.EditValue = value;
                }
            }
        }

        public object OverdueLimit
        {
            get { return txtOverdueLimit.EditValue; }
            set
            {
                if (value != System.DBNull.Value)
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
        /// Round-trips through the combo text. RangeSet assigns a bool, which bool.ToString stores
        /// as "True" or "False", and it later compares the trimmed, upper-cased text with "TRUE".
        /// </summary>
        public object HasBonusPoint
        {
            get { return cbHasBonusPoint.Text; }
            set { cbHasBonusPoint.Text = value.ToString(); }
        }

        /// <summary>
        /// This flag and the other Select flags mirror their checkboxes. RangeSet writes a column
        /// only when its flag is true, so unticked columns are left as they are in every row.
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
        /// Write-only. It formats the number of rows that OK will touch into the localized label
        /// shown on the dialog.
        /// </summary>
        public int TotalRowsAffected
        {
            set { lblAffectedRows.Text = Localizer.GetString(ImportExportStringId.ErrorMessage_TotalRowsUpdated, value.ToString()); }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates every editor that the properties
        /// wrap. The Load handler that uses myDBSetting only runs at ShowDialog, after this
        /// assignment.
        /// </summary>
        public FormImportDebtorRangeSet(DBSetting dbSetting)   
        {           
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Entry point for the whole edit. It seeds the dialog from the focused row, shows it
        /// modally over owner, and on OK applies the ticked fields to each selected row in place,
        /// changing the rows' DataRow values directly.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting)
        {
            // With no rows there is nothing to edit, so an error is shown and the dialog is never
            // created.
            if (gridView.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_NoDebtorApply));
                return;
            }

            // The using block disposes the form on exit, so every form property must be read
            // inside it, as the apply loop below does.
            using (FormImportDebtorRangeSet form = new FormImportDebtorRangeSet(dbSetting))
            {
                // The focused row only supplies defaults. When the handle yields no DataRow, the
                // editors keep their designer state.
                DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (row != null)
                {
                    form.Company_Name = row["CompanyName"];
                    form.AreaCode = row["AreaCode"];
                    form.SalesAgent = row["SalesAgent"];
                    form.DebtorType = row["DebtorType"];
                    form.CurrencyCode = row["CurrencyCode"];
                    form.DisplayTerm = row["DisplayTerm"];
                    form.PriceCategory = row["PriceCategory"];
                    form.TaxType = row["TaxType"];
                    form.AgingOn = row["AgingOn"];
                    form.StatementType = row["StatementType"];
                    form.CreditLimit = row["CreditLimit"];
                    form.OverdueLimit = row["OverdueLimit"];
                    form.DiscountPercent = row["DiscountPercent"];
                    form.DetailDiscount = row["DetailDiscount"];

                    // Only the exact string "T" counts as true. "F", DBNull or any other value
                    // leaves the combo showing false.
                    if (row["HasBonusPoint"].ToString() == "T")
                    {
                        form.HasBonusPoint = true;
                    }
                    else
                    {
                        form.HasBonusPoint = false;
                    }
                }

                // Shows the selected-row count, which matches what the loop below iterates. The
                // focused row that supplied the defaults need not be among the selected rows.
                form.TotalRowsAffected = gridView.SelectedRowsCount;
              
                // Cancel, closing the window, or a failed check in sbtnOK_Click all skip the
                // update.
                if (form.ShowDialog(owner) == DialogResult.OK)
                {
                    // Batches the edits so the grid refreshes once at EndUpdate rather than after
                    // each cell assignment.
                    gridView.BeginUpdate();
                    
                    // Handles that give no DataRow are skipped by the null check. Every row that
                    // is updated receives the same values, read from the form once per field per
                    // row.
                    foreach (int i in gridView.GetSelectedRows())
                    {
                        DataRow item = gridView.GetDataRow(i);
                        
                        if (item != null)
                        {
                            if (form.SelectCompanyName)
                                item["CompanyName"] = form.Company_Name;
                            if (form.SelectAreaCode)
                                item["AreaCode"] = form.AreaCode;
                            if (form.SelectSalesAgent)
                                item["SalesAgent"] = form.SalesAgent;
                            if (form.SelectDebtorType)
                                item["DebtorType"] = form.DebtorType;
                            if (form.SelectDisplayTerm)
                                item["DisplayTerm"] = form.DisplayTerm;
                            if (form.SelectCurrency)
                                item["CurrencyCode"] = form.CurrencyCode;
                            if (form.SelectPriceCategory)
                                item["PriceCategory"] = form.PriceCategory;
                            if (form.SelectTaxType)
                                item["TaxType"] = form.TaxType;
                            if (form.SelectAgingOn)
                                item["AgingOn"] = form.AgingOn;
                            if (form.SelectStatementType)
                                item["StatementType"] = form.StatementType;
                            if (form.SelectCreditLimit)
                                item["CreditLimit"] = form.CreditLimit;
                            if (form.SelectOverdueLimit)
                                item["OverdueLimit"] = form.OverdueLimit;
                            if (form.SelectDetailDiscount)
                                item["DetailDiscount"] = form.DetailDiscount;
                            if (form.SelectDiscountPercent)
                                item["DiscountPercent"] = form.DiscountPercent;
                            if (form.SelectHasBonusPoint)
                            {
                                // Example: choosing true gives Text "True", which trims and
                                // upper-cases to "TRUE" and is stored as "T". Any other text,
                                // including an empty combo, stores "F".
                                if (form.HasBonusPoint.ToString().Trim().ToUpper() == "TRUE")
                                {
                                    item["HasBonusPoint"] = "T";
                                }
                                else
                                {
                                    item["HasBonusPoint"] = "F";
                                }
                            }
                        }                        
                    }
                    
                    gridView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Runs during ShowDialog, so the values RangeSet assigned to the lookup editors are
        /// already in place before these lists are built.
        /// </summary>
        private void FormImportDebtorRangeSet_Load(object sender, EventArgs e)
        {
            new AreaLookupEditBuilder().BuildLookupEdit(lookUpEditArea.Properties, myDBSetting);
            new SalesAgentLookupEditBuilder().BuildLookupEdit(lookUpEditSalesAgent.Properties, myDBSetting);
            new DebtorTypeLookupEditBuilder().BuildLookupEdit(lookUpEditDebtorType.Properties, myDBSetting);
            new DisplayTermLookupEditBuilder().BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);
            new CurrencyLookupEditBuilder().BuildLookupEdit(lookUpEditCurrency.Properties, myDBSetting);
            new PriceCategoryLookupEditBuilder().BuildLookupEdit(lookUpEditPriceCategory.Properties, myDBSetting);
            new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Supply).BuildLookupEdit(lookUpEditTaxType.Properties, myDBSetting);
            Import.AgingOnLookupEditBuilder(lookUpEditAgingOn.Properties);
            Import.StatementTypeLookupEditBuilder(lookUpEditStatementType.Properties); 
        }

        /// <summary>
        /// Shared by the credit limit, overdue limit and discount percent boxes. Every key except
        /// backspace (char 8) and characters that char.IsNumber accepts is swallowed, so a decimal
        /// point or minus sign cannot be typed. IsNumber also accepts Unicode numerals that
        /// decimal.Parse rejects, which the OK checks catch.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8))
                e.Handled = true;

        }

        
        /// <summary>
        /// The designer gives sbtnOK DialogResult.OK, which would close the dialog on click.
        /// Resetting to None first means every early return below keeps it open, and OK is restored
        /// only after all checks pass.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.None;

            // At least one field must be ticked, otherwise OK would change nothing. Focus then
            // moves to the first checkbox.
            if (!chkedtCompanyName.Checked &&
                !chkedtAreaCode.Checked &&
                !chkedtAgingOn.Checked &&
                !chkedtAreaCode.Checked &&
                !chkedtSalesAgent.Checked &&
                !chkedtCurrencyCode.Checked &&
                !chkedtDebtorType.Checked &&
                !chkedtDisplayTerm.Checked &&
                !chkedtDiscountPercent.Checked &&
                !chkedtDetailDiscount.Checked &&
                !chkedtCreditLimit.Checked &&
                !chkedtOverdueLimit.Checked && 
                !chkedtPriceCategory.Checked &&
                !chkedtHasBonusPoint.Checked &&
                !chkedtStatementType.Checked &&
                !chkedtTaxType.Checked
                )
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_CheckColumn));
                chkedtCompanyName.Focus();
                return;
            }
            else if (chkedtCreditLimit.Checked)
            {
                try 
                {
                    // Only checks that the text parses with the current culture, and the result is
                    // discarded. For example, "1500" passes, while an empty box throws and shows
                    // the error.
                    decimal.Parse(txtCreditLimit.Text);
                }
                catch 
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidCreditLimit));
                    chkedtCreditLimit.Focus();
                    return;
                }
            }
            // The three number checks run in order (credit, overdue, discount), and the first
            // failure stops the handler with focus on that field's checkbox.
            if (chkedtOverdueLimit.Checked)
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
            if (chkedtDiscountPercent.Checked)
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

            // Setting the result closes the modal dialog, and RangeSet then applies the ticked
            // fields.
            DialogResult = DialogResult.OK;   
        }


        #region Control Generated by Designer

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportDebtorRangeSet));
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cbHasBonusPoint = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtDetailDiscount = new DevExpress.XtraEditors.TextEdit();
            this.txtDiscountPercent = new DevExpress.XtraEditors.TextEdit();
            this.txtOverdueLimit = new DevExpress.XtraEditors.TextEdit();
            this.txtCreditLimit = new DevExpress.XtraEditors.TextEdit();
            this.txtCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditStatementType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditCurrency = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditPriceCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditDisplayTerm = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditDebtorType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditSalesAgent = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditArea = new DevExpress.XtraEditors.LookUpEdit();
            this.chkedtDetailDiscount = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDiscountPercent = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStatementType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAgingOn = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtOverdueLimit = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtHasBonusPoint = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPriceCategory = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCurrencyCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCreditLimit = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDisplayTerm = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDebtorType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSalesAgent = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAreaCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditAgingOn = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscountPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverdueLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreditLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStatementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSalesAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDetailDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscountPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStatementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAgingOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtOverdueLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCreditLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDisplayTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAreaCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgingOn.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cbHasBonusPoint);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.txtDetailDiscount);
            this.panelControl1.Controls.Add(this.txtDiscountPercent);
            this.panelControl1.Controls.Add(this.txtOverdueLimit);
            this.panelControl1.Controls.Add(this.txtCreditLimit);
            this.panelControl1.Controls.Add(this.txtCompanyName);
            this.panelControl1.Controls.Add(this.lookUpEditStatementType);
            this.panelControl1.Controls.Add(this.lookUpEditTaxType);
            this.panelControl1.Controls.Add(this.lookUpEditCurrency);
            this.panelControl1.Controls.Add(this.lookUpEditPriceCategory);
            this.panelControl1.Controls.Add(this.lookUpEditDisplayTerm);
            this.panelControl1.Controls.Add(this.lookUpEditDebtorType);
            this.panelControl1.Controls.Add(this.lookUpEditSalesAgent);
            this.panelControl1.Controls.Add(this.lookUpEditArea);
            this.panelControl1.Controls.Add(this.chkedtDetailDiscount);
            this.panelControl1.Controls.Add(this.chkedtDiscountPercent);
            this.panelControl1.Controls.Add(this.chkedtStatementType);
            this.panelControl1.Controls.Add(this.chkedtAgingOn);
            this.panelControl1.Controls.Add(this.chkedtOverdueLimit);
            this.panelControl1.Controls.Add(this.chkedtHasBonusPoint);
            this.panelControl1.Controls.Add(this.chkedtTaxType);
            this.panelControl1.Controls.Add(this.chkedtPriceCategory);
            this.panelControl1.Controls.Add(this.chkedtCurrencyCode);
            this.panelControl1.Controls.Add(this.chkedtCreditLimit);
            this.panelControl1.Controls.Add(this.chkedtDisplayTerm);
            this.panelControl1.Controls.Add(this.chkedtDebtorType);
            this.panelControl1.Controls.Add(this.chkedtSalesAgent);
            this.panelControl1.Controls.Add(this.chkedtAreaCode);
            this.panelControl1.Controls.Add(this.chkedtCompanyName);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lookUpEditAgingOn);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // cbHasBonusPoint
            // 
            resources.ApplyResources(this.cbHasBonusPoint, "cbHasBonusPoint");
            this.cbHasBonusPoint.Name = "cbHasBonusPoint";
            this.cbHasBonusPoint.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbHasBonusPoint.Properties.Buttons"))))});
            this.cbHasBonusPoint.Properties.Items.AddRange(new object[] {
            resources.GetString("cbHasBonusPoint.Properties.Items"),
            resources.GetString("cbHasBonusPoint.Properties.Items1")});
            this.cbHasBonusPoint.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // lblAffectedRows
            // 
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // txtDetailDiscount
            // 
            resources.ApplyResources(this.txtDetailDiscount, "txtDetailDiscount");
            this.txtDetailDiscount.Name = "txtDetailDiscount";
            // 
            // txtDiscountPercent
            // 
            resources.ApplyResources(this.txtDiscountPercent, "txtDiscountPercent");
            this.txtDiscountPercent.Name = "txtDiscountPercent";
            this.txtDiscountPercent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // txtOverdueLimit
            // 
            resources.ApplyResources(this.txtOverdueLimit, "txtOverdueLimit");
            this.txtOverdueLimit.Name = "txtOverdueLimit";
            this.txtOverdueLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // txtCreditLimit
            // 
            resources.ApplyResources(this.txtCreditLimit, "txtCreditLimit");
            this.txtCreditLimit.Name = "txtCreditLimit";
            this.txtCreditLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // txtCompanyName
            // 
            resources.ApplyResources(this.txtCompanyName, "txtCompanyName");
            this.txtCompanyName.Name = "txtCompanyName";
            // 
            // lookUpEditStatementType
            // 
            resources.ApplyResources(this.lookUpEditStatementType, "lookUpEditStatementType");
            this.lookUpEditStatementType.Name = "lookUpEditStatementType";
            this.lookUpEditStatementType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditStatementType.Properties.Buttons"))))});
            this.lookUpEditStatementType.Properties.NullText = resources.GetString("lookUpEditStatementType.Properties.NullText");
            // 
            // lookUpEditTaxType
            // 
            resources.ApplyResources(this.lookUpEditTaxType, "lookUpEditTaxType");
            this.lookUpEditTaxType.Name = "lookUpEditTaxType";
            this.lookUpEditTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTaxType.Properties.Buttons"))))});
            this.lookUpEditTaxType.Properties.NullText = resources.GetString("lookUpEditTaxType.Properties.NullText");
            // 
            // lookUpEditCurrency
            // 
            resources.ApplyResources(this.lookUpEditCurrency, "lookUpEditCurrency");
            this.lookUpEditCurrency.Name = "lookUpEditCurrency";
            this.lookUpEditCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrency.Properties.Buttons"))))});
            this.lookUpEditCurrency.Properties.NullText = resources.GetString("lookUpEditCurrency.Properties.NullText");
            // 
            // lookUpEditPriceCategory
            // 
            resources.ApplyResources(this.lookUpEditPriceCategory, "lookUpEditPriceCategory");
            this.lookUpEditPriceCategory.Name = "lookUpEditPriceCategory";
            this.lookUpEditPriceCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditPriceCategory.Properties.Buttons"))))});
            this.lookUpEditPriceCategory.Properties.NullText = resources.GetString("lookUpEditPriceCategory.Properties.NullText");
            // 
            // lookUpEditDisplayTerm
            // 
            resources.ApplyResources(this.lookUpEditDisplayTerm, "lookUpEditDisplayTerm");
            this.lookUpEditDisplayTerm.Name = "lookUpEditDisplayTerm";
            this.lookUpEditDisplayTerm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDisplayTerm.Properties.Buttons"))))});
            this.lookUpEditDisplayTerm.Properties.NullText = resources.GetString("lookUpEditDisplayTerm.Properties.NullText");
            // 
            // lookUpEditDebtorType
            // 
            resources.ApplyResources(this.lookUpEditDebtorType, "lookUpEditDebtorType");
            this.lookUpEditDebtorType.Name = "lookUpEditDebtorType";
            this.lookUpEditDebtorType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDebtorType.Properties.Buttons"))))});
            this.lookUpEditDebtorType.Properties.NullText = resources.GetString("lookUpEditDebtorType.Properties.NullText");
            // 
            // lookUpEditSalesAgent
            // 
            resources.ApplyResources(this.lookUpEditSalesAgent, "lookUpEditSalesAgent");
            this.lookUpEditSalesAgent.Name = "lookUpEditSalesAgent";
            this.lookUpEditSalesAgent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditSalesAgent.Properties.Buttons"))))});
            this.lookUpEditSalesAgent.Properties.NullText = resources.GetString("lookUpEditSalesAgent.Properties.NullText");
            // 
            // lookUpEditArea
            // 
            resources.ApplyResources(this.lookUpEditArea, "lookUpEditArea");
            this.lookUpEditArea.Name = "lookUpEditArea";
            this.lookUpEditArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditArea.Properties.Buttons"))))});
            this.lookUpEditArea.Properties.NullText = resources.GetString("lookUpEditArea.Properties.NullText");
            // 
            // chkedtDetailDiscount
            // 
            resources.ApplyResources(this.chkedtDetailDiscount, "chkedtDetailDiscount");
            this.chkedtDetailDiscount.Name = "chkedtDetailDiscount";
            this.chkedtDetailDiscount.Properties.Caption = resources.GetString("chkedtDetailDiscount.Properties.Caption");
            // 
            // chkedtDiscountPercent
            // 
            resources.ApplyResources(this.chkedtDiscountPercent, "chkedtDiscountPercent");
            this.chkedtDiscountPercent.Name = "chkedtDiscountPercent";
            this.chkedtDiscountPercent.Properties.Caption = resources.GetString("chkedtDiscountPercent.Properties.Caption");
            // 
            // chkedtStatementType
            // 
            resources.ApplyResources(this.chkedtStatementType, "chkedtStatementType");
            this.chkedtStatementType.Name = "chkedtStatementType";
            this.chkedtStatementType.Properties.Caption = resources.GetString("chkedtStatementType.Properties.Caption");
            // 
            // chkedtAgingOn
            // 
            resources.ApplyResources(this.chkedtAgingOn, "chkedtAgingOn");
            this.chkedtAgingOn.Name = "chkedtAgingOn";
            this.chkedtAgingOn.Properties.Caption = resources.GetString("chkedtAgingOn.Properties.Caption");
            // 
            // chkedtOverdueLimit
            // 
            resources.ApplyResources(this.chkedtOverdueLimit, "chkedtOverdueLimit");
            this.chkedtOverdueLimit.Name = "chkedtOverdueLimit";
            this.chkedtOverdueLimit.Properties.Caption = resources.GetString("chkedtOverdueLimit.Properties.Caption");
            // 
            // chkedtHasBonusPoint
            // 
            resources.ApplyResources(this.chkedtHasBonusPoint, "chkedtHasBonusPoint");
            this.chkedtHasBonusPoint.Name = "chkedtHasBonusPoint";
            this.chkedtHasBonusPoint.Properties.Caption = resources.GetString("chkedtHasBonusPoint.Properties.Caption");
            // 
            // chkedtTaxType
            // 
            resources.ApplyResources(this.chkedtTaxType, "chkedtTaxType");
            this.chkedtTaxType.Name = "chkedtTaxType";
            this.chkedtTaxType.Properties.Caption = resources.GetString("chkedtTaxType.Properties.Caption");
            // 
            // chkedtPriceCategory
            // 
            resources.ApplyResources(this.chkedtPriceCategory, "chkedtPriceCategory");
            this.chkedtPriceCategory.Name = "chkedtPriceCategory";
            this.chkedtPriceCategory.Properties.Caption = resources.GetString("chkedtPriceCategory.Properties.Caption");
            // 
            // chkedtCurrencyCode
            // 
            resources.ApplyResources(this.chkedtCurrencyCode, "chkedtCurrencyCode");
            this.chkedtCurrencyCode.Name = "chkedtCurrencyCode";
            this.chkedtCurrencyCode.Properties.Caption = resources.GetString("chkedtCurrencyCode.Properties.Caption");
            // 
            // chkedtCreditLimit
            // 
            resources.ApplyResources(this.chkedtCreditLimit, "chkedtCreditLimit");
            this.chkedtCreditLimit.Name = "chkedtCreditLimit";
            this.chkedtCreditLimit.Properties.Caption = resources.GetString("chkedtCreditLimit.Properties.Caption");
            // 
            // chkedtDisplayTerm
            // 
            resources.ApplyResources(this.chkedtDisplayTerm, "chkedtDisplayTerm");
            this.chkedtDisplayTerm.Name = "chkedtDisplayTerm";
            this.chkedtDisplayTerm.Properties.Caption = resources.GetString("chkedtDisplayTerm.Properties.Caption");
            // 
            // chkedtDebtorType
            // 
            resources.ApplyResources(this.chkedtDebtorType, "chkedtDebtorType");
            this.chkedtDebtorType.Name = "chkedtDebtorType";
            this.chkedtDebtorType.Properties.Caption = resources.GetString("chkedtDebtorType.Properties.Caption");
            // 
            // chkedtSalesAgent
            // 
            resources.ApplyResources(this.chkedtSalesAgent, "chkedtSalesAgent");
            this.chkedtSalesAgent.Name = "chkedtSalesAgent";
            this.chkedtSalesAgent.Properties.Caption = resources.GetString("chkedtSalesAgent.Properties.Caption");
            // 
            // chkedtAreaCode
            // 
            resources.ApplyResources(this.chkedtAreaCode, "chkedtAreaCode");
            this.chkedtAreaCode.Name = "chkedtAreaCode";
            this.chkedtAreaCode.Properties.Caption = resources.GetString("chkedtAreaCode.Properties.Caption");
            // 
            // chkedtCompanyName
            // 
            resources.ApplyResources(this.chkedtCompanyName, "chkedtCompanyName");
            this.chkedtCompanyName.Name = "chkedtCompanyName";
            this.chkedtCompanyName.Properties.Caption = resources.GetString("chkedtCompanyName.Properties.Caption");
            // 
            // lookUpEditAgingOn
            // 
            resources.ApplyResources(this.lookUpEditAgingOn, "lookUpEditAgingOn");
            this.lookUpEditAgingOn.Name = "lookUpEditAgingOn";
            this.lookUpEditAgingOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAgingOn.Properties.Buttons"))))});
            this.lookUpEditAgingOn.Properties.NullText = resources.GetString("lookUpEditAgingOn.Properties.NullText");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImportDebtorRangeSet";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormImportDebtorRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscountPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverdueLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreditLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStatementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSalesAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDetailDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscountPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStatementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAgingOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtOverdueLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCreditLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDisplayTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAreaCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgingOn.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region  Designer Generated Code

        private System.ComponentModel.IContainer components = null;
       
        internal LookUpEdit lookUpEditArea;
        internal LookUpEdit lookUpEditSalesAgent;
        internal LookUpEdit lookUpEditDebtorType;
        internal LookUpEdit lookUpEditDisplayTerm;
        internal LookUpEdit lookUpEditCurrency;
        internal LookUpEdit lookUpEditPriceCategory;
        internal LookUpEdit lookUpEditTaxType;
        internal LookUpEdit lookUpEditAgingOn;
        internal LookUpEdit lookUpEditStatementType;
        /// <summary>
        /// The designer hides its text editor and loads its two items from resources, so its value
        /// can only come from that list or from the HasBonusPoint setter.
        /// </summary>
        internal ComboBoxEdit cbHasBonusPoint;
        internal CheckEdit chkedtCompanyName;
        internal CheckEdit chkedtAreaCode;
        internal CheckEdit chkedtSalesAgent;
        internal CheckEdit chkedtDebtorType;
        internal CheckEdit chkedtCurrencyCode;
        internal CheckEdit chkedtPriceCategory;
        internal CheckEdit chkedtTaxType;
        internal CheckEdit chkedtAgingOn;
        internal CheckEdit chkedtStatementType;
        internal CheckEdit chkedtDisplayTerm;
        internal CheckEdit chkedtCreditLimit;
        internal CheckEdit chkedtOverdueLimit;
        internal CheckEdit chkedtDetailDiscount;
        internal CheckEdit chkedtDiscountPercent;
        internal CheckEdit chkedtHasBonusPoint;
        internal TextEdit txtCompanyName;
        /// <summary>
        /// The credit limit, overdue limit and discount percent boxes are wired to
        /// TextBox_KeyPress, while the company name and detail discount boxes accept any key.
        /// </summary>
        internal TextEdit txtCreditLimit;
        internal TextEdit txtDetailDiscount;
        internal TextEdit txtDiscountPercent;
        internal TextEdit txtOverdueLimit;
        internal SimpleButton sbtnCancel;
        internal SimpleButton sbtnOK;

        internal Label label1;
        /// <summary>
        /// Written only through the TotalRowsAffected setter.
        /// </summary>
        private Label lblAffectedRows;
       
        internal PanelControl panelControl1;
        #endregion
    }
}
