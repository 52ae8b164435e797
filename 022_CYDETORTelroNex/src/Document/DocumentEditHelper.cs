/*
 * Turns a failed save or delete caused by a concurrent change into an error message for the user.
 * The document and item handlers re-read the record's LastModified and LastModifiedUserID: no row
 * means another session deleted it, and a row means another user changed it. An AppException
 * during that read falls back to a generic deleted-or-modified message. The delete handler shows
 * its message without querying.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Document
{
    public class DocumentEditHelper
    {
        /// <summary>
        /// Accepts a plain identifier or schema.identifier, so "dbo.IV" passes but "IV Dtl" does
        /// not. The table name is formatted into the SQL text, so it must match before the query
        /// runs.
        /// </summary>
        private static readonly Regex TableNamePattern = new Regex(@"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$");

        public static void HandleDBConcurrencyException(DBSetting dbSetting, string docTableName, long docKey)
        {
            try
            {
                if (docTableName == null || !TableNamePattern.IsMatch(docTableName))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(DocumentStringId.Error_Save_RecordDeletedOrModified));
                    return;
                }
                System.Data.DataRow row = dbSetting.GetFirstDataRow(
                    string.Format("SELECT LastModified, LastModifiedUserID FROM {0} WHERE DocKey = ?", docTableName), docKey);
                if (row == null)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(DocumentStringId.Error_Save_RecordDeleted));
                }
                else
                {
                    // The message receives the user ID (column 1) before the timestamp (column 0),
                    // the reverse of the SELECT order.
                    AppMessage.ShowErrorMessage(
                        Localizer.GetString(DocumentStringId.Error_Save_RecordModifiedByUser,
                        row[1].ToString(), row[0].ToString()));
                }

            }
            catch (AppException)
            {
                // Only AppException is caught here; any other exception from the read propagates
                // to the caller.
                AppMessage.ShowErrorMessage(Localizer.GetString(DocumentStringId.Error_Save_RecordDeletedOrModified));
            }
        }

        public static void HandleDBConcurrencyExceptionWhenDeleteDocument()
        {
            AppMessage.ShowErrorMessage(Localizer.GetString(DocumentStringId.Error_Delete_RecordDeleted));
        }

        public static void HandleItemDBConcurrencyException(DBSetting dbSetting, string itemCode)
        {
            try
            {
                System.Data.DataRow row = dbSetting.GetFirstDataRow(
                    "SELECT LastModified, LastModifiedUserID FROM Item WHERE ItemCode = ?", itemCode);
                if (row == null)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(DocumentStringId.Error_Save_RecordDeleted));
                }
                else
                {
                    AppMessage.ShowErrorMessage(
                        Localizer.GetString(DocumentStringId.Error_Save_RecordModifiedByUser,
                        row[1].ToString(), row[0].ToString()));
                }

            }
            catch (AppException)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DocumentStringId.Error_Save_RecordDeletedOrModified));
            }
        }
    }
}
