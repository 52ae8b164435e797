/*
 * Posts a sales or purchase document's cost to a journal entry, or cancels, uncancels or deletes
 * that entry. The constructor creates one journal-entry command, which PostToJE and DeleteJE both
 * use. PostToJE reads the first Master row and the Detail table. When only the Cancelled flag
 * changed, it switches the existing entry's cancel state and returns early. Otherwise it rebuilds
 * the entry, writing two lines per qualifying detail row.
 */
using System;
using System.Data;

using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesCommon
{
    public class PostToJEHelper
    {
        private JournalEntryCommand myCmd;
        private DBSetting myDBSetting;
        public PostToJEHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCmd = JournalEntryCommand.Create(dbSetting);
            // The paired lines balance in total but not within each project or department. The
            // second line of each pair carries the master's project and no department.
            myCmd.AllowNotBalanceByProjectDepartment = true;
        }
        public Int64 PostToJE(DataSet ds, string docType)
        {
            if (ds == null)
            {
                throw new ArgumentNullException("DS");
            }
            if (ds.Tables.Count == 0)
            {
                throw new ArgumentNullException("DataSet.Table.count = 0");
            }
            if (ds.Tables["Master"].Rows.Count == 0)
            {
                throw new ArgumentNullException("ds.Tables[Master].Rows.Count = 0");
            }
            DataRow drMaster = ds.Tables["Master"].Rows[0];
            string userID = drMaster["LastModifiedUserID"].ToString();
            // This key names the entry posted earlier, and it is reused so that the entry is
            // edited rather than duplicated.
            Int64 jeDocKey = CYDETOR.Data.Convert.ToInt64(drMaster["ReallocatePurchaseByProjectJEDocKey"]);

            if (drMaster.RowState==DataRowState.Modified)
            {
                bool cancelOld = CYDETOR.Data.Convert.TextToBoolean(drMaster["Cancelled",DataRowVersion.Original]);
                bool cancelNew = CYDETOR.Data.Convert.TextToBoolean(drMaster["Cancelled"]);

                // A change in Cancelled only switches the entry's state and keeps its lines. Any
                // other edit falls through and rebuilds the lines.
                if (cancelOld != cancelNew)
                {
                    if (cancelNew)
                        myCmd.CancelDocument(jeDocKey, userID);
                    else
                        myCmd.UncancelDocument(jeDocKey, userID);

                    return jeDocKey;
                }
            }

            // When Edit finds no entry for the key, a new one is added instead.
            JournalEntry theJE = myCmd.Edit(jeDocKey);
            if (theJE == null)
                theJE = myCmd.AddNew();

            theJE.Description = "Post From " + DocumentType.DocTypeToString(docType) + ": " + drMaster["DocNo"].ToString();
            theJE.DocDate = CYDETOR.Data.Convert.ToDBDateTime(drMaster["DocDate"]);
            // The old lines are cleared so that a repost replaces them rather than adding to them.
            theJE.ClearDetails();

            JournalEntryDetail detail = null;
            string currAccNo;
            Decimal LocalTotalCost;

            // Each qualifying row gives a pair of opposite lines on one account. For example, a
            // cost of 150 debits 150 to the row's project or department and credits 150 to the
            // master's project. A cost of -40 credits 40 to the row, then debits 40 to the
            // master's project.
            foreach (DataRow dr in ds.Tables["Detail"].Select("(ProjNo IS NOT NULL OR DeptNo IS NOT NULL) AND LocalTotalCost <> 0"))
            {
                detail = theJE.AddDetail();
                
                DataRow drItem = InvoicingHelper.GetItemRow(myDBSetting, dr["ItemCode"].ToString());
                // An unknown item code falls back to the account for an empty item group.
                if (drItem == null)
                    currAccNo = InvoicingHelper.GetAccNo(myDBSetting, "", CurrentDocType.Purchase);
                else
                    currAccNo = InvoicingHelper.GetAccNo(myDBSetting, drItem["ItemGroup"].ToString(), CurrentDocType.Purchase);
                
                detail.AccNo = currAccNo;
                detail.ProjNo = CYDETOR.Data.Convert.ToDBString(dr["ProjNo"]);
                detail.DeptNo = CYDETOR.Data.Convert.ToDBString(dr["DeptNo"]);

                LocalTotalCost = CYDETOR.Data.Convert.ToDecimal(dr["LocalTotalCost"]);

                if (LocalTotalCost > 0)
                    detail.DR = LocalTotalCost;
                else
                    detail.CR = -LocalTotalCost;
                
                detail.Description = CYDETOR.Data.Convert.ToDBString(dr["Description"]);
                detail.RefNo2 = CYDETOR.Data.Convert.ToDBString(drMaster["DocNo"]);
                detail.TaxType = DBNull.Value;

                detail = theJE.AddDetail();
                detail.AccNo = currAccNo;
                detail.ProjNo = CYDETOR.Data.Convert.ToDBString(drMaster["ReallocatePurchaseByProjectNo"]);

                if (LocalTotalCost > 0)
                    detail.CR = LocalTotalCost;
                else
                    detail.DR = -LocalTotalCost;

                detail.Description = CYDETOR.Data.Convert.ToDBString(dr["Description"]);
                detail.RefNo2 = CYDETOR.Data.Convert.ToDBString(drMaster["DocNo"]);
                detail.TaxType = DBNull.Value;
            }

            theJE.Save(drMaster["LastModifiedUserID"].ToString());

            // The key is returned so the caller can keep it for later reposts or deletion.
            return theJE.DocKey;
            
        }

        public void DeleteJE(object jeKey)
        {
            // Null, DBNull, or a key with no matching entry makes this a no-op.
            if (jeKey != null && jeKey != DBNull.Value)
            {
                JournalEntry theJE = myCmd.View(CYDETOR.Data.Convert.ToInt64(jeKey));

                if (theJE != null)
                {
                    theJE.Delete();
                }
            }
        }
    }
}
