/*
 * Maintains posting account group master records. A command loads, creates, saves and deletes rows
 * of the PostingAccountGroup table, and an entity wraps a loaded one-row DataSet for editing.
 * Create picks the SQL subclass, which supplies the queries behind the virtual LoadData, SaveData
 * and DeleteData that the public methods call. Each entity owns a script object: the command runs
 * its new, before/after save and before/after delete hooks around each operation, and the entity
 * runs OnColumnChanged on column edits. Before-hooks can cancel through their event args, and
 * completed saves and deletes write audit and activity entries and queue a shared asynchronous
 * dataset update.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup
{
	/// <summary>
	/// Public operations live here and call the protected virtual data methods, which only the
	/// nested SQL subclass fills in, so instances must come from Create.
	/// </summary>
	public class PostingAccountGroupCommand{
		protected DBSetting myDBSetting;
		private string myDisplayName;
		/// <summary>
		/// Static, so one updater is shared by every command instance and every database setting;
		/// it is created on first access through DataSetUpdate.
		/// </summary>
		private static AsyncDataSetUpdate myDataSetUpdate;
		protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// The localized display name is reused by the SQL subclass in duplicate-key and
		/// missing-master-data error messages.
		/// </summary>
		internal PostingAccountGroupCommand(){
			this.myDisplayName	= Localizer.GetString(BaseStringId.Code_PostingAccountGroup);
		}

		/// <summary>
		/// Only the SQL server type yields a command; any other type goes to
		/// ThrowServerTypeNotSupportedException. The database setting and user authentication are
		/// assigned after construction, so the constructor itself must not use them.
		/// </summary>
		public static PostingAccountGroupCommand Create(DBSetting dbSetting){
			PostingAccountGroupCommand cmd = null;
			if(dbSetting.ServerType == DBServerType.SQL){
				cmd = new PostingAccountGroupCommandSQL();
			}else{
				dbSetting.ThrowServerTypeNotSupportedException();
			}//if

			cmd.myDBSetting = dbSetting;
			cmd.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			return cmd;
		}//func

		public static AsyncDataSetUpdate DataSetUpdate{
			get{
				if(myDataSetUpdate == null){
					myDataSetUpdate = new AsyncDataSetUpdate();
				}//if

				return myDataSetUpdate;
			}//get
		}//prop

		public DBSetting DBSetting{
			get{
				return myDBSetting;
			}//get
		}//prop

		public string DisplayName{
			get{
				return this.myDisplayName;
			}//get
		}//func

		/// <summary>
		/// LoadData with an empty key loads only the schema, so the table starts empty and the
		/// blank row added here becomes row 0. That row must exist before the entity is built,
		/// because the entity constructor binds to Rows[0] and reads LastUpdate from it.
		/// </summary>
		public PostingAccountGroupEntity NewPostingAccountGroup(){
			DataSet ds = this.LoadData("");
			DataRow row = ds.Tables[0].NewRow();
			
			row["AccountGroup"]	            = "";
			row["LastUpdate"] = 0;
			
			ds.Tables[0].Rows.Add(row);
			PostingAccountGroupEntity entity = new PostingAccountGroupEntity(this, ds);
			PostingAccountGroupEventArgs args = new PostingAccountGroupEventArgs(entity);
			entity.ScriptObject.RunMethod("OnNewPostingAccountGroup", new Type[]{args.GetType()}, new object[]{args});
			return entity;
		}//function

		/// <summary>
		/// Returns null rather than throwing when no row matches the key.
		/// </summary>
		public PostingAccountGroupEntity GetPostingAccountGroup(string postingAccountGroup){
			DataSet ds = LoadData(postingAccountGroup);
			if(ds.Tables[0].Rows.Count == 0){
				return null;
			}else{
				PostingAccountGroupEntity p = new PostingAccountGroupEntity(this, ds);
				// Bumps LastUpdate in the loaded row, for example from 5 to 6, so the row is
				// Modified from the start and that value is what a later save writes.
				p.SetLastUpdate();
				return p;
			}//if
		}//getpostingaccountgroup

		public void SavePostingAccountGroup(PostingAccountGroupEntity postingAccountGroup){
			
			// A DBNull account group also fails here, because DBNull.ToString() returns an empty
			// string.
			if(postingAccountGroup.AccountGroup.ToString().Length == 0){
				throw new EmptyPostingAccountGroupException();
			}//if

			PAGroupBeforeSaveEventArgs args = new PAGroupBeforeSaveEventArgs(postingAccountGroup);
			postingAccountGroup.ScriptObject.RunMethod("BeforeSave", new Type[]{args.GetType()}, new object[]{args});

			// A non-empty error message wins over AbortSave; an abort without a message still
			// cancels, but with an empty message. In both cases nothing has been written yet.
			if(args.ErrorMessage != null && args.ErrorMessage.Length > 0){
				throw new ContextException.StandardApplicationException(args.ErrorMessage);
			}else if(args.myAbort){
				throw new ContextException.StandardApplicationException("");
			}//if

			// The copy is taken before SaveData so that it keeps the pre-save row state and
			// original values. The branch below, the audit diff and the async update all read the
			// copy rather than the live set.
			DataSet dsAfterSave = postingAccountGroup.myDataSet.Copy();
			this.SaveData(postingAccountGroup.myDataSet);
			DataRow savedRow = dsAfterSave.Tables[0].Rows[0];
			string _postingAccountGroup = postingAccountGroup.AccountGroup.ToString();
			// Modified means an existing record was edited, and the original key is used in the
			// audit title because the key itself may have been changed. Any other state, normally
			// Added, is logged as a new record using the current key.
			if(savedRow.RowState == DataRowState.Modified){
				_postingAccountGroup	= savedRow["AccountGroup", DataRowVersion.Original].ToString();
				// The audit and activity entries are written only after SaveData succeeds, so
				// nothing is recorded when the script aborts or sets an error, or the save
				// throws.
				AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditPostingAccountGroupMaintAuditTrail, _postingAccountGroup), GenerateAuditTrailEventMessage(savedRow));
					ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedPaymentMethod, this.myUserAuthentication.LoginUserID, _postingAccountGroup), "");
			}else{
				AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewPostingAccountGroupMaintAuditTrail, _postingAccountGroup), "");
					ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedPaymentMethod, this.myUserAuthentication.LoginUserID, _postingAccountGroup), "");
			}//if

			// Queued only after the database save and the log entries, and it uses the pre-save
			// copy.
			PostingAccountGroupCommand.DataSetUpdate.Update(this.myDBSetting, dsAfterSave, AsyncDataSetUpdateAction.Update);

			PostingAccountGroupEventArgs args2 = new PostingAccountGroupEventArgs(postingAccountGroup);
			postingAccountGroup.ScriptObject.RunMethod("AfterSave", new Type[]{args2.GetType()}, new object[]{args2});
		}//savepostingaccountgroup

		/// <summary>
		/// The row is loaded first so the BeforeDelete script can inspect it and so its values can
		/// be written to the audit trail after the database row is gone.
		/// </summary>
		public void DeletePostingAccountGroup(string postingAccountGroup){
			DataSet ds = LoadData(postingAccountGroup);
			// A missing row is reported as already deleted.
			if(ds.Tables[0].Rows.Count == 0){
				throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
			}//if

			PostingAccountGroupEntity p = new PostingAccountGroupEntity(this, ds);
			PostingAccountGroupBeforeDeleteEventArgs args = new PostingAccountGroupBeforeDeleteEventArgs(p);
			p.ScriptObject.RunMethod("BeforeDelete", new Type[]{args.GetType()}, new object[]{args});

			if(args.ErrorMessage != null && args.ErrorMessage.Length > 0){
				throw new ContextException.StandardApplicationException(args.ErrorMessage);
			}else if(args.myAbort){
				throw new ContextException.StandardApplicationException("");
			}//if

			this.DeleteData(postingAccountGroup);
			PostingAccountGroupCommand.DataSetUpdate.Update(this.myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
			// The loaded row is Unchanged, so GenerateAuditTrailEventMessage lists every column
			// with its value rather than a diff.
			AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeletePostingAccountGroupMaintAuditTrail, postingAccountGroup), GenerateAuditTrailEventMessage(p.Row));
			ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedPaymentMethod, this.myUserAuthentication.LoginUserID, postingAccountGroup), "");

			PostingAccountGroupEventArgs args2 = new PostingAccountGroupEventArgs(p);
			p.ScriptObject.RunMethod("AfterDelete", new Type[]{args2.GetType()}, new object[]{args2});
		}//function

		/// <summary>
		/// Builds one line per column except LastUpdate, using a localized label for known columns
		/// and the raw column name for any other. For a Modified row, only changed columns appear,
		/// as "label: old To new", e.g. a Description that went from A to B. For any other row
		/// state, every column appears as "label: value".
		/// </summary>
		private string GenerateAuditTrailEventMessage(DataRow row){
			StringBuilder sb = new StringBuilder();
			foreach(DataColumn c in row.Table.Columns){
				if(c.ColumnName != "LastUpdate"){
					string fieldName;
					if(c.ColumnName == "AccountGroup"){
						fieldName = Localizer.GetString(GeneralMaintStringId.AccountGroup);
					}else if(c.ColumnName == "Description"){
						fieldName = Localizer.GetString(GeneralMaintStringId.Description);
					}else if(c.ColumnName == "Desc2"){
						// Desc2 has no label of its own, so it reuses the Description label with "
						// 2" appended.
						fieldName = Localizer.GetString(GeneralMaintStringId.Description) + " 2";
					}else if(c.ColumnName == "SalesCode"){
						fieldName = Localizer.GetString(GeneralMaintStringId.SalesCode);
					}else if(c.ColumnName == "CashSalesCode"){
						fieldName = Localizer.GetString(GeneralMaintStringId.CashSalesCode);
					}else if(c.ColumnName == "SalesReturnCode"){
						fieldName = Localizer.GetString(GeneralMaintStringId.SalesReturnCode);
					}else if(c.ColumnName == "SalesDiscountCode"){
						fieldName = Localizer.GetString(GeneralMaintStringId.SalesDiscountCode);
					}else if(c.ColumnName == "PurchaseDiscountCode"){
						fieldName = Localizer.GetString(GeneralMaintStringId.PurchaseDiscountCode);
					}else if(c.ColumnName == "PurchaseCode"){
						fieldName = Localizer.GetString(GeneralMaintStringId.PurchaseCode);
					}else if(c.ColumnName == "PurchaseReturnCode"){
						fieldName = Localizer.GetString(GeneralMaintStringId.PurchaseReturnCode);
					}else{
						fieldName = c.ColumnName;
					}//if

					if(row.RowState == DataRowState.Modified){
						// Equals compares the boxed values, so a column that is DBNull in both
						// versions counts as unchanged and is skipped.
						if(!row[c, DataRowVersion.Original].Equals(row[c])){
							sb.AppendLine(fieldName + ": " + row[c, DataRowVersion.Original] + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + row[c]);
						}//if
					}else{
						sb.AppendLine(fieldName + ": " + row[c]);
					}//if
				}//if
			}//for

			return sb.ToString();
		}//func

	//===================================================================
	//   Command Interface
	//===================================================================

		public virtual DataTable LoadBrowseTable(){
			// The base versions return null or do nothing; the public methods depend on the SQL
			// overrides for real data.
			return null;
		}//func

		protected virtual DataSet LoadData(string postingAccountGroup){
			return null;
		}//func

		protected virtual void SaveData(DataSet ds){
		}//func

		protected virtual void DeleteData(string postingAccountGroup){
		}//func

	//===================================================================
	//   Command SQL
	//===================================================================
	
		public class PostingAccountGroupCommandSQL : PostingAccountGroupCommand{
			
			public override DataTable LoadBrowseTable(){
				return this.myDBSetting.GetDataTable("SELECT * FROM PostingAccountGroup", true);
			}//func

			/// <summary>
			/// An empty key loads only the table schema with no rows, which NewPostingAccountGroup
			/// relies on. Any other key loads at most the matching row through a parameterized
			/// query, so an empty key can never fetch a stored row.
			/// </summary>
			protected override DataSet LoadData(string postingAccountGroup){
				DataSet ds = new DataSet();
				
				if(postingAccountGroup.Length == 0){
					myDBSetting.LoadSchema(ds, "PostingAccountGroup", "SELECT * FROM PostingAccountGroup");
				}else{
					this.myDBSetting.LoadDataSet(ds, "PostingAccountGroup", "SELECT * FROM PostingAccountGroup WHERE AccountGroup=?", true, postingAccountGroup);
				}//if

				return ds;
			}//func

			/// <summary>
			/// Expects a table named PostingAccountGroup, which is the name LoadData gives it.
			/// Database errors are translated into localized application exceptions, and the
			/// original exception is kept as the inner exception.
			/// </summary>
			protected override void SaveData(DataSet ds){
				DataTable t = ds.Tables["PostingAccountGroup"];

				try{
					this.myDBSetting.SimpleSaveDataTable(t, "SELECT * FROM PostingAccountGroup");

				}catch(PrimaryKeyException pk){
					// The duplicate message names the key in the first row, the only row an
					// entity's DataSet holds.
					string _postingAccountGroup = t.Rows[0]["AccountGroup"].ToString();
					throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, _postingAccountGroup), "", pk);
				}catch(DBConcurrencyException db){
					// A concurrency failure means another user updated or deleted the row after it
					// was loaded.
					throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), db);
				}//try
			}//func

			protected override void DeleteData(string postingAccountGroup){
				try{
					myDBSetting.ExecuteNonQuery("DELETE FROM PostingAccountGroup WHERE AccountGroup=?", postingAccountGroup);
				}catch(DBConcurrencyException){
					// A concurrency error on delete is reported as the row already being deleted.
					throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
				}catch(ContextException.MissingMasterDataException ex){
					// The message names the table that still depends on this group, using its
					// display name.
					throw new ContextException.StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, this.myDisplayName, postingAccountGroup, DataHelper.GetDisplayName(ex.DepentByTableName)));
				}//try
			}//func

		}//class PostingAccountGroupCommandSQL

	}//class PostingAccountGroupCommand

	/// <summary>
	/// Typed wrapper over one DataRow. Each property reads or writes the column of the same name as
	/// an object, so DBNull passes through unchanged and assignments go straight into the row.
	/// </summary>
	public class PostingAccountGroupRecord : BaseRecord{
		internal PostingAccountGroupRecord(DataRow row) : base(row){}

		public object AccountGroup{
			get{
				return this.myRow["AccountGroup"];
			}//get
			set{
				this.myRow["AccountGroup"]=value;
			}//set
		}//prop

		public object Description{
			get{
				return this.myRow["Description"];
			}//get
			set{
				this.myRow["Description"]=value;
			}//set
		}//prop

		public object Desc2{
			get{
				return this.myRow["Desc2"];
			}//get
			set{
				this.myRow["Desc2"]=value;
			}//set
		}//prop

		public object SalesCode{
			get{
				return this.myRow["SalesCode"];
			}//get
			set{
				this.myRow["SalesCode"]=value;
			}//set
		}//prop

		public object CashSalesCode{
			get{
				return this.myRow["CashSalesCode"];
			}//get
			set{
				this.myRow["CashSalesCode"]=value;
			}//set
		}//prop

		public object SalesReturnCode{
			get{
				return this.myRow["SalesReturnCode"];
			}//get
			set{
				this.myRow["SalesReturnCode"]=value;
			}//set
		}//prop

		public object SalesDiscountCode{
			get{
				return this.myRow["SalesDiscountCode"];
			}//get
			set{
				this.myRow["SalesDiscountCode"]=value;
			}//set
		}//prop

		public object PurchaseDiscountCode{
			get{
				return this.myRow["PurchaseDiscountCode"];
			}//get
			set{
				this.myRow["PurchaseDiscountCode"]=value;
			}//set
		}//prop

		public object PurchaseCode{
			get{
				return this.myRow["PurchaseCode"];
			}//get
			set{
				this.myRow["PurchaseCode"]=value;
			}//set
		}//prop

		public object PurchaseReturnCode{
			get{
				return this.myRow["PurchaseReturnCode"];
			}//get
			set{
				this.myRow["PurchaseReturnCode"]=value;
			}//set
		}//prop
	}//class PostingAccountGroupRecord

	/// <summary>
	/// Editable record bound to the first row of a DataSet loaded by the command, holding its own
	/// script object. Save hands it back to the command that created it.
	/// </summary>
	public class PostingAccountGroupEntity : PostingAccountGroupRecord{
		private PostingAccountGroupCommand			myCommand;
		/// <summary>
		/// Internal so the command can copy and save the whole set, not just the wrapped row.
		/// </summary>
		internal DataSet							myDataSet;
		/// <summary>
		/// LastUpdate as read when the entity was built; SetLastUpdate always writes this value
		/// plus one, so repeated calls do not keep incrementing.
		/// </summary>
		private int									myLastUpdate;
		internal ScriptObject						myScriptObject;	//script object of this object

		public PostingAccountGroupEntity(PostingAccountGroupCommand cmd, DataSet ds) : base(ds.Tables[0].Rows[0]){
			this.myCommand	    = cmd;
			this.myDataSet		= ds;
			// Each entity gets its own script object, and every hook for this record runs through
			// it.
			this.myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "PostingAccountGroup");
			myLastUpdate	    = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);

			// Hooked before GetPostingAccountGroup calls SetLastUpdate, so that update, and every
			// later column change in the table, runs the OnColumnChanged script.
			this.PostingAccountGroupTable.ColumnChanged += new DataColumnChangeEventHandler(PostingAccountGroupTable_ColumnChanged);
		}//functor

		public PostingAccountGroupCommand Command{
			get{
				return this.myCommand;
			}//get
		}//prop
		
		public DataTable PostingAccountGroupTable{
			get{
				return this.myDataSet.Tables[0];
			}//get
		}//prop

		public ScriptObject ScriptObject{
			get{
				return this.myScriptObject;
			}//get
		}//func

		/// <summary>
		/// True whenever the DataSet has any added, modified or deleted row, which includes a
		/// freshly created entity whose row is Added.
		/// </summary>
		public bool IsModified{
			get{
				return this.myDataSet.GetChanges() != null;
			}//get
		}//prop

		public DataRow Row{
			get{
				return this.myRow;
			}//get
		}//prop

		internal void SetLastUpdate(){
			this.myRow["LastUpdate"] = this.myLastUpdate+1;
		}//function

		/// <summary>
		/// Passes only the changed column's name; the script reads values through the record.
		/// </summary>
		private void PostingAccountGroupTable_ColumnChanged(object sender, DataColumnChangeEventArgs e){
			PostingAccountGroupColumnChangedEventArgs p = new PostingAccountGroupColumnChangedEventArgs(e.Column.ColumnName, this);
			this.ScriptObject.RunMethod("OnColumnChanged", new Type[]{p.GetType()}, new object[]{p});
		}//event

		public void Save(){
			this.myCommand.SavePostingAccountGroup(this);
		}//func
	}//class PostingAccountGroupEntity

	/// <summary>
	/// Base arguments for script hooks, exposing the entity as its plain record type and the
	/// database setting of the command that owns it.
	/// </summary>
	public class PostingAccountGroupEventArgs{
		protected PostingAccountGroupEntity myEntity;

		internal PostingAccountGroupEventArgs(PostingAccountGroupEntity entity){
			this.myEntity = entity;
		}//functor

		public PostingAccountGroupRecord MasterRecord{
			get{
				return this.myEntity;
			}//get
		}//prop

		public DBSetting DBSetting{
			get{
				return this.myEntity.Command.DBSetting;
			}//get
		}//prop
	}//class PostingAccountGroupEventArgs

	public class PostingAccountGroupColumnChangedEventArgs : PostingAccountGroupEventArgs{
		private string myColumnName;

		internal PostingAccountGroupColumnChangedEventArgs(string columnName, PostingAccountGroupEntity entity) : base(entity){
			this.myColumnName = columnName;
		}//functor

		public string ChangedColumnName{
			get{
				return this.myColumnName;
			}//get
		}//prop
	}//class PostingAccountGroupColumnChangedEventArgs

	/// <summary>
	/// The command reads ErrorMessage and the internal abort flag after the BeforeSave script
	/// returns; either one cancels the save.
	/// </summary>
	public class PAGroupBeforeSaveEventArgs : PostingAccountGroupEventArgs{
		internal bool myAbort = false;
		private string myErrorMessage = "";

		internal PAGroupBeforeSaveEventArgs(PostingAccountGroupEntity entity) : base(entity){
			myErrorMessage = "";
		}//constructor

		public string ErrorMessage{
			set{
				this.myErrorMessage = value;
			}
			get{
				return this.myErrorMessage;
			}
		}//property

		public void AbortSave(){
			this.myAbort = true;
		}//func
	
	}//class PAGroupBeforeSaveEventArgs

	/// <summary>
	/// Read by DeletePostingAccountGroup after BeforeDelete: a non-empty message or AbortDelete
	/// stops the delete before any database call is made.
	/// </summary>
	public class PostingAccountGroupBeforeDeleteEventArgs : PostingAccountGroupEventArgs{
		internal bool myAbort = false;
		private string myErrorMessage = "";

		internal PostingAccountGroupBeforeDeleteEventArgs(PostingAccountGroupEntity entity) : base(entity){
			myErrorMessage = "";
		}//functor

		public string ErrorMessage{
			set{
				this.myErrorMessage = value;
			}//set
			get{
				return this.myErrorMessage;
			}//get
		}//prop

		public void AbortDelete(){
			this.myAbort = true;
		}//func
	}//class PostingAccountGroupBeforeDeleteEventArgs
}
