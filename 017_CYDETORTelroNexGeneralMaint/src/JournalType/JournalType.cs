using System;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GeneralMaint.JournalType
{
	#region JournalTypeCommand Class
	/// <summary>
	/// JournalTypeCommand handles the loading, editing and changing of JournalType.
	/// </summary>
	public class JournalTypeCommand
	{
		#region Fields
		protected DBSetting myDBSetting;
		private string myDisplayName;
		private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;
		protected TelroNex.Authentication.UserAuthentication myUserAuthentication;
		#endregion

		#region Methods
			internal JournalTypeCommand()
			{
				myDisplayName = Localizer.GetString(BaseStringId.Code_JournalType);
			}
			#region Create
			/// <summary>
			/// Creates a JournalTypeCommand instance base on DBSetting.ServerType.
			/// </summary>
			/// <param name="dbSetting">DBSetting</param>
			/// <returns>A JournalTypeCommand instance.</returns>
			public static JournalTypeCommand Create(DBSetting dbSetting)
			{
				// Any server type other than MSSQL reaches ThrowServerTypeNotSupportedException,
				// which is expected to throw before helper, still null, is used.
				JournalTypeCommand helper = null;
				#region MS SQL Server
				if (dbSetting.ServerType == DBServerType.MSSQL)
				{
					helper  = new JournalTypeCommandSQL();
				}
				#endregion
				#region others
				else
				{
					dbSetting.ThrowServerTypeNotSupportedException();
				}
				#endregion
				helper.myDBSetting = dbSetting;
				// The login user ID from this object is placed into the activity stream messages.
				helper.myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
				return helper;
			}
			#endregion

			#region LoadBrowseTable
			/// <summary>
			/// Loads all records for browsing.
			/// </summary>
			/// <returns>A DataTable.</returns>
			public virtual System.Data.DataTable LoadBrowseTable()
			{
				return null;
			}
			#endregion
			#region LoadData
			/// <summary>
			/// Loads the data of a journal type.
			/// </summary>
			/// <param name="journalType">Journal type to be load. A new schema is loaded if journal type is empty.</param>
			/// <returns>A DataSet containing the loaded records.</returns>
			protected virtual System.Data.DataSet LoadData(string journalType)
			{
				return null;
			}
			#endregion

			#region SaveData
			/// <summary>
			/// Saves the records to the database.
			/// </summary>
			/// <param name="ds">DataSet containing the records to be save.</param>
			protected virtual void SaveData(System.Data.DataSet ds)
			{
			}
			#endregion

			#region DeleteData
			/// <summary>
			/// Deletes a record from the database.
			/// </summary>
			/// <param name="journalType">Journal type to be deleted.</param>
			protected virtual void DeleteData(string journalType)
			{
			}
			#endregion

			#region NewJournalType
			/// <summary>
			/// Creates a new JournalTypeEntity with default values and which will trigger the OnNewJournalType event for creating customized default value.
			/// </summary>
			/// <returns>A new JournalTypeEntity.</returns>
			public JournalTypeEntity NewJournalType()
			{
				// An empty key makes LoadData return only the schema, giving an empty table to add
				// the new row to.
				System.Data.DataSet ds = this.LoadData("");
				System.Data.DataRow newRow = ds.Tables[0].NewRow();
				newRow["JournalType"] = "";
                // EntryType is preset to 0, so a new type starts with the first entry kind unless
                // OnNewJournalType changes it.
                newRow["EntryType"] = 0;
				ds.Tables[0].Rows.Add(newRow);
				JournalTypeEntity JournalType = new JournalTypeEntity(this, ds);
				JournalTypeEventArgs args = new JournalTypeEventArgs(JournalType);
				// The script runs after the row is added, so defaults it sets are written into the
				// row.
				JournalType.ScriptObject.RunMethod("OnNewJournalType", new Type[]{args.GetType()}, new object[]{args});

				return JournalType;
			}
			#endregion
			#region GetJournalType
			/// <summary>
			/// Gets an existing JournalTypeEntity by JournalType.
			/// </summary>
			/// <param name="journalType">Journal type to retrieved.</param>
			/// <returns>An existing JournalTypeEntity.</returns>
			public JournalTypeEntity GetJournalType(string journalType)
			{
				System.Data.DataSet ds = this.LoadData(journalType);
				// Returns null rather than throwing when no record matches.
				if (ds.Tables[0].Rows.Count == 0)
					return null;
				else
					return new JournalTypeEntity(this, ds);
			}
			#endregion

			#region SaveJournalType
			/// <summary>
			/// Used for saving the changes made on the JournalTypeEntity and will raise the BeforeSave and AfterSave events.
			/// </summary>
			/// <param name="journalType">The JournalTypeEntity to be save.</param>
			public void SaveJournalType(JournalTypeEntity journalType)
			{
                
				// A blank key is rejected before any logging or script call, so an entity straight
				// from NewJournalType cannot be saved until a script or the user sets JournalType.
				if (journalType.JournalType.ToString().Length == 0)
					throw new EmptyJournalTypeException();

				JournalTypeBeforeSaveEventArgs args = new JournalTypeBeforeSaveEventArgs(journalType);
				journalType.ScriptObject.RunMethod("BeforeSave", new Type[]{args.GetType()}, new object[]{args});
				// A non-empty ErrorMessage wins over AbortSave; if only AbortSave was called, the
				// exception carries an empty message.
				if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
					throw new TelroNex.ContextException.StandardApplicationException(args.ErrorMessage);
				if (args.myAbort)
					throw new TelroNex.ContextException.StandardApplicationException("");

				// Copied after the BeforeSave veto, so a rejected save sends nothing to other
				// screens.
				System.Data.DataSet temp =  journalType.myDataSet.Copy();

                // The copy is taken before SaveData because saving accepts the row changes; other
                // screens are notified from the pre-save snapshot, which still carries the row
                // states and original values.
                this.SaveData(journalType.myDataSet);
				System.Data.DataRow savedRow = temp.Tables[0].Rows[0];
                // Only a Modified row has an Original version to log against; an Added row takes
                // the else branch and is logged as new under its current key.
                if (savedRow.RowState == System.Data.DataRowState.Modified)
                {
					// The original key is used because the key column itself may have been edited,
					// and the audit entry must name the record as it was stored.
					string oldJournalType = savedRow["JournalType", System.Data.DataRowVersion.Original].ToString();
					// The audit trail and activity stream are written only after SaveData succeeds,
					// so a save that a script vetoes or that fails in SaveData leaves no
					// entries.
					TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0,
						TelroNex.Common.AuditTrail.EventType.Edit,
						Localizer.GetString(GeneralMaintStringId.EditJournalTypeMaintAuditTrail, oldJournalType), 
						this.GenerateAuditTrailEventMessage(savedRow));
					TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedJournalType, this.myUserAuthentication.LoginUserID, oldJournalType), "");
                }
                else
                {
					TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0,
						TelroNex.Common.AuditTrail.EventType.New,
						Localizer.GetString(GeneralMaintStringId.NewJournalTypeMaintAuditTrail, journalType.JournalType.ToString()), "");
					TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedJournalType, this.myUserAuthentication.LoginUserID, journalType.JournalType.ToString()), "");
                }
				
				DataSetUpdate.Update(myDBSetting, temp, CYDETOR.Application.AsyncDataSetUpdateAction.Update);

                JournalTypeEventArgs argsAfter = new JournalTypeEventArgs(journalType);
				journalType.ScriptObject.RunMethod("AfterSave", new Type[]{argsAfter.GetType()}, new object[]{argsAfter});
			}
			#endregion
			#region DeleteJournalType
			/// <summary>
			/// Deletes the JournalType record.
			/// </summary>
			/// <param name="journalType">The journal type to be deleted.</param>
			public void DeleteJournalType(string journalType)
			{
				// The record is reloaded rather than taken from an open entity, so scripts and the
				// audit message see what is stored now; zero rows means another user already
				// removed it.
				System.Data.DataSet ds = this.LoadData(journalType);
				if (ds.Tables[0].Rows.Count == 0)
					throw new CYDETOR.Data.DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
				JournalTypeEntity JournalType = new JournalTypeEntity(this, ds);
				JournalTypeBeforeDeleteEventArgs args = new JournalTypeBeforeDeleteEventArgs(JournalType);
				JournalType.ScriptObject.RunMethod("BeforeDelete", new Type[]{args.GetType()}, new object[]{args});
				if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
					throw new TelroNex.ContextException.StandardApplicationException(args.ErrorMessage);
				if (args.myAbort)
					throw new TelroNex.ContextException.StandardApplicationException("");

				// The delete runs before the audit entries are written, so a delete that fails
				// because the type is still in use leaves no audit or activity record.
				this.DeleteData(journalType);
				// The reloaded DataSet is passed unchanged, so other screens receive the
				// unmodified row with the Delete action.
				DataSetUpdate.Update(myDBSetting, ds, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);

				TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0,
					TelroNex.Common.AuditTrail.EventType.Delete,
					Localizer.GetString(GeneralMaintStringId.DeleteJournalTypeMaintAuditTrail, journalType), 
					this.GenerateAuditTrailEventMessage(JournalType.Row));
				TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedJournalType, this.myUserAuthentication.LoginUserID, journalType), "");
			
				JournalTypeEventArgs argsAfter = new JournalTypeEventArgs(JournalType);
				JournalType.ScriptObject.RunMethod("AfterDelete", new Type[]{argsAfter.GetType()}, new object[]{argsAfter});
			}
			#endregion

			/// <summary>
			/// Builds one line per column. For a Modified row only changed columns are listed as
			/// "old To new"; for any other state every column is listed with its current value.
			/// </summary>
			private string GenerateAuditTrailEventMessage(System.Data.DataRow row)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (System.Data.DataColumn column in row.Table.Columns)
				{
					string columnName = "";
					string[] oldNewValue = new string[2];
					if (column.ColumnName == "JournalType")
                        columnName = Localizer.GetString(GeneralMaintStringId.JournalType);
                    else if (column.ColumnName == "Description")
                        columnName = Localizer.GetString(GeneralMaintStringId.Description);
				    else if (column.ColumnName == "Desc2")
                        columnName = Localizer.GetString(GeneralMaintStringId.Description) + " 2";
                    else if (column.ColumnName == "EntryType")
					{
                        columnName = Localizer.GetString(GeneralMaintStringId.EntryType);
						
						// Index 0 holds the original value and index 1 the current value. A row
						// that has no Original version, such as an Added row, throws here. Values
						// outside 0 to 3 leave the entry null, so the line shows an empty value.
						for (int i = 0; i < oldNewValue.Length; i++)
						{
                            int v = 0;
							if (i == 0)
								v = Convert.ToInt32(row[column, System.Data.DataRowVersion.Original]);
							else
								v = Convert.ToInt32(row[column, System.Data.DataRowVersion.Current]);
							if (v == 0)
                                oldNewValue[i] = Localizer.GetString(GeneralMaintStringId.PaymentMethod);
							else if (v == 1)
                                oldNewValue[i] = Localizer.GetString(GeneralMaintStringId.JournalEntryOnly);
							else if (v == 2)
                                oldNewValue[i] = Localizer.GetString(GeneralMaintStringId.AREntryOrSalesEntry);
							else if (v == 3)
                                oldNewValue[i] = Localizer.GetString(GeneralMaintStringId.APEntryOrPuchaseEntry);
						}
					}
					else
					{
						columnName = column.ColumnName;
					}

					if (row.RowState == System.Data.DataRowState.Modified)
					{
						// Equals on the boxed values treats DBNull as equal only to DBNull, so a
						// change to or from null counts as a change.
						if (!(row[column, System.Data.DataRowVersion.Original].Equals(row[column])))
						{
							sb.AppendLine(columnName + ": " + (column.ColumnName == "EntryType" ? oldNewValue[0] : row[column, System.Data.DataRowVersion.Original]) + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + (column.ColumnName == "EntryType" ? oldNewValue[1] : row[column]));
						}
					}
					else
					{
						sb.AppendLine(columnName + ": " + (column.ColumnName == "EntryType" ? oldNewValue[1] : row[column]));
					}

				}
				return sb.ToString();
			}

		#endregion
		#region Properties
		/// <summary>
		/// Gets the shared object used to notify other screens of data changes.
		/// </summary>
		public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				// Lazy creation without locking; two threads reaching this at once could each
				// create an instance.
				if (myDataSetUpdate == null)
					myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
				return myDataSetUpdate;
			}
		}
		/// <summary>
		/// Gets the DBSetting of the command.
		/// </summary>
		public DBSetting DBSetting
		{
			get
			{
				return myDBSetting;
			}
		}
		/// <summary>
		/// Gets the display name of the journal type.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return myDisplayName;
			}
		}
		#endregion
		#region Sub Classes
		#region JournalTypeCommandSQL
		/// <summary>
		/// JournalTypeCommandSQL handles the loading, editing and changing of JournalType for MS SQL Server.
		/// </summary>
		public class JournalTypeCommandSQL : JournalTypeCommand
		{
			#region Methods
			#region LoadBrowseTable
			/// <summary>
			/// Loads all JournalType records for browsing.
			/// </summary>
			/// <returns>A DataTable.</returns>
			public override System.Data.DataTable LoadBrowseTable()
			{
				string sql = "SELECT * FROM Journal ORDER BY JournalType";
				return myDBSetting.GetDataTable(sql, true);
			}
			#endregion
			#region LoadData
			/// <summary>
			/// Loads the JournalType record.
			/// </summary>
			/// <param name="journalType">Journal type to be load. A new schema is loaded if journalType is empty.</param>
			/// <returns>A DataSet containing the loaded records.</returns>
			protected override System.Data.DataSet LoadData(string journalType)
			{
				System.Data.DataSet ds = new System.Data.DataSet();
				// An empty string loads structure only; a null key throws here.
				if (journalType.Length == 0)
				{
					myDBSetting.LoadSchema(ds, "Journal", "SELECT * FROM Journal");
				}
				else
				{
					// The key is passed as a parameter, not joined into the SQL text.
					myDBSetting.LoadDataSet(ds, "Journal", "SELECT * FROM Journal WHERE JournalType=?", true, journalType);
				}

				return ds;
			}
			#endregion
			#region SaveData
			/// <summary>
			/// Saves the JournalType records into the database.
			/// </summary>
			/// <param name="ds">DataSet containing the records to be save.</param>
			protected override void SaveData(System.Data.DataSet ds)
			{
				System.Data.DataTable table = ds.Tables["Journal"];
				try
				{
					myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM Journal");
				}
				catch (PrimaryKeyException ex)
				{
					// Rows[0] is the only row, because LoadData selects by key or adds one new
					// row.
					string code = table.Rows[0]["JournalType"].ToString();
					throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, code), "", ex);
				}
				catch (System.Data.DBConcurrencyException ex)
				{
					// A concurrency failure means the stored row changed since it was loaded.
					throw new CYDETOR.Data.DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
				}
			}
			#endregion
			#region DeleteData
			/// <summary>
			/// Deletes a JournalType record from the database.
			/// </summary>
			/// <param name="journalType">Journal type to be deleted.</param>
			protected override void DeleteData(string journalType)
			{
				try
				{
					myDBSetting.ExecuteNonQuery("DELETE FROM Journal WHERE JournalType=?", journalType);
				}
				catch (System.Data.DBConcurrencyException)
				{
					throw new CYDETOR.Data.DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
				}
				catch (TelroNex.ContextException.MissingMasterDataException ex)
				{
					throw new TelroNex.ContextException.StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, this.myDisplayName, journalType, Data.DataHelper.GetDisplayName(ex.DepentByTableName)));
				}
			}
			#endregion
			#endregion
		}
		#endregion
		#endregion
	}
	#endregion

	#region JournalTypeRecord Class
	/// <summary>
	/// Represents a record from Journal table.
	/// </summary>
	public class JournalTypeRecord : TelroNex.Data.BaseRecord
	{
		#region Methods
		internal JournalTypeRecord(System.Data.DataRow row) : base(row)
		{
		}
		#endregion
		#region Properties
        #region JournalType
        public DBString JournalType
        {
			get
			{
				return Convert.ToDBString(myRow["JournalType"]);
			}
			set
			{
				myRow["JournalType"] = Convert.ToDBObject(value);
			}
		}
		public EntryTypeEnum EntryType
		{
			get
			{
				// Stored ints are cast without checking; a value outside EntryTypeEnum gives an
				// undefined enum value instead of an error.
				return (EntryTypeEnum)Convert.ToInt32(myRow["EntryType"]);
			}
			set
			{
				myRow["EntryType"] = (int)value;
			}
		}
        public DBString Description
		{
			get
			{
				return Convert.ToDBString(myRow["Description"]);
			}
			set
			{
				myRow["Description"] = Convert.ToDBObject(value);
			}
		}
		public DBString Desc2
		{
			get
			{
                return Convert.ToDBString(myRow["Desc2"]);
			}
			set
			{
                myRow["Desc2"] = Convert.ToDBObject(value);
			}
        }
        #endregion
        #endregion
	}
	#endregion
	#region JournalTypeEntity Class
	/// <summary>
	/// Represents a JournalType object for changes. All of the JournalTypeRecord properties are shared.
	/// </summary>
	public class JournalTypeEntity : JournalTypeRecord
	{
		#region Fields
		JournalTypeCommand myCommand;
		internal System.Data.DataSet myDataSet;
		internal TelroNex.Scripting.ScriptObject myScriptObject;
		#endregion
		#region Methods
		/// <summary>
		/// Wraps the first row of the first table; the DataSet must hold at least one row.
		/// </summary>
		public JournalTypeEntity(JournalTypeCommand cmd, System.Data.DataSet ds): base(ds.Tables[0].Rows[0])
		{
			myCommand = cmd;
			myDataSet = ds;
			myScriptObject = TelroNex.Scripting.ScriptManager.CreateObject(cmd.DBSetting, "Journal");
			// The handler is never detached, so the entity stays reachable for as long as the
			// table is.
			this.JournalTypeTable.ColumnChanged += new System.Data.DataColumnChangeEventHandler(JournalTypeTable_ColumnChanged);
		}
		public void Save()
		{
			myCommand.SaveJournalType(this);
		}
		private void JournalTypeTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			JournalTypeColumnChangedEventArgs args = new JournalTypeColumnChangedEventArgs(e.Column.ColumnName, this);
			ScriptObject.RunMethod("OnColumnChanged", new Type[]{args.GetType()}, new object[]{args});
		}
		#endregion
		#region Properties
		public JournalTypeCommand Command
		{
			get
			{
				return myCommand;
			}
		}
		/// <summary>
		/// Gets the attached JournalType DataTable.
		/// </summary>
		public System.Data.DataTable JournalTypeTable
		{
			get
			{
				return myDataSet.Tables[0];
			}
		}
		/// <summary>
		/// Gets the script object attached to the JournalType object.
		/// </summary>
		public TelroNex.Scripting.ScriptObject ScriptObject
		{
			get
			{
				return myScriptObject;
			}
		}

		/// <summary>
		/// Indicates whether the JournalType is modified and require saving into the database.
		/// </summary>
        public bool IsModified
		{
			get
			{
				// True while any row is added, modified or deleted; SaveData accepting the changes
				// makes it false again.
				return myDataSet.GetChanges() != null;
			}
		}

		/// <summary>
		/// Gets the JournalType DataRow of the record.
		/// </summary>
		public System.Data.DataRow Row
		{
			get
			{
				return base.myRow;
			}
		}

		#endregion
	}
	#endregion
	#region JournalTypeEventArgs Class
	/// <summary>
	/// Represents the base EventArgs of JournalType events.
	/// </summary>
	public class JournalTypeEventArgs
	{
		/// <summary>
		/// JournalTypeEntity pass to the event.
		/// </summary>
		protected JournalTypeEntity myEntity;
		internal JournalTypeEventArgs(JournalTypeEntity entity)
		{
			myEntity = entity;
		}
		/// <summary>
		/// Gets the JournalType record.
		/// </summary>
		public JournalTypeRecord MasterRecord
		{
			get
			{
				return myEntity;
			}
		}
		/// <summary>
		/// Gets the DBSetting of the JournalType command.
		/// </summary>
		public CYDETOR.Data.DBSetting DBSetting
		{
			get
			{
				return myEntity.Command.DBSetting;
			}
		}
	}
	#endregion
	#region JournalTypeColumnChangedEventArgs Class
	/// <summary>
	/// Represents the EventArgs of JournalType.ColumnChanged.
	/// </summary>
	public class JournalTypeColumnChangedEventArgs : JournalTypeEventArgs
	{
		string myColumnName;
		internal JournalTypeColumnChangedEventArgs(string columnName, JournalTypeEntity entity) : base(entity)
		{
			myColumnName = columnName;
		}
		/// <summary>
		/// Get the name of the changed column.
		/// </summary>
		public string ChangedColumnName
		{
			get
			{
				return myColumnName;
			}
		}
	}
	#endregion
	#region JournalTypeBeforeSaveEventArgs Class
	/// <summary>
	/// Represents the EventArgs of JournalType.BeforeSave. 
	/// </summary>
	public class JournalTypeBeforeSaveEventArgs : JournalTypeEventArgs
	{
		/// <summary>
		/// Internal so the command can read it while scripts can only set it through AbortSave.
		/// </summary>
		internal bool myAbort = false;
		private string myErrorMessage = "";

		internal JournalTypeBeforeSaveEventArgs(JournalTypeEntity entity) : base(entity)
		{
		}
		/// <summary>
		/// Get or set the error message for validation failed. 
		/// (This property only exists in BeforeSave event)
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return myErrorMessage;
			}
			set
			{
				myErrorMessage = value;
			}
		}
		/// <summary>
		/// Called to abort the saving when validation fail
		/// </summary>
		public void AbortSave()
		{
			myAbort = true;
		}
	}
	#endregion
	#region JournalTypeBeforeDeleteEventArgs Class
	/// <summary>
	/// Represents the EventArgs of JournalType.BeforeDelete. 
	/// </summary>
	public class JournalTypeBeforeDeleteEventArgs : JournalTypeEventArgs
	{
		internal bool myAbort = false;
		private string myErrorMessage = "";

		internal JournalTypeBeforeDeleteEventArgs(JournalTypeEntity entity) : base(entity)
		{
		}
		/// <summary>
		/// Get or set the error message for validation failed. 
		/// (This property only exists in BeforeDelete event)
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return myErrorMessage;
			}
			set
			{
				myErrorMessage = value;
			}
		}
		/// <summary>
		/// Called to abort the deletion when validation fail
		/// </summary>
		public void AbortDelete()
		{
			myAbort = true;
		}
	}
	#endregion
}
