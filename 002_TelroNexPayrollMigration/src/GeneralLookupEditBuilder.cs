/*
 * Configures a lookup editor for rows keyed by Id, showing Code in the edit box and Code plus
 * Description in the popup.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace TelroNex.Payroll.Migration
{
    public class GeneralLookupEditBuilder : LookupEditBuilder
    {
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            // The base call runs first so its search mode, empty null text and other defaults are
            // in place before the columns are set.
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "Code";
            lookupEdit.ValueMember = "Id";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("Code", "Code", 150));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", "Description", 250));

            lookupEdit.PopupWidth = 400;
        }
    }
}
