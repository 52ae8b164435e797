/*
 * Configures a cached lookup editor over active withholding tax codes, optionally limited to
 * receipt codes (ReceiptPayment 'R') or payment codes ('P'). Each mode has its own cache file name
 * and query, so rows cached for one mode are never read for another. SetReceiptPayment switches
 * mode at runtime, clears the remembered change count and rebuilds the data. SetupLookupEdit shows
 * the code, the rate and the description. GetChangeCount reports the change counter of the
 * WithholdingTax table to the base builder.
 */
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    /// <summary>
    /// Provides a compartmentalized, cached and consistent way to build a 
    /// data-bound RepositoryItemLookupEdit editor that provides WithholdingTax lookup
    /// </summary>
    public class WithholdingTaxLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Constructs an instance of WithholdingTaxLookupEditBuilder
        /// </summary>
        public WithholdingTaxLookupEditBuilder()
        {
            // This constructor lists every active code regardless of ReceiptPayment. It uses a
            // cache file separate from both filtered modes.
            myUseCaching = true;
            myCacheFileName = "WithholdingTax.Data";
            
			myCmdString = "SELECT WithholdingTaxCode, WithholdingTaxRate, Description From WithholdingTax WHERE IsActive='T' ORDER BY WithholdingTaxCode"; 
        }

        /// <summary>
        /// Constructs an instance of WithholdingTaxLookupEditBuilder with receipt payment
        /// </summary>
        public WithholdingTaxLookupEditBuilder(CYDETOR.TelroNex.WithholdingTax.WithholdingTaxReceiptPayment receiptPayment)
        {
            myUseCaching = true;
            // Any value other than Receipt is treated as Payment.
            if (receiptPayment == TelroNex.WithholdingTax.WithholdingTaxReceiptPayment.Receipt)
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

        /// <summary>
        /// SetReceiptPayment
        /// </summary>
        public void SetReceiptPayment(CYDETOR.TelroNex.WithholdingTax.WithholdingTaxReceiptPayment receiptPayment)
        {
            // The current mode is recognised by the cache file name. A builder made by the
            // parameterless constructor uses "WithholdingTax.Data", which matches neither name, so
            // its first switch always rebuilds.
            if (receiptPayment == TelroNex.WithholdingTax.WithholdingTaxReceiptPayment.Receipt && myCacheFileName == "WithholdingTaxReceipt.Data" ||
                receiptPayment == TelroNex.WithholdingTax.WithholdingTaxReceiptPayment.Payment && myCacheFileName == "WithholdingTaxPayment.Data")
                return;

            if (receiptPayment == TelroNex.WithholdingTax.WithholdingTaxReceiptPayment.Receipt)
            {
                myCacheFileName = "WithholdingTaxReceipt.Data";
                myCmdString = "SELECT WithholdingTaxCode, WithholdingTaxRate, Description FROM WithholdingTax WHERE IsActive='T' AND ReceiptPayment='R' ORDER BY WithholdingTaxCode";
            }
            else
            {
                myCacheFileName = "WithholdingTaxPayment.Data";
                myCmdString = "SELECT WithholdingTaxCode, WithholdingTaxRate, Description FROM WithholdingTax WHERE IsActive='T' AND ReceiptPayment='P' ORDER BY WithholdingTaxCode";
            }
            // Set before BuildDataTable, so the count remembered for the previous query is not
            // carried over to the new one.
            myLastChangeCount = -1;

            BuildDataTable();
        }

        /// <summary>
        /// Setup lookup edit member
        /// </summary>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            // The base setup runs first. The columns are then cleared and replaced, so only the
            // three columns below appear.
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "WithholdingTaxCode";
            lookupEdit.ValueMember = "WithholdingTaxCode";

            lookupEdit.Columns.Clear();

            lookupEdit.Columns.Add(new LookUpColumnInfo("WithholdingTaxCode", Localizer.GetString(LookupEditBuilderStringId.WithholdingTaxCode), 80));
			// The format string is "n" plus the configured percent decimals. With 2 decimals this
			// gives "n2", so a rate of 5 shows as 5.00.
			lookupEdit.Columns.Add(new LookUpColumnInfo("WithholdingTaxRate", Localizer.GetString(TelroNex.GridColumnStringId.TaxRate), 60, FormatType.Numeric, "n" + DecimalSetting.GetOrCreate(myDBSetting).PercentDecimal.ToString(), true, HorzAlignment.Near));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(TelroNex.GridColumnStringId.Description), 400));
            // Equals the sum of the three column widths: 80 + 60 + 400 = 540.
            lookupEdit.PopupWidth = 540;

            // Lets the user clear the code, leaving the value null.
            lookupEdit.AllowNullInput = DefaultBoolean.True;
        }

        /// <summary>
        /// Returns the number of changes in the table from the time called
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetChangeCount("WithholdingTax");
        }
    }
}
