/*
 * Builds the lookup editor for choosing an account number, filled from Debtor and Creditor
 * together through UNION ALL, so one list offers accounts from both tables. The constructor stores
 * the query and database setting for the base builder, and SetupLookupEdit replaces the popup
 * columns with three localized ones.
 */
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Branch
{
    public class AccountNoLookupEditBuilder : LookupEditBuilderEx
    {
        public AccountNoLookupEditBuilder(DBSetting dbSetting)
        {
            myCmdString = 
                    "SELECT AccNo, CompanyName, CurrencyCode FROM Debtor " +
                    "UNION ALL SELECT AccNo, CompanyName, CurrencyCode FROM Creditor";
            myDBSetting = dbSetting;
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "AccNo";
            lookupEdit.ValueMember = "AccNo";

            // Cleared so only the three columns below show, whatever the base setup added.
            lookupEdit.Columns.Clear();

            lookupEdit.Columns.Add(new LookUpColumnInfo("AccNo", Localizer.GetString(GridColumnStringId.AccNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CompanyName", Localizer.GetString(GridColumnStringId.CompanyName), 300));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CurrencyCode", Localizer.GetString(GridColumnStringId.CurrencyCode), 70));

            // 470 is the sum of the three column widths: 100 + 300 + 70.
            lookupEdit.PopupWidth = 470;

        }
    }
}
