/*
 * Configures a lookup editor that stores EmployeeId and shows Name as the edit text, while its
 * popup lists Code and Name.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace TelroNex.Payroll.Migration
{
    public class EmployeeLookupEditBuilder : LookupEditBuilder
    {
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "Name";
            lookupEdit.ValueMember = "EmployeeId";

            // Existing columns are cleared first; the 150 and 250 widths add up to the 400 popup
            // width.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("Code", "Code", 150));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Name", "Name", 250));

            lookupEdit.PopupWidth = 400;
        }
    }
}
