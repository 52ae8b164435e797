/*
 * Loads and saves the users and groups that are excepted from a period lock, one set per function.
 * Create picks the server-specific subclass, sets the DB setting and then calls Load, which fills
 * three tables: the stored exception rows, the function list with a joined UsersAndGroups string,
 * and the tick list of groups and users. SaveSelectedUsers turns the tick list into row adds and
 * deletes for one function, saves them with an audit entry in one transaction, and then refreshes
 * that function's string.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Repository;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using LocalizationResources = CYDETOR.Localization.Localizer;

namespace CYDETOR.TelroNex.Tools
{
	/// <summary>
	/// Callers get instances only from Create, since the constructor is internal and Load needs
	/// myDBSetting set beforehand.
	/// </summary>
	public class PeriodLockException
	{
		#region Sub Classes

		public class PeriodLockExceptionSQL : PeriodLockException
		{
			/// <summary>
			/// Runs once from Create, after myDBSetting has been assigned.
			/// </summary>
			protected override void Load(int periodNo)
			{
				myPeriodNo = periodNo;
				// The period number is passed as a parameter for the ? placeholder instead of
				// being formatted into the SQL.
				myPeriodLockExceptionTable = myDBSetting.GetDataTable("SELECT * FROM PeriodLockException WHERE PeriodNo=?", true, periodNo);
				foreach (DataRow row in myFunctionNameTable.Rows)
				{
					string functionName = row["FunctionName"].ToString();
					string userAndGroups = "";
					// For each function the UserIDs are sorted and joined with ", ", so UserIDs A
					// and B give "A, B". This is the format the form splits back into ticks.
					foreach (
						DataRow excRow in myPeriodLockExceptionTable.Select(string.Format("FunctionName = '{0}'", functionName), "UserID"))
					{
						if (userAndGroups.Length > 0)
							userAndGroups += ", ";
						userAndGroups += excRow["UserID"].ToString();
					}
					row["UsersAndGroups"] = userAndGroups;
					row.EndEdit();
				}
				// Groups are loaded first with ImgIndex 1 and active users are then appended with
				// ImgIndex 0; in the form's image list these indexes map to the group and user
				// icons.
				mySelectedUsersTable = myDBSetting.GetDataTable("SELECT UserGroupID AS ID, 1 AS ImgIndex FROM UserGroup", false);
				myDBSetting.LoadDataTable(mySelectedUsersTable, "SELECT UserID AS ID, 0 AS ImgIndex FROM Users WHERE IsActive = 'T'", false);
				// Tick is a client-side column added after the rows are loaded and set to false
				// for every row; the form sets the real values for each function.
				mySelectedUsersTable.Columns.Add("Tick", typeof(bool));
				foreach (DataRow row in mySelectedUsersTable.Rows)
				{
					row["Tick"] = false;
					row.EndEdit();
				}
			}
		}

		#endregion
		#region Constructor

		internal PeriodLockException()
		{
			// The function list comes from the default-function table; UsersAndGroups is added
			// here and filled in by Load.
			myFunctionNameTable = PeriodLockExceptionDefaultFunction.GetPeriodLockExceptionDefaultFunctionTable();
			// add extra columns
			myFunctionNameTable.Columns.Add("UsersAndGroups", typeof(string));
		}

		#endregion

		#region Protected Data Members

		protected int myPeriodNo;
		protected CYDETOR.Data.DBSetting myDBSetting;
		protected DataTable myPeriodLockExceptionTable;
		protected DataTable myFunctionNameTable;
		protected DataTable mySelectedUsersTable;

		#endregion

		#region Public Properties

		public DataTable FunctionNameTable
		{
			get { return myFunctionNameTable; }
		}

		public DataTable SelectedUsersTable
		{
			get { return mySelectedUsersTable; }
		}

		#endregion

		#region Public Methods

		public static PeriodLockException Create(CYDETOR.Data.DBSetting dbSetting, int periodNo)
		{
			PeriodLockException periodLockException = null;
			if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
			{
				periodLockException = new PeriodLockExceptionSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			// Assigned before Load because Load reads from the database through it.
			periodLockException.myDBSetting = dbSetting;
			periodLockException.Load(periodNo);
			return periodLockException;
		}

		/// <summary>
		/// The base class does nothing here; the server-specific subclass fills the tables.
		/// </summary>
		protected virtual void Load(int periodNo)
		{
		}

		public void SaveSelectedUsers(string functionName)
		{
			// Rows.Find looks up the function table's primary key; if the name is not found,
			// nothing is saved and no error is raised.
			DataRow row = myFunctionNameTable.Rows.Find(functionName);
			if (row != null)
			{
				string usersAndGroups = "";
				foreach (DataRow userRow in mySelectedUsersTable.Rows)
				{
					if (CYDETOR.Data.Convert.ToBoolean(userRow["Tick"]))
					{
						if (usersAndGroups.Length > 0)
							usersAndGroups += ", ";
						usersAndGroups += userRow["ID"].ToString();

						// The key array follows the exception table's primary key order (PeriodNo,
						// FunctionName, UserID), and Rows.Add relies on the same column order. A
						// tick adds a row only if none exists, and a cleared tick deletes the row
						// if there is one.
						if (myPeriodLockExceptionTable.Rows.Find(new object[] { myPeriodNo, functionName, userRow["ID"].ToString() }) == null)
							myPeriodLockExceptionTable.Rows.Add(new object[] { myPeriodNo, functionName, userRow["ID"].ToString() });
					}
					else
					{
						DataRow LockExceptionRow = myPeriodLockExceptionTable.Rows.Find(new object[] { myPeriodNo, functionName, userRow["ID"].ToString() });
						if (LockExceptionRow != null)
							LockExceptionRow.Delete();
					}
				}
				// The audit log and the table save share one transaction, and Commit is reached
				// only if both succeed.
				CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction();
				try
				{
					PostAuditLog(myPeriodLockExceptionTable, dbSetting, AuditTrail.EventType.Modified);
					dbSetting.SimpleSaveDataTable(myPeriodLockExceptionTable, "SELECT * FROM PeriodLockException");
					dbSetting.Commit();
				}
				catch (SqlException ex)
				{
					DataError.HandleSqlException(ex);
				}
				finally
				{
					dbSetting.EndTransaction();
				}
				// The display string is updated only if no exception has left the try block.
				row["UsersAndGroups"] = usersAndGroups;
				row.EndEdit();
			}
		}

		/// <summary>
		/// Records the table's three key columns under document type "P1". The document key is the
		/// localized header with the period's year and month.
		/// </summary>
		protected void PostAuditLog(DataTable table, CYDETOR.Data.DBSetting dbSetting, AuditTrail.EventType eventType)
		{
			AuditColumnMap mapDocNo = new AuditColumnMap(LocalizationResources.GetString(PeriodLockExceptionColumnStringId.PeriodLockException), table);
			mapDocNo.AddColumn("PeriodNo", LocalizationResources.GetString(PeriodLockExceptionColumnStringId.PeriodNo), DocumentAuditTrail.ColumnType.DocPrimaryKey);
			mapDocNo.AddColumn("FunctionName", LocalizationResources.GetString(PeriodLockExceptionColumnStringId.FunctionName), DocumentAuditTrail.ColumnType.DocPrimaryKey);
			mapDocNo.AddColumn("UserID", LocalizationResources.GetString(PeriodLockExceptionColumnStringId.UserID), DocumentAuditTrail.ColumnType.DocPrimaryKey);

			DocumentAuditTrail documentAuditTrail = new DocumentAuditTrail(dbSetting, "P1");

			CYDETOR.TelroNex.Period period = new CYDETOR.TelroNex.Period(myPeriodNo);
			string docKey = LocalizationResources.GetString(ToolsStringId.Header_ManageExceptions, period.StartDate.ToString("yyyy MMMM"));
			string auditLog = documentAuditTrail.BuildAuditLogFromAuditColumnMap(mapDocNo, eventType);
			AuditTrail.Log(dbSetting, "P1", 0, eventType, docKey, auditLog);
		}
		#endregion
	}
}
