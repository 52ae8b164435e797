/*
 * Loads pending assembly order requests and turns the checked ones into stock assembly orders.
 * Create picks the SQL implementation for a DBSetting. LoadCmdForm returns item codes with their
 * pending counts, linked to the detail requests. LoadAOAORProcessingByItemCode wraps one item's
 * pending rows in AssemblyOrderEntities. SaveAO passes those entities to SaveAODb, which creates
 * one order per checked row in a single transaction, stamps each new order's key and number onto
 * its request row, writes the rows back and then copies the results into the caller's dataset.
 * PreAORProcessingEntities wraps a request table and refuses edits to rows that already have an
 * order.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;
using CYDETOR.TelroNex.BusinessFlow.SOProcessing;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.BusinessFlow.AORProcessing
{
    /// <summary>
    /// Holds the connection settings and routes calls to virtual members whose defaults return
    /// null, so real work happens only in a subclass such as the SQL one that Create returns.
    /// </summary>
    public class AORProcessingDataAccess
    {
        protected DBSetting myDBSetting;
        protected AssemblyOrderEntities mySaveAOEntities;
        protected AORProcessingDataAccess()
        {
            mySaveAOEntities = null;
        }

        /// <summary>
        /// Only DBServerType.SQL is accepted; any other server type throws ArgumentException before
        /// an instance exists. The settings are assigned after construction because the subclass
        /// constructor takes no arguments.
        /// </summary>
        public static AORProcessingDataAccess Create(DBSetting dbSetting)
        {
            AORProcessingDataAccess anInstance;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                anInstance = new AORProcessingDataAccessSql();
            }
            else
            {
                throw new System.ArgumentException("Server type: "
                    + dbSetting.ServerType + " not supported.");
            }
            anInstance.myDBSetting = dbSetting;
            return anInstance;
        }

        /// <summary>
        /// Keeps a reference to the entities and delegates to SaveAODb; the returned array holds
        /// the DocKey of each assembly order created.
        /// </summary>
        public long[] SaveAO(AssemblyOrderEntities aEntities)
        {
            mySaveAOEntities = aEntities;
            return SaveAODb(aEntities);
        }

        #region Virtuals
        public virtual AssemblyOrderEntities LoadAOAORProcessingByItemCode(string aItemCode)
        {
            return null;
        }

        public virtual DataSet LoadCmdForm()
        {
            return null;
        }
        #endregion
        
        #region Virtual DB methods
        protected internal virtual long[] SaveAODb(AssemblyOrderEntities aEntities)
        {
            return null;
        }
        #endregion
    }

    public class AORProcessingDataAccessSql : AORProcessingDataAccess
    {
        #region AOAORProcessingSql
        /// <summary>
        /// Every row comes back with Checked set to 'T', which the save loop reads through
        /// TextToBoolean, so all pending requests for the item start selected. The AODocKey IS NULL
        /// test keeps only requests that have no assembly order yet.
        /// </summary>
        private const string AOAORProcessingSql = ""
            + "SELECT 'T' AS Checked, A.*, B.DocNo, B.DebtorCode, B.DebtorName "
            + "FROM AORProcessing A LEFT OUTER JOIN SO B ON A.FromDocKey = B.DocKey "
            + "WHERE A.ItemCode = @ItemCode AND A.AODocKey IS NULL ORDER BY B.DocNo ";
        #endregion

        #region AOSaveAORProcessingSql
        /// <summary>
        /// Carries no filter because it only gives SqlCommandBuilder the table schema for the
        /// update commands used in SaveAODb.
        /// </summary>
        private const string AOSaveAORProcessingSql = ""
            + "SELECT * FROM AORProcessing ";
        #endregion

        #region CmdFormSql
        /// <summary>
        /// One row per item code, counting the requests that still lack an assembly order. The left
        /// join keeps item codes that have no Item record, with a null Description.
        /// </summary>
        private const string CmdFormSql = ""
            + "SELECT A.ItemCode, Item.Description, COUNT(A.ItemCode) AS PendingRequest "
            + "FROM AORProcessing A LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode "
            + "WHERE A.AODocKey IS NULL "
            + "GROUP BY A.ItemCode, Item.Description ";
        #endregion

        #region CmdFormDetailSql
        /// <summary>
        /// FromDocType decides each request's source. 'SO' rows take number, delivery date,
        /// location, project, department and price from the sales order header and detail. Other
        /// rows take them from the assembly order header and detail, using the expected completion
        /// date and item cost. Both sources are left-joined on the same keys and the CASE picks
        /// which side to use.
        /// </summary>
        private const string CmdFormDetailSql = ""
            + "SELECT "
            + "A.DocKey, A.ItemCode, A.RequestQty, A.CreatedUserID, A.CreatedTimeStamp, A.LastModified, A.LastModifiedUserID, A.FromDocType, A.FromDocKey, A.Remark, B.DebtorCode, B.DebtorName, "
            + "FromDocNo = CASE A.FromDocType WHEN 'SO' THEN B.DocNo ELSE C.DocNo END, "
            + "DeliveryDate = CASE A.FromDocType WHEN 'SO' THEN D.DeliveryDate ELSE C.ExpectedCompletedDate END, "
            + "Location = CASE A.FromDocType WHEN 'SO' THEN D.Location ELSE E.Location END, "
            + "ProjNo = CASE A.FromDocType WHEN 'SO' THEN D.ProjNo ELSE E.ProjNo END, "
            + "DeptNo = CASE A.FromDocType WHEN 'SO' THEN D.DeptNo ELSE E.DeptNo END, "
            + "UnitPrice = CASE A.FromDocType WHEN 'SO' THEN D.UnitPrice ELSE E.ItemCost END "
            + "FROM AORProcessing A LEFT OUTER JOIN SO B ON B.DocKey = A.FromDocKey "
            + "LEFT OUTER JOIN AsmOrder C ON C.DocKey = A.FromDocKey "
            + "LEFT OUTER JOIN SODTL D ON D.DtlKey = A.FromDtlKey "
            + "LEFT OUTER JOIN AsmOrderDtl E ON E.DtlKey = A.FromDtlKey "
            + "WHERE A.AODocKey IS NULL ";
        #endregion

        internal AORProcessingDataAccessSql() { }

        /// <summary>
        /// Fills both tables in one transaction, keys Master by ItemCode and Detail by DocKey, and
        /// links them on ItemCode. Adding the relation also creates a foreign-key constraint by
        /// default. That constraint holds because both queries apply the same AODocKey IS NULL
        /// filter to the same table, so every detail ItemCode has a master row.
        /// </summary>
        public override DataSet LoadCmdForm()
        {
            DataSet ds = new DataSet();

            DBSetting aTransaction = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmdMaster = aTransaction.CreateCommand();
                SqlDataAdapter daMaster = new SqlDataAdapter(cmdMaster);

                SqlCommand cmdDetail = aTransaction.CreateCommand();
                SqlDataAdapter daDetail = new SqlDataAdapter(cmdDetail);

                cmdMaster.CommandText = CmdFormSql;
                cmdDetail.CommandText = CmdFormDetailSql;

                daMaster.Fill(ds, "Master");
                daDetail.Fill(ds, "Detail");
                aTransaction.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                aTransaction.EndTransaction();
            }

            ds.Tables["Master"].PrimaryKey = new DataColumn[] {
                ds.Tables["Master"].Columns["ItemCode"]};

            ds.Tables["Detail"].PrimaryKey = new DataColumn[] {
                ds.Tables["Detail"].Columns["DocKey"]};

            DataColumn[] parentCols = new DataColumn[] {
                ds.Tables["Master"].Columns["ItemCode"]};
            DataColumn[] childCols = new DataColumn[] {
                ds.Tables["Detail"].Columns["ItemCode"]};

            ds.Relations.Add("MasterDetailRelation", parentCols, childCols);

            return ds;
        }

        public override AssemblyOrderEntities LoadAOAORProcessingByItemCode(string aItemCode)
        {
            DBSetting aTransaction = myDBSetting.StartTransaction();
            DataSet ds = new DataSet();
            try
            {
                SqlCommand cmd = aTransaction.CreateCommand();
                // The item code travels as the @ItemCode parameter rather than as text spliced
                // into the SQL.
                cmd.Parameters.AddWithValue("@ItemCode", aItemCode);

                SqlDataAdapter daAOAORProcessing = new SqlDataAdapter(cmd);
                // AddWithKey brings key information from the source schema along with the rows.
                daAOAORProcessing.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                cmd.CommandText = AOAORProcessingSql;
                daAOAORProcessing.Fill(ds, "AssemblyOrderRequestProcessing");
                aTransaction.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                aTransaction.EndTransaction();
            }

            // The explicit DocKey primary key lets SaveAODb and GetDetail look rows up with
            // Rows.Find.
            ds.Tables["AssemblyOrderRequestProcessing"].PrimaryKey = new DataColumn[] {
                ds.Tables["AssemblyOrderRequestProcessing"].Columns["DocKey"]};

            return new AssemblyOrderEntities(aItemCode, ds, myDBSetting);
        }

        #region DBSave
        /// <summary>
        /// Works on a copy of the caller's dataset, and the caller's rows are updated only in the
        /// second loop, after the transaction has ended. All new orders and the request-row updates
        /// share one transaction and one Commit.
        /// </summary>
        protected internal override long[] SaveAODb(AssemblyOrderEntities aEntities)
        {
            long[] aos = new long[aEntities.AssemblyOrderCount];
            DataSet saveDs = aEntities.Data.Copy();

            DBSetting aTransaction = myDBSetting.StartTransaction();

            DateTime now = DateTime.Now;

            try
            {
                // index advances only for checked rows, so aos fills front to back in row order.
                // For example, with rows checked, unchecked, checked, the two new keys land at
                // positions 0 and 1.
                int index = 0;
                foreach (DataRow aRow in saveDs.Tables["AssemblyOrderRequestProcessing"].Rows)
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(aRow["Checked"]))
                    {
                        // A command is created per checked row and bound to the shared
                        // transaction, so each order is saved inside it.
                        StockAssemblyOrderCommand saCmd = StockAssemblyOrderCommand.Create(aTransaction);
                        StockAssemblyOrder newSA = saCmd.AddNew();
                        newSA.EnableAutoLoadItemDetail = true;

                        // Sales-order requests are transferred from the source detail line with
                        // the requested quantity; any other source type only sets item code and
                        // quantity on the new order.
                        if (aRow["FromDocType"].ToString() == "SO")
                        {
                            newSA.TransferFromSO(
                                CYDETOR.Data.Convert.ToInt64(aRow["FromDtlKey"]),
                                aRow["ItemCode"].ToString(),
                                CYDETOR.Data.Convert.ToDecimal(aRow["RequestQty"]));
                        }
                        else
                        {
                            newSA.ItemCode = aRow["ItemCode"].ToString();
                            newSA.Qty = CYDETOR.Data.Convert.ToDecimal( aRow["RequestQty"]);
                        }

						// Project, department and location are copied only when the request has a
						// value; otherwise the new order keeps what it already holds.
						if(aRow["ProjNo"] != DBNull.Value)
						{
							newSA.ProjNo = CYDETOR.Data.Convert.ToDBString(aRow["ProjNo"]);
						}

						if(aRow["DeptNo"] != DBNull.Value)
						{
							newSA.DeptNo = CYDETOR.Data.Convert.ToDBString(aRow["DeptNo"]);
						}

						if(aRow["Location"] != DBNull.Value)
						{
							newSA.Location = CYDETOR.Data.Convert.ToDBString(aRow["Location"]);
						}

						// The location is also written onto every detail row the new order holds
						// at this point.
						if(aRow["Location"] != DBNull.Value)
						{						
							foreach(DataRow dtlRow in newSA.DataTableDetail.Rows)
							{
								dtlRow["Location"] = CYDETOR.Data.Convert.ToDBString(aRow["Location"]);
							}
						}
		
                        // Save runs before DocKey and DocNo are read below for the request row and
                        // the result array.
                        newSA.Save(UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);

                        // The assignments go through an entity built over the copied row, ahead of
                        // the adapter Update below that writes saveDs back to AORProcessing.
                        // LastUpdate is then raised by one.
                        AORProcessingEntity aAOAORProcessing = new AORProcessingEntity(aRow, saveDs, aTransaction)
                        {
                            AODocKey = newSA.DocKey,
                            AODocNo = (string)newSA.DocNo,
                            LastModifiedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID,
                            LastModified = now
                        };
                        aAOAORProcessing.LastUpdate++;

                        aos[index++] = newSA.DocKey;
                    }
                }

                // SqlCommandBuilder derives the insert, update and delete commands from the SELECT
                // and attaches them to the adapter, so the builder object need not be kept. Update
                // then writes the changed rows of the copied table.
                SqlDataAdapter daSave = new SqlDataAdapter(aTransaction.CreateCommand(AOSaveAORProcessingSql));
                new SqlCommandBuilder(daSave);
                daSave.Update(saveDs, "AssemblyOrderRequestProcessing");
              
                aTransaction.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                aTransaction.EndTransaction();
            }

            // For each checked row in the caller's table, the copy is found by DocKey. The
            // original row receives the stored order key, order number, user, time and LastUpdate
            // from it, and ams collects those DocKeys.
            ArrayList ams = new ArrayList();

            foreach (DataRow aRow in aEntities.AORProcessingTable.Rows)
            {
                if (CYDETOR.Data.Convert.TextToBoolean(aRow["Checked"]))
                {
                    DataRow saveRow = saveDs.Tables["AssemblyOrderRequestProcessing"].Rows.Find(aRow["DocKey"]);
                    AORProcessingEntity aAORProcessing = new AORProcessingEntity(aRow, aEntities.Data, aTransaction)
                    {
                        AODocKey = CYDETOR.Data.Convert.ToInt64(saveRow["AODocKey"]),
                        AODocNo = saveRow["AODocNo"].ToString(),
                        LastModifiedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID,
                        LastModified = now,
                        LastUpdate = CYDETOR.Data.Convert.ToInt32(saveRow["LastUpdate"])
                    };

                    ams.Add(saveRow["DocKey"]);
                }

            }

            // Marks the caller's dataset unchanged, so the copied-in values no longer count as
            // pending edits.
            aEntities.Data.AcceptChanges();

            // Open forms are told that the processed requests left the pending list and that the
            // dataset changed.
            FormAORProcessingCmd.RecordDeleted(ams);
            FormSOProcessing.RecordUpdated(aEntities.Data, SOProcessing.UpdateType.AORProcessing);
            AOProcessing.FormAOProcessing.RecordUpdated(aEntities.Data, AOProcessing.UpdateType.AORProcessing);
            return aos;
        }
        #endregion
    }

    /// <summary>
    /// Wraps a dataset holding the AssemblyOrderRequestProcessing table. A column change on a row
    /// that already has an AODocKey is cancelled and raises a localized BusinessFlowException.
    /// </summary>
    public class PreAORProcessingEntities
    {
        #region Table Names
        public const string AORPROCESSINGTABLENAME = "AssemblyOrderRequestProcessing";
        #endregion

        DataTable myAORProcessingTable;
        DataSet myData;
        DBSetting myDBSetting;

        #region Properties
        public DataTable AORProcessingTable
        {
            get { return myAORProcessingTable; }
        }

        public DataSet Data
        {
            get { return myData; }
            set { myData = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The dataset must contain a table named by AORPROCESSINGTABLENAME. Subscribing the
        /// handler here makes the edit guard active from construction.
        /// </summary>
        public PreAORProcessingEntities(DataSet ds, DBSetting dbSetting)
        {
            myData = ds;
            myDBSetting = dbSetting;

            myAORProcessingTable = ds.Tables[AORPROCESSINGTABLENAME];
            myAORProcessingTable.ColumnChanged += new DataColumnChangeEventHandler(myAORProcessingTable_ColumnChanged);
        }
        #endregion

        #region Event
        public delegate void CannotEditDelegate();
        #endregion
        #region Begin/End
        /// <summary>
        /// Detaches the guard and suspends notifications for a bulk load; EndLoadAORProcessingData
        /// must follow to restore both. Removing a freshly built delegate works because delegates
        /// for the same method and target compare equal.
        /// </summary>
        public void BeginLoadAORProcessingData()
        {
            myAORProcessingTable.ColumnChanged -= new DataColumnChangeEventHandler(myAORProcessingTable_ColumnChanged);
            myAORProcessingTable.BeginLoadData();
        }

        public void EndLoadAORProcessingData()
        {
            myAORProcessingTable.EndLoadData();
            myAORProcessingTable.ColumnChanged += new DataColumnChangeEventHandler(myAORProcessingTable_ColumnChanged);
        }
        #endregion
 
        /// <summary>
        /// Rows.Find needs a primary key on the table; a key that is not found returns null instead
        /// of an entity.
        /// </summary>
        public AORProcessingEntity GetDetail(long docKey)
        {
            DataRow foundRow = myAORProcessingTable.Rows.Find(docKey);

            if (foundRow == null)
            {
                return null;
            }
            return new AORProcessingEntity(foundRow, myData, myDBSetting);
        }


        /// <summary>
        /// Runs after each column change. Rows linked to an assembly order have the edit cancelled
        /// before the exception is thrown; other rows have their edit ended at once.
        /// </summary>
        void myAORProcessingTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Row["AODocKey"] != DBNull.Value)
            {
                e.Row.CancelEdit();
                throw new BusinessFlowException(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotEditCauseGenerateAssemblyOrder));
            }
            else
            {
                e.Row.EndEdit();
            }

        }

        #region AcceptChanges
        /// <summary>
        /// True as soon as any row is added, modified or deleted; an empty table reports false.
        /// </summary>
        public bool HasPreAORProcessingChanged
        {
            get
            {
                foreach (DataRow aRow in myAORProcessingTable.Rows)
                {
                    if (aRow.RowState != DataRowState.Unchanged)
                        return true;
                }

                return false;
            }
        }
        #endregion

        #region RejectChanges
        /// <summary>
        /// Rolls back every table in the dataset, not only the request table.
        /// </summary>
        public void RejectChanges()
        {
            myData.RejectChanges();
        }
        #endregion
    }
}
