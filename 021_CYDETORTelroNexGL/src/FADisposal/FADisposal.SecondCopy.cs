/*
 * Reads and writes asset disposal records. Create picks FADisposalSQL when the server type is SQL
 * and otherwise calls ThrowServerTypeNotSupportedException. NewEntity and GetEntity call LoadData
 * and wrap the returned DataSet in an FADisposalEntity. That entity's Save goes to SaveEntity,
 * which checks the account number and then calls SaveData. SaveData writes to the database inside
 * a transaction and then copies the saved row into the shared browse table. LoadBrowseData fills
 * that table and sets its primary key, and DeleteData removes rows from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;


namespace CYDETOR.TelroNex.GL.FADisposal
{
    public class FADisposal
    {
        /// <summary>
        /// Set by Create rather than by the constructor.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Shared browse table. LoadBrowseData fills it, and SaveData and DeleteData keep it in
        /// step with the database.
        /// </summary>
        protected DataTable myBrowseTable;
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
        public DataTable BrowseTable
        {
            get { return myBrowseTable; }
        }
        /// <summary>
        /// The constructor is internal, so code outside the assembly gets instances through Create.
        /// </summary>
        internal FADisposal()
        {
            this.myBrowseTable = new DataTable("FADisposal");
        }
        public static FADisposal Create(DBSetting dbSetting)
        {
            FADisposal obj = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                obj = new FADisposalSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            // The setting is assigned after construction because the constructor takes no
            // arguments.
            obj.myDBSetting = dbSetting;
            return obj;
        }
        
        /// <summary>
        /// The base versions return null or do nothing. NewEntity and GetEntity therefore need a
        /// subclass that overrides LoadData.
        /// </summary>
        public virtual DataTable LoadBrowseData()
        {
            //For subclass to override             
            return null;
        }
        
        public virtual DataSet LoadData(long disposalKey)
        {
            //For subclass to override             
            return null;
        }
        
        public virtual void SaveData(FADisposalEntity entity)
        {
            //For subclass to override 
        }
        public virtual void SaveEntity(FADisposalEntity entity)
        {
            //For subclass to override 
        }
        
        public virtual void DeleteData(long disposalKey)
        {
            //For subclass to override 
        }

        public virtual string FACurrencyCode(string FAAcc)
        {
            //For subclass to override 
            return null;
        }

        /// <summary>
        /// LoadData(-1) returns an empty table with the columns of the record. One row of defaults
        /// is then added: key -1, currency rate 1 and today's date.
        /// </summary>
        public FADisposalEntity NewEntity()
        {
            DataSet dstRet = this.LoadData(-1);
            DataRow row;
            row = dstRet.Tables[0].NewRow();
            // A negative key is what SaveData checks to treat the save as an insert.
            row["DisposalKey"] = -1;
            row["FixedAssetAccNo"] = string.Empty;
            row["DisposalValue"] = 0;
            row["CurrencyRate"] = 1;
            row["LocalDisposalValue"] = 0;
            row["TransDate"] = DateTime.Today.Date;
            
            dstRet.Tables[0].Rows.Add(row);
            return new FADisposalEntity(this, dstRet);
        }

        /// <summary>
        /// Returns null when the key matches no row. Otherwise the entity wraps the first row
        /// found.
        /// </summary>
        public FADisposalEntity GetEntity(long disposalKey)
        {
            DataSet dstRet = LoadData(disposalKey);
            if (dstRet.Tables[0].Rows.Count == 0)
                return null;
            else
                return new FADisposalEntity(this, dstRet);
        }
    }


    public class FADisposalSQL : FADisposal
    {
        public override DataTable LoadBrowseData()
        {
            SqlConnection cnnDB = new SqlConnection(myDBSetting.ConnectionString);
            // The left join keeps disposals whose account has no GLMast row; those rows get a null
            // CurrencyCode.
            String SelectStr = "SELECT f.*, c.CurrencyCode FROM AssetDisposal f LEFT OUTER JOIN GLMast c ON c.AccNo = f.FixedAssetAccNo";
            try
            {
                cnnDB.Open();
                SqlDataAdapter adpt = new SqlDataAdapter(new SqlCommand(SelectStr, cnnDB) { CommandTimeout = myDBSetting.CommandTimeOut });
                // Clearing before Fill makes a reload replace the rows instead of adding to them.
                myBrowseTable.Clear();
                adpt.Fill(myBrowseTable);
                // The key is set only on the first load. Rows.Find in DeleteData and SaveData
                // needs it, so LoadBrowseData must run before they look up rows.
                if (myBrowseTable.PrimaryKey.Length == 0)
                    myBrowseTable.PrimaryKey = new DataColumn[] { myBrowseTable.Columns["disposalKey"] };                    
                return myBrowseTable;
            }
            catch (SqlException ex)
            {
                // The handler runs first, and then the original exception is rethrown with its
                // stack trace intact.
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                cnnDB.Close();
                cnnDB.Dispose();
            }
        }
        
        public override DataSet LoadData(long disposalKey)
        {

            SqlConnection cnnDB = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                cnnDB.Open();
                SqlCommand cmd = new SqlCommand("SELECT f.*, g.CurrencyCode FROM AssetDisposal f LEFT OUTER JOIN GLMast g ON g.AccNo = f.FixedAssetAccNo Where disposalKey=@disposalKey", cnnDB);
                cmd.Parameters.AddWithValue("@disposalKey", disposalKey);
                SqlDataAdapter adpt = new SqlDataAdapter(cmd);
                DataSet dstRet = new DataSet();
                // A negative key such as -1 fetches only the schema, which gives NewEntity a table
                // with columns and no rows. Any other key fills the matching rows.
                if (disposalKey < 0)
                    adpt.FillSchema(dstRet, SchemaType.Mapped, "FADisposal");
                else
                    adpt.Fill(dstRet, "FADisposal");
                return dstRet;                
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                cnnDB.Close();
                cnnDB.Dispose();
            }
        }
        public override void DeleteData(long disposalKey)
        {
            myDBSetting.ExecuteNonQuery("DELETE FROM AssetDisposal WHERE DisposalKey=?", disposalKey);            
            // If the key is not in the browse table, the database delete still happens and the
            // table is left as it is.
            DataRow row = myBrowseTable.Rows.Find(disposalKey);
            if (row != null)
            {
                myBrowseTable.Rows.Remove( row);
                // Leaves the browse table with no pending changes.
                myBrowseTable.AcceptChanges();
            }
        }
        public override void SaveData(FADisposalEntity entity)
        {
            // The database is written first; the rest only mirrors the saved row into the browse
            // table. The save and the read-back of a new key share one connection, so @@IDENTITY
            // is this save's key, not one another user has added since.
            object aDisposalKey = null;
            DBSetting trans = myDBSetting.StartTransaction();
            try
            {
                trans.SimpleSaveDataTable(entity.dtblFADisposal, "SELECT * FROM AssetDisposal");
                aDisposalKey = trans.ExecuteScalar("SELECT @@IDENTITY");
                trans.Commit();
            }
            finally
            {
                // Runs even when Commit was not reached. An exception from the save leaves before
                // the browse table is touched.
                trans.EndTransaction();
            }

            DataTable dtblSource = entity.dtblFADisposal;

            // A new entity carries key -1. If @@IDENTITY returned 57, the branch below adds a
            // browse row with DisposalKey 57.
            if ((long)CYDETOR.Data.Convert.ToDBInt64(entity.disposalKey) < 0)
            {
                // Stays -1 if no identity value came back.
                long newDisposalKey = -1;
                if (aDisposalKey != null)
                    newDisposalKey = CYDETOR.Data.Convert.ToInt64(aDisposalKey);

                // update to myBrowseTable
                DataRow row = myBrowseTable.NewRow();
                // Copies only the columns that both tables share. DisposalKey takes the new
                // database key instead of the entity row's value.
                foreach (DataColumn c in dtblSource.Columns)
                    if (myBrowseTable.Columns.Contains(c.ColumnName))
                        if (c.ColumnName != "DisposalKey")
                            row[c.ColumnName] = dtblSource.Rows[0][c.ColumnName];
                        else
                            row[c.ColumnName] = newDisposalKey;
                myBrowseTable.Rows.Add(row);
            }
            else
            {
                // For an update, a row missing from the browse table is skipped, and only the
                // database is changed.
                DataRow row = myBrowseTable.Rows.Find(entity.disposalKey);
                if (row != null)
                {
                    foreach (DataColumn c in dtblSource.Columns)
                        if (myBrowseTable.Columns.Contains(c.ColumnName))
                            row[c.ColumnName] = dtblSource.Rows[0][c.ColumnName];
                }
            }
            // Marks the copied rows as unchanged.
            myBrowseTable.AcceptChanges();
        }



        public override void SaveEntity(FADisposalEntity entity)
        {
            DataTable dtblSource = entity.dtblFADisposal;

            // A DBNull account number becomes "" through ToString, so it is rejected the same way
            // as an empty one, before any database write.
            if (entity.FAAccNo.ToString().Length == 0)
                throw new EmptyFAAccNoException();

            SaveData(entity);
        }

        public override string FACurrencyCode(string FAAcc)
        {
            // A missing account gives null, which is returned as "".
            object CurrencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM GLMast WHERE AccNo = ?", FAAcc);
            if (CurrencyCode != null)
                return CurrencyCode.ToString();
            else
                return "";
        }
    }

    /// <summary>
    /// Wraps the first row of the first table in the DataSet. The properties below read and write
    /// that row directly.
    /// </summary>
    public class FADisposalEntity
    {
        FADisposal myFADisposal;
        internal DataSet myDs;
        DataRow myRow;        
        public FADisposalEntity(FADisposal aFADisposal, DataSet aDs)
        {
            myFADisposal = aFADisposal;
            myDs = aDs;            
            // Requires at least one row. GetEntity checks for this, and NewEntity adds one.
            myRow = myDs.Tables[0].Rows[0];
        }
        

        public void Save()
        {
            // Goes through the owner's SaveEntity so the account number check runs before the
            // write.
            myFADisposal.SaveEntity(this);
        }        

        public DataTable dtblFADisposal
        {
            get { return myDs.Tables[0]; }
        }

        public FADisposal FADisposal
        {
            get { return myFADisposal; }
        }

        public bool IsModified
        {
            // True when any table in the DataSet has pending changes. A fresh NewEntity row counts
            // as added, so it reads as modified.
            get { return (myDs.GetChanges() != null); }
        }

        public String GetCurrencyCode(string FAAcc)
        {
            return myFADisposal.FACurrencyCode(FAAcc);
        }

        

        
        /// <summary>
        /// Read-only. It holds -1 for a new entity and the stored key for a loaded one.
        /// </summary>
        public Object disposalKey { get { return myRow["disposalKey"]; } }
        
        public Object FAAccNo { get { return this.myRow["FixedAssetAccNo"]; } set { this.myRow["FixedAssetAccNo"] = value; } }
        public Object Description { get { return this.myRow["Description"]; } set { this.myRow["Description"] = value; } }
        public Object DisposalValue { get { return this.myRow["DisposalValue"]; } set { this.myRow["DisposalValue"] = value; } }

    }   
}
