/*
 * Repairs line-item rows in seventeen sales and purchase detail tables whose Rate differs from the
 * Rate stored in ItemUOM for the same ItemCode and UOM. StartFix opens one transaction on the
 * stored DBSetting, reports a progress step before each table, and calls ActualFix once per table.
 * It commits only after every table has been processed. ActualFix reads the mismatched rows,
 * copies in the ItemUOM rate, recomputes SmallestQty from it, and saves the rows back through the
 * same transaction. Progress goes to an optional handler that the caller supplies.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing
{
    public class FixIncorrectRateBug
    {

        /// <summary>
        /// Total passed with every progress report, equal to the number of tables StartFix walks,
        /// so the last table already reports 17 of 17 and the closing Done message repeats that
        /// value.
        /// </summary>
        private const int myTotalDocCount = 17;
        private DBSetting myDBSetting;

        private UpdateProgressEventHandler myUpdateProgressEvent;


        /// <summary>
        /// Taken from the DBSetting given to the constructor rather than from the transaction;
        /// ActualFix uses it only to round the recomputed SmallestQty values.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        public FixIncorrectRateBug(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        public UpdateProgressEventHandler UpdateProgressEvent
        {
            get { return myUpdateProgressEvent; }
            set { myUpdateProgressEvent = value; }
        }

        /// <summary>
        /// Does nothing when no handler is set, so StartFix can run without a progress listener.
        /// </summary>
        private void UpdateProgress(int val, string msg)
        {
            if (myUpdateProgressEvent != null)
            {
                myUpdateProgressEvent(val, myTotalDocCount, msg);
            }
        }

        /// <summary>
        /// Treats all tables as one unit: an exception from any ActualFix call skips Commit, and
        /// the finally block still calls EndTransaction.
        /// </summary>
        public void StartFix()
        {
            DBSetting transDBSetting = myDBSetting.StartTransaction();
            try
            {
                // The step counter starts at 1 so that the seventeenth table reports 17, matching
                // myTotalDocCount.
                int n = 1;

                //Quotation
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.Quotation)));
                ActualFix(transDBSetting, "QTDTL");

                //SalesOrder
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.SalesOrder)));
                ActualFix(transDBSetting, "SODTL");

                //DeliveryOrder
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.DeliveryOrder)));
                ActualFix(transDBSetting, "DODTL");

                //Invoice
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.Invoice)));
                ActualFix(transDBSetting, "IVDTL");

                //CashSale
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CashSale)));
                ActualFix(transDBSetting, "CSDTL");

                //CreditNote
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CreditNote)));
                ActualFix(transDBSetting, "CNDTL");

                //DebitNote
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.DebitNote)));
                ActualFix(transDBSetting, "DNDTL");

                //DeliveryReturn
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.DeliveryReturn)));
                ActualFix(transDBSetting, "DRDTL");

                //SalesOrderCancelationDetail
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CancelSO)));
                ActualFix(transDBSetting, "XSDTL");



                //RequestForQuotation
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.RequestForQuotation)));
                ActualFix(transDBSetting, "RQDTL");

                //PurchaseOrder
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseOrder)));
                ActualFix(transDBSetting, "PODTL");

                //GoodsReceiveNote
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.GoodsReceiveNote)));
                ActualFix(transDBSetting, "GRDTL");

                //PurchaseInvoice
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseInvoice)));
                ActualFix(transDBSetting, "PIDTL");

                //CashPurchase
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CashPurchase)));
                ActualFix(transDBSetting, "CPDTL");

                //PurchaseReturn
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseReturn)));
                ActualFix(transDBSetting, "PRDTL");

                //GoodsReturn
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.GoodsReturn)));
                ActualFix(transDBSetting, "GTDTL");

                //PurchaseOrderCancelationDetail
                UpdateProgress(n++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CancelPO)));
                ActualFix(transDBSetting, "XPDTL");

                UpdateProgress(myTotalDocCount, Localizer.GetString(FixesStringId.Done));

                // Reached only when every table has been processed without throwing.
                transDBSetting.Commit();

            }
            finally
            {
                transDBSetting.EndTransaction();
            }

        }

        /// <summary>
        /// Reads only rows that have a matching ItemUOM entry and a differing Rate. Under SQL
        /// comparison rules, rows where either Rate is NULL do not satisfy &lt;&gt;, and detail
        /// rows with no ItemUOM row for their ItemCode and UOM are left untouched.
        /// </summary>
        private void ActualFix(DBSetting dbSetting, string tableName)
        {
			string sql = string.Format("SELECT A.DtlKey, A.Qty, A.Rate, A.SmallestQty, B.Rate AS CorrectRate FROM {0} A, ItemUOM B WHERE A.ItemCode=B.ItemCode AND A.UOM=B.UOM AND A.Rate<>B.Rate", tableName);

			DataTable dtWork = dbSetting.GetDataTable(sql, false);

			// An empty result means this table needs no change, so no save is attempted.
			if (dtWork.Rows.Count > 0)
			{
				foreach (DataRow drWork in dtWork.Rows)
				{
					decimal rate = CYDETOR.Data.Convert.ToDecimal(drWork["CorrectRate"]);

					drWork["Rate"] = rate;

					// SmallestQty is rebuilt from the new rate and then passed through
					// RoundQuantity; for example, Qty 3 at a CorrectRate of 12 gives 36.
					drWork["SmallestQty"] = myDecimalSetting.RoundQuantity(rate * CYDETOR.Data.Convert.ToDecimal(drWork["Qty"]));
				}

				// TO SAVE THE CHANGES
				sql = string.Format("SELECT DtlKey, Qty, Rate, SmallestQty FROM {0}", tableName);
				// The SELECT handed to the save lists only the table's own four columns, leaving
				// out the joined CorrectRate alias that dtWork also carries.
				dbSetting.SimpleSaveDataTable(dtWork, sql);
			}
        }
    }
}
