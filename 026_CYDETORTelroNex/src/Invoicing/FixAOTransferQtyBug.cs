/*
 * Recomputes transfer quantities on assembly order detail rows in one transaction. Each row with a
 * positive transferred quantity gets the summed quantity of the non-cancelled purchase order lines
 * made from it. That sum is stored as the PO-transferred quantity and subtracted from the
 * transferred quantity, and then all loaded rows are saved back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
	public class FixAOTransferQtyBug : BaseFix
	{
		/// <summary>
		/// A total of 2 matches the reports at 0 and 1 and the final report at 2.
		/// </summary>
		public FixAOTransferQtyBug(DBSetting dbSetting) : base(dbSetting, 2)
		{
		}

		public override void StartFix() {
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try {
                UpdateProgress(0, Localizer.GetString(FixesStringId.StartFix));

                UpdateProgress(1, Localizer.GetString(FixesStringId.StartFixAssemblyOrder));
                ActualFix(dbSetting);

                // finalize
                dbSetting.Commit();
                UpdateProgress(TotalDocCount, Localizer.GetString(FixesStringId.Done));

            } finally {
                // Runs whether or not Commit was reached, so an exception in ActualFix ends the
                // transaction without committing.
                dbSetting.EndTransaction();
            }
        }

        private void ActualFix(DBSetting dbSetting) {
            const string SQL = "SELECT * FROM asmorderdtl WHERE transferedQty > 0";
            DataTable table = dbSetting.GetDataTable(SQL, false);
            if (table.Rows.Count == 0) {
                return;
            }
            const string GetPODetailSQL = "SELECT SUM(Qty) FROM PODTL INNER JOIN PO ON PODTL.Dockey = PO.DocKey WHERE PO.Cancelled = 'F' AND FromAoDtlKey = @DtlKey";

            foreach (DataRow row in table.Rows) {
                SqlParameter[] parm = new SqlParameter[]{
                    new SqlParameter("@DtlKey", row["DtlKey"])
                };

                object val = dbSetting.ExecuteScalar(GetPODetailSQL, parm);
                if (val != null) {
                    decimal sum = CYDETOR.Data.Convert.ToDecimal(val);
                    row["TransferPOQty"] = sum;
                    // Example: a transferred quantity of 10 with PO lines summing to 4 gives
                    // TransferPOQty 4 and TransferedQty 6.
                    row["TransferedQty"] = CYDETOR.Data.Convert.ToDecimal(row["TransferedQty"]) - sum;
                }
            }

            const string SaveSQL = "SELECT * FROM ASMORDERDTL";
            dbSetting.SimpleSaveDataTable(table, SaveSQL);
        }
	}
}
