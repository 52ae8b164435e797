/*
 * Static helpers for purchase documents. They assign posting account numbers to detail rows, copy
 * a branch's purchase agent onto the master row, mark sales order and assembly order lines as
 * stock-received and send notifications, compute percentages, write purchase costs into the item
 * UOM and price tables, and check whether a linked payment exists. The stock-received path runs
 * from the public SetSOStockReceiveInPurchase through a per-row option dispatcher to two
 * query-and-save routines. Each of those builds one HTML notification from order details looked up
 * per detail key. Most methods take a DBSetting and query or update the database directly, and no
 * mutable state is kept between calls.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
	using System;
	using System.Collections.Generic;
	using System.Collections;
	using System.Data;
	using System.Data.SqlClient;
	
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Notification;
	using CYDETOR.Localization;
    using CYDETOR.Misc;
    using CYDETOR.TelroNex.Invoicing;
    using Convert = CYDETOR.Data.Convert;
	

	public class PurchaseCommonFunction
	{
        public static readonly string DEFAULT_FOOTER_PARAM_CAPTION = " ";

        /// <summary>
        /// Delegates with a freshly constructed PostingGroup, so account selection then depends on
        /// that object's default PurchaseCode and PurchaseReturnCode.
        /// </summary>
        public static void RefreshAccountNo(DataTable detailTable, DBSetting dbSetting, CurrentDocType docType)
        {
            RefreshAccountNo(detailTable, dbSetting, docType, new PostingGroup());
        }

        /// <summary>
        /// Fills AccNo on detail rows and leaves tables without an AccNo column unchanged. When
        /// postGroup is null or its code for this direction is empty, the account comes from the
        /// item's group. If the item has no group, it comes from the registry default purchase or
        /// purchase-return account. Otherwise the posting group's code is written to every selected
        /// row.
        /// </summary>
        public static void RefreshAccountNo(DataTable detailTable, DBSetting dbSetting, CurrentDocType docType, PostingGroup postGroup)
        {
            if (detailTable.Columns.Contains("AccNo"))
            {
                // Rows of DtlType 'S' and rows whose SubTotal is null or zero are not touched and
                // keep whatever AccNo they already had; Seq only fixes the processing order.
                DataRow[] dtlRows = detailTable.Select(@"DtlType <> 'S' AND SubTotal is not null AND SubTotal <> 0", "Seq", 
                    DataViewRowState.CurrentRows);

                DBRegistry reg = DBRegistry.Create(dbSetting);
                String stringAccNo = "";
                // PurchaseReturn reads the return account and every other document type reads the
                // purchase account; this value is used only for items whose ItemGroup is blank.
                if (docType != CurrentDocType.PurchaseReturn)
                {
                    stringAccNo = reg.GetString(new TelroNex.RegistryID.DefaultAccount.PurchaseAccountID());
                }
                else
                {
                    stringAccNo = reg.GetString(new TelroNex.RegistryID.DefaultAccount.PurchaseReturnAccountID());
                }

                // Per-call cache keyed by ItemCode, so repeated items on the same document reuse
                // the group account instead of querying again; it is discarded when the method
                // returns.
                DataTable dataTableItemGroup = new DataTable();
                DataColumn dcItemCode = new DataColumn("ItemCode", typeof(string));
                DataColumn dcAccNo = new DataColumn("AccNo", typeof(string));
                dataTableItemGroup.Columns.Add(dcItemCode);
                dataTableItemGroup.Columns.Add(dcAccNo);

                foreach (DataRow dr in dtlRows)
                {
                    // The posting group is used only when it has a non-empty code for this
                    // direction. For example, a purchase invoice with an empty PurchaseCode but a
                    // set PurchaseReturnCode still goes through the item lookup.
                    if (postGroup == null || 
                        (docType != CurrentDocType.PurchaseReturn && postGroup.PurchaseCode.Length == 0) ||
                        (docType == CurrentDocType.PurchaseReturn && postGroup.PurchaseReturnCode.Length == 0))
                    {
                        // The escaped form is used only inside the Select filter string; the item
                        // lookup below is given the raw ItemCode.
                        string itemCode = CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr["ItemCode"].ToString());
                        DataRow[] rowsExist = dataTableItemGroup.Select("ItemCode = '" + itemCode + "'", "", 
                            DataViewRowState.CurrentRows);
                        if (rowsExist.Length > 0)
                        {
                            dr["AccNo"] = rowsExist[0]["AccNo"];
                        }
                        else
                        {
                            DataRow itemRow = InvoicingHelper.GetItemRow(
                                dbSetting, dr["ItemCode"].ToString(), true);
                            // An item that is not found leaves AccNo unchanged and is not cached,
                            // so later rows with the same code query it again.
                            if (itemRow != null)
                            {
                                // Only items with a group are cached; an item without a group gets
                                // the registry default and is looked up again on each occurrence.
                                if (itemRow["ItemGroup"].ToString() != "")
                                {
                                    String tempAccNo = InvoicingHelper.GetAccNo(dbSetting,
                                        itemRow["ItemGroup"].ToString(), docType);
                                    dr["AccNo"] = tempAccNo;

                                    // cache up, if not next time run query again
                                    DataRow rowCacheUp = dataTableItemGroup.NewRow();
                                    rowCacheUp["AccNo"] = tempAccNo;
                                    rowCacheUp["ItemCode"] = dr["ItemCode"];
                                    dataTableItemGroup.Rows.Add(rowCacheUp);
                                }
                                else
                                    dr["AccNo"] = stringAccNo;
                            }
                        }
                    }
                    else
                    {
                        if (docType != CurrentDocType.PurchaseReturn)
                            dr["AccNo"] = postGroup.PurchaseCode;
                        else
                            dr["AccNo"] = postGroup.PurchaseReturnCode;
                        
                    }
                }
            }
        }

		/// <summary>
		/// Copies PurchaseAgent from the Branch row that matches the master's CreditorCode and
		/// BranchCode. It does nothing when either code is empty, no branch matches, or the branch
		/// agent is DBNull, so an existing agent is never cleared here.
		/// </summary>
		public static void ApplyBranchInfo(DataRow masterRow, DBSetting dbSetting)
		{
			#region Handling Branch Control Account
            string debtorCode = masterRow["CreditorCode"].ToString();
            string branchCode = masterRow["BranchCode"].ToString();
            if (debtorCode.Length == 0)
                return;
            if (branchCode.Length == 0)
                return;
            string sql = @"Select PurchaseAgent From Branch Where AccNo = @AccNo AND BranchCode = @BranchCode";
			DataRow rowBranch = dbSetting.GetFirstDataRow(sql, new SqlParameter("@AccNo", debtorCode), new SqlParameter("@BranchCode", branchCode));
            if(rowBranch != null && rowBranch["PurchaseAgent"] != DBNull.Value)
            {
                masterRow["PurchaseAgent"] = rowBranch["PurchaseAgent"];
                // EndEdit ends the row's current edit so the assigned agent is applied to the row.
                masterRow.EndEdit();
            }
            #endregion	
		}

        /// <summary>
        /// Entry point for marking order lines as stock-received after a purchase. Option 0 does
        /// nothing. Options 1 and 3 consider every row with an ItemCode, and option 2 considers
        /// only rows copied from a PO whose FullTransferOption is 1 or null. Each selected
        /// stock-controlled item is handed to the per-row dispatcher together with its
        /// FromDocDtlKey.
        /// </summary>
        public static void SetSOStockReceiveInPurchase(DBSetting dbSetting, int option, DataTable detailTable)
        {
            if (option == 0)
                return;
            if (detailTable.Rows.Count == 0)
                return;
            DataRow[] arr = null;
            if (option == 1 || option == 3)//When the item is received in inventory (Stock In function) mark stock as received. 
                arr = detailTable.Select("ItemCode is not null");
            else if (option == 2)//When the item is received from Purchase Order in ASM system (Inventory Work order function) 
                arr = detailTable.Select("FromDocType = 'PO' AND (FullTransferOption = 1 OR FullTransferOption is null) AND ItemCode is not null");
            if (arr.Length == 0)
                return;
            TelroNex.Stock.StockHelper _stkHelper = TelroNex.Stock.StockHelper.Create(dbSetting);
            foreach (DataRow dr in arr)
            {
                // Items that are not stock-controlled are skipped and mark nothing.
                if (_stkHelper.IsStockControlItem(dr["ItemCode"].ToString()))
                    SetSOStockReceiveInPurchase(dbSetting, Convert.ToInt64(dr["FromDocDtlKey"]), option, dr["ItemCode"].ToString());
            }
        }

        /// <summary>
        /// Dispatches one detail row by option and returns whether any record was marked. Option 3
        /// tries the PO route first and falls back to marking by item code only when the PO route
        /// marks nothing. Any option other than 0 to 3 throws ArgumentException.
        /// </summary>
        private static bool SetSOStockReceiveInPurchase(DBSetting dbSetting, long poDtlKey, int option, string itemCode)
        {
            if (option == 0)
                return false;
            if (option == 1)//When the item is received in inventory (Stock In function) mark stock as received. 
                return SetSOStockReceiveInPurchaseOption1(dbSetting, itemCode);
            if (option == 2)//When the item is received from Purchase Order in ASM system (Inventory Work order function) 
                return SetSOStockReceiveInPurchaseOption2(dbSetting, poDtlKey);
            if (option == 3)// When the item is received from Purchase Order in ASM system (Inventory Work order function) or in inventory (Stock In function) mark stock as received. 
            {
                if (SetSOStockReceiveInPurchaseOption2(dbSetting, poDtlKey))
                    return true;
                return SetSOStockReceiveInPurchaseOption1(dbSetting, itemCode);
            }
            throw new ArgumentException("Invalid option, only 0,1,2,3 is allow");
        }

        private static bool SetSOStockReceiveInPurchaseOption1(DBSetting dbSetting, string itemCode)
        {
            string strSQL1 = @"SELECT SODTL.* FROM SODTL INNER JOIN SO ON SO.DOCKEY = SODTL.DOCKEY WHERE SO.ToDocType is null AND SO.Cancelled = 'F' AND SODTL.TransferedQty < SmallestQty " +
                      "AND SODTL.ItemCode=@ItemCode";

            DataTable dt1 = dbSetting.GetDataTable(strSQL1, false, new SqlParameter("@ItemCode", itemCode));
            if (dt1 == null || dt1.Rows.Count == 0)
                return false;
            ArrayList lstRcvItem = new ArrayList();
            foreach (DataRow row in dt1.Rows)
            {
                row["StockReceived"] = Convert.BooleanToText(true);
                lstRcvItem.Add(row["DtlKey"]);
            }
            // The notification is added before the rows are saved, so it already exists if the
            // save throws.
            SendStockReceiveNotificationByDtlKey(dbSetting, lstRcvItem, itemCode, false);
            string selectCommand = @"SELECT * FROM SODTL";
            // The modified rows are written back to SODTL by SimpleSaveDataTable, together with
            // the table's select command.
            dbSetting.SimpleSaveDataTable(dt1, selectCommand);
            return true;
        }

        /// <summary>
        /// Follows the PO detail key to its PRProcessingPO rows and handles the first row whose
        /// FromDocType is SO or AO. It returns true after saving that source line, or false if the
        /// line no longer exists, without looking at later rows. Rows of other types are skipped,
        /// and it returns false when none match.
        /// </summary>
        private static bool SetSOStockReceiveInPurchaseOption2(DBSetting dbSetting, long poDtlKey)
        {
            string strSQL2 = @"select * from PRProcessingPO where RefDtlKey = @DtlKey AND RefDocType = 'PO'";
            DataTable dt2 = dbSetting.GetDataTable(strSQL2, false, new SqlParameter("@DtlKey", poDtlKey));
            if (dt2 == null || dt2.Rows.Count == 0)
                return false;
            foreach (DataRow dr in dt2.Rows)
            {
                // FromDocType is compared upper-cased and trimmed, so a value such as ' so ' also
                // matches.
                if (dr["FromDocType"].ToString().ToUpper().Trim() == "SO")//Only process SO
                {
                    string strSQL1 = @"Select * FROM SODTL WHERE DTLKEY = @DtlKey";
                    DataTable dt1 = dbSetting.GetDataTable(strSQL1, false,
                        new SqlParameter("@DtlKey", dr["FromDTLKey"].ToString()));
                    if (dt1 == null || dt1.Rows.Count == 0)
                        return false;
                    dt1.Rows[0]["StockReceived"] = Convert.BooleanToText(true);                    
                    // isFromBF is true on this route, unlike the item-code route, and is passed
                    // through to the notification hyperlink.
                    SendStockReceiveNotificationByDtlKey(dbSetting, new long[]{Convert.ToInt64(dt1.Rows[0]["DtlKey"])} , dt1.Rows[0]["ItemCode"].ToString(), true);

                    string selectCommand = @"SELECT * FROM SODTL";
                    dbSetting.SimpleSaveDataTable(dt1, selectCommand);
                    return true;
                }
                // Assembly order source: the same steps run against AsmOrderDTL, with the AO
                // notification that links to the stock assembly order form.
                if (dr["FromDocType"].ToString().ToUpper().Trim() == "AO")
                {
                    string strSQL1 = @"Select * FROM AsmOrderDTL WHERE DTLKEY = @DtlKey";
                    DataTable dt1 = dbSetting.GetDataTable(strSQL1, false,
                        new SqlParameter("@DtlKey", dr["FromDTLKey"].ToString()));
                    if (dt1 == null || dt1.Rows.Count == 0)
                        return false;
                    dt1.Rows[0]["StockReceived"] = Convert.BooleanToText(true);                    
                    SendStockReceiveNotificationByDtlKeyForAO(dbSetting, new long[] { Convert.ToInt64(dt1.Rows[0]["DtlKey"]) }, dt1.Rows[0]["ItemCode"].ToString(), true);

                    string selectCommand = @"SELECT * FROM AsmOrderDTL";
                    dbSetting.SimpleSaveDataTable(dt1, selectCommand);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Converts the boxed detail keys to long[] and forwards them; a null or empty list sends
        /// nothing.
        /// </summary>
        private static void SendStockReceiveNotificationByDtlKey(DBSetting dbSetting, ArrayList soDtlKey, string  itemCode, bool isFromBF)
        {
            if (soDtlKey == null || soDtlKey.Count == 0)
                return;
            long[] arrSotkey = new long[soDtlKey.Count];
            for(int i= 0 ;i < soDtlKey.Count; i++)
                arrSotkey[i] = Convert.ToInt64(soDtlKey[i]);
		
			SendStockReceiveNotificationByDtlKey(dbSetting, arrSotkey, itemCode, isFromBF);
			
        }
		
		/// <summary>
		/// Builds and posts one HTML notification listing each sales order whose line was received.
		/// Recipients start with every holder of NOTIF_INBOX_RECEIVE, and nothing is sent if that
		/// list or the key array is empty. Each order's creator and sales agent are added when not
		/// yet listed. Keys whose SO is not found are skipped, and if none is found nothing is
		/// sent.
		/// </summary>
		private static void SendStockReceiveNotificationByDtlKey(DBSetting dbSetting, long[] soDtlKey, string  itemCode, bool isFromBF)
        {
            string[] notifyTo = TelroNex.Authentication.UserAuthentication.GetOrCreate(
                dbSetting).AccessRight.GetAllUserID("NOTIF_INBOX_RECEIVE");
            if (notifyTo.Length == 0)
                return;

            if (soDtlKey.Length == 0)
                return;

            string notifSubject = Localizer.GetString(PurchaseCommonStringId.Code_HeaderText, 
                itemCode);

            string notifHeader = @"<html><body>";
            string notifEnd = @"</body></html>";
            string notifContent = "";

            string soDocNo = "";
            long docKey = -1L;
            string userID = "";
            string salesAgent = "";
            string debtorCode = "";
            string debtorName = "";

            ArrayList notifyToArray = new ArrayList();
            notifyToArray.AddRange(notifyTo);

            foreach (long sotkey in soDtlKey)
            {
                soDocNo = GetSODocNoByDtlKey(dbSetting, sotkey, out docKey, out userID, out salesAgent, out debtorCode, out debtorName);
                if (soDocNo.Length == 0)
                    continue;

                // IsUserInsideUserGroup treats each recipient entry as a user group ID, so a user
                // already reached through one of those groups is not added again by name.
                if (userID.Length > 0 && !notifyToArray.Contains(userID) && !IsUserInsideUserGroup(dbSetting, notifyTo, userID))
                    notifyToArray.Add(userID);
                if (salesAgent.Length > 0 && !notifyToArray.Contains(salesAgent) && !IsUserInsideUserGroup(dbSetting, notifyTo, salesAgent))
                    notifyToArray.Add(salesAgent);

                // The sales order form type is resolved by assembly-qualified name at run time;
                // the hyperlink opens it through CallFromNotification with the SO's DocKey.
                Type classType = Type.GetType("CYDETOR.TelroNex.Invoicing.Sales.SalesOrder.FormSalesOrderCmd, CYDETOR.TelroNex.Invoicing.Sales, Culture=neutral, PublicKeyToken=null");
                string str = NotifHelper.BuildHyperlink(Localizer.GetString(PurchaseCommonStringId.DocNo, soDocNo), classType, "CallFromNotification", docKey, isFromBF);

                notifContent = notifContent + str + Localizer.GetString(PurchaseCommonStringId.DebtorCodeReceivedItem, debtorCode, debtorName, salesAgent, itemCode) + @"<BR>" + System.Environment.NewLine;
                // The subject gets one " name," per found order. For example, header H with
                // debtors A and B becomes "H A, B,", and the trailing comma is removed below,
                // giving "H A, B".
                notifSubject += " " + debtorName + ",";
            }

            if (notifContent.Length == 0)
                return;

            if (notifSubject.EndsWith(","))
                notifSubject = notifSubject.Substring(0, notifSubject.Length - 1);

            string notifBody = notifHeader + notifContent + notifEnd;

            // Copies the ArrayList into the string[] that AddNewNotif takes.
            string[] array = new string[notifyToArray.Count];
            for (int j = 0; j < notifyToArray.Count; j++)
                array[j] = notifyToArray[j].ToString();

            NotifHelper.AddNewNotif(dbSetting, notifSubject, notifBody, array);
        }

        /// <summary>
        /// Same key conversion as the sales order overload, for assembly order detail keys.
        /// </summary>
        private static void SendStockReceiveNotificationByDtlKeyForAO(DBSetting dbSetting, ArrayList aoDtlKey, string itemCode, bool isFromBF)
        {
            if (aoDtlKey == null || aoDtlKey.Count == 0)
                return;
            long[] arrSotkey = new long[aoDtlKey.Count];
            for (int i = 0; i < aoDtlKey.Count; i++)
                arrSotkey[i] = Convert.ToInt64(aoDtlKey[i]);
            SendStockReceiveNotificationByDtlKeyForAO(dbSetting, arrSotkey , itemCode, isFromBF);
        }

        /// <summary>
        /// Assembly order form of the notification. Recipients are NOTIF_INBOX_RECEIVE holders plus
        /// each order's creator; sales agents are not added. The subject is only the item header,
        /// and the body lists each order link followed by an item-received line.
        /// </summary>
        private static void SendStockReceiveNotificationByDtlKeyForAO(DBSetting dbSetting, long[] aoDtlKey, string itemCode, bool isFromBF)
        {

            string[] notifyTo = TelroNex.Authentication.UserAuthentication.GetOrCreate(
                dbSetting).AccessRight.GetAllUserID("NOTIF_INBOX_RECEIVE");
            if (notifyTo.Length == 0)
                return;

            if (aoDtlKey.Length == 0)
                return;

            string notifSubject = Localizer.GetString(PurchaseCommonStringId.Code_HeaderText,
                itemCode);

            string notifHeader = @"<html><body>";
            string notifEnd = @"</body></html>";
            string notifContent = "";

            string aoDocNo = "";
            long docKey = -1L;
            string userID = "";

            ArrayList notifyToArray = new ArrayList();
            notifyToArray.AddRange(notifyTo);

            foreach (long aotkey in aoDtlKey)
            {
                aoDocNo = GetAODocNoByDtlKey(dbSetting, aotkey, out docKey, out userID);
                if (aoDocNo.Length == 0)
                    continue;

                if (userID.Length > 0 && !notifyToArray.Contains(userID) && !IsUserInsideUserGroup(dbSetting, notifyTo, userID))
                    notifyToArray.Add(userID);


                Type classType = Type.GetType("CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormStockAssemblyOrderCmd, CYDETOR.TelroNex.Manufacturing, Culture=neutral, PublicKeyToken=null");
                string str = NotifHelper.BuildHyperlink(Localizer.GetString(PurchaseCommonStringId.DocNo, aoDocNo), classType, "CallFromNotification", docKey, isFromBF);

                notifContent += str + Localizer.GetString(PurchaseCommonStringId.ItemReceived, itemCode) + "<BR>" + System.Environment.NewLine; 
            }

            if (notifContent.Length == 0)
                return;

            if (notifSubject.EndsWith(","))
                notifSubject = notifSubject.Substring(0, notifSubject.Length - 1);

            string notifBody = notifHeader + notifContent + notifEnd;

            string[] array = new string[notifyToArray.Count];
            for (int j = 0; j < notifyToArray.Count; j++)
                array[j] = notifyToArray[j].ToString();

            NotifHelper.AddNewNotif(dbSetting, notifSubject, notifBody, array);
        }

        /// <summary>
        /// Looks up the SO header for one detail key and returns its DocNo. When no row matches it
        /// returns an empty string, with docKey left at -1 and the strings empty. CreatedUserID is
        /// trimmed. SalesAgent is blanked unless it is also a UserID in Users, so only agents with
        /// logins are notified.
        /// </summary>
        private static string GetSODocNoByDtlKey(DBSetting dbSetting, long soDtlKey, out long docKey, out string userID, out string salesAgent, out string debtorCode, out string debtorName)
        { 
            docKey = -1L;
            userID = "";
            salesAgent = "";
            debtorCode = "";
            debtorName = "";

            string sql = "Select So.dockey, so.DebtorCode, so.DebtorName, So.DocNo, So.SalesAgent, So.CreatedUserID From SO INNER JOIN SODTL ON SO.DocKey = SODTL.DocKey " + 
                         "WHERE SODTL.DtlKey = @DtlKey";
            DataTable dt = dbSetting.GetDataTable(sql, false, new SqlParameter("@DtlKey", soDtlKey));
            if (dt == null || dt.Rows.Count == 0)
                return "";
			docKey = Convert.ToInt64(dt.Rows[0]["DocKey"]);
			userID = dt.Rows[0]["CreatedUserID"].ToString().Trim();
			
			salesAgent = dt.Rows[0]["SalesAgent"].ToString();
			debtorCode = dt.Rows[0]["DebtorCode"].ToString();
			debtorName = dt.Rows[0]["DebtorName"].ToString();

            if (!CheckAgentIsUser(dbSetting, salesAgent))
                salesAgent = "";

            return dt.Rows[0]["DocNo"].ToString();
        }

        /// <summary>
        /// Assembly order counterpart of the SO lookup; unlike there, CreatedUserID is not trimmed.
        /// </summary>
        private static string GetAODocNoByDtlKey(DBSetting dbSetting, long aoDtlKey, out long docKey, out string userID)
        {
            docKey = -1L;
            userID = "";

            string sql = "Select ASMOrder.dockey, ASMOrder.DocNo, ASMOrder.CreatedUserID From ASMOrder INNER JOIN ASMOrderDTL ON ASMOrder.DocKey = ASMOrderDtl.DocKey " +
                         "WHERE ASMOrderDtl.DtlKey = @DtlKey";
            DataTable dt = dbSetting.GetDataTable(sql, false, new SqlParameter("@DtlKey", aoDtlKey));
            if (dt == null || dt.Rows.Count == 0)
                return "";
            docKey = Convert.ToInt64(dt.Rows[0]["DocKey"]);
            userID = dt.Rows[0]["CreatedUserID"].ToString();
            return dt.Rows[0]["DocNo"].ToString();
        }

        /// <summary>
        /// True when ExecuteScalar returns a non-null value for the Users lookup on this ID.
        /// </summary>
        private static bool CheckAgentIsUser(DBSetting dbSetting, string userID)
        {
            string sql = "select UserID from Users WHERE UserID = ?";
            return (dbSetting.ExecuteScalar(sql, userID) != null);
        }

        /// <summary>
        /// Runs one UsersGroup query per entry in userList, treating each entry as a group ID, and
        /// returns true on the first non-empty match; an empty list returns false.
        /// </summary>
        private static bool IsUserInsideUserGroup(DBSetting dbSetting, string[] userList, string userID)
        {
            foreach (string s in userList)
            {
                string sql = "SELECT UserID from UsersGroup WHERE UserID = ? AND UserGroupID = ?";
                object obj = dbSetting.ExecuteScalar(sql, userID, s);
                if(obj != null && obj.ToString().Length > 0)
                    return true;
            }
            return false;
        }

		/// <summary>
		/// Share of val in total as a percentage, returning 0 for a zero total instead of dividing;
		/// e.g. total 200 and val 50 give 25.
		/// </summary>
		public static decimal GetPercentage(decimal total, decimal val)
		{
			if (total == 0)
				return 0.0M;
			else
				return (val/total)*100.0M; 
		}

        /// <summary>
        /// Writes each distinct item's purchase cost into ItemUOM, as Cost or RealCost by option,
        /// for every UOM of the item. It also writes the cost into ItemPrice.FixedPrice for this
        /// creditor. Only the first row for an item code is used, and later rows with the same code
        /// are skipped.
        /// </summary>
        public static void UpdatePurchaseCost(DBSetting dbSetting, UpdateCostOption updateCostOption, DataRow[] rowList, decimal currRate, string creditorCode)
        {
            if (updateCostOption == UpdateCostOption.NoUpdate)
                return;

            System.Collections.ArrayList arrPurItem = new System.Collections.ArrayList();
            string updateItemUOMSQL = "Update ItemUOM Set {0} = @Cost WHERE ItemCode = @ItemCode AND UOM = @UOM";
            if (updateCostOption == UpdateCostOption.UpdateToCost)
                updateItemUOMSQL = string.Format(updateItemUOMSQL, "Cost");
            else
                updateItemUOMSQL = string.Format(updateItemUOMSQL, "RealCost");

            string updateItemPriceSQL = "Update ItemPrice Set FixedPrice = @Cost WHERE ItemCode = @ItemCode AND UOM = @UOM AND AccNo = @AccNo";
            foreach (DataRow row in rowList)
            {
                string itemCode = row["ItemCode"].ToString();
                if (arrPurItem.Contains(itemCode))
                    continue;
                arrPurItem.Add(itemCode);
                decimal itemCost;

                // Unit cost is SubTotalExTax divided by Qty, or UnitPrice when Qty is zero; e.g. a
                // subtotal of 120 over qty 10 gives 12. Items with a non-positive cost are
                // skipped, as are items whose row UOM is not in ItemUOM.
                decimal qty = Convert.ToDecimal(row["Qty"]);
                if (qty != 0)
                    itemCost = Convert.ToDecimal(row["SubTotalExTax"]) / qty;
                else
                    itemCost = Convert.ToDecimal(row["UnitPrice"]);

                if (itemCost <= 0)
                    continue;
                DataTable dtUOM = dbSetting.GetDataTable("SELECT UOM, Rate FROM ItemUOM WHERE ItemCode=?", false, itemCode);
                dtUOM.PrimaryKey = new DataColumn[] { dtUOM.Columns["UOM"] };
                string puchaseUom = row["UOM"].ToString();
                DataRow purchaseUomRow = dtUOM.Rows.Find(puchaseUom);
                if (purchaseUomRow == null)
                    continue;
                decimal purchaseUomRate = Convert.ToDecimal(purchaseUomRow["Rate"]);
                foreach (DataRow uomRow in dtUOM.Rows)
                {
                    // Scales the cost to each UOM by the rate ratio. With a purchase UOM of rate
                    // 12, a UOM of rate 1 and a cost of 24, the unit cost is 24 × 1/12 = 2, and
                    // the purchase UOM stays 24. ItemUOM gets the value times currRate and
                    // ItemPrice gets it without currRate, each rounded by the cost setting.
                    decimal diffInRate = Convert.ToDecimal(uomRow["Rate"]) / purchaseUomRate;
                    decimal realCost = Settings.DecimalSetting.GetOrCreate(dbSetting).RoundCost((itemCost * diffInRate) * currRate);
                    dbSetting.ExecuteNonQuery(updateItemUOMSQL, new SqlParameter("@Cost", realCost), new SqlParameter("@ItemCode", itemCode), new SqlParameter("@UOM", uomRow["UOM"].ToString()));
                    realCost = Settings.DecimalSetting.GetOrCreate(dbSetting).RoundCost(itemCost * diffInRate);
                    dbSetting.ExecuteNonQuery(updateItemPriceSQL, new SqlParameter("@Cost", realCost), new SqlParameter("@ItemCode", itemCode), new SqlParameter("@UOM", uomRow["UOM"].ToString()), new SqlParameter("@AccNo", creditorCode));                
                }   
            }
        }
        /// <summary>
        /// True when the master row refers to a payment DocKey that has a row in APPayment; a
        /// DBNull reference returns false without querying.
        /// </summary>
        internal static bool IsPurchaseInvoiceHasPayment(DBSetting dbSetting, DataRow masterRow)
        {
            if (masterRow["ReferPaymentDocKey"] == DBNull.Value)
                return false;
            long dockey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]);
            return Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM APPayment WHERE DocKey=?", dockey)) > 0;
            
        }
	}
}
