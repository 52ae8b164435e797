/*
 * Wraps a loaded sales agent DataSet and its commission rows in entity objects that scripts and
 * callers can edit and save. SalesAgentEntity binds to the first row of its table, passes each
 * column change to a per-entity script object, and saves through its SalesAgentCommand. Commission
 * entities are created or loaded through the agent entity, and their Save goes back through
 * SaveSalesAgentCommission, which stores the data, writes audit and activity entries and updates
 * the cached commission browse table. LoadCommissionBrowseTable has to run before a commission is
 * saved or deleted, because both look up rows in that cached table, which is null until then. The
 * event argument classes hand the entity and its DBSetting to scripts, and the before-save and
 * before-delete variants also carry an abort flag and an error message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
	/// <summary>
	/// SalesAgent Entity
	/// </summary>
	public class SalesAgentEntity : SalesAgentRecord
	{
		#region Private Members
		private SalesAgentCommand myCommand;
		internal DataSet myDataSet;
		private int myLastUpdate;

		internal ScriptObject myScriptObject;
		private DataTable myCommissionBrowseTable;

		private object myUserData;
		#endregion //Private Members
		#region Protected Members
		protected DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;
		#endregion
		#region Constructor
		/// <summary>
		/// The base record is bound to the first row of the first table, so ds must hold at least
		/// one row or the constructor throws.
		/// </summary>
		public SalesAgentEntity(SalesAgentCommand cmd, DataSet ds)
			:
			base ( ds.Tables[0].Rows[0])
		{
			myCommand = cmd;
			myDataSet = ds;

			// Each entity gets its own script object, and the column-change handler calls into it.
			myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "SalesAgent" );

			myDecimalSetting = DecimalSetting.GetOrCreate(cmd.DBSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(cmd.DBSetting);

			// The LastUpdate value at load time; SetLastUpdate writes the last saved value plus
			// one, however often it is called before a save.
			myLastUpdate = (int)Convert.ToDBInt32(myRow["LastUpdate"]);
			// The handler fires for a change to any column of any row in the table, including
			// changes made by scripts themselves.
			SalesAgentTable.ColumnChanged += new DataColumnChangeEventHandler(SalesAgentTable_ColumnChanged);
		}

		private void SalesAgentTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			SalesAgentColumnChangedEventArgs args = new SalesAgentColumnChangedEventArgs(e.Column.ColumnName, this);
			// The explicit parameter type array picks the script's OnColumnChanged overload that
			// takes this argument type.
			ScriptObject.RunMethod( "OnColumnChanged" , new Type[]{args.GetType()}, new object[]{args});
		}

		/// <summary>
		/// A row that has an Original version takes its base from that version. A new row keeps the
		/// constructor's value, so a fresh row loaded with LastUpdate 0 is written as 1.
		/// </summary>
		internal void SetLastUpdate()
		{
			if (myRow.HasVersion(DataRowVersion.Original))
				myLastUpdate = (int)Convert.ToDBInt32(myRow["LastUpdate", DataRowVersion.Original]);
			myRow["LastUpdate"] = myLastUpdate + 1;
		}
		#endregion
		#region Public Method
		public void Save()
		{
			myCommand.SaveSalesAgent(this);
		}

		#region Private Method
		/// <summary>
		/// Builds one line per column of the row, with readable names for three columns and the raw
		/// column name for the rest.
		/// </summary>
		private string GenerateAuditTrailEventMessage(DataRow row)
		{
			StringBuilder builder = new StringBuilder();
			foreach (DataColumn col in row.Table.Columns)
			{
				string columnDescription ;
				if ( col.ColumnName == "SalesAgent" )
					columnDescription = Localizer.GetString( GeneralMaintStringId.Sales_Agent ) ;
				else if ( col.ColumnName == "WithinDay" )
					columnDescription = Localizer.GetString( GeneralMaintStringId.WithinDay );
				else if ( col.ColumnName == "Percentage" )
					columnDescription = Localizer.GetString( GeneralMaintStringId.Percentage );
				else
					columnDescription = col.ColumnName ;
				// Reading the Original version needs a row that has one. The callers pass a
				// Modified commission row or a browse row after AcceptChanges.
				object oldValue = row[col, DataRowVersion.Original];
				object newValue = row[col];

				// Both values are formatted before the comparison below, so two percentages that
				// format to the same text produce no line.
				if ( col.ColumnName == "Percentage" )
				{
					if ( oldValue != DBNull.Value )
						oldValue = myDecimalSetting.FormatPercent ( Convert.ToDecimal ( oldValue )) ;
					if ( newValue != DBNull.Value )
						newValue = myDecimalSetting.FormatPercent ( Convert.ToDecimal ( newValue )) ;

				}
				// A Modified row lists only the changed columns as "old to new". Any other row
				// state lists every column with its current value.
				if ( row.RowState == DataRowState.Modified )
				{
					if ( ! oldValue.Equals( newValue ) )
					{
						builder.AppendLine( columnDescription + ": " + oldValue + " " + Localizer.GetString( GeneralMaintStringId.To ) + " " + newValue );
					}
				}
				else
				{
					builder.AppendLine( columnDescription + ": " + newValue);
				}
			}
			return builder.ToString();
			
		}
		#endregion
		#endregion
		#region Public Property
		public DataTable SalesAgentTable
		{
			get { return myDataSet.Tables[0]; }
		}

		public SalesAgentCommand Command
		{
			get { return myCommand; }
		}

		public ScriptObject ScriptObject
		{
			get { return myScriptObject; }
		}

		public bool IsModified
		{
			// GetChanges returns null when no row in the set is added, modified or deleted.
			get { return myDataSet.GetChanges() != null; }
		}
		#endregion
		#region Internal Property
		internal DataRow Row
		{
			get { return myRow; }
		}
		#endregion
		public object UserData
		{
			get { return myUserData; }
			set { myUserData = value; }
		}

		public DataTable LoadCommissionBrowseTable()
		{
			// The returned table is also cached, and commission saves and deletes keep it in step
			// afterwards.
			myCommissionBrowseTable = myCommand.LoadCommissionBrowseTable(SalesAgent.ToString());
			return myCommissionBrowseTable;
		}

		public SalesAgentCommissionEntity NewSalesAgentCommission()
		{
			// This load is used only for its table. The entity wraps Rows[0], which is the row
			// added here only when the load returns no rows.
			DataSet ds = myCommand.LoadCommissionData("", 0);
			DataRow row = ds.Tables[0].NewRow();
			row["SalesAgent"] = SalesAgent.ToString();
			row["WithinDay"] = 0;
			row["Percentage"] = 0;
			ds.Tables[0].Rows.Add(row);

			return new SalesAgentCommissionEntity(this, ds);
		}

		public SalesAgentCommissionEntity GetSalesAgentCommission(short withinDay)
		{
			DataSet ds = myCommand.LoadCommissionData(SalesAgent.ToString(), withinDay);
			// Returns null when the agent has no commission for that WithinDay.
			if (ds.Tables[0].Rows.Count == 0)
			{
				return null;
			}
			else
			{
				return new SalesAgentCommissionEntity(this, ds);
			}
		}

		public void SaveSalesAgentCommission(SalesAgentCommissionEntity salesAgentCommission)
		{
			// Negative day counts are rejected before anything is written.
			if (salesAgentCommission.WithinDay < 0)
			{
				throw new WithinDayMustBeNonNegativeException();
			}
			short withinDay;
			string auditMessage = null;
			// For an edited row the original WithinDay is used as the key, so a change from 30 to
			// 45 logs day 30 and updates the browse row stored under 30. A row in any other state
			// is logged as new under its current WithinDay.
			if (salesAgentCommission.Row.RowState == DataRowState.Modified)
			{
				withinDay = Convert.ToInt16(salesAgentCommission.Row["WithinDay", DataRowVersion.Original]);
				auditMessage = GenerateAuditTrailEventMessage(salesAgentCommission.Row);
			}
			else
			{
				withinDay = salesAgentCommission.WithinDay;
			}
			// Stamps the commission with this agent's key, whatever value it held before.
			salesAgentCommission.SalesAgent = this.SalesAgent.ToString();
			// The audit and activity entries and the browse table are written only after this call
			// returns; if saving throws, the logs, the list and the record stay as they were.
			myCommand.SaveCommissionData(salesAgentCommission.myDataSet);
			if (auditMessage != null)
			{
				AuditTrail.Log(myCommand.DBSetting, "", 0, AuditTrail.EventType.Edit , Localizer.GetString(GeneralMaintStringId.EditSalesAgentCommissionMaintAuditTrail, withinDay ) , auditMessage );
				ActivityStream.Activity.Log(myCommand.DBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedSalesAgentCommission, myUserAuthentication.LoginUserID, withinDay ), "" );
			}
			else
			{
				AuditTrail.Log(myCommand.DBSetting, "", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewSalesAgentCommissionMaintAuditTrail, withinDay ), "") ;
				ActivityStream.Activity.Log(myCommand.DBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedSalesAgentCommission, myUserAuthentication.LoginUserID, withinDay), "");
			}
			// Looks up the cached browse row by the composite key of agent and WithinDay.
			DataRow row = myCommissionBrowseTable.Rows.Find(new object[] { this.SalesAgent.ToString(), withinDay });
			if (row == null)
			{
				row = myCommissionBrowseTable.NewRow();
				// Only columns that also exist in the browse table are copied.
				foreach (DataColumn col in salesAgentCommission.SalesAgentCommissionTable.Columns)
				{
					if (myCommissionBrowseTable.Columns.Contains(col.ColumnName))
					{
						row[col.ColumnName] = salesAgentCommission.Row[col];
					}
				}
				myCommissionBrowseTable.Rows.Add(row);
			}
			else
			{
				foreach (DataColumn col in salesAgentCommission.SalesAgentCommissionTable.Columns)
				{
					if (myCommissionBrowseTable.Columns.Contains(col.ColumnName))
					{
						row[col.ColumnName] = salesAgentCommission.Row[col];
					}
				}
			}
			// Accepting changes leaves the browse table with no pending edits, so it mirrors what
			// was saved.
			myCommissionBrowseTable.AcceptChanges();
		}

		public void DeleteSalesAgentCommission(short withinDay)
		{
			// The database delete runs first. The audit entry, activity entry and browse-table
			// removal follow only when the row is found in the cache.
			myCommand.DeleteCommissionData(SalesAgent.ToString(), withinDay);
			DataRow row = myCommissionBrowseTable.Rows.Find(new object[] { this.SalesAgent.ToString(), withinDay });
			if (row != null)
			{
				// The cached row is Unchanged, so the message lists every column's value as it was
				// before the delete.
				AuditTrail.Log(myCommand.DBSetting, "", 0, AuditTrail.EventType.Delete , Localizer.GetString(GeneralMaintStringId.DeleteSalesAgentCommissionMaintAuditTrail, withinDay) , GenerateAuditTrailEventMessage(row));
				ActivityStream.Activity.Log(myCommand.DBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedSalesAgentCommission, myUserAuthentication.LoginUserID, withinDay), "");
				myCommissionBrowseTable.Rows.Remove(row);
				myCommissionBrowseTable.AcceptChanges();
			}
		}
	}

	/// <summary>
	/// Typed accessors over a commission row, reading and writing its three columns directly.
	/// </summary>
	public class SalesAgentCommissionRecord : BaseRecord
	{
		internal SalesAgentCommissionRecord(DataRow row)
			: base(row)
		{
		}

		public object SalesAgent
		{
			get { return myRow["SalesAgent"]; }
			set { myRow["SalesAgent"] = value; }
		}

		public short WithinDay
		{
			get { return Convert.ToInt16(myRow["WithinDay"]); }
			set { myRow["WithinDay"] = value; }
		}

		public decimal Percentage
		{
			get { return Convert.ToDecimal(myRow["Percentage"]); }
			set { myRow["Percentage"] = value; }
		}
	}

	/// <summary>
	/// Binds to the first row of its own DataSet and keeps the owning agent entity, which does the
	/// saving.
	/// </summary>
	public class SalesAgentCommissionEntity : SalesAgentCommissionRecord
	{
		private SalesAgentEntity mySalesAgentEntity;
		internal DataSet myDataSet;

		public SalesAgentCommissionEntity(SalesAgentEntity entity, DataSet ds)
			:
			base(ds.Tables[0].Rows[0])
		{
			mySalesAgentEntity = entity;
			myDataSet = ds;
		}
		public void Save()
		{
			// Saving is delegated so that the agent entity handles logging and the browse-table
			// update.
			mySalesAgentEntity.SaveSalesAgentCommission(this);
		}

		public DataTable SalesAgentCommissionTable
		{
			get { return myDataSet.Tables[0]; }
		}

		public SalesAgentEntity SalesAgentEntity
		{
			get { return mySalesAgentEntity; }
		}

		public bool IsModified
		{
			get { return myDataSet.GetChanges() != null; }
		}
		#region Internal Property
		internal DataRow Row
		{
			get { return myRow; }
		}
		#endregion
	}

	/// <summary>
	/// Gives scripts the agent record and the database setting of the command that loaded it.
	/// </summary>
	public class SalesAgentEventArgs
	{
		protected SalesAgentEntity myEntity;

		internal SalesAgentEventArgs(SalesAgentEntity entity)
		{
			myEntity = entity;
		}

		public SalesAgentRecord MasterRecord
		{
			get { return myEntity; }
		}

		public DBSetting DBSetting
		{
			get { return myEntity.Command.DBSetting; }
		}
	}

	public class SalesAgentColumnChangedEventArgs : SalesAgentEventArgs
	{
		private string myColumnName;

		internal SalesAgentColumnChangedEventArgs(string columnName, SalesAgentEntity entity)
			:
			base(entity)
		{
			myColumnName = columnName;
		}

		public string ChangedColumnName
		{
			get { return myColumnName; }
		}
	}

	public class SalesAgentBeforeSaveEventArgs : SalesAgentEventArgs
	{
		/// <summary>
		/// Set by AbortSave. The error message starts empty until a handler assigns one.
		/// </summary>
		internal bool myAbort;
		internal SalesAgentBeforeSaveEventArgs(SalesAgentEntity entity)
			:
			base(entity)
		{
		}

		private string myErrorMessage = "";
		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		public void AbortSave()
		{
			myAbort = true;
		}
	}

	public class SalesAgentBeforeDeleteEventArgs : SalesAgentEventArgs
	{
		/// <summary>
		/// Set by AbortDelete, the same way as the before-save flag.
		/// </summary>
		internal bool myAbort;
		internal SalesAgentBeforeDeleteEventArgs(SalesAgentEntity entity)
			:
			base(entity)
		{
		}

		private string myErrorMessage = "";
		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		public void AbortDelete()
		{
			myAbort = true;
		}
	}
}
