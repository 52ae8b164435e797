/*
 * Loads, caches, saves and deletes fixed asset disposal records. FADisposal is a base class whose
 * data methods do nothing or return null. Create returns a FADisposalSQL for SQL Server settings,
 * and that subclass does the database work. The subclass keeps a browse table of every disposal,
 * joined to GLMast for the asset account's currency code. SaveData and DeleteData patch that cache
 * in place after each write instead of reloading it. NewEntity and GetEntity wrap a one-table
 * DataSet from LoadData in a FADisposalEntity, whose Save comes back through SaveEntity and
 * SaveData, and a key of -1 marks a record not yet saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GL.FADisposal {

    #region FADisposal

    public class FADisposal {

        #region Protected Members

        /// <summary>
        /// Create sets this after construction, not the constructor, so instances are meant to come
        /// from Create.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Shared browse cache, filled by LoadBrowseData and updated by SaveData and DeleteData,
        /// which look rows up by primary key.
        /// </summary>
        protected DataTable myBrowseTable;

        #endregion 

        #region Public Properties

        public DBSetting DBSetting {
            get {
                return myDBSetting; 
            }
        }

        public System.Data.DataTable BrowseTable {
            get {
                return myBrowseTable;
            }
        }

        #endregion 

        #region Constructor


        /// <summary>
        /// Creates a new FADisposal object.
        /// </summary>

        internal FADisposal() {

            // The table starts with no columns. Its columns and primary key come from the first
            // LoadBrowseData.
            myBrowseTable = new DataTable("FADisposal");
        }

        #endregion 

        #region Creation Methods

        /// <summary>
        /// Create a new FADisposal for the specified connection.
        /// </summary>
        /// <returns></returns>

        public static FADisposal Create(DBSetting dbSetting) {

            FADisposal aFADisposal = null;

            // Only SQL Server settings get an implementation. For any other server type, the
            // setting's throw helper is called instead.
            if (dbSetting.ServerType == DBServerType.SQL)
                aFADisposal = new FADisposalSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            aFADisposal.myDBSetting = dbSetting;

            return aFADisposal;
        }

        #endregion

        #region Loading Methods
        /// <summary>
        /// Loads data for FADisposal browsing. Returns a DataTable containing the data
        /// for browsing.
        /// </summary>
        /// <returns>A DataTable for FADisposal browsing</returns>
        public virtual DataTable LoadBrowseData() {

            // The base has no data source; FADisposalSQL overrides this and the other data methods
            // below.
            return null;
        }

        /// <summary>
        /// Loads the specfied existing FADisposal with detail.
        /// </summary>
        /// <param name="disposalKey">The select FADisposal key.</param>
        /// <returns>The DataSet containing the data of the loaded selected FADisposal..
        /// </returns>

        public virtual DataSet LoadData(long disposalKey) {

            return null;
        }

        #endregion

        #region Saving Methods

        public virtual void SaveData(FADisposalEntity entity) {


        }

        public virtual void SaveEntity(FADisposalEntity entity) {
        }

        #endregion

        #region Delete Data Method

        public virtual void DeleteData(long disposalKey) {
        }

        #endregion

        public virtual string FACurrencyCode(string FAAcc) {
            return null;
        }

        #region FADisposal Entity Methods

        //*******************************************************************************
        //
        // Entity Methods
        //
        //*******************************************************************************

        public FADisposalEntity NewEntity() {
            
            // LoadData with -1 returns only the table schema with no rows. This adds the single
            // row the entity needs: key -1 (which SaveData reads as a new record), an empty
            // account, zero values, a rate of 1 and today's date.
            DataSet aDs =  LoadData(-1);
            DataRow aDataRow = aDs.Tables[0].NewRow();

            aDataRow["DisposalKey"] = -1;
            aDataRow["FixedAssetAccNo"] = string.Empty;
            aDataRow["DisposalValue"] = 0;
            aDataRow["CurrencyRate"] = 1;
            aDataRow["LocalDisposalValue"] = 0;
            aDataRow["TransDate"] = System.DateTime.Today.Date;
            
            aDs.Tables[0].Rows.Add(aDataRow);

            return new FADisposalEntity(this, aDs);
        }
        
        public FADisposalEntity GetEntity(long disposalKey) {

            DataSet aDs = LoadData(disposalKey);

            // A key with no row gives null, so callers must check the result. FADisposalEntity
            // itself needs row 0 to exist.
            if (aDs.Tables[0].Rows.Count == 0)
                return null;
            else
                return new FADisposalEntity(this, aDs);
        }

        #endregion
    }
    #endregion 

    #region FADisposalSQL

    public class FADisposalSQL : FADisposal {

        #region Loading Methods

        public override DataTable LoadBrowseData() {
            SqlConnection aConnection = new SqlConnection(this.myDBSetting.ConnectionString);
            string SQLScript = "SELECT f.*, c.CurrencyCode FROM AssetDisposal f " +
                "LEFT OUTER JOIN GLMast c ON c.AccNo = f.FixedAssetAccNo";
            try {
                aConnection.Open();

                SqlCommand aCommand = new SqlCommand(SQLScript, aConnection);
                aCommand.CommandTimeout = myDBSetting.CommandTimeOut;

                SqlDataAdapter aAdapter = new SqlDataAdapter( aCommand);

                // Clearing before Fill replaces the cached rows while keeping the columns from the
                // first fill.
                myBrowseTable.Clear();
                aAdapter.Fill(myBrowseTable);

                // The key is set only on the first load. Rows.Find in SaveData and DeleteData
                // needs it, so LoadBrowseData must run before them. "disposalKey" still finds the
                // DisposalKey column because DataTable column lookup ignores case when the name is
                // unique.
                if (myBrowseTable.PrimaryKey.Length == 0) {
                    myBrowseTable.PrimaryKey = new DataColumn[] { myBrowseTable.Columns["disposalKey"] };
                }

                return myBrowseTable;

            } catch (SqlException err) {
                // The error is passed to DataError and the original exception is then rethrown.
                // The finally block closes and disposes the connection on both success and
                // failure.
                DataError.HandleSqlException(err);
                throw;
            } finally {
                aConnection.Close();
                aConnection.Dispose();
            }

        }


        /// <summary>
        /// Loads the specfied existing FADisposal with detail.
        /// </summary>
        /// <param name="disposalKey">The select FADisposal key.</param>
        /// <returns>The DataSet containing the data of the loaded selected FADisposal.
        /// </returns>

        public override DataSet LoadData(long disposalKey) {
            SqlConnection aConnection = new SqlConnection(myDBSetting.ConnectionString);

            try {
                aConnection.Open();

                SqlCommand aCommand = new SqlCommand("SELECT f.*, g.CurrencyCode FROM AssetDisposal f LEFT OUTER JOIN GLMast g ON g.AccNo = f.FixedAssetAccNo Where disposalKey=@disposalKey", aConnection);
                aCommand.Parameters.AddWithValue("@disposalKey", disposalKey);

                SqlDataAdapter aAdapter = new SqlDataAdapter(aCommand);

                DataSet aDs = new DataSet();

                // A negative key loads only the schema through FillSchema, which gives NewEntity
                // an empty table with the right columns. A key of zero or more runs the query and
                // fills rows. Naming the table "FADisposal" makes it Tables[0] in both cases.
                if (disposalKey < 0) {
                    aAdapter.FillSchema(aDs, SchemaType.Mapped, "FADisposal");
                } else {
                    aAdapter.Fill(aDs, "FADisposal");
                }
                return aDs;
            } catch (SqlException err) {
                DataError.HandleSqlException(err);
                throw;
            } finally {
                aConnection.Close();
                aConnection.Dispose();
            }
        }

        #endregion

        #region Saving Methods

        #endregion

        #region Delete Data Method

        public override void DeleteData(long disposalKey) {
            
            // The database row is deleted first. Then the cached browse row, if present, is
            // removed, and AcceptChanges leaves the cache with no pending changes.
            myDBSetting.ExecuteNonQuery("DELETE FROM AssetDisposal WHERE DisposalKey=?", disposalKey);

            DataRow aDataRow = myBrowseTable.Rows.Find(disposalKey);

            if (aDataRow != null) {
                myBrowseTable.Rows.Remove(aDataRow);
                myBrowseTable.AcceptChanges();
            }

        }
        #endregion

        public override void SaveData(FADisposalEntity entity) {
            // The entity table is written to the database before the browse cache is updated. The
            // save and the read-back of a new record's key share one connection, so @@IDENTITY is
            // the key this save made, not one another user has added since.
            object retVal = null;
            DBSetting aDBSetting = myDBSetting.StartTransaction();
            try {
                aDBSetting.SimpleSaveDataTable(entity.dtblFADisposal, "SELECT * FROM AssetDisposal");
                retVal = aDBSetting.ExecuteScalar("SELECT @@IDENTITY");
                aDBSetting.Commit();
            } finally {
                aDBSetting.EndTransaction();
            }

            DataTable aDtblFADisposal = entity.dtblFADisposal;

            // A key below zero means the entity came from NewEntity. For example, with key -1 and
            // @@IDENTITY returning 42, a new browse row gets 42 as DisposalKey, and every other
            // shared column is copied from the entity's row.
            if ((long)CYDETOR.Data.Convert.ToDBInt64(entity.disposalKey) < 0) {
                long aDisposalKey = -1;
                // The new record's key is the one read back after the save. It stays -1 if
                // nothing came back.
                if (retVal != null) {
                    aDisposalKey = CYDETOR.Data.Convert.ToInt64(retVal);
                }

                DataRow aNewRow = myBrowseTable.NewRow();

                // Columns that only one of the two tables has are skipped.
                foreach (DataColumn aColumn in aDtblFADisposal.Columns) {
                    if (myBrowseTable.Columns.Contains(aColumn.ColumnName)) {

                        if (aColumn.ColumnName != "DisposalKey") {
                            aNewRow[aColumn.ColumnName] = aDtblFADisposal.Rows[0][aColumn.ColumnName];
                        } else {
                            aNewRow[aColumn.ColumnName] = aDisposalKey;
                        }
                    }
                }
                myBrowseTable.Rows.Add(aNewRow);

            } else {
                // For an existing record, the cached row is found by key and overwritten column by
                // column. If the cache lacks it, only the database changes.
                DataRow aExistDataRow = myBrowseTable.Rows.Find(entity.disposalKey);

                if (aExistDataRow != null) {
                    foreach (DataColumn aColumn in aDtblFADisposal.Columns) {
                        if (myBrowseTable.Columns.Contains(aColumn.ColumnName)) {
                            aExistDataRow[aColumn.ColumnName] = aDtblFADisposal.Rows[0][aColumn.ColumnName];
                        }
                    }
                }
            }

            // Marks the cache rows as unchanged, so the added or edited row is not left pending.
            myBrowseTable.AcceptChanges();

        }

        public override void SaveEntity(FADisposalEntity entity) {

            DataTable aDtblFADisposal = entity.dtblFADisposal;

            // FAAccNo is a DataRow value, so DBNull also converts to an empty string here. It is
            // rejected the same way as "" before anything is written.
            if (entity.FAAccNo.ToString().Length == 0) {
                throw new EmptyFAAccNoException();
            }


            SaveData(entity);
        }

        public override string FACurrencyCode(string FAAcc) {
            // A null result gives an empty string, and a DBNull value also becomes "" through
            // ToString.
            object result = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM GLMast WHERE AccNo = ?", FAAcc);
            if (result != null) {
                return result.ToString();
            } else {
                return "";
            }
        }
    }
    #endregion 

    [Serializable]
    public class EmptyFAAccNoException : StandardApplicationException {
        public EmptyFAAccNoException()
            : base(Localizer.GetString(FADisposalStringId.ErrorMessage_FixedAssetCannotEmpty)) {
        }
        /// <summary>
        /// Serialization constructor, used when the exception is deserialized; it passes the data
        /// to the base.
        /// </summary>
        protected EmptyFAAccNoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) {
        }
    }

}
