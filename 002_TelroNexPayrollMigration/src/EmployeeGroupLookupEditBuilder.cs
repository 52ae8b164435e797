/*
 * Configures a lookup editor to show an employee group's Title while storing EmployeeGroupId,
 * after the base defaults are applied.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace TelroNex.Payroll.Migration
{
    public class EmployeeGroupLookupEditBuilder : LookupEditBuilder
    {
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "Title";
            lookupEdit.ValueMember = "EmployeeGroupId";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("Title", "Title", 250));

            // This matches the single Title column's width, so the popup is exactly 250 pixels
            // wide.
            lookupEdit.PopupWidth = 250;
        }
    }
}
