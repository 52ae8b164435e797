/*
 * Loads, saves and deletes tax document number series, each a TaxDocNo header row with
 * TaxDocNoDetail-style TaxDocNoDtl rows, through a DBSetting, while keeping a cached TaxDocNo
 * table in step with the database. Create picks the SQL subclass for SQL2000 servers, and the base
 * class's virtual methods return null or do nothing. NewTaxDocument and GetTaxDocument build
 * entities whose Save calls back into SaveTaxDocument. LoadDataTableTaxDocNo has to fill the cache
 * before any save or delete, because both look up rows in it by key. Saving or deleting also moves
 * the IsDefault = 'T' flag between series rows.
 */
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GeneralMaint.TaxDocument
{
    public class TaxDocumentCommand
    {
        /// <summary>
        /// Assigned by Create after construction and used for every query; the save path writes
        /// through a transaction-bound copy of it instead.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Cache of all TaxDocNo rows, keyed on TaxDocNoKey once loaded and exposed through
        /// TaxDocNoTable. Save and delete patch it so callers see their changes without reloading.
        /// </summary>
        protected DataTable myDataTableTaxDocNo;

        /// <summary>
        /// Set by NewTaxDocument or GetTaxDocument just before it is passed to the new entity, so
        /// it reflects the most recently created entity.
        /// </summary>
        protected Action myAction;

        public class TaxDocumentCommandSQL : TaxDocumentCommand
        {
            public override DataTable LoadDataTableTaxDocNo()
            {
                // The old instance is emptied before the reference is replaced, so anyone still
                // holding the earlier TaxDocNoTable reference sees an empty table.
                myDataTableTaxDocNo.Clear();

                myDataTableTaxDocNo = myDBSetting.GetDataTable("SELECT * FROM TaxDocNo ORDER BY TaxDocNoKey", false);

                // A primary key is needed for Rows.Find in SaveTaxDocument and DeleteTaxDocument,
                // which would throw MissingPrimaryKeyException without it.
                if (myDataTableTaxDocNo.PrimaryKey.Length == 0)
                {
                    myDataTableTaxDocNo.PrimaryKey = new DataColumn[] { myDataTableTaxDocNo.Columns["TaxDocNoKey"] };
                }

                return myDataTableTaxDocNo;
            }

            public override DataTable LoadDataDetail()
            {
                  // Returns every detail row of every series, not filtered by key.
                  DataTable detailTable = new DataTable();

                myDBSetting.LoadDataTable(detailTable, "SELECT * FROM TaxDocNoDtl", false);
                return detailTable;
            }

            public override DataSet LoadData(string taxDocNoKey)
            {
                DataSet taxDocDataSet = new DataSet();

                // An empty key yields tables with columns but no rows, which NewTaxDocument fills
                // in; any other key loads that one header and its details. A null key throws here.
                if (taxDocNoKey.Length == 0)
                {
                    myDBSetting.LoadSchema(taxDocDataSet, "TaxDocNo", "SELECT * FROM TaxDocNo");
                    myDBSetting.LoadSchema(taxDocDataSet, "TaxDocNoDtl", "SELECT * FROM TaxDocNoDtl");
                }
                else
                {
                    myDBSetting.LoadDataSet(taxDocDataSet, "TaxDocNo", "SELECT * FROM TaxDocNo WHERE TaxDocNoKey=?", true, taxDocNoKey);
                    myDBSetting.LoadDataSet(taxDocDataSet, "TaxDocNoDtl", "SELECT * FROM TaxDocNoDtl WHERE TaxDocNoKey =?", true, taxDocNoKey);
                                          
                }

                return taxDocDataSet;
            }

            public override void SaveTaxDocument(TaxDocumentEntity taxDocumentEntity)
            {
                DataSet myDataset = taxDocumentEntity.myDataSet;
                int taxDocNoKey;


                // All writes below go through this transaction-bound setting so they commit or
                // roll back together.
                DBSetting myDBSettingThreadSafe = myDBSetting.StartTransaction();

                try	
                {
                    if (taxDocumentEntity.myAction == Action.New)
                    {
                        // The first series ever saved becomes the default whatever flag the caller
                        // set.
                        if (myDataTableTaxDocNo.Rows.Count == 0)
                        {
                            myDataset.Tables["TaxDocNo"].Rows[0]["IsDefault"] = "T";
                        }
                        else if (myDataset.Tables["TaxDocNo"].Rows[0]["IsDefault"].ToString() == "T")
                        {
                            // The existing default is found in the cache and cleared both there
                            // and in the database, so only the new row keeps 'T'; this relies on
                            // the cache holding a row flagged 'T'.
                            DataRow[] defaultRows = myDataTableTaxDocNo.Select("IsDefault = 'T'");
                            int defaultTaxDocNoKey = CYDETOR.Data.Convert.ToInt32(defaultRows[0]["TaxDocNoKey"]);
                            defaultRows[0]["IsDefault"] = "F";

                            myDBSettingThreadSafe.ExecuteScalar("UPDATE TaxDocNo SET IsDefault = 'F' WHERE TaxDocNoKey = ?", defaultTaxDocNoKey);
                        }

                        // The header is saved before the details so that its TaxDocNoKey can be
                        // read back from the saved row and stamped onto every detail row.
                        myDBSettingThreadSafe.SimpleSaveDataTable(myDataset.Tables["TaxDocNo"], "SELECT * FROM TaxDocNo", true);

                        taxDocNoKey = (int)myDataset.Tables["TaxDocNo"].Rows[0]["TaxDocNoKey"];

                        foreach (DataRow row in myDataset.Tables["TaxDocNoDtl"].Rows)
                        {
                            row["TaxDocNoKey"] = taxDocNoKey;
                        }

                        myDBSettingThreadSafe.SimpleSaveDataTable(myDataset.Tables["TaxDocNoDtl"], "SELECT * FROM TaxDocNoDtl");
                    }
                    else
                    {
                        taxDocNoKey = (int)myDataset.Tables["TaxDocNo"].Rows[0]["TaxDocNoKey"];

                        if (myDataset.Tables["TaxDocNo"].Rows[0]["IsDefault"].ToString() == "T")
                        {
                            DataRow[] defaultRows = myDataTableTaxDocNo.Select("IsDefault = 'T'");
                            int defaultTaxDocNoKey = (int)(defaultRows[0]["TaxDocNoKey"]);

                            // The old default is cleared only when it is a different row;
                            // re-saving the current default leaves it alone.
                            if (defaultTaxDocNoKey != ((int)myDataset.Tables["TaxDocNo"].Rows[0]["TaxDocNoKey"]))
                            {
                                defaultRows[0]["IsDefault"] = "F";

                                myDBSettingThreadSafe.ExecuteScalar("UPDATE TaxDocNo SET IsDefault = 'F' WHERE TaxDocNoKey = ?", defaultTaxDocNoKey);
                            }
                        }



                        //rollback 
                        foreach (DataRow dataRow in myDataset.Tables["TaxDocNoDtl"].Rows)
                        {
                            // A detail row whose Void went from 'T' at load to 'F' now has its
                            // usage link columns cleared. The HasVersion check skips rows added
                            // during this edit, which have no Original version.
                            if (dataRow.HasVersion(DataRowVersion.Original) && dataRow["Void", DataRowVersion.Original].ToString() == "T" && dataRow["Void"].ToString() == "F")
                            {
                                if (dataRow["UseInDocType"] != null || dataRow["UseInDocKey"] != null || dataRow["UseInDocNo"] != null)
                                {
                                    dataRow["UseInDocType"] = System.DBNull.Value;
                                    dataRow["UseInDocKey"] = System.DBNull.Value;
                                    dataRow["UseInDocNo"] = System.DBNull.Value;
                                }
                            }
                        }

                        myDBSettingThreadSafe.SimpleSaveDataTable(myDataset.Tables["TaxDocNo"], "SELECT * FROM TaxDocNo");
                        myDBSettingThreadSafe.SimpleSaveDataTable(myDataset.Tables["TaxDocNoDtl"], "SELECT * FROM TaxDocNODtl");
                    }

                    // Reached only if every write above succeeded.
                    myDBSettingThreadSafe.Commit();
                }
                catch(System.Data.DBConcurrencyException ex)
                {
                    // A concurrency conflict becomes a DataAccessException with a localized
                    // message, keeping the original as its inner exception; other exceptions pass
                    // through unchanged.
                    throw new CYDETOR.Data.DataAccessException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
                }
                finally
                {
                    // Runs on success and failure alike, ending the transaction before the cache
                    // is touched.
                    myDBSettingThreadSafe.EndTransaction();

                }

                // The row is re-read after the transaction so the cache gets the values as stored;
                // this uses myDBSetting because the transaction copy has ended.
                DataRow updatedRow = myDBSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE TaxDocNoKey=?", taxDocNoKey);

              


                // No cached row means a newly created series, which is appended; otherwise the
                // cached row is overwritten column by column.
                DataRow newRowTaxDocNo = myDataTableTaxDocNo.Rows.Find(taxDocNoKey);

                if (newRowTaxDocNo == null)
                {
                    DataRow newRow = myDataTableTaxDocNo.NewRow();

                    foreach (DataColumn column in myDataTableTaxDocNo.Columns)
                    {
                        // The copy goes by column name, so every cached column must exist in the
                        // re-read row.
                        newRow[column.ColumnName] = updatedRow[column.ColumnName];
                    }

                    myDataTableTaxDocNo.Rows.Add(newRow);
                }
                else
                {
                    foreach (DataColumn column in myDataTableTaxDocNo.Columns)
                    {
                        newRowTaxDocNo[column.ColumnName] = updatedRow[column.ColumnName];
                    }
                }


                // Leaves the cache with no pending changes, so its rows count as unchanged.
                myDataTableTaxDocNo.AcceptChanges();
            }

            public override void DeleteTaxDocument(int taxDocNoKey)
            {
                bool isDeleteDefault = false;

                try
                {
                    // The row is looked up before the deletes to learn whether the default is
                    // being removed; a key missing from the cache gives null and fails on the next
                    // line.
                    DataRow defaultRow = myDataTableTaxDocNo.Rows.Find(taxDocNoKey);

                    if (defaultRow["IsDefault"].ToString() == "T")
                    {
                        isDeleteDefault = true;
                    }

                    // Details are removed before their header, each as a separate statement
                    // outside any transaction.
                    myDBSetting.ExecuteNonQuery("DELETE FROM TaxDocNoDtl WHERE TaxDocNoKey=?", taxDocNoKey);
                    myDBSetting.ExecuteNonQuery("DELETE FROM TaxDocNo WHERE TaxDocNoKey=?", taxDocNoKey);


                    myDataTableTaxDocNo.Rows.Remove(defaultRow);
                    myDataTableTaxDocNo.AcceptChanges();

                    if (isDeleteDefault)
                    {
                        // With no ORDER BY, the server decides which remaining row becomes the new
                        // default; null means the table is now empty and nothing is promoted.
                        object newDefaultKey = myDBSetting.ExecuteScalar("SELECT TOP 1 TaxDocNoKey FROM TaxDocNo");
                        if (newDefaultKey != null)
                        {
                            myDBSetting.ExecuteScalar("UPDATE TaxDocNo SET IsDefault = 'T' WHERE TaxDocNoKey = ?", newDefaultKey);
                            defaultRow = myDataTableTaxDocNo.Rows.Find(newDefaultKey);
                            defaultRow.BeginEdit();
                            defaultRow["IsDefault"] = "T";
                            defaultRow.EndEdit();
                        }
                    }

                }
                catch (System.Data.DBConcurrencyException)
                {
                    // Unlike the save path, no inner exception is attached.
                    throw new CYDETOR.Data.DataAccessException(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorRowUpdatedOrDeleted));
                }

            }

            /// <summary>
            /// Packs the keys into one string and passes it once to each of the 13 subqueries,
            /// since each positional ? needs its own argument. The single row holds the earliest
            /// and latest DocDate among matching documents across all 13 tables, and both columns
            /// are DBNull when nothing matches.
            /// </summary>
            public override DataRow LoadUsedTaxDocDate(List<string> docKeyList)
            {
                string keyPack = StringHelper.ToList2String(docKeyList.ToArray());
                string cmdText = @"SELECT MIN(DocDate) AS FromDocDate, MAX(DocDate) AS ToDocDate FROM 
                (SELECT DocDate FROM APCN WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM APDN WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM APInvoice WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM ARCN WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM ARDN WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM ARInvoice WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM IV WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM CS WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM CN WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM DN WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM PI WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM CP WHERE DocKey IN (SELECT * FROM List2(?)) UNION ALL
                  SELECT DocDate FROM PR WHERE DocKey IN (SELECT * FROM List2(?))) A ";
                return myDBSetting.GetDataTable(cmdText, false, 
                                                               keyPack, keyPack, keyPack, keyPack, keyPack, keyPack, keyPack,
                                                               keyPack, keyPack, keyPack, keyPack, keyPack, keyPack).Rows[0];
            }

            
        }

        /// <summary>
        /// The table starts empty so the first LoadDataTableTaxDocNo has something to Clear.
        /// </summary>
        internal TaxDocumentCommand()
        {
            myDataTableTaxDocNo = new DataTable("TaxDocNo");

        }


        /// <summary>
        /// Only SQL2000 gets an implementation; other server types are passed to
        /// ThrowServerTypeNotSupportedException. The setting is attached after construction because
        /// the constructor takes no arguments.
        /// </summary>
        public static TaxDocumentCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            TaxDocumentCommand cmd = null;

            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL2000)
            {
                cmd = new TaxDocumentCommandSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            

            cmd.myDBSetting = dbSetting;

            return cmd;

        }

        public DataTable TaxDocNoTable
        {
            get { return myDataTableTaxDocNo; }

        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
        }


        /// <summary>
        /// Base versions return null or do nothing; only the SQL subclass does real work.
        /// </summary>
        public virtual DataTable LoadDataTableTaxDocNo()
        {
            return null;
        }

       



        public virtual DataTable LoadDataDetail()
        {
            return null;
        }

        public virtual DataSet LoadData(string taxDocNoKey)
        {
            return null;
        }

        public virtual void SaveTaxDocument(TaxDocumentEntity taxDocumentEntity)
        {
        }

        public virtual void DeleteTaxDocument(int taxDocNoKey)
        {
        }

        public virtual DataRow LoadUsedTaxDocDate(List<string> docKeyList)
        {
            return null;
        }

         #region TaxDocNoEntity

        /// <summary>
        /// Builds a schema-only dataset with one header row covering numbers 1 to 1, next number 1,
        /// nothing used or voided and not the default; the detail table starts empty.
        /// </summary>
        public TaxDocumentEntity NewTaxDocument(string format)
        {
            DataSet taxDocDataSet = LoadData(string.Empty);
            DataRow taxDocRow = taxDocDataSet.Tables["TaxDocNo"].NewRow();


            taxDocRow["NextNumber"] = 1;
            taxDocRow["FromNumber"] = 1;
            taxDocRow["ToNumber"] = 1;
            taxDocRow["Count"] = 1;
            taxDocRow["UseCount"] = 0;
            taxDocRow["VoidCount"] = 0;
            taxDocRow["Format"] = format;
            taxDocRow["IsDefault"] = "F";
            taxDocDataSet.Tables["TaxDocNo"].Rows.Add(taxDocRow);

            myAction = Action.New;

            return new TaxDocumentEntity(this, taxDocDataSet, myAction);
        }

        public TaxDocumentEntity GetTaxDocument(string taxDocNoKey)
        {
            DataSet taxDocDataSet = LoadData(taxDocNoKey);

            // Tables[0] is TaxDocNo because LoadData fills it first; no header row means the key
            // was not found, so null is returned.
            if (taxDocDataSet.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            myAction = Action.Edit;

            return new TaxDocumentEntity(this, taxDocDataSet, myAction);
        }


        #endregion

        
            
    }
}
