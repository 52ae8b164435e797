/*
 * Supplies a cached lookup of active locations by code and description, tied to the location
 * change count; the all-locations builder inherits this setup and changes only the query and cache
 * file.
 */
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class LocationLookupEditBuilder : LookupEditBuilderEx {
        public LocationLookupEditBuilder() {
            // The cache file name keeps this active-only list apart from other location lists,
            // such as the all-locations one.
            myUseCaching = true;
            myCacheFileName = "Location.Data";
            myCmdString = "SELECT Location, Description FROM Location WHERE IsActive='T' ORDER BY Location";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "Location";
            lookupEdit.ValueMember = "Location";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("Location", Localizer.GetString(GridColumnStringId.Location), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            // 300 is the sum of the two column widths.
            lookupEdit.PopupWidth = 300;
        }

        protected override int GetChangeCount() {
            return myChangeCount.GetLocationChangeCount();
        }
    }
}
