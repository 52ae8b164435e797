/*
 * Builds DevExpress lookup editors that list active withholding tax codes with their rate and
 * description, and declares two serializable settings classes. Each constructor picks a cache file
 * name and a SQL query. The query returns either all active codes or only receipt ('R') or payment
 * ('P') codes. SetReceiptPayment later switches between the receipt and payment queries and
 * rebuilds the table. Change detection follows the WithholdingTax table's change count.
 */
using System;

using System.Data.SqlClient;
using CYDETOR.TelroNex;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class WithholdingTaxLookupEditBuilder : LookupEditBuilderEx
    {
        public WithholdingTaxLookupEditBuilder()
        {
            // The parameterless form lists every active code whatever its receipt/payment column
            // holds. Its cache file name differs from those of the filtered variants.
            myUseCaching = true;
            myCacheFileName = "WithholdingTax.Data";
            myCmdString = "SELECT WithholdingTaxCode, WithholdingTaxRate, Description From WithholdingTax WHERE IsActive='T' ORDER BY WithholdingTaxCode";
        }

        public WithholdingTaxLookupEditBuilder(WithholdingTax.WithholdingTaxReceiptPayment receiptPayment)
        {
            myUseCaching = true;
            // Any value other than Receipt falls through to the payment query.
            if (receiptPayment == WithholdingTax.WithholdingTaxReceiptPayment.Receipt)
            {
                myCacheFileName = "WithholdingTaxReceipt.Data";
                myCmdString = "SELECT WithholdingTaxCode, WithholdingTaxRate, Description FROM WithholdingTax WHERE IsActive='T' AND ReceiptPayment='R' ORDER BY WithholdingTaxCode";
            }
            else
            {
                myCacheFileName = "WithholdingTaxPayment.Data";
                myCmdString = "SELECT WithholdingTaxCode, WithholdingTaxRate, Description FROM WithholdingTax WHERE IsActive='T' AND ReceiptPayment='P' ORDER BY WithholdingTaxCode";
            }
        }

        public void SetReceiptPayment(WithholdingTax.WithholdingTaxReceiptPayment receiptPayment)
        {
            // The cache file name also records which filter is current, so if it already matches
            // the requested side nothing is rebuilt. A builder made with the parameterless
            // constructor holds WithholdingTax.Data, so its first call always switches.
            if ((receiptPayment == WithholdingTax.WithholdingTaxReceiptPayment.Receipt && myCacheFileName == "WithholdingTaxReceipt.Data") 
                || (receiptPayment == WithholdingTax.WithholdingTaxReceiptPayment.Payment && myCacheFileName == "WithholdingTaxPayment.Data"))
            {
                return;
            }

            if (receiptPayment == WithholdingTax.WithholdingTaxReceiptPayment.Receipt)
            {
                myCacheFileName = "WithholdingTaxReceipt.Data";
                myCmdString = "SELECT WithholdingTaxCode, WithholdingTaxRate, Description FROM WithholdingTax WHERE IsActive='T' AND ReceiptPayment='R' ORDER BY WithholdingTaxCode";

            }
            else
            {
                myCacheFileName = "WithholdingTaxPayment.Data";
                myCmdString = "SELECT WithholdingTaxCode, WithholdingTaxRate, Description FROM WithholdingTax WHERE IsActive='T' AND ReceiptPayment='P' ORDER BY WithholdingTaxCode";
            }
            // Both fields are replaced before BuildDataTable runs, so the table is built from the
            // new query.
            this.myLastChangeCount = -1;
            this.BuildDataTable();
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            // The code is both the shown text and the stored value, so the bound field receives
            // the code, not the rate.
            lookupEdit.DisplayMember = "WithholdingTaxCode";
            lookupEdit.ValueMember = "WithholdingTaxCode";
            // Columns are cleared first so that any set by the base call are not kept alongside
            // these three.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("WithholdingTaxCode", CYDETOR.Localization.Localizer.GetString(LookupEditBuilderStringId.WithholdingTaxCode), 80));
            // The rate format follows the percent decimal setting: with PercentDecimal 2 the
            // format is "n2", and a rate of 7.5 shows as 7.50.
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("WithholdingTaxRate", CYDETOR.Localization.Localizer.GetString(GridColumnStringId.WithholdingTaxRate), 60,
                FormatType.Numeric, "n" + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting).PercentDecimal.ToString(), true, HorzAlignment.Near));
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", CYDETOR.Localization.Localizer.GetString(GridColumnStringId.Description), 400));
            // The popup width equals the summed column widths, 80 + 60 + 400 = 540.
            lookupEdit.PopupWidth = 540;
            lookupEdit.AllowNullInput = DefaultBoolean.True;            
        }

        protected override int GetChangeCount()
        {
            // The change count is looked up by the WithholdingTax table name, which all three
            // query variants share.
            return this.myChangeCount.GetChangeCount("WithholdingTax");
        }
    }

    /// <summary>
    /// Holds a cached table together with two change counts and the user ID it was stored under.
    /// </summary>
    [Serializable]
    public class LookupEditCacheData : CustomSetting
    {
        public int ChangeCount;
        public int ChangeCount2;
        public string LastUserID;
        public System.Data.DataTable Table;
    }

    [Serializable]
    public class ItemSearchIndex : CustomSetting
    {
        public int ColumnIndex;
    }

}
