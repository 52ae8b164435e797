/*
 * Manages item group master records: a command object loads, creates, saves and deletes rows of
 * the ItemGroup table, and an entity wraps the one loaded row together with its DataSet. Create
 * picks the SQL subclass by server type and caches default account codes from the registry, which
 * the entity's LoadDefaultAccounts later copies into its row. Saving and deleting run script
 * hooks, where BeforeSave and BeforeDelete can veto through an error message or an abort flag.
 * They also write audit trail and activity entries, persist through the overridable data methods
 * and queue the change on a static AsyncDataSetUpdate shared by all commands. The entity forwards
 * every column change of its table to the script's OnColumnChanged hook.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.RegistryID.DefaultAccount;

namespace CYDETOR.TelroNex.Stock.ItemGroup
{
    #region ItemGroup

    public class ItemGroupCommand
    {
        /// <summary>
        /// Only DBServerType.SQL produces a command; any other type goes to
        /// ThrowServerTypeNotSupportedException. The eight default account codes are read from the
        /// registry once, here, and kept on the command. A registry change therefore reaches
        /// LoadDefaultAccounts only through a command created after it.
        /// </summary>
        public static ItemGroupCommand Create(DBSetting dbSetting)
        {
            ItemGroupCommand cmd = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                cmd = new ItemGroupCommandSQL();
            }
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            cmd.myDBSetting = dbSetting;
            cmd.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            DBRegistry registry = DBRegistry.Create(dbSetting);
            cmd.mySalesDiscountCode = registry.GetString(new DiscountAccountID());
            cmd.mySalesCode = registry.GetString(new SaleAccountID());
            cmd.myCashSalesCode = registry.GetString(new CashSaleAccountID());
            cmd.mySalesReturnCode = registry.GetString(new SalesReturnAccountID());
            cmd.myPurchaseDiscountCode = registry.GetString(new PurchaseDiscountAccountID());
            cmd.myPurchaseCode = registry.GetString(new PurchaseAccountID());
            cmd.myPurchaseReturnCode = registry.GetString(new PurchaseReturnAccountID());
            cmd.myBalanceStockCode = registry.GetString(new BalanceStockAccountID());
            return cmd;
        }

        /// <summary>
        /// Created on first access and stored in a static field, so every command instance,
        /// whatever its DBSetting, queues its saves and deletes on the same AsyncDataSetUpdate.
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

        protected DBSetting myDBSetting;
        protected string myDisplayName;
        private static AsyncDataSetUpdate myDataSetUpdate;

        /// <summary>
        /// Default account codes filled by Create and read by ItemGroupEntity.LoadDefaultAccounts,
        /// where an empty string means no default and is written to the row as DBNull.
        /// </summary>
        internal string mySalesCode;
        internal string myCashSalesCode;
        internal string mySalesReturnCode;
        internal string mySalesDiscountCode;
        internal string myPurchaseDiscountCode;
        internal string myPurchaseCode;
        internal string myPurchaseReturnCode;
        internal string myBalanceStockCode;
        internal UserAuthentication myUserAuthentication;

        /// <summary>
        /// Internal, so instances come from Create. The localized display name is later inserted
        /// into the duplicate-key and missing-master-data messages of the SQL subclass.
        /// </summary>
        internal ItemGroupCommand()
        {
            this.myDisplayName = Localizer.GetString((Enum)BaseStringId.Code_ItemGroup);
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public string DisplayName
        {
            get { return myDisplayName; }
        }

        public UserAuthentication UserAuthentication
        {
            get
            {
                return myUserAuthentication;
            }
        }

        /// <summary>
        /// The base versions of the data methods return null or do nothing. The public methods
        /// index into LoadData's result directly, so a working subclass has to override LoadData.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        /// <summary>
        /// Expected contract, as the SQL override keeps it: an empty code yields the ItemGroup
        /// schema with no rows, which NewItemGroup relies on. Any other code yields the matching
        /// row in Tables[0].
        /// </summary>
        protected virtual DataSet LoadData(string itemGroup)
        {
            return null;
        }

        protected virtual void SaveData(DataSet ds)
        {
        }

        /// <summary>
        /// Steps run in this order: reject an empty code, advance LastUpdate, write audit and
        /// activity entries, run BeforeSave, persist, queue a copy, run AfterSave. The log entries
        /// are written before the hook and the database save, so they already exist if either of
        /// those throws.
        /// </summary>
        public void SaveItemGroup(ItemGroupEntity itemGroup)
        {
            // A DBNull code also fails this test, because DBNull.ToString() returns an empty
            // string.
            if (itemGroup.ItemGroup.ToString().Length == 0)
                throw new EmptyItemGroupException();
            // The stamp is the last saved value + 1, not the current column value, so each save
            // of one entity advances it. For example, loaded with 4, the first save writes 5 and
            // the next writes 6.
            itemGroup.SetLastUpdate();
            string itemGroupCode;
            // A row loaded from the database is Modified by now even if nothing else changed,
            // because SetLastUpdate has just written LastUpdate. So the else branch in practice
            // handles rows added by NewItemGroup.
            if (itemGroup.Row.RowState == DataRowState.Modified)
            {
                // The original key value is used, so a renamed group is logged under its old code.
                // For example, renaming A to B logs an edit of A, and the change to B shows up in
                // the generated message.
                itemGroupCode = itemGroup.Row["ItemGroup", DataRowVersion.Original].ToString();
                CYDETOR.TelroNex.Common.AuditTrail.Log(this.myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit,
                    Localizer.GetString(ItemGroupString.EditItemGroupAuditTrail, itemGroupCode), this.GenerateAuditTrailEventMessage(itemGroup.Row));
                CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ItemGroupString.UpdatedItemGroup, myUserAuthentication.LoginUserID, itemGroupCode), "");
            }
            else
            {
                itemGroupCode = itemGroup.ItemGroup.ToString();
                CYDETOR.TelroNex.Common.AuditTrail.Log(this.myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.New,
                    Localizer.GetString(ItemGroupString.NewItemGroupAuditTrail, itemGroupCode), "");
                CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ItemGroupString.CreatedItemGroup, myUserAuthentication.LoginUserID), "");
            }

            ItemGroupBeforeSaveEventArgs e = new ItemGroupBeforeSaveEventArgs(itemGroup);
            // The script may set ErrorMessage or call AbortSave. The message is checked first, so
            // a script that does both gets its message in the exception.
            itemGroup.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new Object[] { e });
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);

            // An abort without a message still stops the save, with an exception that carries
            // empty text.
            if (e.myAbort)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

            // The copy is taken before SaveData, so the queued update receives the data with the
            // row states it had before persisting. DataSet.Copy keeps row states as well as
            // values.
            DataSet copiedDataSet = itemGroup.myDataSet.Copy();
            SaveData(itemGroup.myDataSet);
            DataSetUpdate.Update(myDBSetting, copiedDataSet, AsyncDataSetUpdateAction.Save);

            ItemGroupEventArgs eventArgs = new ItemGroupEventArgs(itemGroup);
            itemGroup.ScriptObject.RunMethod("AfterSave", new Type[] { eventArgs.GetType() }, new Object[] { eventArgs });
        }

        /// <summary>
        /// The row is read fresh by code rather than taken from a caller's entity. Zero rows is
        /// reported with the same updated-or-deleted message a concurrency failure gives. Unlike
        /// SaveItemGroup, the audit and activity entries here are written only after DeleteData
        /// succeeds.
        /// </summary>
        public void DeleteItemGroup(string itemGroup)
        {
            DataSet dataSet = LoadData(itemGroup);
            if (dataSet.Tables[0].Rows.Count == 0)
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted));

            ItemGroupEntity entity = new ItemGroupEntity(this, dataSet);
            ItemGroupBeforeDeleteEventArgs e = new ItemGroupBeforeDeleteEventArgs(entity);
            entity.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new Object[] { e });
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);

            if (e.myAbort)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

            DeleteData(itemGroup);
            // The queued DataSet is the one loaded above, so it still holds the row as it was read
            // before the delete.
            DataSetUpdate.Update(myDBSetting, dataSet, AsyncDataSetUpdateAction.Delete);

            CYDETOR.TelroNex.Common.AuditTrail.Log(this.myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete,
                Localizer.GetString(ItemGroupString.DeleteItemGroupAuditTrail, itemGroup), GenerateAuditTrailEventMessage(entity.Row));
            CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ItemGroupString.DeletedItemGroup, myUserAuthentication.LoginUserID, itemGroup), "");

            ItemGroupEventArgs eventArgs = new ItemGroupEventArgs(entity);
            entity.ScriptObject.RunMethod("AfterDelete", new Type[] { eventArgs.GetType() }, new Object[] { eventArgs });
        }

        protected virtual void DeleteData(string itemGroup)
        {
        }

        /// <summary>
        /// LoadData("") returns only the schema. One row is added with an empty code and LastUpdate
        /// 0, and it must be added before the entity is built, because the constructor wraps
        /// Rows[0]. Trace: the constructor reads 0, the row is Added and has no Original version,
        /// so the first save writes LastUpdate 1. Default accounts are not applied here; the
        /// OnNewItemGroup hook or the caller must do that.
        /// </summary>
        public ItemGroupEntity NewItemGroup()
        {
            DataSet dataSet = LoadData("");

            DataRow row = dataSet.Tables[0].NewRow();
            row["ItemGroup"] = "";
            row["LastUpdate"] = 0;
            dataSet.Tables[0].Rows.Add(row);
            ItemGroupEntity entity = new ItemGroupEntity(this, dataSet);

            ItemGroupEventArgs e = new ItemGroupEventArgs(entity);
            entity.ScriptObject.RunMethod("OnNewItemGroup", new Type[] { e.GetType() }, new Object[] { e });
            return entity;
        }

        /// <summary>
        /// Returns null instead of throwing when no row matches the code.
        /// </summary>
        public ItemGroupEntity GetItemGroup(string itemGroup)
        {
            DataSet dataSet = LoadData(itemGroup);
            if (dataSet.Tables[0].Rows.Count == 0)
                return null;
            else
                return new ItemGroupEntity(this, dataSet);
        }

        /// <summary>
        /// Builds one line per column and skips LastUpdate and MarkupRatio. Known columns get
        /// localized labels and any other column shows its raw name. For a Modified row only
        /// changed columns are listed, as label, old value, the localized "To" word and new value.
        /// For example, Description changing from Bolts to Nuts gives "Description: Bolts
        /// &lt;To&gt; Nuts". For any other row state every column is listed with its current value.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder buffer = new StringBuilder();
            foreach (DataColumn column in (row.Table).Columns)
            {
                if (column.ColumnName == "LastUpdate" || column.ColumnName == "MarkupRatio")
                    continue;

                string columnDisplayName;
                if (column.ColumnName == "ItemGroup")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.ItemGroup);
                }
                else if (column.ColumnName == "Description")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.Description);
                }
                else if (column.ColumnName == "Desc2")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.Desc2);
                }
                else if (column.ColumnName == "Note")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.Note);
                }
                else if (column.ColumnName == "SalesCode")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.SalesAccountCode);
                }
                else if (column.ColumnName == "CashSalesCode")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.CashSaleAccountCode);
                }
                else if (column.ColumnName == "SalesReturnCode")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.SalesReturnAccountCode);
                }
                else if (column.ColumnName == "SalesDiscountCode")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.SalesDiscountAccountCode);
                }
                else if (column.ColumnName == "PurchaseDiscountCode")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.PurchaseDiscountAccountCode);
                }
                else if (column.ColumnName == "PurchaseCode")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.PurchaseAccountCode);
                }
                else if (column.ColumnName == "PurchaseReturnCode")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.PurchaseReturnAccountCode);
                }
                else if (column.ColumnName == "ShortCode")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.ShortCode);
                }
                else if (column.ColumnName == "BalanceStockCode")
                {
                    columnDisplayName = Localizer.GetString(ItemGroupString.BalanceStockAccountCode);
                }
                else
                {
                    columnDisplayName = column.ColumnName;
                }

                if (row.RowState == DataRowState.Modified)
                {
                    // Compares the boxed values, so a change from DBNull to an empty string counts
                    // as a change and is logged.
                    if (!row[column, DataRowVersion.Original].Equals(row[column]))
                    {
                        // Note holds rich text, so both versions are converted to plain text
                        // before being written to the audit message.
                        if (column.ColumnName == "Note")
                        {
                            buffer.AppendLine(columnDisplayName + ": " + Rtf.RichTextToPlainText(row[column, DataRowVersion.Original].ToString()) + " "
                                            + Localizer.GetString(ItemGroupString.To) + " " + Rtf.RichTextToPlainText(row[column].ToString()));
                        }
                        else
                        {
                            buffer.AppendLine(columnDisplayName + ": " + row[column, DataRowVersion.Original] + " "
                                            + Localizer.GetString(ItemGroupString.To) + " " + row[column]);
                        }
                    }
                }
                else
                {
                    if (column.ColumnName == "Note")
                    {
                        buffer.AppendLine(columnDisplayName + ": " + Rtf.RichTextToPlainText(row[column].ToString()));
                    }
                    else
                    {
                        buffer.AppendLine(columnDisplayName + ": " + row[column]);
                    }
                }
            }

            return buffer.ToString();
        }

        /// <summary>
        /// SQL implementation of the data methods, all working on the ItemGroup table with
        /// ItemGroup as the key column.
        /// </summary>
        public class ItemGroupCommandSQL : ItemGroupCommand
        {
            public override DataTable LoadBrowseTable()
            {
                return myDBSetting.GetDataTable("SELECT * FROM ItemGroup ORDER BY ItemGroup", true);
            }

            /// <summary>
            /// The table is named ItemGroup in the DataSet, and SaveData looks it up by that name.
            /// </summary>
            protected override DataSet LoadData(string itemGroup)
            {
                DataSet ds = new DataSet();
                if (itemGroup.Length == 0)
                    myDBSetting.LoadSchema(ds, "ItemGroup", "SELECT * FROM ItemGroup");
                else
                    myDBSetting.LoadDataSet(ds, "ItemGroup", "SELECT * FROM ItemGroup WHERE ItemGroup=?", true, itemGroup);
                return ds;
            }

            /// <summary>
            /// Database failures are turned into localized messages. A concurrency failure becomes
            /// the updated-or-deleted DataAccessException. A MissingMasterDataException becomes a
            /// message naming this entity, the code and the display name of the dependent table
            /// given by the exception.
            /// </summary>
            protected override void DeleteData(string itemGroup)
            {
                try
                {
                    myDBSetting.ExecuteNonQuery("DELETE FROM ItemGroup WHERE ItemGroup=?", itemGroup);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
                }
                catch (MissingMasterDataException ex)
                {
                    throw new StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, myDisplayName, itemGroup, CYDETOR.TelroNex.Data.DataHelper.GetDisplayName(ex.DepentByTableName)));
                }
            }

            /// <summary>
            /// A duplicate key is reported with the code in Rows[0], the single row an entity
            /// holds. A concurrency failure, such as a LastUpdate that no longer matches, becomes
            /// the updated-or-deleted message.
            /// </summary>
            protected override void SaveData(DataSet ds)
            {
                DataTable table = ds.Tables["ItemGroup"];
                try
                {
                    myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM ItemGroup");
                }
                catch (CYDETOR.Data.PrimaryKeyException ex)
                {
                    string code = table.Rows[0]["ItemGroup"].ToString();
                    throw new CYDETOR.Data.PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, code), "", ex);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
                }
            }
        }
    }

    /// <summary>
    /// Typed view over one DataRow. Every setter writes straight into the row, so each assignment
    /// raises the table's ColumnChanged event. UserData lives only on this object and is never
    /// written to the row or saved.
    /// </summary>
    public class ItemGroupRecord : BaseRecord
    {
        private Object myUserData;

        internal ItemGroupRecord(DataRow row)
            : base(row)
        {
        }

        #region Public Properties

        public Object UserData
        {
            get { return myUserData; }
            set { myUserData = value; }
        }

        /// <summary>
        /// Properties are typed Object, so DBNull passes through unchanged, and callers must handle
        /// it themselves.
        /// </summary>
        public Object ItemGroup
        {
            get { return myRow["ItemGroup"]; }
            set { myRow["ItemGroup"] = value; }
        }

        public Object ShortCode
        {
            get { return myRow["ShortCode"]; }
            set { myRow["ShortCode"] = value; }
        }

        public Object Description
        {
            get { return myRow["Description"]; }
            set { myRow["Description"] = value; }
        }

        public Object Desc2
        {
            get { return myRow["Desc2"]; }
            set { myRow["Desc2"] = value; }
        }

        public Object Note
        {
            get { return myRow["Note"]; }
            set { myRow["Note"] = value; }
        }


        public Object SalesCode
        {
            get { return myRow["SalesCode"]; }
            set { myRow["SalesCode"] = value; }
        }

        public Object CashSalesCode
        {
            get { return myRow["CashSalesCode"]; }
            set { myRow["CashSalesCode"] = value; }
        }

        public Object SalesReturnCode
        {
            get { return myRow["SalesReturnCode"]; }
            set { myRow["SalesReturnCode"] = value; }
        }

        public Object SalesDiscountCode
        {
            get { return myRow["SalesDiscountCode"]; }
            set { myRow["SalesDiscountCode"] = value; }
        }

        public Object PurchaseCode
        {
            get { return myRow["PurchaseCode"]; }
            set { myRow["PurchaseCode"] = value; }
        }

        public Object PurchaseReturnCode
        {
            get { return myRow["PurchaseReturnCode"]; }
            set { myRow["PurchaseReturnCode"] = value; }
        }

        public Object PurchaseDiscountCode
        {
            get { return myRow["PurchaseDiscountCode"]; }
            set { myRow["PurchaseDiscountCode"] = value; }
        }

        public Object BalanceStockCode
        {
            get { return myRow["BalanceStockCode"]; }
            set { myRow["BalanceStockCode"] = value; }
        }

        #endregion
    }

    /// <summary>
    /// Wraps Rows[0] of the first table of the given DataSet, so the constructor needs at least one
    /// row. It subscribes to that table's ColumnChanged event. As a result, writes made by
    /// SetLastUpdate and LoadDefaultAccounts also run the script's OnColumnChanged.
    /// </summary>
    public class ItemGroupEntity : ItemGroupRecord
    {
        private ItemGroupCommand myCommand;
        internal DataSet myDataSet;
        private int myLastUpdate;
        internal ScriptObject myScriptObject;

        public ItemGroupEntity(ItemGroupCommand cmd, DataSet ds)
            : base(ds.Tables[0].Rows[0])
        {
            myCommand = cmd;
            myDataSet = ds;

            myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "ItemGroup");
            // Holds the LastUpdate value the row had when wrapped. SetLastUpdate falls back to it
            // for rows without an Original version.
            myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);
            ItemGroupTable.ColumnChanged += new DataColumnChangeEventHandler(ItemGroupTable_ColumnChanged);
        }

        private void ItemGroupTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            ItemGroupColumnChangedEventArgs eventArg = new ItemGroupColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnColumnChanged", new Type[] { eventArg.GetType() }, new Object[] { eventArg });
        }

        /// <summary>
        /// Delegates to the command, so saving follows the validation, hook and logging order of
        /// SaveItemGroup.
        /// </summary>
        public void Save()
        {
            myCommand.SaveItemGroup(this);
        }

        /// <summary>
        /// 設定與檢查Edit Version Control之用
        /// </summary>
        internal void SetLastUpdate()
        {
            // Prefers the Original version whenever one exists. As long as changes are not
            // accepted, a retried save writes the same stamp: with an original of 4, a failed save
            // and its retry both write 5.
            if (myRow.HasVersion(DataRowVersion.Original))
                myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate", DataRowVersion.Original]);
            myRow["LastUpdate"] = myLastUpdate + 1;
        }

        /// <summary>
        /// Copies each cached default code into its column and writes DBNull where the cached code
        /// is empty. Each of the eight writes raises ColumnChanged and runs OnColumnChanged once.
        /// EndEdit then commits any pending edit on the row.
        /// </summary>
        public void LoadDefaultAccounts()
        {
            if (myCommand.mySalesCode.Length > 0)
                myRow["SalesCode"] = myCommand.mySalesCode;
            else
                myRow["SalesCode"] = DBNull.Value;

            if (myCommand.myCashSalesCode.Length > 0)
                myRow["CashSalesCode"] = myCommand.myCashSalesCode;
            else
                myRow["CashSalesCode"] = DBNull.Value;

            if (myCommand.mySalesReturnCode.Length > 0)
                myRow["SalesReturnCode"] = myCommand.mySalesReturnCode;
            else
                myRow["SalesReturnCode"] = DBNull.Value;

            if (myCommand.mySalesDiscountCode.Length > 0)
                myRow["SalesDiscountCode"] = myCommand.mySalesDiscountCode;
            else
                myRow["SalesDiscountCode"] = DBNull.Value;

            if (myCommand.myPurchaseCode.Length > 0)
                myRow["PurchaseCode"] = myCommand.myPurchaseCode;
            else
                myRow["PurchaseCode"] = DBNull.Value;

            if (myCommand.myPurchaseReturnCode.Length > 0)
                myRow["PurchaseReturnCode"] = myCommand.myPurchaseReturnCode;
            else
                myRow["PurchaseReturnCode"] = DBNull.Value;

            if (myCommand.myPurchaseDiscountCode.Length > 0)
                myRow["PurchaseDiscountCode"] = myCommand.myPurchaseDiscountCode;
            else
                myRow["PurchaseDiscountCode"] = DBNull.Value;

            if (myCommand.myBalanceStockCode.Length > 0)
                myRow["BalanceStockCode"] = myCommand.myBalanceStockCode;
            else
                myRow["BalanceStockCode"] = DBNull.Value;

            myRow.EndEdit();
        }

        public DataTable ItemGroupTable
        {
            // The same table whose first row this entity wraps and whose ColumnChanged event the
            // constructor subscribes to.
            get { return myDataSet.Tables[0]; ; }
        }

        #region Public Readonly Properties

        public ItemGroupCommand Command { get { return myCommand; } }
        public ScriptObject ScriptObject { get { return myScriptObject; } }
        /// <summary>
        /// GetChanges returns null only when nothing is pending. A new entity's Added row counts as
        /// modified, and so does any loaded row after SetLastUpdate.
        /// </summary>
        public Boolean IsModified { get { return myDataSet.GetChanges() != null; } }
        public DataRow Row { get { return myRow; } }

        #endregion
    }

    /// <summary>
    /// Passed to the script hooks. MasterRecord exposes the entity only as an ItemGroupRecord, so
    /// scripts can read and write fields but cannot reach Save or the DataSet.
    /// </summary>
    public class ItemGroupEventArgs
    {
        protected ItemGroupEntity myEntity;

        internal ItemGroupEventArgs(ItemGroupEntity entity)
        {
            this.myEntity = entity;
        }

        #region Public Readonly Properties

        public ItemGroupRecord MasterRecord
        {
            get
            {
                return myEntity;
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return myEntity.Command.DBSetting;
            }
        }

        #endregion
    }

    /// <summary>
    /// Carries the name of the column that raised ColumnChanged to OnColumnChanged.
    /// </summary>
    public class ItemGroupColumnChangedEventArgs : ItemGroupEventArgs
    {
        private string myColumnName;

        internal ItemGroupColumnChangedEventArgs(string columnName, ItemGroupEntity entity)
            : base(entity)
        {
            myColumnName = columnName;
        }

        public String ChangedColumnName { get { return myColumnName; } }
    }

    /// <summary>
    /// Starts with an empty ErrorMessage and no abort. Either a non-empty message or AbortSave
    /// makes SaveItemGroup throw before anything is persisted.
    /// </summary>
    public class ItemGroupBeforeSaveEventArgs : ItemGroupEventArgs
    {
        internal bool myAbort;
        private String myErrorMessage = "";

        internal ItemGroupBeforeSaveEventArgs(ItemGroupEntity entity)
            : base(entity)
        {
        }

        public String ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Same veto rules as the before-save arguments: a non-empty ErrorMessage or AbortDelete makes
    /// DeleteItemGroup throw before DeleteData runs.
    /// </summary>
    public class ItemGroupBeforeDeleteEventArgs : ItemGroupEventArgs
    {
        internal bool myAbort;
        private String myErrorMessage = "";

        internal ItemGroupBeforeDeleteEventArgs(ItemGroupEntity entity)
            : base(entity)
        {
        }

        public String ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    #endregion

    #region ItemGroup Exceptions

    /// <summary>
    /// Thrown by SaveItemGroup when the code is empty or DBNull. Its localized message is fetched
    /// when the exception is constructed.
    /// </summary>
    [Serializable]
    public class EmptyItemGroupException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public EmptyItemGroupException()
            : base(Localizer.GetString(ItemGroupString.NotAllowedEmptyItemGroup))
        {
        }
    }

    #endregion
}
