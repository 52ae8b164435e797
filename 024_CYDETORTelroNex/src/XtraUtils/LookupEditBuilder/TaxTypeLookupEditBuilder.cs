/*
 * Lists active tax types with their rates, optionally limited to supply ('S') or purchase ('P')
 * types. Each variant has its own cache file, and that file name also records which variant is
 * loaded. SetSupplyPurchase can switch the variant after construction: it swaps the query and
 * file, then rebuilds the table. NeedUpdate adds a check on the table's columns to the base
 * refresh rule.
 */
using System;
using System.Linq;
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
    public class TaxTypeLookupEditBuilder : LookupEditBuilderEx
    {
        public TaxTypeLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"TaxType.Data";
            myCmdString = @"SELECT TaxType, TaxRate, Description FROM TaxType WHERE IsActive='T' ORDER BY TaxType";
        }

        /// <summary>
        /// Supply and Purchase get filtered queries with their own cache files; any other value
        /// loads every active type into TaxTypeAll.Data, which is kept apart from the parameterless
        /// constructor's TaxType.Data.
        /// </summary>
        public TaxTypeLookupEditBuilder(TaxSupplyPurchase supplyPurchase)
        {
            myUseCaching = true;
            if (supplyPurchase == TaxSupplyPurchase.Supply)
            {
                myCacheFileName = @"TaxTypeSupply.Data";
                myCmdString = @"SELECT TaxType, TaxRate, Description FROM TaxType WHERE IsActive='T' AND SupplyPurchase='S' ORDER BY TaxType";
            }
            else if (supplyPurchase == TaxSupplyPurchase.Purchase)
            {
                myCacheFileName = @"TaxTypePurchase.Data";
                myCmdString = @"SELECT TaxType, TaxRate, Description FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType";
            }
            else
            {
                // None or All: every active tax type, supply and purchase.
                myCacheFileName = @"TaxTypeAll.Data";
                myCmdString = @"SELECT TaxType, TaxRate, Description FROM TaxType WHERE IsActive='T' ORDER BY TaxType";
            }
        }

        public void SetSupplyPurchase(TaxSupplyPurchase supplyPurchase)
        {
            // Returns early only when the requested variant's cache file is already set. Coming
            // from TaxTypeAll.Data or TaxType.Data, any request switches variants.
            if (supplyPurchase == TaxSupplyPurchase.Supply && myCacheFileName == @"TaxTypeSupply.Data" ||
                supplyPurchase == TaxSupplyPurchase.Purchase && myCacheFileName == @"TaxTypePurchase.Data")
                return;

            // Any value other than Supply, including None or All, selects the purchase query here.
            if (supplyPurchase == TaxSupplyPurchase.Supply)
            {
                myCacheFileName = @"TaxTypeSupply.Data";
                myCmdString = @"SELECT TaxType, TaxRate, Description FROM TaxType WHERE IsActive='T' AND SupplyPurchase='S' ORDER BY TaxType";
            }
            else
            {
                myCacheFileName = @"TaxTypePurchase.Data";
                myCmdString = @"SELECT TaxType, TaxRate, Description FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType";
            }
            // Setting the last change count to -1 makes the held data look out of date before
            // BuildDataTable runs with the new query.
            myLastChangeCount = -1;
            BuildDataTable();
        }

        protected override void AfterFillDataTable()
        {
            DataRow row = myDataTable.NewRow();
            // Appends a row whose only set value is Description "(null)", leaving TaxType and
            // TaxRate unset.
            row["Description"] = "(null)";
            myDataTable.Rows.Add(row);
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "TaxType";
            lookupEdit.ValueMember = "TaxType";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("TaxType", Localizer.GetString(GridColumnStringId.TaxType), 80));
            // With PercentDecimal 2 the format is "n2", so a rate of 7 shows as 7.00.
            lookupEdit.Columns.Add(new LookUpColumnInfo("TaxRate", Localizer.GetString(GridColumnStringId.TaxRate), 60, FormatType.Numeric, "n" + DecimalSetting.GetOrCreate(myDBSetting).PercentDecimal.ToString(), true, HorzAlignment.Near));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 400));
            lookupEdit.PopupWidth = 540;

            lookupEdit.AllowNullInput = DefaultBoolean.True;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetTaxTypeChangeCount();
        }

        protected override bool NeedUpdate()
        {
            // A refresh is also forced when the current table has no TaxRate column, for example
            // data loaded without that column.
            return base.NeedUpdate() || (!myDataTable.Columns.Contains("TaxRate"));
        }
    }
}
