/*
 * Loads, creates, saves and deletes purchase agent master records. Each record is wrapped in an
 * entity built on a one-row DataSet, and the "PurchaseAgent" script runs around every step.
 * PurchaseAgentCommand.Create picks the SQL subclass, whose overrides supply the queries. The base
 * class holds the workflow: script hooks, audit trail, activity stream and the shared asynchronous
 * dataset update. The entity keeps the dataset, a script object and a LastUpdate snapshot, passes
 * each column change to the script, and saves through its command. The event-argument classes hand
 * the entity to the scripts, and the before-save and before-delete ones let a script veto the
 * operation.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ActivityStream;


namespace CYDETOR.TelroNex.GeneralMaint.PurchaseAgent 
{
    /// <summary>
    /// The base class holds the save and delete workflow, but its virtual data methods return null
    /// or do nothing, so a working instance has to come from Create, which returns the SQL
    /// subclass.
    /// </summary>
    public class PurchaseAgentCommand
    {
        protected DBSetting myDBSetting ; 
        private string myDisplayName ; 
        /// <summary>
        /// Static, so one updater is shared by every command instance.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate ; 
        protected Authentication.UserAuthentication myUserAuthentication ; 

        internal PurchaseAgentCommand()
        { 
            // Localized name that the SQL subclass puts into its duplicate-key and
            // missing-master-data messages.
            myDisplayName = Localization.Localizer.GetString(BaseStringId.Code_PurchaseAgent, new object[0 ]) ; 
        } 
        public static PurchaseAgentCommand Create(DBSetting dbSetting)
        { 
            PurchaseAgentCommand cmd = null ; 
            // Only the SQL server type gets a command; any other type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
                cmd = new PurchaseAgentCommandSQL() ; 
            else
                dbSetting.ThrowServerTypeNotSupportedException() ; 
            // The constructor leaves these two fields unset; Create fills them here, so the
            // database setting and login user are only present on commands made through Create.
            cmd.myDBSetting = dbSetting ; 
            cmd.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate( dbSetting )  ; 
            return cmd ; 
        } 
        public static AsyncDataSetUpdate DataSetUpdate 
        { 
            get
            { 
                // Created on first read, not when the type loads.
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new AsyncDataSetUpdate() ; 
                return myDataSetUpdate ; 
            }
        } 
        public DBSetting DBSetting 
        { 
            get
            { 
                return myDBSetting ; 
            }
        } 
        public string DisplayName 
        {
            get
            { 
                return myDisplayName ; 
            }
        } 
        #region CRUD Method

		public PurchaseAgentEntity NewPurchaseAgent()
        { 
			// An empty key makes the SQL LoadData read only the table schema, so the table starts
			// empty and the new row becomes row 0, which the entity wraps.
			DataSet ds = LoadData("") ; 
            DataRow row = ds.Tables[0 ].NewRow() ; 
            row["PurchaseAgent"] = "" ; 
			row["IsActive"] = "T" ;
			 
			// These defaults are set before the entity subscribes to ColumnChanged, so they do not
			// trigger OnColumnChanged, while changes the OnNewPurchaseAgent script makes
			// afterwards do; LastUpdate 0 also becomes the entity's snapshot.
			row["LastUpdate"] = 0 ; 

            ds.Tables[0 ].Rows.Add(row) ; 
            PurchaseAgentEntity entity = new PurchaseAgentEntity(this , ds) ; 
            
			PurchaseAgentEventArgs e = new PurchaseAgentEventArgs(entity); 
            entity.ScriptObject.RunMethod("OnNewPurchaseAgent", new Type[]{ e.GetType()}, new object[]{ e}); 
            return entity ; 
        } 
        public PurchaseAgentEntity GetPurchaseAgent(string purchaseAgent )
        { 
			DataSet ds = LoadData(purchaseAgent) ; 
            if (ds.Tables[0 ].Rows.Count == 0)
                return null ; 
            PurchaseAgentEntity entity = new PurchaseAgentEntity(this , ds) ; 
			// Writes the snapshot plus one into the row, e.g. a stored 5 becomes 6; this is an
			// edit to the loaded row, so it already fires OnColumnChanged through the handler the
			// entity just subscribed.
			entity.SetLastUpdate(); 
            return entity ;
        } 
        public void SavePurchaseAgent(PurchaseAgentEntity purchaseAgent)
        { 
            // The key is read through ToString, so a DBNull key, which gives an empty string, is
            // rejected here as well.
            if (purchaseAgent.PurchaseAgent.ToString().Length == 0)
                throw new EmptyPurchaseAgentException() ; 
            // The audit trail and activity feed entries are written below, after SaveData, so a
            // script that blocks the save leaves none.
            PurchaseAgentBeforeSaveEventArgs e = new PurchaseAgentBeforeSaveEventArgs(purchaseAgent) ; 
            purchaseAgent.ScriptObject.RunMethod("BeforeSave", new Type[]{ e.GetType()}, new object[]{ e}) ; 
            // A non-empty ErrorMessage wins over AbortSave; an abort on its own throws with an
            // empty message.
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                throw new TelroNex.ContextException.StandardApplicationException(e.ErrorMessage) ; 
            if (e.myAbort)
                throw new TelroNex.ContextException.StandardApplicationException("") ; 
            
            // The copy is taken before SaveData, so it keeps the row state and Original values
            // from before the save, whatever SaveData does to the entity's own dataset; the audit
            // branch and the async update both read this copy.
            DataSet ds = purchaseAgent.myDataSet.Copy() ; 
            SaveData(purchaseAgent.myDataSet) ; 
            DataRow savedRow = ds.Tables[0].Rows[0] ; 
				string logId = purchaseAgent.PurchaseAgent.ToString(); 
            // Any row that is not Modified, such as an Added row from NewPurchaseAgent, goes to
            // the other branch and is logged as new with no field details.
            if (savedRow.RowState == DataRowState.Modified)
            { 
				// On a key rename the log uses the old key, e.g. renaming "PA1" to "PA2" records
				// "PA1".
				logId = savedRow["PurchaseAgent" , DataRowVersion.Original].ToString() ; 
                CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting,  "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit, 
                    Localization.Localizer.GetString(GeneralMaintStringId.EditPurchaseAgentMaintAuditTrail , logId), 
                    GenerateAuditTrailEventMessage(savedRow)); 
                    
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting,  "", 0, 0, 
                    Localization.Localizer.GetString(GeneralMaintStringId.UpdatedPurchaseAgent,myUserAuthentication.LoginUserID,  logId), 
                    "");					
            } 
            else
            { 
                CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting,  "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.New, 
                    Localization.Localizer.GetString(GeneralMaintStringId.NewPurchaseAgentMaintAuditTrail , logId), ""); 
                    
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting,  "", 0, 0, 
                    Localization.Localizer.GetString(GeneralMaintStringId.CreatedPurchaseAgent,myUserAuthentication.LoginUserID,  logId), 
                    "");					
            } 
            
            // Queued with the pre-save copy, only after the database write and both logs have gone
            // through.
            DataSetUpdate.Update(myDBSetting , ds , AsyncDataSetUpdateAction.Update) ; 
            
            PurchaseAgentEventArgs e2 = new PurchaseAgentEventArgs(purchaseAgent) ; 
            // Runs only if everything above succeeded; any earlier throw skips it.
            purchaseAgent.ScriptObject.RunMethod("AfterSave", new Type[]{ e2.GetType()}, new object[]{ e2}) ;
        } 
        public void DeletePurchaseAgent(string purchaseAgent)
        { 
            DataSet ds = LoadData(purchaseAgent) ; 
            // A missing row gets the same localized "row was deleted" message that the SQL
            // DeleteData uses for a concurrency failure.
            if (ds.Tables[0 ].Rows.Count == 0)
                throw new CYDETOR.Data.DataAccessException(Localization.Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted , new object[0])) ; 
            PurchaseAgentEntity entity = new PurchaseAgentEntity(this , ds) ; 
            
			PurchaseAgentBeforeDeleteEventArgs e = new PurchaseAgentBeforeDeleteEventArgs(entity) ; 
            // Same veto rules as BeforeSave: a non-empty ErrorMessage first, then AbortDelete with
            // an empty message.
            entity.ScriptObject.RunMethod("BeforeDelete", new Type[]{ e.GetType()}, new object[]{ e}) ; 
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                throw new TelroNex.ContextException.StandardApplicationException(e.ErrorMessage) ; 
            if (e.myAbort)
                throw new TelroNex.ContextException.StandardApplicationException("") ; 
                
            // The delete runs by key, not through the loaded row, and the async update then
            // receives the loaded dataset as it stands.
            DeleteData(purchaseAgent) ; 
            DataSetUpdate.Update(myDBSetting , ds , AsyncDataSetUpdateAction.Delete) ; 
            // The loaded row has had no edits, so it takes the non-Modified branch and the message
            // lists every column's current value.
            CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting,  "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete, 
                Localization.Localizer.GetString(GeneralMaintStringId.DeletePurchaseAgentMaintAuditTrail , purchaseAgent), 
                GenerateAuditTrailEventMessage(entity.Row));							
                
			CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting,  "", 0, 0, 
			Localization.Localizer.GetString(GeneralMaintStringId.DeletedPurchaseAgent,myUserAuthentication.LoginUserID,  purchaseAgent), 
			"");					                
                
			PurchaseAgentEventArgs e2 = new PurchaseAgentEventArgs(entity) ; 
            // The entity still holds the deleted record's values, so the script sees its last
            // data.
            entity.ScriptObject.RunMethod("AfterDelete", new Type[]{ e2.GetType()}, new object[]{ e2}) ;
        } 
        #endregion 

        /// <summary>
        /// Builds one text line per column; callers pass a Modified row from a save, or an unedited
        /// loaded row from a delete.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
			System.Text.StringBuilder sb = new System.Text.StringBuilder(); 
			foreach (DataColumn column in row.Table.Columns)
			{ 
				// LastUpdate is skipped because it changes on every edit.
				if (column.ColumnName == "LastUpdate")
					continue; 
				string displayName; 
				if (column.ColumnName == "PurchaseAgent")
					displayName = Localization.Localizer.GetString(GeneralMaintStringId.Purchase_Agent , new object[0] ); 
				else if (column.ColumnName == "Description")
					displayName = Localization.Localizer.GetString(GeneralMaintStringId.Description , new object[0] ); 
				else if (column.ColumnName == "Desc2")
					displayName = Localization.Localizer.GetString(GeneralMaintStringId.Description , new object[0] ) + " 2";
				else if (column.ColumnName == "Signature")
					displayName = Localization.Localizer.GetString(GeneralMaintStringId.Signature , new object[0] ); 
				else if (column.ColumnName == "IsActive")
					displayName = Localization.Localizer.GetString(GeneralMaintStringId.IsActive , new object[0] ); 
				else
					displayName = column.ColumnName; 
					
				object oldValue = row[ column , DataRowVersion.Original]; 
				object newValue = row[ column ];
				
                if (column.ColumnName == "Signature")
                {
                    // Both sides become the same localized image label, so replacing one non-null
                    // signature with another compares equal and adds no line; only a change to or
                    // from null is logged.
                    if(oldValue!= DBNull.Value)oldValue = Localization.Localizer.GetString(GeneralMaintStringId.Image , new object[0] );
                    if(newValue!= DBNull.Value)newValue = Localization.Localizer.GetString(GeneralMaintStringId.Image , new object[0] );
                }
                else if (column.ColumnName == "IsActive")
                {
                    // IsActive text is converted to a boolean, so the log shows a boolean instead
                    // of the stored text.
                    if(oldValue!= DBNull.Value)oldValue = CYDETOR.Data.Convert.TextToBoolean(oldValue); 
                    if(newValue!= DBNull.Value)newValue = CYDETOR.Data.Convert.TextToBoolean(newValue) ; 
                }
				if (row.RowState == DataRowState.Modified)
				{
					// Only changed columns are listed, e.g. Description "A" changed to "B" gives
					// "Description: A to B" with the localized word for "to"; two DBNull values
					// compare equal and are skipped.
					if (!oldValue.Equals(newValue  )) 
						sb.AppendLine(displayName + ": " + oldValue + " " + Localization.Localizer.GetString(GeneralMaintStringId.To , new object[0] ) + " " +  newValue); 
				}
				else
				{
					// Rows that are not Modified list every column with its current value.
					sb.AppendLine(displayName + ": " + newValue); 
				}
			}
			return sb.ToString(); 
        } 

        #region Virtual Method
        /// <summary>
        /// Returns null in the base; the SQL subclass returns the whole table.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        { 
            return null ; 
        } 
        protected virtual DataSet LoadData(string purchaseAgent)
        { 
            return null ; 
        } 
        protected virtual void SaveData(DataSet ds)
        { 
        } 
        protected virtual void DeleteData(string purchaseAgent)
        { 
        } 

        #endregion 

        /// <summary>
        /// Nested SQL implementation chosen by Create; it supplies the queries and turns database
        /// exceptions into localized ones.
        /// </summary>
        public class PurchaseAgentCommandSQL : PurchaseAgentCommand
        { 
			#region Virtual Method
			public override DataTable LoadBrowseTable()
			{ 
				return myDBSetting.GetDataTable("SELECT * FROM " + "PurchaseAgent" , true) ; 
			} 
			protected override DataSet LoadData(string purchaseAgent)
			{ 
				DataSet ds = new DataSet() ; 
				// An empty key loads the schema only, which NewPurchaseAgent relies on to get an
				// empty table.
				if (purchaseAgent.Length == 0 )
					myDBSetting.LoadSchema(ds , "PurchaseAgent" , "SELECT * FROM " + "PurchaseAgent" ); 
				else
					myDBSetting.LoadDataSet(ds , "PurchaseAgent" ,"SELECT * FROM PurchaseAgent WHERE PurchaseAgent=?" ,true, purchaseAgent); 
				return ds ; 
			} 
			protected override void SaveData(DataSet ds)
			{ 
				DataTable table = ds.Tables["PurchaseAgent" ]; 
                try
                {
                    myDBSetting.SimpleSaveDataTable(table , "SELECT * FROM " + "PurchaseAgent"); 
                }
                catch (PrimaryKeyException err)
                {
                    // The duplicate message names the key from row 0, the only row the command's
                    // datasets hold.
                    string purchaseAgent = table.Rows[0]["PurchaseAgent"].ToString();
                    throw new PrimaryKeyException(Localization.Localizer.GetString(BaseStringId.ErrorDuplicateMasterData , new object[]{ myDisplayName ,  purchaseAgent}) , "" , err) ; 
                }
                catch (DBConcurrencyException err)
                {
                    // A concurrency failure is reported as the row having been updated or deleted
                    // since it was loaded.
                    throw new DataAccessException(Localization.Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted , new object[0]) , err) ; 
                }
			} 
			protected override void DeleteData(string purchaseAgent)
			{ 
				try
				{
                    myDBSetting.ExecuteNonQuery("DELETE FROM PurchaseAgent WHERE PurchaseAgent=?" , purchaseAgent); 
				}
				catch (DBConcurrencyException)
				{
					throw new DataAccessException(Localization.Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted , new object[0])) ; 
				}
				catch (MissingMasterDataException err)
				{
                    // The message names this agent and the dependent table, with the table's
                    // display name taken from DataHelper.GetDisplayName.
                    throw new TelroNex.ContextException.StandardApplicationException(Localization.Localizer.GetString(BaseStringId.ErrorMissingMasterData,  new object[]{ myDisplayName, purchaseAgent, DataHelper.GetDisplayName(err.DepentByTableName)}));
				}
			} 

			#endregion
        }
    } 

    /// <summary>
    /// Typed accessors over the row supplied by BaseRecord; the values are object, so they can be
    /// DBNull, and assignments are stored without conversion.
    /// </summary>
    public class PurchaseAgentRecord : Data.BaseRecord
    {
		public	 object PurchaseAgent 
		{ 
			get{ return myRow["PurchaseAgent"]; } 
			set{ myRow["PurchaseAgent"] = value; } 
		}
		public	 object Description 
		{ 
			get{ return myRow["Description"]; } 
			set{ myRow["Description"] = value; } 
		}
		public	 object Desc2 
		{ 
			get{ return myRow["Desc2"]; } 
			set{ myRow["Desc2"] = value; } 
		}
		public	 object IsActive 
		{ 
			get{ return myRow["IsActive"]; } 
			set{ myRow["IsActive"] = value; } 
		}
		public	 object Signature 
		{ 
			get{ return myRow["Signature"]; } 
			set{ myRow["Signature"] = value; } 
		}
        internal PurchaseAgentRecord(DataRow row)  : base(row) 
        {
        } 
    }
    public class PurchaseAgentEntity : PurchaseAgentRecord
    { 
        private PurchaseAgentCommand myCommand ; 
        internal DataSet myDataSet ; 
        
        /// <summary>
        /// LastUpdate as it was when the entity was built; SetLastUpdate adds one to it.
        /// </summary>
        private int myLastUpdate ; 
        internal ScriptObject myScriptObject ; 
        
        public PurchaseAgentEntity(PurchaseAgentCommand cmd, DataSet ds)  : base(ds.Tables[0].Rows[0]) 
        { 
            myCommand = cmd ; 
            myDataSet = ds ; 
            // Each entity gets its own script object, and every command hook runs on it.
            myScriptObject = ScriptManager.CreateObject(cmd.DBSetting , "PurchaseAgent"); 
            // A new row from NewPurchaseAgent stores 0, so its snapshot is 0.
            myLastUpdate = (int) CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]) ; 
            // Every column change on the table reaches OnColumnChanged through this handler,
            // including changes made by scripts or by SetLastUpdate.
            PurchaseAgentTable.ColumnChanged += new DataColumnChangeEventHandler(PurchaseAgentTable_ColumnChanged); 
            
        } 
        public PurchaseAgentCommand Command 
        { 
            get
            { 
                return myCommand ; 
            }
        } 
        public DataTable PurchaseAgentTable 
        { 
            get
            { 
                return myDataSet.Tables[0 ] ; 
            }
        } 

        public ScriptObject ScriptObject 
        { 
            get
            { 
                return myScriptObject ; 
            }
        } 
        
        public bool IsModified 
        { 
            get
            { 
                // True when the dataset holds any added, changed or deleted row.
                return myDataSet.GetChanges() != null ; 
            }
        } 
        public DataRow Row 
        { 
            get
            { 
                return myRow ;
            }
        } 
        internal void SetLastUpdate()
        { 
            myRow["LastUpdate"] = myLastUpdate + 1; 
        }
        private void PurchaseAgentTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        { 
            PurchaseAgentColumnChangedEventArgs args = new PurchaseAgentColumnChangedEventArgs(e.Column.ColumnName, this); 
            ScriptObject.RunMethod("OnColumnChanged", new Type[]{ args.GetType()}, new object[]{ args}) ; 
        } 
		/// <summary>
		/// Delegates to the command, so the full save workflow runs, hooks and logs included.
		/// </summary>
		public void Save()
		{ 
			myCommand.SavePurchaseAgent(this); 
		} 
    } 
    public class PurchaseAgentEventArgs
    { 
        protected PurchaseAgentEntity myEntity ; 
        
        internal PurchaseAgentEventArgs(PurchaseAgentEntity entity)
        { 
            myEntity = entity ; 
        } 

        
        /// <summary>
        /// Exposes the entity as a record so scripts get field access.
        /// </summary>
        public PurchaseAgentRecord MasterRecord 
        { 
            get
            { 
                return myEntity ; 
            }
        } 
        
        public DBSetting DBSetting 
        { 
            get
            { 
                // Reached through the entity's command.
                return myEntity.Command.DBSetting ; 
            }
        } 
    } 
    public class PurchaseAgentColumnChangedEventArgs : PurchaseAgentEventArgs
    { 
        string myColumnName ; 
        internal PurchaseAgentColumnChangedEventArgs(string columnName, PurchaseAgentEntity entity) : base(entity)
        { 
            myColumnName = columnName ; 
        } 
        public string ChangedColumnName 
        { 
            get{ return myColumnName ; }
        }
    } 

    public class PurchaseAgentBeforeSaveEventArgs : PurchaseAgentEventArgs
    { 
        /// <summary>
        /// Internal so the command reads it directly; scripts can set it only through AbortSave.
        /// </summary>
        internal bool myAbort = false  ; 
        
        private string myErrorMessage = "" ; 
        internal PurchaseAgentBeforeSaveEventArgs(PurchaseAgentEntity entity) : base(entity)
        { 
        } 
        public string ErrorMessage 
        { 
            get
            { 
                return  myErrorMessage ; 
            }
            set
            {
                myErrorMessage = value ; 
            }
        }
        public void AbortSave()
        { 
            myAbort = true; 
        } 
    } 
    public class PurchaseAgentBeforeDeleteEventArgs : PurchaseAgentEventArgs
    { 
        /// <summary>
        /// Read directly by DeletePurchaseAgent; scripts can set it only through AbortDelete.
        /// </summary>
        internal bool myAbort = false  ; 
        
        private string myErrorMessage = "" ; 
        internal PurchaseAgentBeforeDeleteEventArgs(PurchaseAgentEntity entity) : base(entity)
        { 
        } 
        public string ErrorMessage 
        { 
            get
            { 
                return  myErrorMessage ; 
            }
            set
            {
                myErrorMessage = value ; 
            }
        }
        public void AbortDelete()
        { 
            myAbort = true; 
        } 
    } 

} 
