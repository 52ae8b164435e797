/*
 * Clears dangling forward links on eight document header tables in one transaction. For every row
 * with a target type and key, it looks the key up in the table named by that type. When nothing is
 * found, it nulls the target type, key and detail key. The number of cleared rows per type is
 * collected in a FixDeletedTransferDocResult, and the progress callback gets a step before each
 * type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    public class FixDeletedTransferDocHelper
    {
        /// <summary>
        /// {0} is the source document table, for example "SO"; only rows with both a target type
        /// and a target key set are loaded.
        /// </summary>
        private const string SQL = "Select * FROM {0} Where ToDocType IS NOT NULL And ToDocKey IS NOT NULL";
        private const string SaveSQL = "Select * FROM {0} ";
        private const string TransferSQL = "Select DocKey From {0} A WHERE A.DocKey = @DocKey";

        private UpdateProgressEventHandler myUpdateProgressEvent;
        /// <summary>
        /// Eight steps, one for each document type processed.
        /// </summary>
        private int myTotalDocCount = 8;

        public FixDeletedTransferDocHelper()
        {
        }

        public UpdateProgressEventHandler UpdateProgressEvent {
          get { return myUpdateProgressEvent; }
          set { myUpdateProgressEvent = value; }
        }

        public FixDeletedTransferDocResult StartFixDeletedTransferDoc(DBSetting dbSetting)
        {
            int charIndex = 0;
            FixDeletedTransferDocResult result = new FixDeletedTransferDocResult();
            // The changes are committed only after all eight types are processed; an exception
            // skips Commit.
            using (DBSetting myDBSetting = dbSetting.StartTransaction())
            {
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.Quotation)));
                result.QTCount = InnerStartFix(myDBSetting, "QT");
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.SalesOrder)));
                result.SOCount = InnerStartFix(myDBSetting, "SO");
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.DeliveryOrder)));
                result.DOCount = InnerStartFix(myDBSetting, "DO");
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.Invoice)));
                result.IVCount = InnerStartFix(myDBSetting, "IV");
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.RequestForQuotation)));
                result.RQCount = InnerStartFix(myDBSetting, "RQ");
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseOrder)));
                result.POCount = InnerStartFix(myDBSetting, "PO");
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.GoodsReceiveNote)));
                result.GRCount = InnerStartFix(myDBSetting, "GR");
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseInvoice)));
                result.PICount = InnerStartFix(myDBSetting, "PI");
                this.UpdateProgress(0, Localizer.GetString(FixesStringId.Done));
                myDBSetting.Commit();
            }
            return result;
        }

        private void UpdateProgress(int val, string msg)
        {
          if (myUpdateProgressEvent == null)
            return;
          myUpdateProgressEvent(val, myTotalDocCount, msg);
        }

        private long InnerStartFix(DBSetting dbSetting, string docType)
        {
            string sql = string.Format(SQL, docType);
            System.Data.DataTable dataTable = dbSetting.GetDataTable(sql, false);
            // An empty or missing result returns 0 and saves nothing.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return 0L;
            }
            object oRec = null;
            string strToDocSQL = "";

            // One parameter object is reused, and its value is replaced for each row.
            SqlParameter parm = new SqlParameter();
            parm.ParameterName = "@DocKey";
            long count = 0L;
            foreach (DataRow row in dataTable.Rows)
            {
                strToDocSQL = string.Format(TransferSQL, row["ToDocType"].ToString());
                parm.Value = row["ToDocKey"];
                oRec = dbSetting.ExecuteScalar(strToDocSQL, parm);
                // No matching row yields null or DBNull. Example: an SO row pointing to DO key 15,
                // with no DO 15, has all three link columns nulled and adds 1 to the count.
                if (oRec == null || oRec == DBNull.Value)
                {
                    row["ToDocType"] = DBNull.Value;
                    row["ToDocKey"] = DBNull.Value;
                    row["ToDtlKey"] = DBNull.Value;
                    count++;
                }
            }

            string SaveTransferSQL = string.Format(SaveSQL, docType);
            dbSetting.SimpleSaveDataTable(dataTable, SaveTransferSQL);
            // The count covers only rows whose link was cleared, not all rows loaded.
            return count;
        }
    }
}
