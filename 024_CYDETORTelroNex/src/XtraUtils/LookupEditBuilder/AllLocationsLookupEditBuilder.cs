/*
 * Lists every location in a lookup, whether or not it is active; it reuses the parent's columns
 * and change count but caches to its own file, apart from the active-only list.
 */
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class AllLocationsLookupEditBuilder : LocationLookupEditBuilder {
        public AllLocationsLookupEditBuilder() {
            myUseCaching = true;
            myCacheFileName = "LocationSelector.Data";
            myCmdString = "SELECT Location, Description FROM Location ORDER BY Location";
        }
    }
}
