/*
 * Loads, edits and saves rows of the Terms table through a DataTable, and writes audit-trail and
 * activity entries for each pending change. A static factory picks the SQL subclass from the
 * server type and attaches the database setting and user authentication, so instances should come
 * from it. Callers load, edit the exposed table, then either Save, which logs changes before
 * writing them, or CancelChanges to roll edits back. Delete works straight on the database and
 * logs only matching loaded rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GeneralMaint.Terms {
	public class TermsMaintenance {
		protected DBSetting myDBSetting = null;
		protected DataTable myDataTableTerms = new DataTable();
		protected string myDisplayTerm = Localizer.GetString(BaseStringId.Terms);
		protected UserAuthentication myUserAuthentication;

		public DataTable DataTableTerms {
			get { return myDataTableTerms; }
		}

		public string DisplayName {
			get { return myDisplayTerm; }
		}

		/// <summary>
		/// Only the SQL server type gets an instance; any other type is handed to the setting's
		/// not-supported helper.
		/// </summary>
		public static TermsMaintenance CreateTermsMaint(DBSetting dbSetting) {
			TermsMaintenance result = null;
			if (dbSetting.ServerType == DBServerType.SQL) {
				result = new TermsMaintenanceSQL();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			result.myDBSetting = dbSetting;
			result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			return result;
		}

		/// <summary>
		/// The base versions do nothing; the SQL subclass supplies the database work.
		/// </summary>
		public virtual void Load() { }
		public virtual void Save() { }
		public virtual void Delete(string terms) { }

		/// <summary>
		/// RejectChanges removes added rows and restores modified and deleted rows to their
		/// original values, clearing their pending state.
		/// </summary>
		public void CancelChanges() {
			myDataTableTerms.RejectChanges();
		}

		/// <summary>
		/// Builds one line per column except LastUpdate, using a localized label for known columns
		/// and the raw column name otherwise. For a modified row only changed fields appear, as old
		/// value, the localized "To" word, then new value; for example TermDays 30 edited to 45
		/// gives "label: 30 To 45". Other rows list their original values.
		/// </summary>
		protected string GenerateAuditTrailEventMessage(DataRow row) {
			StringBuilder result = new StringBuilder();
			foreach (DataColumn c in row.Table.Columns) {
				if (c.ColumnName != "LastUpdate") {
					string fieldName;
					if (c.ColumnName == "DisplayTerm") {
						fieldName = Localizer.GetString(GeneralMaintStringId.DisplayTerm);
					} else if (c.ColumnName == "Terms") {
						fieldName = Localizer.GetString(GeneralMaintStringId.Terms);
					} else if (c.ColumnName == "TermType") {
						fieldName = Localizer.GetString(GeneralMaintStringId.TermType);
					} else if (c.ColumnName == "TermDays") {
						fieldName = Localizer.GetString(GeneralMaintStringId.TermDays);
					} else if (c.ColumnName == "DiscountDays") {
						fieldName = Localizer.GetString(GeneralMaintStringId.DiscountDays);
					} else if (c.ColumnName == "DiscountPercent") {
						fieldName = Localizer.GetString(GeneralMaintStringId.DiscountPercent);
					} else {
						fieldName = c.ColumnName;
					}

					if (row.RowState == DataRowState.Modified) {
						if (!row[c, DataRowVersion.Original].Equals(row[c])) {
							result.AppendLine(fieldName + ": " + row[c, DataRowVersion.Original] + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + row[c]);
						}
					} else {
						// Reading the original version needs a row that has one; callers here pass
						// only modified or deleted rows.
						result.AppendLine(fieldName + ": " + row[c, DataRowVersion.Original]);
					}
				}
			}
			return result.ToString();
		}

		protected void PostToAuditTrailActivityStream() {
			// GetChanges returns null when nothing is pending, so no entries are written then.
			DataTable dtModified = myDataTableTerms.GetChanges();
			if (dtModified == null) {
				return;
			}
			foreach (DataRow row in dtModified.Rows) {
				if (row.RowState == DataRowState.Added) {
					// Added rows use the current DisplayTerm; the edit and delete branches use the
					// original value, since an edit may rename the term and a deleted row's
					// current values cannot be read.
					AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.INSERT, Localizer.GetString(GeneralMaintStringId.NewCreditTermMaintAuditTrail, row["DisplayTerm"].ToString()), "");
					Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedCreditTerm, myUserAuthentication.LoginUserID, row["DisplayTerm"].ToString()), "");
				} else if (row.RowState == DataRowState.Modified) {
					AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.EDIT, Localizer.GetString(GeneralMaintStringId.EditCreditTermMaintAuditTrail, row["DisplayTerm", DataRowVersion.Original].ToString()), GenerateAuditTrailEventMessage(row));
					Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedCreditTerm, new string[] { myUserAuthentication.LoginUserID, row["DisplayTerm", DataRowVersion.Original].ToString() }), "");
				} else {
					AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.DELETE, Localizer.GetString(GeneralMaintStringId.DeleteCreditTermMaintAuditTrail, row["DisplayTerm", DataRowVersion.Original].ToString()), GenerateAuditTrailEventMessage(row));
					Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedCreditTerm, new string[] { myUserAuthentication.LoginUserID, row["DisplayTerm", DataRowVersion.Original].ToString() }), "");
				}
			}
		}
	}

	public class TermsMaintenanceSQL : TermsMaintenance {
		public override void Load() {
			// Clearing first makes a reload replace the rows instead of appending to them.
			myDataTableTerms.Clear();
			myDBSetting.LoadDataTable(myDataTableTerms, "SELECT * FROM Terms", true);
		}

		public override void Save() {
			// Logging runs before the save, while row states still show what changed.
			PostToAuditTrailActivityStream();
			myDBSetting.SimpleSaveDataTable(myDataTableTerms, "SELECT * FROM Terms");
		}

		public override void Delete(string terms) {
			// Deletes directly in the database by display term and logs the deletion for the
			// matching stored row only; other changes pending in the table are not logged here.
			myDBSetting.ExecuteNonQuery("DELETE FROM Terms WHERE DisplayTerm=@DisplayTerm", new SqlParameter("@DisplayTerm", terms));
			// Added rows are skipped because they have no original version. Every match is logged,
			// so duplicate display terms each get entries.
			foreach (DataRow row in myDataTableTerms.Rows) {
				if (row.RowState != DataRowState.Added && row["DisplayTerm", DataRowVersion.Original].ToString() == terms) {
					AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.DELETE, Localizer.GetString(GeneralMaintStringId.DeleteCreditTermMaintAuditTrail, terms), GenerateAuditTrailEventMessage(row));
					Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedCreditTerm, new string[] { myUserAuthentication.LoginUserID, terms }), "");
				}
			}
		}
	}
}
