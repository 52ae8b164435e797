// Written for round 14: Management Studio's "Recompress G/L Transaction ID Trash" window
// (FormStudio's barBtnRecompressGLTranIDTrash), which is not part of the project.
// Each save of an A/R or A/P document keeps a copy of the document's data in GLTrxIDTrash
// (PostGLTrxIDTrash in 027's data access classes): now compressed (Compressed = 'T', the data set
// as XML in a zip entry, SerializeGLTrxIDTrashSourceDataViaMemory); rows kept before the Compressed
// column came in (Startup's 1.74 upgrade) hold the uncompressed form (SerializeGLTrxIDTrashData),
// which is the data set's XML in some classes (ARCNDataAccess) and a binary-formatted data set in
// most others (ARPaymentDataAccess). This window reads each row not yet compressed back with the
// matching reader of those classes, compresses it with their own serializer and marks it 'T'.
// A row that cannot be read is left as it is and written to the error log.

using System;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARPayment;

namespace CYDETOR.TelroNex.Fixes
{
    public class FormRecompressGLTransactionIDTrash : FormFixProgress
    {
        internal const string UncompressedRowsSQL = "SELECT GLTrxID, DocType, DocKey, SourceData FROM GLTrxIDTrash WHERE (Compressed IS NULL OR Compressed<>'T') AND SourceData IS NOT NULL ORDER BY GLTrxID";

        /// <summary>
        /// The table has no key of its own in the tree (a document keeps its GLTrxID across saves,
        /// so one GLTrxID can have several rows): the row is found by its columns and its old data,
        /// and TOP (1) keeps two identical rows to one change each.
        /// </summary>
        internal const string UpdateRowSQL = "UPDATE TOP (1) GLTrxIDTrash SET SourceData=?, Compressed='T' WHERE GLTrxID=? AND DocType=? AND DocKey=? AND (Compressed IS NULL OR Compressed<>'T') AND CAST(SourceData AS varbinary(max))=?";

        public FormRecompressGLTransactionIDTrash(DBSetting dbSetting) : base(dbSetting)
        {
            this.Text = "Recompress G/L Transaction ID Trash";
            AddButton("simpleButton1", "Recompress", simpleButton1_Click);
            AddProgressRows();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (!CheckAdmin(RecompressGLTransactionIDTrashFormStringId.ErrorMessage_AdminCanPerformThisFunc))
                return;
            RunFix(RecompressGLTransactionIDTrashFormStringId.ShowMessage_SuccessRecompressGLTrxIDTrash, Recompress);
        }

        /// <summary>
        /// The uncompressed data is XML when, after a byte-order mark and white space, it starts
        /// with '<'; a binary-formatted data set starts with its header record byte 0.
        /// </summary>
        internal static bool IsXmlData(byte[] data)
        {
            int i = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            while (i < data.Length && (data[i] == ' ' || data[i] == '\t' || data[i] == '\r' || data[i] == '\n'))
                i++;
            return i < data.Length && data[i] == '<';
        }

        /// <summary>
        /// An uncompressed SourceData read back by the classes' own reader for its form and
        /// compressed by their own serializer, as PostGLTrxIDTrash stores it.
        /// </summary>
        internal static byte[] RecompressSourceData(ARCNDataAccess xmlForm, ARPaymentDataAccess binaryForm, byte[] data)
        {
            DataSet ds = IsXmlData(data) ? xmlForm.ReadUncompressedGLTrxIDTrashData(data) : binaryForm.ReadUncompressedGLTrxIDTrashData(data);
            return xmlForm.CompressGLTrxIDTrashSourceData(ds);
        }

        private void Recompress()
        {
            ARCNDataAccess xmlForm = ARCNDataAccess.Create(myDBSetting);
            ARPaymentDataAccess binaryForm = ARPaymentDataAccess.Create(myDBSetting);
            DataTable tb = myDBSetting.GetDataTable(UncompressedRowsSQL, false);
            SetRecordCount(tb.Rows.Count);
            int i = 1, failed = 0;
            foreach (DataRow row in tb.Rows)
            {
                UpdateProgress(Localizer.GetString(RecompressGLTransactionIDTrashFormStringId.RecompressGLTrxID, row["GLTrxID"].ToString()), i++);
                byte[] data = (byte[])row["SourceData"];
                try
                {
                    myDBSetting.ExecuteNonQuery(UpdateRowSQL, RecompressSourceData(xmlForm, binaryForm, data), row["GLTrxID"], row["DocType"], row["DocKey"], data);
                }
                catch (Exception ex)
                {
                    failed++;
                    ErrorLog.WriteMessage("GLTrxIDTrash GLTrxID=" + row["GLTrxID"] + " DocType=" + row["DocType"] + " DocKey=" + row["DocKey"] + ": " + ex.Message);
                }
            }
            if (failed > 0)
                throw new AppException(Localizer.GetString(RecompressGLTransactionIDTrashFormStringId.ErrorMessage_RecordsNotRecompressed, failed));
        }
    }
}
