/*
 * Configures a lookup editor to show a bank's Name while its edit value is the BankId, after the
 * base class has applied the shared defaults.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace TelroNex.Payroll.Migration
{
    public class BankLookupEditBuilder : LookupEditBuilder
    {
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "Name";
            lookupEdit.ValueMember = "BankId";

            // Clearing first keeps a rebuilt item from ending up with duplicate columns.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("Name", "Name", 400));

            lookupEdit.PopupWidth = 400;
        }
    }
}
