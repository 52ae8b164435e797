/*
 * Sets up a DevExpress lookup editor for packages. The constructor turns caching off and sets the
 * query, SetupLookupEdit binds the editor to the query's columns, and GetChangeCount returns the
 * count from myChangeCount.
 */
using System.Text;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    public class ItemPackageLookupEditBuilder : LookupEditBuilderEx
    {
        public ItemPackageLookupEditBuilder()
        {
            myUseCaching = false;
            myCacheFileName = "ItemPackage.Data";
            // The selected column names must match the DisplayMember, ValueMember and column field
            // names used in SetupLookupEdit.
            myCmdString = "SELECT PackageCode, Description From Package";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "PackageCode";
            // The editor shows and stores the same PackageCode value.
            lookupEdit.ValueMember = "PackageCode";

            // Clearing first leaves only the two columns added below.
            lookupEdit.Columns.Clear();

            lookupEdit.Columns.Add(new LookUpColumnInfo("PackageCode", Localizer.GetString(ItemPackageStringId.PackageCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(ItemPackageStringId.Description), 200));

            // 300 equals the column widths added above, 100 plus 200.
            lookupEdit.PopupWidth = 300;
        }
        protected override int GetChangeCount()
        {
            return myChangeCount.GetCSChangeCount();
        }
    }
}
