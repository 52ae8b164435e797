/*
 * Records audit events in the EventLog table, either at once through the static Log or by queuing
 * rows with LogToCacheTable and writing them later with FlushCacheTable, which fills in a
 * "[DocumentNo]" placeholder. Each event carries the login user ("ADMIN" when nobody is logged
 * in), the machine name cut to 20 characters, a document type of at most 2 characters, a document
 * key, an event kind, and a description cut to 50 characters. A per-thread counter lets callers
 * suspend immediate logging with DisableAuditTrail and EnableAuditTrail. The GetAudit* methods
 * compare a DataRow's original and current value of one field. They return a localized "from ...
 * to ..." text, or an empty string when the value is unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Common
{
	public class AuditTrail
    {
        /// <summary>
        /// Only the first eleven names have their own values, 0 to 10; every other name is an alias
        /// equal to one of them, so Void and Delete, for example, are the same value, compare equal
        /// and are stored as the same number.
        /// </summary>
        public enum EventType 
        {
            New = 0,
            Edit = 1,
            Delete = 2,
            Cancel = 3,
            Uncancel = 4,
            Approve = 5,
            Print = 6,
            Login = 7,
            ExecuteSQL = 8,
            Others = 9,
			ChangeCode = 10,
			Add = New, Update = Edit, Remove = Delete,
			// Other names the tools (part 014) give the same events.
			Modified = Edit, UpdateMaster = Edit, Void = Delete, ChangeSerialNo = ChangeCode,
			// The business flows' (part 003) names.
			Insert = New, Modify = Edit,
			// Names the documents' and maintenances' audit trails of the other parts use.
			Create = New, CreateNew = New, Created = New, CREATE = New, ADD = New, AddNew = New,
			CreateDocument = New, DocumentNew = New, Updated = Edit, UPDATE = Edit, EDIT = Edit, ModifyDocument = Edit,
			DocumentEdit = Edit, Deleted = Delete, DELETE = Delete, DeleteDocument = Delete, DocumentDelete = Delete, RemoveDocument = Delete,
			Cancelled = Cancel, CANCEL = Cancel, CancelDocument = Cancel, UnCancelled = Uncancel, UNCANCEL = Uncancel, UncancelDocument = Uncancel,
			// The main program's login writes a refused login as a login event, its message saying why.
			FailedLogin = Login,
			// The sales documents' (019) names: an added document, a unit cost changed by an authorised
			// person (an edit) and a quotation's approval.
			Added = New, ChangeUnitCostByAuthorizedPerson = Edit, Approval_QT = Approve,
			// The A/P debit note's audit trail's name for a new document.
			NEW = New,
			// The cash purchase's (028) log of a unit price change approved by an authorised person (an edit).
			ChangeUPApproval = Edit
        }

        /// <summary>
        /// This is the database the instance's Log writes to; the static Log builds a new instance
        /// per call, so this is the DBSetting passed to that call.
        /// </summary>
        CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// These settings are fetched once per instance in the constructor and are used only by the
        /// GetAudit* methods to format dates and decimal values.
        /// </summary>
        CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Its IsLogin and LoginUserID are read on each log call, not at construction, so a login
        /// made after the instance was built is still picked up.
        /// </summary>
        CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// This counts the nesting depth of DisableAuditTrail calls on the current thread, and
        /// immediate logging happens only while it is 0. Because the field is [ThreadStatic],
        /// disabling on one thread does not affect logging on another.
        /// </summary>
        [ThreadStatic]static int myAuditTrailCounter = 0;
        /// <summary>
        /// Holds the rows queued by LogToCacheTable; it stays null until the first queued event,
        /// after which it is kept and emptied by FlushCacheTable or ClearCacheTable.
        /// </summary>
        private DataTable myAuditTrailCacheTable;

        /// <summary>
        /// Fetches the general, decimal and authentication settings for the given database through
        /// their GetOrCreate factories.
        /// </summary>
        public AuditTrail(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// The column layout mirrors the EventLog insert in FlushCacheTable, with DocKey held as a
        /// long and EventType as a byte.
        /// </summary>
        private void CreateAuditTrailCacheTable()
        {
            myAuditTrailCacheTable = new DataTable();
            myAuditTrailCacheTable.Columns.Add("UserID", typeof(string));
            myAuditTrailCacheTable.Columns.Add("ComputerName", typeof(string));
            myAuditTrailCacheTable.Columns.Add("DocType", typeof(string));
            myAuditTrailCacheTable.Columns.Add("DocKey", typeof(long));
            myAuditTrailCacheTable.Columns.Add("EventType", typeof(byte));
            myAuditTrailCacheTable.Columns.Add("Description", typeof(string));
            myAuditTrailCacheTable.Columns.Add("EventMessage", typeof(string));            
        }

        /// <summary>
        /// Queues an event instead of writing it; description and message may contain
        /// "[DocumentNo]", which FlushCacheTable replaces. The same length rules and user choice as
        /// Log apply, but the disable counter is not read here.
        /// </summary>
        public void LogToCacheTable(string docType, long docKey, EventType evType,
            string description, string message)
        {
            // A null docType throws NullReferenceException here; three or more characters throw
            // ArgumentException before anything is queued.
            if (docType.Length > 2)
            {
                throw new ArgumentException("DocType must be 2 characters.");
            }

            // The table is created on first use, so an instance that never queues an event keeps
            // it null.
            if (myAuditTrailCacheTable == null)
            {
                CreateAuditTrailCacheTable();
            }

            string computerName = System.Environment.MachineName;
            // For example, a 25-character machine name keeps only its first 20 characters.
            if (computerName.Length > 20)
            {
                computerName = computerName.Substring(0, 20);
            }

            // Only the description is cut, to 50 characters; the message is stored at full length.
            if (description.Length > 50)
            {
                description = description.Substring(0, 50);
            }

            string myUserID = "";
            if (myUserAuthentication.IsLogin)
            {
                myUserID = myUserAuthentication.LoginUserID;
            }
            else
            {
                myUserID = "ADMIN";
            }

            DataRow newRow = myAuditTrailCacheTable.NewRow();
            newRow["UserID"] = myUserID;
            newRow["ComputerName"] = computerName;
            newRow["DocType"] = docType;
            newRow["DocKey"] = docKey;
            newRow["EventType"] = evType;
            newRow["Description"] = description;
            newRow["EventMessage"] = message;
            myAuditTrailCacheTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Writes every queued row to EventLog through the DBSetting given here, not the one this
        /// instance was built with, then empties the queue. It does nothing if no event was ever
        /// queued.
        /// </summary>
        public void FlushCacheTable(CYDETOR.Data.DBSetting dbSetting, string actualDocNo)
        {
            if (myAuditTrailCacheTable == null)
            {
                return;
            }

            // Every value is passed as a string, including DocKey and EventType, and
            // "[DocumentNo]" in description and message becomes actualDocNo; for example, "Invoice
            // [DocumentNo] saved" with actualDocNo "IV-0001" is written as "Invoice IV-0001
            // saved".
            foreach (DataRow row in myAuditTrailCacheTable.Rows)
            {
                dbSetting.ExecuteNonQuery("INSERT INTO EventLog (UserID, ComputerName," +
                    " DocType, DocKey, EventType, Description, EventMessage) " +
                    "VALUES (@UserID, @ComputerName, @DocType, @DocKey," +
                    " @EventType, @Description, @EventMessage)",
                    new SqlParameter("@UserID", row["UserID"].ToString()),
                    new SqlParameter("@ComputerName", row["ComputerName"].ToString()),
                    new SqlParameter("@DocType", row["DocType"].ToString()),
                    new SqlParameter("@DocKey", row["DocKey"].ToString()),
                    new SqlParameter("@EventType", row["EventType"].ToString()),
                    new SqlParameter("@Description", row["Description"].ToString().Replace("[DocumentNo]", actualDocNo)),
                    new SqlParameter("@EventMessage", row["EventMessage"].ToString().Replace("[DocumentNo]", actualDocNo)));
            }

            // This is reached only when every insert succeeded; an exception from an insert leaves
            // the whole queue in place.
            myAuditTrailCacheTable.Clear();
        }

        /// <summary>
        /// Drops queued events without writing them, and has no effect when nothing was ever
        /// queued.
        /// </summary>
        public void ClearCacheTable()
        {
            if(myAuditTrailCacheTable != null)
                myAuditTrailCacheTable.Clear();
        }

        /// <summary>
        /// Undoes one DisableAuditTrail on the current thread and never takes the counter below 0,
        /// so an extra call is ignored. For example, Disable, Disable, Enable leaves the counter at
        /// 1, and logging stays off until a second Enable.
        /// </summary>
        public static void EnableAuditTrail()
        {
            if (myAuditTrailCounter > 0)
            {
                myAuditTrailCounter--;
            }
        }

        /// <summary>
        /// Calls nest, so each one needs a matching EnableAuditTrail before Log writes again on
        /// this thread.
        /// </summary>
        public static void DisableAuditTrail()
        {
            myAuditTrailCounter++;
        }

        /// <summary>
        /// Builds a new instance for every event, so the constructor's three settings lookups run
        /// on each call.
        /// </summary>
        public static void Log(CYDETOR.Data.DBSetting dbSetting, string docType, long docKey, EventType evType,
            string description, string message)
        {
            AuditTrail aTrail = new AuditTrail(dbSetting);
            aTrail.Log(docType, docKey, evType, description, message);
        }

        /// <summary>
        /// Writes one event immediately through this instance's DBSetting, unless the current
        /// thread's disable counter is non-zero.
        /// </summary>
        private void Log(string docType, long docKey, EventType evType,
            string description, string message)
        {
            // The counter is checked before validation, so while logging is disabled even an
            // over-long docType does not throw.
            if (myAuditTrailCounter != 0)
            {
                return;
            }

            if (docType.Length > 2)
            {
                throw new ArgumentException("DocType must be 2 characters.");
            }

            string computerName = System.Environment.MachineName;
            if (computerName.Length > 20)
            {
                computerName = computerName.Substring(0, 20);
            }

            if (description.Length > 50)
            {
                description = description.Substring(0, 50);
            }

            string myUserID = "";
            // Events with no logged-in user are attributed to "ADMIN".
            if (myUserAuthentication.IsLogin)
            {
                myUserID = myUserAuthentication.LoginUserID;
            }
            else
            {
                myUserID = "ADMIN";
            }

            // Unlike FlushCacheTable, the values go in with their own types: docKey as a long and
            // evType as the enum.
            myDBSetting.ExecuteNonQuery("INSERT INTO EventLog (UserID, ComputerName," +
                " DocType, DocKey, EventType, Description, EventMessage) " +
                "VALUES (@UserID, @ComputerName, @DocType, @DocKey," +
                " @EventType, @Description, @EventMessage)",
                new SqlParameter("@UserID", myUserID),
                new SqlParameter("@ComputerName", computerName),
                new SqlParameter("@DocType", docType),
                new SqlParameter("@DocKey", docKey),
                new SqlParameter("@EventType", evType),
                new SqlParameter("@Description", description),
                new SqlParameter("@EventMessage", message));
        }

        /// <summary>
        /// Compares the text forms, so DBNull (whose ToString is empty) and an empty string count
        /// as equal and produce no message. The row must have an original version, as a Modified or
        /// Unchanged row does; reading Original on an Added row throws VersionNotFoundException.
        /// </summary>
        public string GetAuditString(DataRow row, string fieldName, string fieldDesc)
        {
            string currentValue = row[fieldName].ToString();
            string originalValue = row[fieldName, DataRowVersion.Original].ToString();

            if (currentValue != originalValue)
            {
				// fieldDesc, the original text and the current text fill the localized FromTo
				// template, in that order.
				return Localizer.GetString(AuditTrailStringId.FromTo, fieldDesc, originalValue, currentValue);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Both values go through CYDETOR.Data.Convert.ToDateTime and are compared with
        /// DateTime.CompareTo, which looks at the full value including the time of day.
        /// </summary>
        public string GetAuditDate(DataRow row, string fieldName, string fieldDesc)
        {
            DateTime originalDateTime = CYDETOR.Data.Convert.ToDateTime(row[fieldName, DataRowVersion.Original]);
            DateTime currentDateTime = CYDETOR.Data.Convert.ToDateTime(row[fieldName]);

            if (currentDateTime.CompareTo(originalDateTime) != 0)
            {
				return Localizer.GetString(AuditTrailStringId.FromTo, fieldDesc,
                    myGeneralSetting.FormatDate(originalDateTime), myGeneralSetting.FormatDate(currentDateTime));
            }
            else
            {
                return "";
            }
        }

        public string GetAuditBoolean(DataRow row, string fieldName, string fieldDesc)
        {
            // When both sides are DBNull the field counts as unchanged; if only one side is
            // DBNull, both still go through TextToBoolean and are compared as booleans.
            if (row[fieldName, DataRowVersion.Original] == DBNull.Value &&
                row[fieldName] == DBNull.Value)
            {
				return "";
            }

            bool originalValue = CYDETOR.Data.Convert.TextToBoolean(row[fieldName, DataRowVersion.Original]);
            bool currentValue = CYDETOR.Data.Convert.TextToBoolean(row[fieldName]);

            if (currentValue != originalValue)
            {
                // Unlike the numeric GetAudit methods, a DBNull side is not shown as the Null text
                // but as whatever boolean TextToBoolean produced for it.
                return Localizer.GetString(AuditTrailStringId.FromTo, fieldDesc,
                    GeneralSetting.FormatBoolean(originalValue), GeneralSetting.FormatBoolean(currentValue));
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Both sides are converted to decimal before comparing, so values that differ only in
        /// scale, such as 5.0 and 5.00, count as unchanged. When the values differ, a DBNull side
        /// shows the localized Null text and any other side goes through FormatQuantity. For
        /// example, original 5 and current 7.5 give FromTo(fieldDesc, FormatQuantity(5),
        /// FormatQuantity(7.5)).
        /// </summary>
        public string GetAuditQuantity(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName]);
            decimal originalValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != originalValue)
            {
                string originalString;
                // The DBNull test reads the raw field, not the converted decimal, so a stored 0
                // prints as a number while a missing value prints as the Null text.
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    originalString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    originalString = myDecimalSetting.FormatQuantity(originalValue);
                }

                string currentString;
                if (row[fieldName] == DBNull.Value)
                {
                    currentString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    currentString = myDecimalSetting.FormatQuantity(currentValue);
                }                

                return Localizer.GetString(AuditTrailStringId.FromTo, fieldDesc,
                        originalString, currentString);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Uses the same comparison and DBNull handling as GetAuditQuantity, but formats non-null
        /// sides with FormatCost.
        /// </summary>
        public string GetAuditCost(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName]);
            decimal originalValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != originalValue)
            {
                string originalString;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    originalString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    originalString = myDecimalSetting.FormatCost(originalValue);
                }

                string currentString;
                if (row[fieldName] == DBNull.Value)
                {
                    currentString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    currentString = myDecimalSetting.FormatCost(currentValue);
                }

                return Localizer.GetString(AuditTrailStringId.FromTo, fieldDesc,
                        originalString, currentString);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Uses the same comparison and DBNull handling as GetAuditQuantity, but formats non-null
        /// sides with FormatSalesPrice.
        /// </summary>
        public string GetAuditPrice(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName]);
            decimal originalValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != originalValue)
            {
                string originalString;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    originalString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    originalString = myDecimalSetting.FormatSalesPrice(originalValue);
                }

                string currentString;
                if (row[fieldName] == DBNull.Value)
                {
                    currentString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    currentString = myDecimalSetting.FormatSalesPrice(currentValue);
                }

                return Localizer.GetString(AuditTrailStringId.FromTo, fieldDesc,
                        originalString, currentString);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Uses the same comparison and DBNull handling as GetAuditQuantity, but formats non-null
        /// sides with FormatPercent.
        /// </summary>
        public string GetAuditPercent(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName]);
            decimal originalValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != originalValue)
            {

                string originalString;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    originalString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    originalString = myDecimalSetting.FormatPercent(originalValue);
                }

                string currentString;
                if (row[fieldName] == DBNull.Value)
                {
                    currentString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    currentString = myDecimalSetting.FormatPercent(currentValue);
                }

                return Localizer.GetString(AuditTrailStringId.FromTo, fieldDesc,
                        originalString, currentString);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Uses the same comparison and DBNull handling as GetAuditQuantity, but formats non-null
        /// sides with FormatCurrency.
        /// </summary>
        public string GetAuditCurrency(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName]);
            decimal originalValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != originalValue)
            {
                string originalString;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    originalString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    originalString = myDecimalSetting.FormatCurrency(originalValue);
                }

                string currentString;
                if (row[fieldName] == DBNull.Value)
                {
                    currentString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    currentString = myDecimalSetting.FormatCurrency(currentValue);
                }
                
                return Localizer.GetString(AuditTrailStringId.FromTo, fieldDesc,
                        originalString, currentString);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Uses the same comparison and DBNull handling as GetAuditQuantity, but formats non-null
        /// sides with FormatCurrencyRate.
        /// </summary>
        public string GetAuditCurrencyRate(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName]);
            decimal originalValue = CYDETOR.Data.Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != originalValue)
            {
                string originalString;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    originalString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    originalString = myDecimalSetting.FormatCurrencyRate(originalValue);
                }

                string currentString;
                if (row[fieldName] == DBNull.Value)
                {
                    currentString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    currentString = myDecimalSetting.FormatCurrencyRate(currentValue);
                }

                return Localizer.GetString(AuditTrailStringId.FromTo, fieldDesc,
                        originalString, currentString);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Compares the two sides as int and shows non-null sides with int.ToString, with no
        /// setting-based formatting.
        /// </summary>
        public string GetAuditInt32(DataRow row, string fieldName, string fieldDesc)
        {
            int currentValue = CYDETOR.Data.Convert.ToInt32(row[fieldName]);
            int originalValue = CYDETOR.Data.Convert.ToInt32(row[fieldName, DataRowVersion.Original]);

            if (currentValue != originalValue)
            {
                string originalString;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    originalString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    originalString = originalValue.ToString();
                }

                string currentString;
                if (row[fieldName] == DBNull.Value)
                {
                    currentString = Localizer.GetString(AuditTrailStringId.Null);
                }
                else
                {
                    currentString = currentValue.ToString();
                }

                return Localizer.GetString(AuditTrailStringId.FromTo, fieldDesc,
                        originalString, currentString);
            }
            else
            {
                return "";
            }
        }
    }
}
