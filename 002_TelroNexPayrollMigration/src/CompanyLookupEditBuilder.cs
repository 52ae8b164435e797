/*
 * Configures a lookup editor to show CompanyName while storing CompanyId, with a two-column popup.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace TelroNex.Payroll.Migration
{
    public class CompanyLookupEditBuilder : LookupEditBuilder
    {
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "CompanyName";
            lookupEdit.ValueMember = "CompanyId";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("CompanyName", "Company Name", 250));
            lookupEdit.Columns.Add(new LookUpColumnInfo("RegistrationNo", "Reg. No", 150));

            // The popup width of 400 is the two column widths, 250 plus 150, added together.
            lookupEdit.PopupWidth = 400;
        }
    }
}
