/*
 * Builds a cached lookup editor for account types. The constructor names the cache file and the
 * query, which turns the two 'T' flag columns into readable labels. SetupLookupEdit binds the
 * editor to AccType and lays out four columns, and GetChangeCount supplies the account-type change
 * counter to the base class.
 */
using DevExpress.XtraEditors.Repository;

using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class AccTypeLookupEditBuilder : LookupEditBuilderEx
    {
        public AccTypeLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "AccType.Data";
            // Any flag value other than 'T', including NULL, falls to the ELSE text, so BSType and
            // SystemType always hold a label.
            myCmdString = @"SELECT AccType, Description, CASE [IsBSType] WHEN 'T' THEN 'Balance Sheet Type' ELSE 'Profit and Loss Type' END AS BSType, CASE IsSystemType WHEN 'T' THEN 'System' ELSE 'User Defined' END AS SystemType FROM AccType";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "AccType";
            lookupEdit.ValueMember = "AccType";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("AccType", Localizer.GetString(GridColumnStringId.AccType), 80));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("BSType", Localizer.GetString(GridColumnStringId.BSType), 120));
            lookupEdit.Columns.Add(new LookUpColumnInfo("SystemType", Localizer.GetString(GridColumnStringId.SystemType), 130));

            // The popup width equals the column widths added up: 80 + 200 + 120 + 130 = 530.
            lookupEdit.PopupWidth = 530;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetAccTypeChangeCount();
        }
    }
}
