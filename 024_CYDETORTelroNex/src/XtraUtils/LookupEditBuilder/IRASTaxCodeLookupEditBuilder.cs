/*
 * Lists the distinct IRAS tax code and rate pairs found among active tax types that have a code.
 * It displays and stores the code, formats the rate by the database's percent-decimal setting, and
 * appends one extra row after each fill. Refreshes follow the tax-type change count.
 */
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class IRASTaxCodeLookupEditBuilder : LookupEditBuilderEx
    {
        public IRASTaxCodeLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"IRASTaxCode.Data";
            // DISTINCT applies to the code and rate pair, so a code used with two different rates
            // appears twice.
            myCmdString = @"SELECT DISTINCT IRASTaxCode, TaxRate FROM TaxType WHERE IsActive='T' AND IRASTaxCode IS NOT NULL ORDER BY IRASTaxCode";
        }

        protected override void AfterFillDataTable()
        {
            // The added row has TaxRate "0.00" and no IRASTaxCode.
            DataRow row = myDataTable.NewRow();
            row["TaxRate"] = "0.00";
            myDataTable.Rows.Add(row);
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "IRASTaxCode";
            lookupEdit.ValueMember = "IRASTaxCode";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("IRASTaxCode", Localizer.GetString(GridColumnStringId.TaxType), 80));
            // The format string is "n" plus the percent-decimal count; with PercentDecimal 2 it
            // becomes "n2", showing 7 as 7.00.
            lookupEdit.Columns.Add(new LookUpColumnInfo("TaxRate", Localizer.GetString(GridColumnStringId.TaxRate), 60, FormatType.Numeric, "n" + DecimalSetting.GetOrCreate(myDBSetting).PercentDecimal.ToString(), true, HorzAlignment.Near));
            lookupEdit.PopupWidth = 540;

            lookupEdit.AllowNullInput = DefaultBoolean.True;
        }

        protected override int GetChangeCount()
        {
            // Shares the tax-type counter, since its rows come from the TaxType table.
            return myChangeCount.GetTaxTypeChangeCount();
        }
    }
}
