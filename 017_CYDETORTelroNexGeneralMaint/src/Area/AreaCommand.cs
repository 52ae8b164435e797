/*
 * Loads, creates, saves and deletes Area records through a DBSetting connection. Create picks the
 * SQL subclass and fills in the connection and user authentication, so instances must come from
 * Create. The base class runs the entity workflow and calls the virtual LoadData and SaveData that
 * the subclass overrides. Save and delete first run a script "Before" hook that can veto. They
 * then write to the database and log to the audit trail and activity stream. Next they broadcast
 * the changed DataSet through the shared static DataSetUpdate so subscribers can patch their own
 * copies, and last run the "After" hook.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Area
{
	/// <summary>
	/// AreaCommand is for Area-specific database operation, eg: 
	/// Create, Save, Delete Area, Get Area Entity, New Area Entity
	/// </summary>
	public class AreaCommand
	{
		/// <summary>
		/// Set only by Create; every query in the SQL subclass runs through it.
		/// </summary>
		protected DBSetting myDBSetting;
		/// <summary>
		/// One instance shared by all AreaCommand objects and connections; save and delete push
		/// their changed DataSet through it.
		/// </summary>
		private static AsyncDataSetUpdate myDataSetUpdate = null;
		
		/// <summary>
		/// Supplies LoginUserID for the activity-stream messages.
		/// </summary>
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		
		/// <summary>
		/// Internal, so outside code goes through Create; an instance built here directly has null
		/// DBSetting and authentication fields.
		/// </summary>
		internal AreaCommand()
		{
		}
		
		#region Setup Methods
			
		/// <summary>
		/// Create and return the AreaCommand object based on the database server type
		/// </summary>
		public static AreaCommand Create(DBSetting dbSetting)
		{
			AreaCommand command;
			// Only the SQL server type is handled; any other type throws before any field is set.
			if  (dbSetting.ServerType == DBServerType.SQL)
			{
				command = new AreaCommandSQL();
			}
			else
			{
				throw new System.ArgumentException(Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
			}

			command.myDBSetting = dbSetting;
			command.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			return command;
		}
		#endregion

		/// <summary>
		/// Created on first access and reused afterwards.
		/// </summary>
		public static AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				if (myDataSetUpdate == null) myDataSetUpdate = new AsyncDataSetUpdate();
				return myDataSetUpdate;
			}
		}

		
		public CYDETOR.Data.DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
		
		
		#region Public Methods
		/// <summary>
		/// Load Area Table for quick browse purpose
		/// </summary>
		public virtual DataTable LoadDataTableArea()
		{
			// The base returns null; the subclass returned by Create overrides it.
			return null;
		}
		
		
		/// <summary>
		/// Load Area data
		/// If Area String is '' then return empty Area dataset.
		/// If Area is not found then return empty Area dataset too.
		/// </summary>
		public virtual DataSet LoadData(string area)
		{
			// The base returns null, yet NewArea and GetArea index into the result, so they rely
			// on the subclass override.
			return null;
		}
		
		public virtual void SaveData(DataSet ds)
		{
		}
		
		public void SaveArea(AreaEntity area)
		{
			// A blank or whitespace-only code is rejected before LastUpdate is stamped or any
			// script runs.
			if (area.AreaCode.ToString().Trim().Length == 0)
				throw new EmptyAreaMaintenanceException();

			// Stamped before BeforeSave so the script sees the value about to be written.
			area.SetLastUpdate();
			AreaBeforeSaveEventArgs eventArgs = new AreaBeforeSaveEventArgs(area);
			area.ScriptObject.RunMethod("BeforeSave", new System.Type[] {eventArgs.GetType()}, new object[] {eventArgs});
			// A script vetoes the save by setting ErrorMessage, which is thrown as its text, or by
			// setting myAbort, which throws with an empty message; either way nothing is written.
			if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0)
			{
				throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(eventArgs.ErrorMessage);
			}
			if (eventArgs.myAbort)
			{
				throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
			}
			
			DataSet updateData = area.myDataSet.Copy();
			SaveData(area.myDataSet);

			string areaCode;
			// Logged only after SaveData succeeds, from the copy, which still holds the row state
			// and original values. Only a Modified row counts as an edit. Any other state is logged
			// as new. The original key is used, so an edited code is logged under its old value.
			DataRow savedRow = updateData.Tables[0].Rows[0];
			if (savedRow.RowState == DataRowState.Modified)
			{
				areaCode = savedRow["AreaCode", DataRowVersion.Original].ToString();
				CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditAreaMaintAuditTrail, areaCode), this.GenerateAuditTrailEventMessage(savedRow));
				CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedArea, myUserAuthentication.LoginUserID, areaCode), "");
			}
			else
			{
				// A new row has no Original version, so the current code is logged.
				areaCode = area.AreaCode.ToString();
				// New records are logged without a column detail message.
				CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewAreaMaintAuditTrail, areaCode), "");
				CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedArea, myUserAuthentication.LoginUserID, areaCode), "");
			}

			// The broadcast uses the copy, so subscribers still see the Added or Modified state
			// and the original key of the saved row.
			DataSetUpdate.Update(myDBSetting, updateData, AsyncDataSetUpdateAction.Update);

			AreaEventArgs afterEventArgs = new AreaEventArgs(area);
			// Reached only when every earlier step succeeded, since any exception above skips it.
			area.ScriptObject.RunMethod("AfterSave", new System.Type[] {afterEventArgs.GetType()}, new object[] {afterEventArgs});
		}

		
		public virtual void DeleteArea(string area)
		{
		}
		
		public AreaEntity NewArea()
		{
			// An empty code makes the SQL LoadData return a schema-only DataSet, so the new row
			// gets its columns without reading any record.
			DataSet ds = this.LoadData("");
			DataRow row = ds.Tables[0].NewRow();
			// Defaults that the OnNewArea script may change before the entity is returned.
			row["AreaCode"] = "";
			row["LastUpdate"] = 0;
			ds.Tables[0].Rows.Add(row);
			
			AreaEntity entity = new AreaEntity(this, ds);
			AreaEventArgs eventArgs = new AreaEventArgs(entity);
			entity.ScriptObject.RunMethod("OnNewArea", new System.Type[] {eventArgs.GetType()}, new object[] {eventArgs});
			
			return entity;
		}

		
		public AreaEntity GetArea(string area)
		{
			DataSet ds = LoadData(area);
			// A code with no matching row gives null, not an exception; callers must check.
			if (ds.Tables[0].Rows.Count == 0) return null;
			return new AreaEntity(this, ds);
		}
		
		/// <summary>
		/// Builds the multi-line audit detail, skipping LastUpdate. A Modified row lists only
		/// changed columns as "label: old To new"; e.g. Description "North" edited to "North Zone"
		/// gives one line "Description: North To North Zone", with "To" localized. Any other row
		/// state lists every column with its current value.
		/// </summary>
		private string GenerateAuditTrailEventMessage(DataRow row)
		{
			StringBuilder buf = new StringBuilder();
			foreach (DataColumn column in row.Table.Columns)
			{
				if (column.ColumnName == "LastUpdate") continue;
				
				string columnLabel;
				if (column.ColumnName == "AreaCode") columnLabel = Localizer.GetString(GeneralMaintStringId.AreaCode);
				else if (column.ColumnName == "Description") columnLabel = Localizer.GetString(GeneralMaintStringId.Description);
				else if (column.ColumnName == "Desc2") columnLabel = Localizer.GetString(GeneralMaintStringId.Description) + " 2";
				else columnLabel = column.ColumnName;
				
				if (row.RowState == DataRowState.Modified)
				{
					if (! row[column, DataRowVersion.Original].Equals(row[column]))
						buf.AppendLine(columnLabel + ": " + row[column, DataRowVersion.Original] + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + row[column]);
				}
				else
				{
					buf.AppendLine(columnLabel + ": " + row[column]);
				}
			}
			return buf.ToString();
		}

		#endregion
		
		#region SQL Server Implementation
		/// <summary>
		/// The implementation Create returns for SQL server settings.
		/// </summary>
		public class AreaCommandSQL : AreaCommand
		{
			public override DataTable LoadDataTableArea()
			{
				return myDBSetting.GetDataTable("SELECT * FROM Area", true);
			}
			
			
			public override DataSet LoadData(string areaCode)
			{
				DataSet ds = new DataSet();
				// An empty code loads only the schema, so the "Area" table has no rows.
				if (areaCode.Length == 0)
				{
					myDBSetting.LoadSchema(ds, "Area", "SELECT * FROM Area");
				}
				else
				{
					// The ? placeholder is bound to areaCode; an unknown code also leaves the
					// table empty.
					myDBSetting.LoadDataSet(ds, "Area", "SELECT * FROM Area WHERE AreaCode=?", true, areaCode);
				}
				return ds;
			}
			
			public override void SaveData(DataSet ds)
			{
				// Saves by table name, which matches the "Area" name LoadData gives the table.
				myDBSetting.SimpleSaveDataTable(ds.Tables["Area"], "SELECT * FROM Area");
			}

			public override void DeleteArea(string areaCode)
			{
				// Rereads the row from the database, so a code already removed throws
				// DataAccessException before any script runs.
				DataSet ds = this.LoadData(areaCode);
				if (ds.Tables[0].Rows.Count == 0) throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
				
				AreaEntity entity = new AreaEntity(this, ds);
				AreaBeforeDeleteEventArgs eventArgs = new AreaBeforeDeleteEventArgs(entity);
				entity.ScriptObject.RunMethod("BeforeDelete", new System.Type[] {eventArgs.GetType()}, new object[] {eventArgs});
				// Same veto rules as SaveArea.
				if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0)
				{
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(eventArgs.ErrorMessage);
				}
				if (eventArgs.myAbort)
				{
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
				}

				// ds still holds the unchanged loaded row, so the audit message below lists every
				// column and the broadcast carries the deleted row's data.
				myDBSetting.ExecuteNonQuery("DELETE FROM Area WHERE AreaCode=@areaCode", 
					new SqlParameter("@areaCode", areaCode));
				
				CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteAreaMaintAuditTrail, areaCode), GenerateAuditTrailEventMessage(entity.Row));
				CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedArea, myUserAuthentication.LoginUserID, areaCode), "");


				// Broadcast with the Delete action so subscribers drop their row for this code.
				DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);

				AreaEventArgs afterEventArgs = new AreaEventArgs(entity);
				entity.ScriptObject.RunMethod("AfterDelete", new System.Type[] {afterEventArgs.GetType()}, new object[] {afterEventArgs});
			}
		}
		#endregion
	}
}
