/*
 * Loads, creates, saves and deletes debtor type records and runs script hooks around each step.
 * DebtorTypeCommand holds the flow, and its nested SQL subclass does the database work through the
 * LoadData, SaveData and DeleteData overrides. DebtorTypeEntity wraps the single row of a loaded
 * DataSet and forwards column edits to a per-entity script object. Saves and deletes call
 * BeforeSave or BeforeDelete first, and a script may veto the operation through the event args.
 * After the database write, the code logs an audit trail and activity entry, pushes the DataSet to
 * the shared async updater, and then runs the After hook.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Data;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.GeneralMaint.DebtorType 
{
	/// <summary>
	/// The base class returns empty results, and Create attaches the database setting and user
	/// authentication that every later call reads.
	/// </summary>
	public class DebtorTypeCommand 
	{
		protected DBSetting myDBSetting;
		private static AsyncDataSetUpdate myDataSetUpdate;
		protected UserAuthentication myUserAuthentication;

		internal DebtorTypeCommand() { }
		
		public static DebtorTypeCommand Create(DBSetting dbSetting) 
		{
			DebtorTypeCommand cmd = null;
			// Only the SQL server type produces a command, and any other type goes to the
			// setting's not-supported exception.
			if (dbSetting.ServerType == DBServerType.SQL)
				cmd = new DebtorTypeCommandSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();
			cmd.myDBSetting = dbSetting;
			cmd.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			return cmd;
		}

		/// <summary>
		/// Created on first access and kept in a static field, so every command instance shares one
		/// updater.
		/// </summary>
		public static AsyncDataSetUpdate DataSetUpdate 
		{
			get 
			{
				if (myDataSetUpdate == null) 
				{
					myDataSetUpdate = new AsyncDataSetUpdate();
				}
				return myDataSetUpdate;
			}
		}

		public DBSetting DBSetting 
		{
			get { return myDBSetting; }
		}

		public virtual DataTable LoadBrowseTable() 
		{
			return null;
		}

		protected virtual DataSet LoadData(string debtorType) 
		{
			return null;
		}

		protected virtual void SaveData(DataSet ds) 
		{
		}

		protected virtual void DeleteData(string debtorType) 
		{
		}

		public DebtorTypeEntity NewDebtorType() 
		{
			// An empty code makes the SQL LoadData load only the schema, so the table has columns
			// but no rows until the default row is added here.
			DataSet ds = LoadData("");
			DataRow row = ds.Tables[0].NewRow();
			row["DebtorType"] = "";
			row["IsActive"] = "T";
			// New records start at LastUpdate 0. Unlike GetDebtorType, this path does not call
			// SetLastUpdate.
			row["LastUpdate"] = 0;
			ds.Tables[0].Rows.Add(row);

			// The row is added before the entity is built, so these default values do not reach
			// the OnColumnChanged handler that the constructor subscribes.
			DebtorTypeEntity result = new DebtorTypeEntity(this, ds);
			DebtorTypeEventArgs args = new DebtorTypeEventArgs(result);
			result.ScriptObject.RunMethod("OnNewDebtorType", new Type[] { args.GetType() }, new object[] { args });
			return result;
		}

		public DebtorTypeEntity GetDebtorType(string debtorType) 
		{
			DataSet ds = LoadData(debtorType);
			// Returns null instead of throwing when no row matches the code.
			if (ds.Tables[0].Rows.Count == 0) return null;
			DebtorTypeEntity result = new DebtorTypeEntity(this, ds);
			// The entity read LastUpdate in its constructor, and this writes that value plus one
			// into the row. For example, a stored 5 becomes 6 and travels with the next save.
			result.SetLastUpdate();
			return result;
		}

		public void SaveDebtorType(DebtorTypeEntity debtorType) 
		{
			// The check runs before any script hook, so an empty code never reaches BeforeSave.
			if (debtorType.DebtorType.ToString().Length == 0) throw new EmptyDebtorTypeException();

			DebtorTypeBeforeSaveEventArgs beforeSaveArgs = new DebtorTypeBeforeSaveEventArgs(debtorType);
			debtorType.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveArgs.GetType() }, new object[] { beforeSaveArgs });
			// A non-empty ErrorMessage set by the script takes priority. AbortSave alone throws
			// with an empty message.
			if (beforeSaveArgs.ErrorMessage != null && beforeSaveArgs.ErrorMessage.Length > 0)
				throw new StandardApplicationException(beforeSaveArgs.ErrorMessage);
			if (beforeSaveArgs.myAbort)
				throw new StandardApplicationException("");

			// The copy is taken before SaveData, so it keeps the row state and original values
			// from before the save. The audit branch and GenerateAuditTrailEventMessage read those
			// values from the copy.
			DataSet ds = debtorType.myDataSet.Copy();
			SaveData(debtorType.myDataSet);
			DataRow savedRow = ds.Tables[0].Rows[0];
			string DebtorTypeCode = debtorType.DebtorType.ToString();		// For Audit Trail

			if (savedRow.RowState == DataRowState.Modified) 
			{
                // For an edited row, the original code is logged, so a renamed type appears in the
                // log under its previous code.
                DebtorTypeCode = savedRow["DebtorType", DataRowVersion.Original].ToString();		// For Audit Trail
				// Audit trail and activity log are written only after SaveData succeeds, from the
				// copy, so a save that a script vetoes or that fails in the database is not logged.
				AuditTrail.Log(myDBSetting, "", 0L, AuditTrail.EventType.Edit
					, Localizer.GetString(GeneralMaintStringId.EditDebtorTypeMaintAuditTrail, DebtorTypeCode)
					, GenerateAuditTrailEventMessage(savedRow));

				Activity.Log(myDBSetting, "", 0L, 0L
				  , Localizer.GetString(GeneralMaintStringId.UpdatedDebtorType, myUserAuthentication.LoginUserID, DebtorTypeCode)
				  , "");
			}
			else 
			{
				// A row that is not Modified is treated as new, and its audit entry carries no
				// field detail.
				AuditTrail.Log(myDBSetting, "", 0L, AuditTrail.EventType.New
					, Localizer.GetString(GeneralMaintStringId.NewDebtorTypeMaintAuditTrail, DebtorTypeCode), "");

				//Log Activity
				Activity.Log(myDBSetting, "", 0L, 0L
				  , Localizer.GetString(GeneralMaintStringId.CreatedDebtorType, myUserAuthentication.LoginUserID, DebtorTypeCode)
				  , "");
			}

			// The pre-save copy, not the entity's DataSet, is passed to the async updater.
			DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Update);

			DebtorTypeEventArgs args = new DebtorTypeEventArgs(debtorType);
			debtorType.ScriptObject.RunMethod("AfterSave", new Type[] { args.GetType() }, new object[] { args });
		}

		public void DeleteDebtorType(string debtorType) 
		{
			// The row is reloaded from the database, so the delete works from stored values rather
			// than from any unsaved edits.
			DataSet ds = LoadData(debtorType);
			if (ds.Tables[0].Rows.Count == 0) 
			{
				throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
			}
			DebtorTypeEntity result = new DebtorTypeEntity(this, ds);

			DebtorTypeBeforeDeleteEventArgs beforeDeleteArgs = new DebtorTypeBeforeDeleteEventArgs(result);
			result.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeleteArgs.GetType() }, new object[] { beforeDeleteArgs });
			if (beforeDeleteArgs.ErrorMessage != null && beforeDeleteArgs.ErrorMessage.Length > 0)
				throw new StandardApplicationException(beforeDeleteArgs.ErrorMessage);
			if (beforeDeleteArgs.myAbort)
				throw new StandardApplicationException("");

			// The database delete runs before the updater, audit and activity calls, so a failure
			// here leaves no log entries.
			DeleteData(debtorType);
			DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
			AuditTrail.Log(myDBSetting, "", 0L, AuditTrail.EventType.Delete
				, Localizer.GetString(GeneralMaintStringId.DeleteDebtorTypeMaintAuditTrail, debtorType)
				, GenerateAuditTrailEventMessage(result.Row));

			Activity.Log(myDBSetting, "", 0L, 0L
			  , Localizer.GetString(GeneralMaintStringId.DeletedDebtorType, myUserAuthentication.LoginUserID, debtorType)
			  , "");

			DebtorTypeEventArgs args = new DebtorTypeEventArgs(result);
			result.ScriptObject.RunMethod("AfterDelete", new Type[] { args.GetType() }, new object[] { args });
		}

		/// <summary>
		/// Builds one line per column except LastUpdate. Known columns get localized names, and
		/// other columns keep their raw names.
		/// </summary>
		private string GenerateAuditTrailEventMessage(DataRow row)
		{
			System.Text.StringBuilder myLog = new System.Text.StringBuilder();
			foreach(DataColumn col in row.Table.Columns)
			{
				if (col.ColumnName != "LastUpdate")
				{					
					string colName = "";
					if (col.ColumnName == "DebtorType")
						colName = Localizer.GetString(GeneralMaintStringId.Debtor_Type);
                    else if (col.ColumnName == "Description")
                        colName = Localizer.GetString(GeneralMaintStringId.Description);
                    else if (col.ColumnName == "Desc2")
                        colName = Localizer.GetString(GeneralMaintStringId.Description) + " 2";
                    else if (col.ColumnName == "IsActive")
                        colName = Localizer.GetString(GeneralMaintStringId.IsActive);
					else
						colName = col.ColumnName;

					object valueOld = row[col, DataRowVersion.Original];
					object valueNew = row[col];
					// IsActive is stored as text and is converted to a boolean for display. DBNull
					// is left as it is.
					if (col.ColumnName == "IsActive")
					{
						if (valueOld != System.DBNull.Value)						
							valueOld = CYDETOR.Data.Convert.TextToBoolean(valueOld);
						if (valueNew != System.DBNull.Value)
							valueNew = CYDETOR.Data.Convert.TextToBoolean(valueNew);
					}

					// For a Modified row, only changed columns are written, as name, old value,
					// the localized "to" word, then new value. Other row states list every
					// column's current value.
					if (row.RowState == DataRowState.Modified)
					{
						if (!valueOld.Equals(valueNew))
							myLog.AppendLine(colName + ": " + valueOld + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + valueNew);
					}
					else
						myLog.AppendLine(colName + ": " + valueNew );
				}
			}

			return myLog.ToString();
		}

		/// <summary>
		/// SQL implementation of the data hooks. It turns database errors into localized
		/// application exceptions.
		/// </summary>
		public class DebtorTypeCommandSQL : DebtorTypeCommand 
		{
			public override DataTable LoadBrowseTable() 
			{
				// The browse list is ordered by debtor type code.
				return myDBSetting.GetDataTable("SELECT * FROM DebtorType ORDER BY DebtorType", true);
			}

			protected override DataSet LoadData(string debtorType) 
			{
				DataSet ds = new DataSet();
				if (debtorType.Length == 0)
					myDBSetting.LoadSchema(ds, "DebtorType", "SELECT * FROM DebtorType");
				else
					myDBSetting.LoadDataSet(ds, "DebtorType",
						"SELECT * FROM DebtorType WHERE DebtorType=?", true, debtorType);
				return ds;
			}

			protected override void SaveData(DataSet ds) 
			{
				DataTable tbl = ds.Tables["DebtorType"];
				try 
				{
					myDBSetting.SimpleSaveDataTable(tbl, "SELECT * FROM DebtorType");
				} 
				catch (PrimaryKeyException) 
				{
					// A duplicate code surfaces as a PrimaryKeyException with a localized
					// duplicate message in place of the database text.
					throw new PrimaryKeyException(Localizer.GetString(GeneralMaintStringId.ErrorDuplicateDebtorType));
				} 
				catch (DBConcurrencyException e) 
				{
					throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), e);
				}
			}

			protected override void DeleteData(string debtorType) 
			{
				try 
				{
					myDBSetting.ExecuteNonQuery("DELETE FROM DebtorType WHERE DebtorType=?", debtorType);
				} 
				catch (DBConcurrencyException) 
				{
					throw new DataAccessException(Localizer.GetString(GeneralMaintStringId.ErrorRowUpdatedOrDeleted));
				} 
				catch (MissingMasterDataException e) 
				{
					// When other data depends on this debtor type, the message names the code and
					// the display name of the dependent table.
					throw new StandardApplicationException(
						Localizer.GetString(GeneralMaintStringId.ErrorMsg_DeletionDebtorTypeFails,debtorType, 
						CYDETOR.TelroNex.Data.DataHelper.GetDisplayName(e.DepentByTableName)));
				}
			}
		}
	}

	/// <summary>
	/// Typed accessors over a single DataRow. Values are raw column objects and can be DBNull.
	/// </summary>
	public class DebtorTypeRecord : BaseRecord 
	{
		internal DebtorTypeRecord(DataRow row) : base(row) { }

		public object DebtorType 
		{
			get { return myRow["DebtorType"]; }
			set { myRow["DebtorType"] = value; }
		}

		public object Description 
		{
			get { return myRow["Description"]; }
			set { myRow["Description"] = value; }
		}

		public object Desc2 
		{
			get { return myRow["Desc2"]; }
			set { myRow["Desc2"] = value; }
		}

		public object IsActive 
		{
			get { return myRow["IsActive"]; }
			set { myRow["IsActive"] = value; }
		}
	}

	public class DebtorTypeEntity : DebtorTypeRecord 
	{
		private DebtorTypeCommand myCommand;
		internal DataSet myDataSet;
		private int myLastUpdate;
		internal ScriptObject myScriptObject;

		/// <summary>
		/// Requires at least one row in the first table and always wraps row 0.
		/// </summary>
		public DebtorTypeEntity(DebtorTypeCommand cmd, DataSet ds) : base(ds.Tables[0].Rows[0]) 
		{
			myCommand = cmd;
			myDataSet = ds;
			myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "DebtorType");
			myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);
			// Every column change on the table runs the script's OnColumnChanged, including the
			// LastUpdate write made by SetLastUpdate.
			DebtorTypeTable.ColumnChanged += new DataColumnChangeEventHandler(DebtorTypeTable_ColumnChanged);
		}

		public void Save() 
		{
			myCommand.SaveDebtorType(this);
		}

		public DebtorTypeCommand Command 
		{
			get { return myCommand; }
		}

		public DataTable DebtorTypeTable 
		{
			get { return myDataSet.Tables[0]; }
		}

		public ScriptObject ScriptObject 
		{
			get { return myScriptObject; }
		}

		public bool IsModified 
		{
			// True while the DataSet holds any pending change on any row.
			get { return myDataSet.GetChanges() != null; } 
		}

		public DataRow Row
		{
			get { return myRow; }
		}

		internal void SetLastUpdate() 
		{
			myRow["LastUpdate"] = myLastUpdate + 1;
		}

		private void DebtorTypeTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) 
		{
			// Only the column name is passed to the script, which reads the values through
			// MasterRecord.
			DebtorTypeColumnChangedEventArgs args = new DebtorTypeColumnChangedEventArgs(e.Column.ColumnName, this);
			ScriptObject.RunMethod("OnColumnChanged", new Type[] { args.GetType() }, new object[] { args });
		}
	}

	public class DebtorTypeEventArgs 
	{
		protected DebtorTypeEntity myEntity;

		internal DebtorTypeEventArgs(DebtorTypeEntity entity) 
		{
			myEntity = entity;
		}

		/// <summary>
		/// The entity is exposed as its base record type, so the script gets field access without
		/// Save or the DataSet.
		/// </summary>
		public DebtorTypeRecord MasterRecord 
		{
			get { return myEntity; }
		}

		public DBSetting DBSetting 
		{
			get { return myEntity.Command.DBSetting; }
		}
	}

	public class DebtorTypeColumnChangedEventArgs : DebtorTypeEventArgs 
	{
		private string myColumnName;

		internal DebtorTypeColumnChangedEventArgs(string columnName, DebtorTypeEntity entity) : base(entity) 
		{
			myColumnName = columnName;
		}

		public string ChangedColumnName 
		{
			get { return myColumnName; }
		}
	}

	public class DebtorTypeBeforeSaveEventArgs : DebtorTypeEventArgs 
	{
		internal bool myAbort;
		/// <summary>
		/// Defaults to an empty string, which SaveDebtorType treats as no error.
		/// </summary>
		private string myErrorMessage = "";

		internal DebtorTypeBeforeSaveEventArgs(DebtorTypeEntity entity) : base(entity) { }

		public string ErrorMessage 
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		public void AbortSave() 
		{
			// Only sets the flag, and SaveDebtorType throws after the script returns.
			myAbort = true;
		}
	}

	public class DebtorTypeBeforeDeleteEventArgs : DebtorTypeEventArgs 
	{
		internal bool myAbort;
		private string myErrorMessage = "";

		internal DebtorTypeBeforeDeleteEventArgs(DebtorTypeEntity entity) : base(entity) { }

		public string ErrorMessage 
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		public void AbortDelete() 
		{
			// Only sets the flag, and DeleteDebtorType throws before any data is deleted.
			myAbort = true;
		}
	}
}
