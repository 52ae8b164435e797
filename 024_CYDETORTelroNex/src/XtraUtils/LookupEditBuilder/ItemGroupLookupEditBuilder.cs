/*
 * Supplies a cached lookup of item groups by code and description, tied to the item group change
 * count. Create builds the type held in ItemGroupLookupEditBuilderType, so assigning a subclass
 * there changes what every Create call returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class ItemGroupLookupEditBuilder : LookupEditBuilderEx {
        private static Type myItemGroupLookupEditBuilderType = typeof(ItemGroupLookupEditBuilder);
        /// <summary>
        /// The assigned type must derive from this class and have a parameterless constructor,
        /// public or not.
        /// </summary>
        public static Type ItemGroupLookupEditBuilderType {
            get { return myItemGroupLookupEditBuilderType; }
            set { myItemGroupLookupEditBuilderType = value; }
        }

        public static ItemGroupLookupEditBuilder Create() {
            // Non-public constructors are included because this class's constructor is protected;
            // a type not derived from this class yields null.
            ItemGroupLookupEditBuilder item = myItemGroupLookupEditBuilderType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null).Invoke(new Object[0]) as ItemGroupLookupEditBuilder;
            return item;
        }

        protected ItemGroupLookupEditBuilder() {
            myUseCaching = true;
            myCacheFileName = "ItemGroup.Data";
            myCmdString = "SELECT ItemGroup, Description FROM ItemGroup ORDER BY ItemGroup";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "ItemGroup";
            lookupEdit.ValueMember = "ItemGroup";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("ItemGroup", Localizer.GetString(GridColumnStringId.ItemGroup), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            // 300 is the sum of the two column widths.
            lookupEdit.PopupWidth = 300;
        }

        protected override int GetChangeCount() {
            return myChangeCount.GetItemGroupChangeCount();
        }
    }
}
