/*
 * Manages item type master records and the audit, activity and script events around each change.
 * The static Create factory picks the SQL subclass for the server type and attaches the database
 * setting and user authentication. Virtual load, save and delete hooks are overridden by the
 * nested SQL class, and SaveItemType, DeleteItemType, NewItemType and GetItemType wrap those
 * hooks. A static asynchronous dataset updater is shared by every instance and is notified after
 * each save or delete. ItemTypeRecord exposes the columns of one DataRow as untyped read/write
 * properties.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.Stock.ItemType {
    /// <summary>
    /// Base class that holds the database setting, display name and authentication, with default
    /// hooks that do nothing or return null. A command only works through Create, because the
    /// constructor is internal and does not set the database setting.
    /// </summary>
    public class ItemTypeCommand {
		protected DBSetting myDBSetting;
		protected String myDisplayName;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		/// <summary>
		/// Static, so one updater is shared by all commands, whatever database setting each uses;
		/// it is created the first time DataSetUpdate is read.
		/// </summary>
		private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;

		internal ItemTypeCommand() {
			myDisplayName = Localizer.GetString(BaseStringId.Code_ItemType);
		}

		/// <summary>
		/// Only the SQL server type produces a command; any other type goes to
		/// ThrowServerTypeNotSupportedException. Authentication comes from GetOrCreate, keyed on
		/// the same database setting.
		/// </summary>
		public static ItemTypeCommand Create(DBSetting dbSetting) {
			ItemTypeCommand command = null;

			if (dbSetting.ServerType == DBServerType.SQL) {
				command = new ItemTypeCommandSQL();
			}
			else{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			command.myDBSetting = dbSetting;
			command.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			return command;
		}

		public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate {
			get {
				if (myDataSetUpdate == null)
					myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
				return myDataSetUpdate;
			}
		}

        public class ItemTypeCommandSQL : ItemTypeCommand {
			public override DataTable LoadBrowseTable() {
				return myDBSetting.GetDataTable("SELECT * FROM ItemType ORDER BY ItemType", true);
			}

			/// <summary>
			/// An empty key loads only the table schema, giving an empty ItemType table that
			/// NewItemType adds its row to. Any other key loads the matching row through a
			/// parameterised query, which can return zero rows.
			/// </summary>
			public override DataSet LoadData(String itemType){
				DataSet ds = new DataSet();
				if (itemType.Length == 0) {
					myDBSetting.LoadSchema(ds,"ItemType","SELECT * FROM ItemType");
				} 
				else{
					myDBSetting.LoadDataSet(ds,"ItemType","SELECT * FROM ItemType WHERE ItemType=?",true,itemType);
				}
				return ds;
			}

			/// <summary>
			/// Turns database failures into localized messages. A concurrency failure reports the
			/// row as already deleted. A missing master data failure names this record and the
			/// dependent table's display name, taken from DepentByTableName.
			/// </summary>
			protected override void DeleteData(String itemType){
				try{
					myDBSetting.ExecuteNonQuery("DELETE FROM ItemType WHERE ItemType=?",itemType);
				}
				catch(DBConcurrencyException dbe) {
					throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted), dbe);
				}
				catch (MissingMasterDataException ex) {
					throw new StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, myDisplayName, itemType, DataHelper.GetDisplayName(ex.DepentByTableName)));
				}
			}

			/// <summary>
			/// The duplicate key message quotes the ItemType value of the first row in the table,
			/// which is the only row the entity load paths put there.
			/// </summary>
			protected override void SaveData(DataSet ds){
				DataTable ItemTypeTable = ds.Tables["ItemType"];
				try{
                    myDBSetting.SimpleSaveDataTable(ItemTypeTable, "SELECT * FROM ItemType");
				}
				catch (PrimaryKeyException ex) {
					String itemType = ItemTypeTable.Rows[0]["ItemType"].ToString();
					throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, itemType), "", ex);
				}
				catch(DBConcurrencyException dbe) {
					throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted),dbe);
				}
			}
		}

		public DBSetting DBSetting {
			get{
				return myDBSetting;
			}
		}

		public String DisplayName {
			get{
				return myDisplayName;
			}
		}

		public CYDETOR.TelroNex.Authentication.UserAuthentication UserAuthentication {
			get {
				return myUserAuthentication;
			}
		}

		public virtual DataTable LoadBrowseTable(){
			return null;
		}

		public virtual DataSet LoadData(String itemType){
			return null;
		}

		protected virtual void SaveData(DataSet ds){
		}

		/// <summary>
		/// Order matters: validate the key, stamp LastUpdate, write the audit and activity entries,
		/// run the BeforeSave script, save, notify the updater, then run AfterSave.
		/// </summary>
		public void SaveItemType(ItemTypeEntity itemType) {
			if (itemType.ItemType.ToString().Length == 0) {
				throw new EmptyItemTypeException();
			}
			itemType.SetLastUpdate();
			string aDescription;

			// For an edited row the original ItemType value is logged, so renaming A to B is
			// recorded under A. The audit detail lists only the columns that changed.
			if (itemType.Row.RowState == DataRowState.Modified) {
				aDescription = itemType.Row["ItemType", DataRowVersion.Original].ToString();

                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit,
                    Localizer.GetString(ItemTypeString.EditItemTypeAuditTrail, aDescription), GenerateAuditTrailEventMessage(itemType.Row));
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemTypeString.UpdatedItemType, myUserAuthentication.LoginUserID, aDescription), "");
            }
            else {            //new
				// A new row is logged under its current key with no column detail.
				aDescription = itemType.ItemType.ToString();
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Add,
                    Localizer.GetString(ItemTypeString.NewItemTypeAuditTrail, aDescription), "");
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemTypeString.CreatedItemType, myUserAuthentication.LoginUserID), "");
            }
			
			ItemTypeBeforeSaveEventArgs beforeSaveEvent = new ItemTypeBeforeSaveEventArgs(itemType);
			itemType.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveEvent.GetType() }, new object[] { beforeSaveEvent });
			// The script can stop the save in two ways: a non-empty ErrorMessage raises it as the
			// exception text, and the abort flag raises an exception with an empty message. The
			// audit and activity entries were already written before this check.
			if (beforeSaveEvent.ErrorMessage != null && beforeSaveEvent.ErrorMessage.Length > 0) {
				throw new StandardApplicationException(beforeSaveEvent.ErrorMessage);
			}
			if (beforeSaveEvent.myAbort) {
				throw new StandardApplicationException("");
			}

			// The copy is taken before SaveData, so the updater gets the dataset as it stood
			// before saving. The action is passed as Insert for both new and edited rows.
			DataSet updateDataSet = itemType.myDataSet.Copy();
			this.SaveData(itemType.myDataSet);
			DataSetUpdate.Update(myDBSetting, updateDataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Insert);

			ItemTypeEventArgs saveEvent = new ItemTypeEventArgs(itemType);
			itemType.ScriptObject.RunMethod("AfterSave", new Type[] { saveEvent.GetType() }, new object[] { saveEvent });
		}

		/// <summary>
		/// The row is loaded first so the scripts and the audit message can see it. When no row is
		/// found, the delete is reported as if the row was already deleted.
		/// </summary>
		public void DeleteItemType(String itemType) {
			DataSet ds = this.LoadData(itemType);
			if (ds.Tables[0].Rows.Count == 0) {
				throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
			}
			ItemTypeEntity itemType_ = new ItemTypeEntity(this, ds);
			ItemTypeBeforeDeleteEventArgs beforeDeleteEvent = new ItemTypeBeforeDeleteEventArgs(itemType_);
			itemType_.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeleteEvent.GetType() }, new object[] { beforeDeleteEvent });
			if (beforeDeleteEvent.ErrorMessage != null && beforeDeleteEvent.ErrorMessage.Length > 0) {
				throw new StandardApplicationException(beforeDeleteEvent.ErrorMessage);
			}
			if (beforeDeleteEvent.myAbort) {
				throw new StandardApplicationException("");
			}
			// Unlike a save, the audit and activity entries are written only after the row is
			// deleted. The loaded row is unchanged, so its audit message lists every column.
			DeleteData(itemType);
            DataSetUpdate.Update(myDBSetting, ds, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);


            AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete,
                Localizer.GetString(ItemTypeString.DeleteItemTypeAuditTrail, itemType), GenerateAuditTrailEventMessage(itemType_.Row));
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemTypeString.DeletedItemType, myUserAuthentication.LoginUserID, itemType), "");

			ItemTypeEventArgs deleteEvent = new ItemTypeEventArgs(itemType_);
			itemType_.ScriptObject.RunMethod("AfterDelete", new Type[] { deleteEvent.GetType() }, new object[] { deleteEvent });
		}

		protected virtual void DeleteData(String itemType){}

		/// <summary>
		/// The new row starts with an empty key and LastUpdate 0. The OnNewItemType script can then
		/// fill defaults before the entity is returned. SaveItemType rejects the row if the key is
		/// still empty.
		/// </summary>
		public ItemTypeEntity NewItemType() {
			DataSet ds = this.LoadData("");
			DataRow dr = ds.Tables[0].NewRow();
			dr["ItemType"] = "";
			dr["LastUpdate"] = 0;
			ds.Tables[0].Rows.Add(dr);

			ItemTypeEntity itemType = new ItemTypeEntity(this, ds);
			ItemTypeEventArgs newEvent = new ItemTypeEventArgs(itemType);
			itemType.ScriptObject.RunMethod("OnNewItemType", new Type[] { newEvent.GetType() }, new object[] { newEvent });
			return itemType;			
		}

		/// <summary>
		/// Returns null rather than throwing when no row matches the key.
		/// </summary>
		public ItemTypeEntity GetItemType(String itemType) {
			DataSet ds = this.LoadData(itemType);
			if (ds.Tables[0].Rows.Count == 0) {
				return null;
			}
			else{
				ItemTypeEntity itemTypeEntity = new ItemTypeEntity(this, ds);
				return itemTypeEntity; 
			}
		}

		/// <summary>
		/// Builds one line per column and skips LastUpdate and MarkupRatio. Five known columns get
		/// localized labels, and any other column uses its raw name. For a modified row, only
		/// columns whose original and current values differ are written as "label: old To new". For
		/// example, Description changed from Spare to Parts gives "Description: Spare To Parts",
		/// with the label and the word To localized. For any other row state, every remaining
		/// column is written with its current value. Note holds rich text and is converted to plain
		/// text in both cases.
		/// </summary>
		private String GenerateAuditTrailEventMessage(DataRow row) {
			StringBuilder msg = new StringBuilder();
			foreach (DataColumn column in row.Table.Columns) {
				if (column.ColumnName == "LastUpdate") {
					continue;
				}
				if (column.ColumnName == "MarkupRatio") {
					continue;
				}
				String columnName;
				if (column.ColumnName == "ItemType") {
					columnName = Localizer.GetString(ItemTypeString.ItemType);
				}
				else if (column.ColumnName == "Description") {
					columnName = Localizer.GetString(ItemTypeString.Description);
				}
				else if (column.ColumnName == "Desc2") {
					columnName = Localizer.GetString(ItemTypeString.Desc2);
                }
                else if (column.ColumnName == "Note") {
                    columnName = Localizer.GetString(ItemTypeString.Note);
                }
                else if (column.ColumnName == "ShortCode") {
					columnName = Localizer.GetString(ItemTypeString.ShortCode);
				}
				else {
					columnName = column.ColumnName;
				}
				if (row.RowState == DataRowState.Modified) {
					if (!row[column, DataRowVersion.Original].Equals(row[column])) {
						if (column.ColumnName == "Note") {
							msg.AppendLine(columnName + ": " + Rtf.RichTextToPlainText(row[column, DataRowVersion.Original].ToString()) + " " + CYDETOR.Localization.Localizer.GetString(ItemTypeString.To) + " " + Rtf.RichTextToPlainText(row[column].ToString()));
						}
						else {
							msg.AppendLine(columnName + ": " + row[column, DataRowVersion.Original] + " " +
								CYDETOR.Localization.Localizer.GetString(ItemTypeString.To) + " " + row[column]);
						}
					}
				}
				else {
					if (column.ColumnName == "Note") {
						msg.AppendLine(columnName + ": " + Rtf.RichTextToPlainText(row[column].ToString()));
					}
					else {
						msg.AppendLine(columnName + ": " + row[column]);
					}
				}
			}
			return msg.ToString();
		}
	}

    /// <summary>
    /// Each property reads and writes the wrapped row directly, so setting a value changes the
    /// row's state in its DataTable. UserData is kept only on this object and is never written to
    /// the row.
    /// </summary>
    public class ItemTypeRecord : BaseRecord {
		private object myUserData;
        internal ItemTypeRecord(DataRow row) : base(row) {
        }

        public Object UserData {
            get {
                return myUserData;
            }
            set {
                myUserData = value;
            }
        }

        public Object ItemType {
            get {
                return myRow["ItemType"];
            }
            set {
                myRow["ItemType"] = value;
            }
        }

        public Object ShortCode {
            get {
                return myRow["ShortCode"];
            }
            set {
                myRow["ShortCode"] = value;
            }
        }

        public Object Description {
            get {
                return myRow["Description"];
            }
            set {
                myRow["Description"] = value;
            }
        }

        public Object Desc2 {
            get {
                return myRow["Desc2"];
            }
            set {
                myRow["Desc2"] = value;
            }
        }

        public Object Note {
            get {
                return myRow["Note"];
            }
            set {
                myRow["Note"] = value;
            }
        }
    }
}
