using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    /// <summary>
    /// The journal entry's range set (F12): one account, project, department, tax code or
    /// description written to every selected detail line. It shows the cash book's range-set
    /// dialog, whose fields are the same but for the amount, which a journal line keeps as debit
    /// and credit: that choice is hidden here. The tax codes offered follow the focused line's
    /// supply/purchase side.
    /// </summary>
    public static class FormJournalEntryRangeSet
    {
        public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting, bool allowRunTaxType)
        {
            bool taxTypeEnabled = DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            bool taxAccessRight = UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible(AccessRightStringId.CanChangeTaxType.ToString());

            DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
            TaxSupplyPurchase supplyPurchase = row != null && row.Table.Columns.Contains("SupplyPurchase") && row["SupplyPurchase"].ToString() == "S"
                ? TaxSupplyPurchase.Supply : TaxSupplyPurchase.Purchase;

            using (FormCashBookEntryRangeSet form = new FormCashBookEntryRangeSet(dbSetting, supplyPurchase, allowRunTaxType, false))
            {
                foreach (string name in new string[] { "chkEdtAmount", "edtAmount" })
                    foreach (Control control in form.Controls.Find(name, true))
                        control.Visible = false;
                if (row != null)
                {
                    form.AccountNo = row["AccNo"];
                    form.ProjNo = row["ProjNo"];
                    form.DeptNo = row["DeptNo"];
                    if (taxTypeEnabled && allowRunTaxType && taxAccessRight)
                        form.TaxType = row["TaxType"];
                    form.Description = row["Description"];
                }
                form.TotalRowsAffected = gridView.SelectedRowsCount;
                if (form.ShowDialog(owner) != DialogResult.OK)
                    return;

                foreach (int rowHandle in gridView.GetSelectedRows())
                {
                    DataRow selectedRow = gridView.GetDataRow(rowHandle);
                    if (selectedRow == null)
                        continue;
                    if (form.SelectAccountNo)
                        selectedRow["AccNo"] = form.AccountNo;
                    if (form.SelectDescription)
                        selectedRow["Description"] = form.Description;
                    if (form.SelectTaxType)
                        selectedRow["TaxType"] = form.TaxType;
                    if (form.SelectProjNo)
                        selectedRow["ProjNo"] = form.ProjNo;
                    if (form.SelectDeptNo)
                        selectedRow["DeptNo"] = form.DeptNo;
                    selectedRow.EndEdit();
                }
            }
        }
    }
}
