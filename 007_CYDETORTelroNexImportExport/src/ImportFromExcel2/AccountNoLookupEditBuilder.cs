/*
 * Builds a lookup editor that lists account numbers from both the Debtor and Creditor tables, with
 * company name and currency beside each. The constructor stores the query and database setting in
 * inherited fields, and SetupLookupEdit shapes the editor's columns.
 */
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    public class AccountNoLookupEditBuilder : XtraUtils.LookupEditBuilder.LookupEditBuilderEx
    {
        public AccountNoLookupEditBuilder(CYDETOR.Data.DBSetting dbSetting)
        {
            // UNION ALL keeps duplicates, so an AccNo found in both tables appears twice.
            this.myCmdString =  "SELECT AccNo, CompanyName, CurrencyCode FROM Debtor " +
                                "UNION ALL " +
                                "SELECT AccNo, CompanyName, CurrencyCode FROM Creditor";
            this.myDBSetting = dbSetting;
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            // The base setup runs first so the settings below override it.
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "AccNo";
            lookupEdit.ValueMember = "AccNo";

            // Clearing first leaves exactly these three columns.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("AccNo", Localizer.GetString(GridColumnStringId.AccNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CompanyName", Localizer.GetString(GridColumnStringId.CompanyName), 300));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CurrencyCode", Localizer.GetString(GridColumnStringId.CurrencyCode), 70));

            // 470 is the sum of the column widths, 100 + 300 + 70.
            lookupEdit.PopupWidth = 470;
        }
    }
}
