/*
 * Creates, loads, saves and deletes price category records, and runs script hooks plus audit and
 * activity logging around each change. Create picks the SQL subclass for the server type and fills
 * in the connection settings and user authentication that the rest of the code relies on. Each
 * operation loads a DataTable through the overridable LoadData/SaveData/DeleteData methods and
 * wraps it in a PriceCategoryEntity. Saves and deletes follow a fixed order: a Before script hook
 * that can veto, the database write, the logs, a shared asynchronous DataSet update, and then an
 * After script hook.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ContextException;
using Convert = System.Convert;

namespace CYDETOR.TelroNex.GeneralMaint.PriceCategory
{
    public class PriceCategoryCommand
    {
        protected DBSetting myDBSetting;
        private string myDisplayName;
        static AsyncDataSetUpdate myDataSetUpdate;

        protected Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Only the constructor runs here, so myDBSetting and myUserAuthentication stay unset until
        /// Create assigns them.
        /// </summary>
        internal PriceCategoryCommand()
        {
            myDisplayName = Localizer.GetString(BaseStringId.Code_PriceCategory);
        }

        /// <summary>
        /// Only the SQL server type gets an implementation; other types go to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static PriceCategoryCommand Create(DBSetting dbSetting)
        {
            PriceCategoryCommand impl = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                impl = new PriceCategoryCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            impl.myDBSetting = dbSetting;
            impl.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            return impl;
        }

        /// <summary>
        /// Created on first access and then shared by every PriceCategoryCommand instance, since
        /// the field is static.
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
        
        public string DisplayName
        {
            get { return myDisplayName; }
        }

        /// <summary>
        /// LoadData with an empty key returns the table schema with no rows, so the new row gets
        /// the right columns and an empty key. The OnNewPriceCategory script hook can then fill in
        /// defaults.
        /// </summary>
        public PriceCategoryEntity NewPriceCategory()
        {
            DataTable dt = LoadData("");
            DataRow row = dt.NewRow();
            row["PriceCategory"] = "";
            row["LastUpdate"] = 0;
            dt.Rows.Add(row);

            PriceCategoryEntity entity = new PriceCategoryEntity(this, dt);
            PriceCategoryEventArgs args = new PriceCategoryEventArgs(entity);
            entity.ScriptObject.RunMethod("OnNewPriceCategory", new Type[] { args.GetType() }, new object[] { args });

            return entity;
        }

        public PriceCategoryEntity GetPriceCategory(string priceCategory)
        {
            DataTable dt = LoadData(priceCategory);
            if (dt.Rows.Count == 0)
                return null;

            return new PriceCategoryEntity(this, dt);
        }

        /// <summary>
        /// An empty key is rejected before any hook runs or anything is written.
        /// </summary>
        public void SavePriceCategory(PriceCategoryEntity priceCategory)
        {
            if (priceCategory.PriceCategory.ToString().Length == 0)
                throw new EmptyPriceCategoryException();

            priceCategory.SetLastUpdate();

            // BeforeSave runs after SetLastUpdate, so the script sees the final timestamp and can
            // still stop the save by throwing.
            BeforeSave(priceCategory);

            // The copy is taken before SaveData, so it keeps the row state and Original values
            // from before the write. The audit branch below reads them from the copy.
            DataTable copyDt = priceCategory.myDataTable.Copy();
            SaveData(priceCategory.myDataTable);
            DataRow savedRow = copyDt.Rows[0];
            string priceCategoryStr = Convert.ToString(priceCategory.PriceCategory);
            // For an edited row, the logs use the Original key, so renaming "A" to "B" is reported
            // under "A". Any other row state is logged as a new record with no change details.
            if (savedRow.RowState == DataRowState.Modified)
            {
                priceCategoryStr = Convert.ToString(savedRow["PriceCategory", DataRowVersion.Original]);
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit,
                    Localizer.GetString(GeneralMaintStringId.EditPriceCategoryMaintAuditTrail, priceCategoryStr),
                    GenerateAuditTrailEventMessage(savedRow));

                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedPriceCategory, myUserAuthentication.LoginUserID, priceCategoryStr), "");
            }
            else
            {
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewPriceCategoryMaintAuditTrail, priceCategoryStr), "");
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedPriceCategory, myUserAuthentication.LoginUserID, priceCategoryStr), "");
            }

            // copyDt is a fresh table, so it can be added to this new DataSet without belonging to
            // another one.
            DataSet ds = new DataSet();
            ds.Tables.Add(copyDt);
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Update);

            AfterSave(priceCategory);
        }

        private void BeforeSave(PriceCategoryEntity priceCategory)
        {
            PriceCategoryBeforeSaveEventArgs args = new PriceCategoryBeforeSaveEventArgs(priceCategory);
            priceCategory.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
            // A non-empty ErrorMessage is checked first and becomes the exception text. An abort
            // with no message throws with empty text.
            if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                throw new ContextException.StandardApplicationException(args.ErrorMessage);

            if (args.myAbort)
                throw new ContextException.StandardApplicationException("");
        }

        private void AfterSave(PriceCategoryEntity priceCategory)
        {
            PriceCategoryEventArgs args = new PriceCategoryEventArgs(priceCategory);
            priceCategory.ScriptObject.RunMethod("AfterSave", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// A missing row throws before any hook runs, so BeforeDelete always receives a loaded
        /// entity.
        /// </summary>
        public void DeletePriceCategory(string priceCategory)
        {
            DataTable dt = LoadData(priceCategory);
            if (dt.Rows.Count == 0)
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));

            PriceCategoryEntity priceCategoryEntity = new PriceCategoryEntity(this, dt);
            // The script can veto the delete here, before DeleteData touches the database.
            BeforeDelete(priceCategoryEntity);

            DeleteData(priceCategory);

            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);

            // The loaded row was not edited, so GenerateAuditTrailEventMessage lists every
            // reported column with its current value.
            AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete, 
                Localizer.GetString(GeneralMaintStringId.DeletePriceCategoryMaintAuditTrail, priceCategory),
                GenerateAuditTrailEventMessage(priceCategoryEntity.Row));

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedPriceCategory, myUserAuthentication.LoginUserID, priceCategory), "");

            AfterDelete(priceCategoryEntity);
        }

        private void BeforeDelete(PriceCategoryEntity priceCategory)
        {
            PriceCategoryBeforeDeleteEventArgs args = new PriceCategoryBeforeDeleteEventArgs(priceCategory);
            priceCategory.ScriptObject.RunMethod("BeforeDelete", new Type[] { args.GetType() }, new object[] { args });
            if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                throw new ContextException.StandardApplicationException(args.ErrorMessage);

            if (args.myAbort)
                throw new ContextException.StandardApplicationException("");
        }

        private void AfterDelete(PriceCategoryEntity priceCategory)
        {
            PriceCategoryEventArgs args = new PriceCategoryEventArgs(priceCategory);
            priceCategory.ScriptObject.RunMethod("AfterDelete", new Type[] { args.GetType() }, new object[] { args });
        }
        
        /// <summary>
        /// Builds one line per reported column. For an edited row, only changed columns appear, as
        /// "label: old To new". For example, a Description changed from Retail to Retail A gives
        /// "Description: Retail To Retail A", with the labels localized.
        /// </summary>
        string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder eventMessage = new StringBuilder();
            foreach (DataColumn column in row.Table.Columns)
            {
                // These four columns are never written to the audit message.
                if (column.ColumnName == "LastUpdate" ||
                    column.ColumnName == "DiscountPercent" || 
                    column.ColumnName == "DetailDiscount" || 
                    column.ColumnName == "MarkupRatio")
                    continue;

                string columnDescription;
                if (column.ColumnName == "PriceCategory")
                    columnDescription = Localizer.GetString(GeneralMaintStringId.PriceCategory);
                else if (column.ColumnName == "Description")
                    columnDescription = Localizer.GetString(GeneralMaintStringId.Description);
                else
                    columnDescription = column.ColumnName;

                if (row.RowState == DataRowState.Modified)
                {
                    // Equals compares the boxed values, so a DBNull value counts as equal to
                    // another DBNull.
                    if (row[column, DataRowVersion.Original].Equals(row[column]) == false)
                    {
                        eventMessage.AppendLine(columnDescription + ": " + row[column, DataRowVersion.Original] + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + row[column]);
                    }
                }
                else
                {
                    eventMessage.AppendLine(columnDescription + ": " + row[column]);
                }
            }
            return eventMessage.ToString();
        }

        /// <summary>
        /// The base class has no data source and returns null here. The SQL subclass supplies the
        /// real query.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        protected virtual DataTable LoadData(string priceCategory)
        {
            return null;
        }

        protected virtual void SaveData(DataTable dt)
        {
        }

        protected virtual void DeleteData(string priceCategory)
        {
        }

        #region PriceCategoryCommandSQL
        public class PriceCategoryCommandSQL : PriceCategoryCommand
        {
            public override DataTable LoadBrowseTable()
            {
                return myDBSetting.GetDataTable("SELECT * FROM PriceCategory", true);
            }

            protected override DataTable LoadData(string priceCategory)
            {
                DataTable dt = new DataTable("PriceCategory");
                // An empty key loads only the schema, which gives NewPriceCategory a table with no
                // rows. Any other key runs a parameterized query that matches that single key.
                if (priceCategory.Length == 0)
                    dt.Merge(myDBSetting.GetSchema("SELECT * FROM PriceCategory"));
                else
                    myDBSetting.LoadDataTable(dt, "SELECT * FROM PriceCategory WHERE PriceCategory=?", true, priceCategory);
                return dt;
            }

            protected override void SaveData(DataTable dt)
            {
                try
                {
                    myDBSetting.SimpleSaveDataTable(dt, "SELECT * FROM PriceCategory");
                }
                catch (PrimaryKeyException e)
                {
                    // The key for the duplicate message is read from the first row, the one row an
                    // entity holds.
                    string priceCategory = Convert.ToString(dt.Rows[0]["PriceCategory"]);
                    throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, priceCategory), "", e);
                }
                catch (DBConcurrencyException e)
                {
                    // The concurrency error becomes a localized "row was updated or deleted"
                    // message, with the original exception kept as the inner exception.
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), e);
                }
            }

            protected override void DeleteData(string priceCategory)
            {
                try
                {
                    myDBSetting.ExecuteNonQuery("DELETE FROM PriceCategory WHERE PriceCategory=?", priceCategory);
                }
                catch (DBConcurrencyException)
                {
                    throw new DataAccessException(Localizer.GetString(GeneralMaintStringId.ErrorRowUpdatedOrDeleted));
                }
                catch (MissingMasterDataException e)
                {
                    // The message names this record type, the key, and the display name of the
                    // table given in e.DepentByTableName.
                    throw new ContextException.StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, myDisplayName, priceCategory, DataHelper.GetDisplayName(e.DepentByTableName)));
                }
            }
        }
        #endregion
    }
}
