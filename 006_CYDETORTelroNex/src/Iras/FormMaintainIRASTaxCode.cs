/*
 * Lets the user map each purchase and supply tax type to an IRAS GST code. The constructor has
 * IRASFormHelper load the tax types, binds one grid to the helper's purchase table and the other
 * to its supply table, and fills each grid's IRASTaxCode lookup with a fixed code list. In both
 * grids, IRASTaxCode is the one editable column. Edits stay as pending row changes in the helper's
 * two tables until SaveTaxCode runs, either from the Save button or from the close prompt.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using DevExpress.XtraEditors.Repository;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Iras
{
    [SingleInstanceThreadForm]
    public partial class FormMaintainIRASTaxCode : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Kept for InitializeFormControl, which builds its FormControlUtil from it after the
        /// constructor has stored it.
        /// </summary>
        CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Owns dtPurchaseTaxType and dtSupplyTaxType; the grids edit these tables directly, and
        /// the save and close checks read them.
        /// </summary>
        IRASFormHelper myFormHelper;

        public FormMaintainIRASTaxCode(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();            
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            
            myDBSetting = dbSetting;
            myFormHelper = IRASFormHelper.Create(dbSetting);
            // LoadTaxType must run before the grids are bound, because their DataSource values are
            // read from the helper's tables on the next two lines.
            myFormHelper.LoadTaxType();
            gridPurchase.DataSource = myFormHelper.dtPurchaseTaxType;
            gridSupply.DataSource = myFormHelper.dtSupplyTaxType;
            // Runs after binding, so its group summary setup applies to grids that already have
            // data.
            InitializeFormControl();

            // In both lookup tables, only TaxCode is bound below; TaxPercentage and the
            // description column are extra text for the dropdown.
            DataTable dtPurchaseIRASTaxCode = new DataTable("PTaxCode");
            dtPurchaseIRASTaxCode.Columns.Add("TaxCode", typeof(string));
            dtPurchaseIRASTaxCode.Columns.Add("TaxPercentage", typeof(string));
            dtPurchaseIRASTaxCode.Columns.Add("TypeOfPurchase", typeof(string));
            dtPurchaseIRASTaxCode.Rows.Add("TX", "7%", "Standard-Rated");
            dtPurchaseIRASTaxCode.Rows.Add("TXCA", "7%", "Standard-Rated (Local purchases of prescribed goods subject to customer accounting)");
            dtPurchaseIRASTaxCode.Rows.Add("ZP", "0%", "Zero-Rated");
            dtPurchaseIRASTaxCode.Rows.Add("IM", "7%", "Imports");
            dtPurchaseIRASTaxCode.Rows.Add("ME", "0%", "Imports under a Special Scheme");
            dtPurchaseIRASTaxCode.Rows.Add("IGDS", "7%", "Imports under the Import GST Deferment Scheme");
            dtPurchaseIRASTaxCode.Rows.Add("BL", "7%", "Disallowed Expenses");
            dtPurchaseIRASTaxCode.Rows.Add("NR", "N/A", "Purchases from Non-GST Registered Suppliers");
            dtPurchaseIRASTaxCode.Rows.Add("EP", "N/A", "Exempt");
            dtPurchaseIRASTaxCode.Rows.Add("OP", "N/A", "Out-of-Scope");
            dtPurchaseIRASTaxCode.Rows.Add("TX-ESS", "7%", "Standard-rated purchases directly attributable to Regulation 33 exempt supplies");
            dtPurchaseIRASTaxCode.Rows.Add("TX-N33", "7%", "Standard-rated purchases directly attributable to Non-Regulation 33 exempt supplies");
            dtPurchaseIRASTaxCode.Rows.Add("TX-RE", "7%", "Residual input tax");                      
            repositoryItemLookUpEdit1.DataSource = dtPurchaseIRASTaxCode;
            // DisplayMember and ValueMember are both TaxCode, so a cell stores the code text
            // itself. For example, choosing the "ZP" row writes "ZP" into the row's IRASTaxCode
            // field.
            repositoryItemLookUpEdit1.DisplayMember = "TaxCode";
            repositoryItemLookUpEdit1.ValueMember = "TaxCode";

            DataTable dtSupplyIRASTaxCode = new DataTable("STaxCode");
            dtSupplyIRASTaxCode.Columns.Add("TaxCode", typeof(string));
            dtSupplyIRASTaxCode.Columns.Add("TaxPercentage", typeof(string));
            dtSupplyIRASTaxCode.Columns.Add("TypeOfSupply", typeof(string));
            dtSupplyIRASTaxCode.Rows.Add("SR", "7%", "Standard-Rated");
            dtSupplyIRASTaxCode.Rows.Add("SRCA-S", "N/A", "Customer Accounting supply made by supplier");
            dtSupplyIRASTaxCode.Rows.Add("SRCA-C", "7%", "Customer Accounting supply made by the customer on supplier’s behalf");
            dtSupplyIRASTaxCode.Rows.Add("ZR", "0%", "Zero-Rated");
            dtSupplyIRASTaxCode.Rows.Add("ES33", "N/A", "Regulation 33 Exempt Supplies");
            dtSupplyIRASTaxCode.Rows.Add("ESN33", "N/A", "Non-Regulation 33 Exempt Supplies");
            dtSupplyIRASTaxCode.Rows.Add("DS", "7%", "Deemed");
            dtSupplyIRASTaxCode.Rows.Add("OS", "N/A", "Out–of-Scope");
            // The supply grid has its own lookup with a separate code list, so supply rows cannot
            // be given purchase codes such as "TX".
            repositoryItemLookUpEdit3.DataSource = dtSupplyIRASTaxCode;
            repositoryItemLookUpEdit3.DisplayMember = "TaxCode";
            repositoryItemLookUpEdit3.ValueMember = "TaxCode";
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Gst_updates_in_1_3_3_21.htm");            
        }

        private void MaintainIRASTaxCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // GetChanges returns null when a table has no added, changed or deleted rows, so the
            // prompt appears only if either grid was edited.
            if (myFormHelper.dtPurchaseTaxType.GetChanges() != null || myFormHelper.dtSupplyTaxType.GetChanges() != null)
            {
                this.Activate();
                DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
                // Yes saves and lets the close go ahead. No closes without saving. Any other
                // answer sets e.Cancel and keeps the form open with the edits intact.
                if (result == DialogResult.Yes)
                    myFormHelper.SaveTaxCode();
                else if (result == DialogResult.No)
                    e.Cancel = false;
                else
                    e.Cancel = true;
            }
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            // Asks for confirmation only when there are pending edits. In every case, the form is
            // closed afterwards.
            if (myFormHelper.dtPurchaseTaxType.GetChanges() != null || myFormHelper.dtSupplyTaxType.GetChanges() != null)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(IrasString.SaveChanges)))
                {
                    myFormHelper.SaveTaxCode(); 
                }
            }
            // Close raises MaintainIRASTaxCode_FormClosing, which runs its own pending-change
            // check on both tables.
            this.Close();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sbtnTaxCodeTable_Click(object sender, EventArgs e) 
        {
            // Opened modally; the using block disposes the dialog once it returns.
            using (FormIRASTaxCodeTable frm = new FormIRASTaxCodeTable()) 
            {
                frm.ShowDialog();                
            }                                  
        }

        /// <summary>
        /// Applies FormControlUtil settings to the form's controls, with TaxRate added under
        /// "Currency". It then replaces the group summaries that the designer loaded from
        /// resources.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("TaxRate", "Currency");
            formControlUtil.InitControls(this);
            
            // Cleared first so the resource-loaded items are not kept alongside the new ones. Each
            // grid gets a count under the description column and a sum of "PurchaseValueSGD" under
            // the IRAS tax code column.
            gvPurchase.GroupSummary.Clear();            
            gvPurchase.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "MonthName",colDescription, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}")),
                new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum,"PurchaseValueSGD", colIrasTaxCode, "")});

            gvSupply.GroupSummary.Clear();
            gvSupply.GridControl = this.gridSupply;            
            gvSupply.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "MonthName",gridColumn2, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}")),
                new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum,"PurchaseValueSGD", gridColumn6, "")});
        }
    }
}
