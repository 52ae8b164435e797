/*
 * Runs the SQL Server queries behind assembly request processing. LoadCmdForm returns the pending
 * requests, those with no assembly document yet, as a master-detail DataSet grouped per item.
 * LoadAsmAsmRProcessingByItemCode loads one item's pending requests into AssemblyEntities.
 * SaveAsmDb turns each checked request into a saved stock assembly inside one transaction, writes
 * the changed rows back to AsmRProcessing, and then copies the results into the caller's rows. The
 * DocKey primary key set at load time is what lets the save step find rows again.
 */
#region Using Directives

using System.Data.SqlClient;
using System.Drawing.Design;
using System;
using System.IO;
using System.Xml.Schema;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Collections;
using System.Data.Common;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using CYDETOR.TelroNex.BusinessFlow.AOProcessing;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

#endregion

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    public class ARProcessingDataAccessSql : ARProcessingDataAccess
    {
        /// <summary>
        /// Every row comes back with Checked = 'T', so each loaded request starts selected. Only
        /// rows with no AsmDocKey are returned.
        /// </summary>
        const string AsmAsmRProcessingSql =
        @"SELECT 'T' AS Checked, * 
          FROM AsmRProcessing 
          WHERE ItemCode = @ItemCode 
          AND AsmDocKey IS NULL ";


        /// <summary>
        /// This query is used only as the select command for SqlCommandBuilder, which derives the
        /// write statements for AsmRProcessing from it.
        /// </summary>
        const string AsmSaveAsmRProcessingSql =
        @"SELECT * FROM AsmRProcessing ";

        /// <summary>
        /// Returns one row per item that has pending requests, and PendingRequest counts them; for
        /// example, three pending rows for one item give 3. The LEFT JOIN keeps items missing from
        /// Item, with a null Description.
        /// </summary>
        const string CmdFormSql =
        @"SELECT A.ItemCode, Item.Description, COUNT(A.ItemCode) AS PendingRequest 
          FROM AsmRProcessing A 
          LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode 
          WHERE A.AsmDocKey IS NULL
          GROUP BY A.ItemCode, Item.Description ";

        /// <summary>
        /// Uses the same AsmDocKey IS NULL filter as CmdFormSql, so every Detail ItemCode also
        /// appears in Master, which the relation added in LoadCmdForm needs.
        /// </summary>
        const string CmdFormDetailSql =
        @"SELECT A.DocKey, A.ItemCode, A.RequestQty, A.Remark, A.CreatedUserID , A.AODocKey, A.CreatedTimeStamp, A.LastModified, A.LastModifiedUserID,
                 B.DocNo AS AODocNo, B.ExpectedCompletedDate, B.Location, B.ProjNo, B.DeptNo, B.AssemblyCost 
          FROM AsmRProcessing A
          LEFT OUTER JOIN ASMOrder B ON A.AODocKey = B.DocKey
          WHERE A.AsmDocKey IS NULL                                                
          ";

        internal ARProcessingDataAccessSql ()
        {}


        public override DataSet LoadCmdForm()
        {
            DataSet ds = new DataSet();
            // StartTransaction returns the DBSetting that commands must be created from so they
            // run in the transaction. EndTransaction in finally runs whether or not Commit was
            // reached.
            DBSetting aDBSetting = myDBSetting.StartTransaction();
            try
            {

                SqlCommand masterCmd = aDBSetting.CreateCommand();
                SqlDataAdapter masterAdapter = new SqlDataAdapter(masterCmd);

                SqlCommand detailCmd = aDBSetting.CreateCommand();
                SqlDataAdapter detailAdapter = new SqlDataAdapter(detailCmd);

                masterCmd.CommandText = CmdFormSql;
                detailCmd.CommandText = CmdFormDetailSql;

                masterAdapter.Fill(ds, "Master");
                detailAdapter.Fill(ds, "Detail");

                aDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                aDBSetting.EndTransaction();
            }


            ds.Tables["Master"].PrimaryKey = new DataColumn[] { ds.Tables["Master"].Columns["ItemCode"] };
            ds.Tables["Detail"].PrimaryKey = new DataColumn[] { ds.Tables["Detail"].Columns["DocKey"] };
            DataColumn[] parentColumns = new DataColumn[] { ds.Tables["Master"].Columns["ItemCode"] };
            DataColumn[] childColumns = new DataColumn[] { ds.Tables["Detail"].Columns["ItemCode"] };
            ds.Relations.Add("MasterDetailRelation", parentColumns, childColumns);
            return ds;
        }
        
        public override AssemblyEntities LoadAsmAsmRProcessingByItemCode(string aItemCode)
        {
            DataSet aData = new DataSet();

            DBSetting aDBSetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = aDBSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@ItemCode", aItemCode);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                cmd.CommandText = AsmAsmRProcessingSql;
                da.Fill(aData, "AssemblyRequestProcessing");

                aDBSetting.Commit();          

            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                aDBSetting.EndTransaction();
            }

            // DocKey is set as the key explicitly because SaveAsmDb looks rows up with Rows.Find,
            // which needs a primary key.
            aData.Tables["AssemblyRequestProcessing"].PrimaryKey = new DataColumn[] { aData.Tables["AssemblyRequestProcessing"].Columns["DocKey"] };

            return new AssemblyEntities(aItemCode, aData, myDBSetting);
        }

        protected internal override long[] SaveAsmDb(AssemblyEntities aEntities)
        {
            // Has one slot per AssemblyCount. Slots are filled in order for checked rows only, so
            // any slots left over stay 0.
            long[] docKeys = new long[aEntities.AssemblyCount];

            // Changes are made on a copy, so the caller's data is updated only after the database
            // write. The copy keeps the DocKey primary key used by Rows.Find below.
            DataSet aData = aEntities.Data.Copy();
            DateTime currentTime = System.DateTime.Now;
            
            DBSetting aDBSetting = myDBSetting.StartTransaction();

            ArrayList keys;

            try
            {
                int i = 0;

                foreach (DataRow aRow in aData.Tables["AssemblyRequestProcessing"].Rows)
                {
                    if (!Convert.TextToBoolean(aRow["Checked"]))
                        continue;

                    // Loads the assembly order the request points to, with its detail lines,
                    // through the open transaction.
                    DataSet aAOdata = DocumentHelper.LoadMasterDetailData(aDBSetting, Convert.ToInt64(aRow["AODocKey"]), "SELECT * FROM ASMOrder WHERE DocKey = @DocKey",
                    "SELECT * FROM ASMOrderDtl WHERE DocKey = @DocKey");

                    // The order's item code must match the request's, compared case-insensitively
                    // after trimming trailing spaces; for example, 'abc ' matches 'ABC'. A
                    // mismatch throws BusinessFlowException, which the SqlException handler does
                    // not catch, so Commit is not reached.
                    if (string.Compare(aAOdata.Tables[0].Rows[0]["ItemCode"].ToString().TrimEnd(), aRow["ItemCode"].ToString().TrimEnd(), true) != 0)
                        throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_InvalidTransferItem));

                    StockAssembly aAsm = StockAssemblyCommand.Create(aDBSetting).AddNew();
                    aAsm.EnableAutoLoadItemDetail = true;
                    // The assembly takes the order's contents with the request's quantity. The
                    // request's ProjNo, DeptNo and Location then replace the order's values when
                    // they are not null, and Location is also set on every detail line.
                    aAsm.TransferFromAO(aAOdata, Convert.ToDecimal(aRow["RequestQty"]));

                    if (aRow["ProjNo"] != DBNull.Value)
                        aAsm.ProjNo = Convert.ToDBString(aRow["ProjNo"]);
                    if (aRow["DeptNo"] != DBNull.Value)
                        aAsm.DeptNo = Convert.ToDBString(aRow["DeptNo"]);
                    if (aRow["Location"] != DBNull.Value)
                        aAsm.Location = Convert.ToDBString(aRow["Location"]);
                    if (aRow["Location"] != DBNull.Value)
                    {
                        foreach (DataRow aDtlRow in aAsm.DataTableDetail.Rows)
                        {
                            aDtlRow["Location"] = Convert.ToDBString(aRow["Location"]);
                        }
                    }

                    aAsm.Save();

                    // The entity wraps the row in the copy, so these assignments mark that row
                    // modified for the adapter update below. LastUpdate rises by one on each save.
                    ARProcessingEntity aEntity = new ARProcessingEntity(aRow, aData, aDBSetting);

                    aEntity.AsmDocKey = aAsm.DocKey;
                    aEntity.AsmDocNo = (string)aAsm.DocNo;
                    aEntity.LastModifiedUserID = myUserAuthentication.LoginUserID;
                    aEntity.LastModified = currentTime;
                    aEntity.LastUpdate++;
                    docKeys[i++] = aAsm.DocKey;
                }

                SqlDataAdapter da = new SqlDataAdapter(aDBSetting.CreateCommand(AsmSaveAsmRProcessingSql));
                // Creating the builder is enough: it attaches to the adapter and supplies the
                // commands that Update uses for each changed row of the copy.
                new SqlCommandBuilder(da);

                da.Update(aData, "AssemblyRequestProcessing");
                
                aDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                aDBSetting.EndTransaction();
            }

            // After the transaction, the results are copied onto the caller's own checked rows,
            // matched by DocKey. The caller then sees the new AsmDocKey, AsmDocNo and LastUpdate
            // without reloading.
            keys = new ArrayList();
            foreach (DataRow aRow in aEntities.ARProcessingTable.Rows)
            {
                if (!Convert.TextToBoolean(aRow["Checked"]))
                    continue;
                
                DataRow currentRow = aData.Tables["AssemblyRequestProcessing"].Rows.Find(aRow["DocKey"]);
                ARProcessingEntity aEntity = new ARProcessingEntity(aRow, aEntities.Data, aDBSetting);

                aEntity.AsmDocKey = Convert.ToInt64(currentRow["AsmDocKey"]);
                aEntity.AsmDocNo = currentRow["AsmDocNo"].ToString();
                aEntity.LastModifiedUserID = myUserAuthentication.LoginUserID;
                aEntity.LastModified = currentTime;
                aEntity.LastUpdate = Convert.ToInt32(currentRow["LastUpdate"]);
                keys.Add(currentRow["DocKey"]);
            }
            // AcceptChanges marks the caller's rows unchanged, so the copied values do not count
            // as pending edits. The two forms are then told which requests left the pending list
            // and that the data changed.
            aEntities.Data.AcceptChanges();
            FormARProcessingCmd.RecordDeleted(keys);
            FormAOProcessing.RecordUpdated(aEntities.Data, UpdateType.ARProcessing);
            return docKeys;
        }
    }
}
