/*
 * Clears the UOM column on detail rows that have a UOM but no ItemCode, across the same seventeen
 * sales and purchase detail tables. StartFix runs one UPDATE per table through InnerFix, all
 * inside a single transaction taken from the caller's DBSetting, and commits after the last table.
 * Before each table it reports a step to an optional progress handler, out of a fixed total of 18.
 */
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    public class FixItemCodeNullUOMBug
    {
        /// <summary>
        /// Eighteen steps in all: a start report at 0, seventeen table reports numbered 1 to 17,
        /// and Done reported at 18.
        /// </summary>
        public const int TotalDocCount = 18;
        /// <summary>
        /// {0} is replaced by the detail table name. Rows that have an ItemCode, or whose ItemCode
        /// and UOM are both NULL, are not touched, so running the fix a second time changes nothing
        /// further.
        /// </summary>
        private const string FIX_SQL = "UPDATE {0} SET UOM = NULL WHERE ItemCode is null AND UOM is Not NULL ";


        //Event
        private UpdateProgressEventHandler myUpdateProgressEvent;
        public UpdateProgressEventHandler UpdateProgressEvent
        {
            get { return myUpdateProgressEvent; }
            set { myUpdateProgressEvent = value; }
        }
        /// <summary>
        /// Does nothing when no handler is assigned; every report uses TotalDocCount as the total.
        /// </summary>
        private void UpdateProgress(int val, string msg)
        {
            if (myUpdateProgressEvent != null)
            {
                myUpdateProgressEvent(val, TotalDocCount, msg);
            }
        }
        //End Event

        public FixItemCodeNullUOMBug()
        {
        }


        /// <summary>
        /// The using block disposes the transaction whether or not Commit was reached. An exception
        /// from any table's UPDATE skips Commit for all of them.
        /// </summary>
        public void StartFix(DBSetting dbSetting)
        {
            using (DBSetting transDbSetting = dbSetting.StartTransaction())
            {
                // Starting at 0 lets the start message take step 0, so the first table lands on
                // step 1.
                int n = 0;
                UpdateProgress(n++, Localizer.GetString(FixesStringId.StartFix));

                // AR - 1
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.Quotation)));
                InnerFix("QTDTL", transDbSetting);

                // AR - 2
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.SalesOrder)));
                InnerFix("SODTL", transDbSetting);

                // AR - 3
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.DeliveryOrder)));
                InnerFix("DODTL", transDbSetting);


                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.Invoice)));
                InnerFix("IVDTL", transDbSetting);

                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CashSale)));
                InnerFix("CSDTL", transDbSetting);

                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CreditNote)));
                InnerFix("CNDTL", transDbSetting);

                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.DebitNote)));
                InnerFix("DNDTL", transDbSetting);

                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.DeliveryReturn)));
                InnerFix("DRDTL", transDbSetting);

                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CancelSO)));
                InnerFix("XSDTL", transDbSetting);

                // AP - 1
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.RequestForQuotation)));
                InnerFix("RQDTL", transDbSetting);

                // AP - 2
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseOrder)));
                InnerFix("PODTL", transDbSetting);

                // AP - 3
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.GoodsReceiveNote)));
                InnerFix("GRDTL", transDbSetting);

                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseInvoice)));
                InnerFix("PIDTL", transDbSetting);

                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CashPurchase)));
                InnerFix("CPDTL", transDbSetting);

                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseReturn)));
                InnerFix("PRDTL", transDbSetting);

                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.GoodsReturn)));
                InnerFix("GTDTL", transDbSetting);

                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CancelPO)));
                InnerFix("XPDTL", transDbSetting);

                // Done is reported at 18, one step past the last table's 17.
                UpdateProgress(TotalDocCount, Localizer.GetString(FixesStringId.Done));

                // Reached only after all seventeen UPDATE statements have run without throwing.
                transDbSetting.Commit();
            }
        }


        /// <summary>
        /// Runs the update directly on the DBSetting passed in, which StartFix supplies as its
        /// transaction; the detail table name goes into FIX_SQL exactly as given.
        /// </summary>
        private void InnerFix(string detailTableName, DBSetting dbSetting)
        {
            string sql = string.Format(FIX_SQL, detailTableName);
            dbSetting.ExecuteNonQuery(sql);
        }
    }
}
