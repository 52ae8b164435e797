/*
 * Supplies the SQL queries that find the highest key values used in the database. For the global
 * unique key, it builds one MAX query per key column, joining the tables that share that column
 * with UNION ALL. It runs each query wrapped in an outer MAX and returns the largest result.
 * Tables in the fixed arrays are queried directly, while the POS-related tables are first checked
 * with TableExist and skipped when missing. Each of the other four counters comes from a single
 * MAX over one column of one table, with an empty table counting as 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Tools.FixInternalKey
{
    public class FixInternalKeySQL : FixInternalKey
    {
        /// <summary>
        /// Tables whose DocKey column feeds the global unique key maximum. None of them is checked
        /// for existence, so each name must be a real table with a DocKey column, or the query for
        /// the whole array fails.
        /// </summary>
        string[] docKeyTableArray = new string[] {
                "APCN" 
                ,"APDN"
                ,"APDeposit"
                ,"APInvoice"
                ,"APPayment"
                ,"APRefund"
                ,"ARAPContra"
                ,"ARCN"
                ,"ARDN"
                ,"ARDeposit"
                ,"ARInvoice"
                ,"ARPayment"
                ,"ARRefund"
                ,"AsmRProcessing"
                ,"PRProcessing"
                ,"AORProcessing"
                ,"PRProcessingPO"
                ,"DRProcessingDO"
                ,"BankSlip"
                ,"CB"
                ,"JE"
                ,"CashFlowForecast"
                ,"Expenses"
                ,"GiftRule"
                ,"Package"
                ,"ASM"
                ,"ASMORDER"
                ,"CreditControlSync"
                ,"ADJ"
                ,"ISS"
                ,"RCV"
                ,"XFER"
                ,"UOMConv"
                ,"UpdateCost"
                ,"WOFF"
                ,"Item"
                ,"XP"
                ,"CP"
                ,"GR"
                ,"GT"
                ,"PI"
                ,"PO"
                ,"PR"
                ,"RQ"
                ,"SupplierCSGN"
                ,"BonusPointADJ"
                ,"BonusPointRedemption"
                ,"XS"
                ,"CS"
                ,"CSGN"
                ,"CN"
                ,"DN"
                ,"DO"
                ,"DR"
                ,"IV"
                ,"QT"
                ,"SO"
                };

        /// <summary>
        /// Tables read for MAX(DtlKey). The same rule applies: each must exist and have a DtlKey
        /// column.
        /// </summary>
        string[] dtlKeyTableArray = new string[] {
                "APCNDTL" 
                ,"APDNDTL"
                ,"APDepositDTL"
                ,"APInvoiceDTL"
                ,"APPaymentDTL"
                ,"APRefundDTL"
                ,"ARCNDTL"
                ,"ARDNDTL"
                ,"ARDepositDTL"
                ,"ARInvoiceDTL"
                ,"ARPaymentDTL"
                ,"ARRefundDTL"
                ,"CBDTL"
                ,"CBPaymentDTL"
                ,"CBIGDTL"
                ,"FCRevalueRate"
                ,"FCRevalueDocument"
                ,"FCRevalueGLAccount"
                ,"FCRevalueLock"
                ,"JEDTL"
                ,"UnrealizedGainLossRate"
                ,"UnrealizedGainLossDocument"
                ,"UnrealizedGainLossGLAccount"
                ,"PackageDtl"
                ,"BOMOptionalDtl"
                ,"ASMBOMOptional"
                ,"ASMDTL"
                ,"ASMORDERDTL"
                ,"ADJDTL"
                ,"ISSDTL"
                ,"RCVDTL"
                ,"XFERDTL"
                ,"UOMConvDTL"
                ,"UpdateCostDTL"
                ,"WOFFDTL"
                ,"XPDTL"
                ,"CPDTL"
                ,"GRDTL"
                ,"GTDTL"
                ,"PIDTL"
                ,"PODTL"
                ,"PRDTL"
                ,"RQDTL"
                ,"SupplierCSGNDTL"
                ,"BonusPointADJDTL"
                ,"BonusPointRedemptionDTL"
                ,"XSDTL"
                ,"CSDTL"
                ,"CSGNDTL"
                ,"CNDTL"
                ,"DNDTL"
                ,"DODTL"
                ,"DRDTL"
                ,"IVDTL"
                ,"QTDTL"
                ,"SODTL"
                };

        /// <summary>
        /// Tables read for MAX(BankChargeDtlKey). Several names also appear in dtlKeyTableArray,
        /// which reads their DtlKey column; this array reads a separate column from them.
        /// </summary>
        string[] bankChargeDtlKeyTableArray = new string[] {
                "APDepositDTL" 
                ,"APPaymentDTL"
                ,"APRefundDepositDTL"
                ,"APRefundDTL"
                ,"ARDepositDTL"
                ,"ARPaymentDTL"
                ,"ARRefundDepositDTL"
                ,"ARRefundDTL"
                ,"CBPaymentDTL"
                };

        /// <summary>
        /// Tables read for MAX(InDtlKey). Both also appear in dtlKeyTableArray for their DtlKey
        /// column.
        /// </summary>
        string[] inDtlKeyTableArray = new string[] {
                "XFERDTL" 
                ,"UOMConvDTL"
                };

        /// <summary>
        /// POS tables read for MAX(DtlKey). Unlike the arrays above, each name is tested with
        /// TableExist first and left out when absent.
        /// </summary>
        string[] dtlKeyPosTableArray = new string[] {
                "PosDtl" 
                ,"PosDtlPromotion"
                ,"PosEditSession"
                ,"PosDtlDelivery"
                ,"PromotionDtl"
                ,"PromotionItemGroupDtl"
                ,"PromotionItemTypeDtl"
                ,"PosPostingDtl"
                ,"PosSessionForeignCash"
                ,"PosSessionComputation"
                ,"PosSessionCreditCard"};

        /// <summary>
        /// POS tables read for MAX(DocKey), also filtered through TableExist.
        /// </summary>
        string[] docKeyPosTableArray = new string[] {
                "Pos"
                ,"PosPosting" 
                ,"PosCashRecord" 
                ,"PosStaffAttendance" 
                };

        /// <summary>
        /// Builds one MAX query and aliases its result as ID, which the outer query in
        /// GetLatestGlobalUniqueKeyValue reads as A.ID. The key and table name are placed into the
        /// SQL text exactly as given.
        /// </summary>
        private string CreateInnerCommandString(String key, String tableName)
        {
            return String.Format("SELECT MAX({0}) AS ID FROM {1}", key, tableName);
        }

        /// <summary>
        /// Joins one MAX query per table with UNION ALL, so the result has one ID row per table.
        /// For DocKey over APCN and APDN it gives "SELECT MAX(DocKey) AS ID FROM APCN UNION ALL
        /// SELECT MAX(DocKey) AS ID FROM APDN".
        /// </summary>
        private string CreateInnerCommandString(String key, String[] tableNames)
        {
            StringBuilder sb = new StringBuilder();

            String formatString = "SELECT MAX({0}) AS ID FROM {1} UNION ALL ";

            foreach (String tableName in tableNames)
            {
                sb.AppendFormat(formatString, key, tableName);
            }

            String innerCommandString = "";

            // Every appended piece ends with "UNION ALL ", so only the trailing one is cut off. An
            // empty array leaves the builder empty, the test fails, and the method returns an
            // empty string.
            if (sb.ToString().EndsWith("UNION ALL "))
            {
                innerCommandString = sb.ToString().Remove(sb.Length - "UNION ALL ".Length);
            }

            return innerCommandString;
        }

        /// <summary>
        /// Returns an empty string when the table is missing. Callers must skip that value, because
        /// wrapping it would give "FROM () A", which is not valid SQL.
        /// </summary>
        private string CreatePosInnerCommandString(DBSetting dbSetting, String key, String tableName)
        {
            if (TableExist(dbSetting, tableName))
            {
                return String.Format("SELECT MAX({0}) AS ID FROM {1}", key, tableName);
            }
            return "";
        }

        private string CreatePosInnerCommandString(DBSetting dbSetting, String key, String[] tableNames)
        {
            StringBuilder sb = new StringBuilder();

            String formatString = "SELECT MAX({0}) AS ID FROM {1} UNION ALL ";

            foreach (String tableName in tableNames)
            {
                // Each TableExist call runs its own query, so the eleven names in
                // dtlKeyPosTableArray cost eleven schema lookups before the MAX query is built.
                if (TableExist(dbSetting, tableName))
                {
                    sb.AppendFormat(formatString, key, tableName);
                }
            }

            String innerCommandString = "";

            // If no table in the array exists, nothing was appended and the method returns an
            // empty string.
            if (sb.ToString().EndsWith("UNION ALL "))
            {
                innerCommandString = sb.ToString().Remove(sb.Length - "UNION ALL ".Length);
            }

            return innerCommandString;
        }

        /// <summary>
        /// Counts matching rows in information_schema.tables by name alone, so a table of that name
        /// in any schema the view lists counts as present.
        /// </summary>
        protected override bool TableExist(DBSetting dbSetting, String tableName)
        {
            String commandText =
                        String.Format
                            ("SELECT COUNT(*) FROM information_schema.tables WHERE table_name='{0}'", tableName);

            Object obj = dbSetting.ExecuteScalar(commandText);
            return (CYDETOR.Data.Convert.ToInt32(obj) > 0);
        }

        /// <summary>
        /// tableNames collects complete inner queries rather than table names, and sleepLongTime
        /// collects the maximum each one yields. The sixteen fixed queries are always added; the
        /// sixteen POS queries are added only when they are non-empty.
        /// </summary>
        protected override long GetLatestGlobalUniqueKeyValue(DBSetting dbSetting)
        {
            List<String> tableNames = new List<string>();
            List<long> sleepLongTime = new List<long>();
            // Normal Document Tables
            tableNames.Add(CreateInnerCommandString("DocKey", docKeyTableArray));
            tableNames.Add(CreateInnerCommandString("DtlKey", dtlKeyTableArray));

            // Bank Charge Tables
            tableNames.Add(CreateInnerCommandString("BankChargeDtlKey", bankChargeDtlKeyTableArray));

            // Other Tables
            tableNames.Add(CreateInnerCommandString("FCRevalueKey", "FCRevalue"));
            tableNames.Add(CreateInnerCommandString("UnrealizedGainLossKey", "UnrealizedGainLoss"));
            tableNames.Add(CreateInnerCommandString("TransKey", "SerialNoTrans"));
            tableNames.Add(CreateInnerCommandString("BOMOptionalKey", "BOMOptional"));
            tableNames.Add(CreateInnerCommandString("BOMOptionalLinkKey", "BOMOptionalLink"));
            tableNames.Add(CreateInnerCommandString("ProfileKey", "PocketSyncProfile"));
            tableNames.Add(CreateInnerCommandString("MatrixKey", "PriceBookMatrix"));
            tableNames.Add(CreateInnerCommandString("NotificationKey", "Notification"));
            tableNames.Add(CreateInnerCommandString("InDtlKey", inDtlKeyTableArray));
            tableNames.Add(CreateInnerCommandString("ItemOpeningKey", "ItemOpening"));
            tableNames.Add(CreateInnerCommandString("ItemPriceKey", "ItemPrice"));
            tableNames.Add(CreateInnerCommandString("PointTransKey", "PointTrans"));
            tableNames.Add(CreateInnerCommandString("BudgetKey", "Budget"));

            String innerCommandString = "";

            // POS Related Tables
            innerCommandString = CreatePosInnerCommandString(dbSetting, "DocKey", docKeyPosTableArray);
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "DtlKey", dtlKeyPosTableArray);
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "PromotionKey", "Promotion");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "PWPKey", "PromotionPWP");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "PWPDtlKey", "PromotionPWPDtl");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "MMKey", "PromotionMixMatch");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "MMDtlKey", "PromotionMixMatchDtl");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "PaymentKey", "PosPayment");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "VoucherTransKey", "PosVoucherTrans");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "MemberPriceKey", "MemberPrice");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "VoucherKey", "PosVoucher");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "MenuKey", "PosMenu");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "SubMenuKey", "PosSubMenu");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "SubMenuItemKey", "PosSubMenuItem");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "EventKey", "PosEventLog");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }
            innerCommandString = CreatePosInnerCommandString(dbSetting, "SyncKey", "Sync");
            if (innerCommandString.Length > 0) { tableNames.Add(innerCommandString); }

            // Each inner query is wrapped as SELECT MAX(A.ID) FROM (...) A. MAX skips NULLs, so if
            // APCN holds keys up to 120, APDN is empty (NULL) and a third table holds keys up to
            // 95, the result is 120.
            foreach (String tableName in tableNames)
            {
                String commandString = "SELECT MAX(A.ID) FROM (" + tableName + ") A";

                Object obj = dbSetting.ExecuteScalar(commandString);

                // The result is DBNull when every table in that inner query is empty, and it then
                // counts as 0.
                long latestDocKey = (obj == DBNull.Value ? 0 : CYDETOR.Data.Convert.ToInt64(obj));

                sleepLongTime.Add(latestDocKey);
            }

            // The list always holds the sixteen fixed queries, so Max never sees an empty
            // sequence. The result is the highest value from any query; for example, per-query
            // values of 120, 0 and 4000 give 4000.
            return sleepLongTime.Max();
        }

        /// <summary>
        /// Reads the highest DEKey in GLDTL. An empty table yields DBNull, which becomes 0.
        /// </summary>
        protected override long GetLatestDoubleEntryKeyValue(DBSetting dbSetting)
        {
            //Latest DEKey
            String newDEKeySQL = "SELECT MAX(DEKey) FROM GLDTL";

            Object dekeyValueObj = dbSetting.ExecuteScalar(newDEKeySQL);

            if (dekeyValueObj != DBNull.Value)
            {
                return CYDETOR.Data.Convert.ToInt64(dekeyValueObj);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the highest GLTrxID from the same GLDTL table, mapping DBNull to 0 in the same
        /// way.
        /// </summary>
        protected override long GetLatestGLTrxIDKeyValue(DBSetting dbSetting)
        {
            //Latest GLTrxID
            String newGLTrxIDSQL = "SELECT MAX(GLTrxID) FROM GLDTL";

            Object glTrxIDValueObj = dbSetting.ExecuteScalar(newGLTrxIDSQL);

            if (glTrxIDValueObj != DBNull.Value)
            {
                return CYDETOR.Data.Convert.ToInt64(glTrxIDValueObj);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the highest UTDStockCostKey in UTDStockCost; 0 when the table has no rows.
        /// </summary>
        protected override long GetLatestUTDStockCostKeyValue(DBSetting dbSetting)
        {
            //Latest UTDStockCostKey
            String newUTDStockCostKeySQL = "SELECT MAX(UTDStockCostKey) FROM UTDStockCost";

            Object utdStockCostKeyValueObj = dbSetting.ExecuteScalar(newUTDStockCostKeySQL);

            if (utdStockCostKeyValueObj != DBNull.Value)
            {
                return CYDETOR.Data.Convert.ToInt64(utdStockCostKeyValueObj);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the highest StockDtlKey in StockDTL; 0 when the table has no rows.
        /// </summary>
        protected override long GetLatestStockDtlKeyValue(DBSetting dbSetting)
        {
            //Latest StockDtlKey
            String newStockDtlKeySQL = "SELECT MAX(StockDtlKey) FROM StockDTL";

            Object stockDtlKeyValueObj = dbSetting.ExecuteScalar(newStockDtlKeySQL);

            if (stockDtlKeyValueObj != DBNull.Value)
            {
                return CYDETOR.Data.Convert.ToInt64(stockDtlKeyValueObj);
            }
            else
            {
                return 0;
            }
        }
    }
}
