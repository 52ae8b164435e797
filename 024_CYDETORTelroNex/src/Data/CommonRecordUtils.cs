/*
 * Static lookups that turn a code typed by the user into a typed record: each method runs a
 * parameterised SELECT against one table, asks the given DBSetting for the first matching DataRow,
 * and wraps that row in the matching record class, or returns null when there is none. The record
 * keeps the DataRow itself, so later reads, UDF writes and EndEdit or CancelEdit act on that
 * fetched row. Each lookup has a second overload marked Obsolete that takes no DBSetting and
 * forwards to the first with Application.DBSetting.
 */
using System;
using CYDETOR.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Data
{
    public class CommonRecordUtils
    {
        /// <summary>
        /// Unlike the other lookups, an item needs both a code and a unit of measure, because the
        /// row it returns joins the item with one of its UOM rows.
        /// </summary>
        public static ItemRecord GetItem(DBSetting dbSetting, string itemCode, string uom)
        {
            // The join on ItemCode plus the filter on u.UOM puts the item's own columns and one
            // UOM's columns in a single row. For ItemCode A1 and UOM BOX, the row holds A1's Item
            // columns and the ItemUOM columns for BOX only, and an item with no BOX UOM row yields
            // null.
            string TelroNexsqlString = @"SELECT i.*, u.* FROM Item i, ItemUOM u WHERE i.ItemCode=u.ItemCode AND i.ItemCode=@ItemCode AND u.UOM=@UOM";
            // Values go in as SqlParameters rather than being pasted into the SQL text, so a code
            // with a quote in it is matched as a literal.
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {
																   new SqlParameter("@ItemCode", itemCode), 
																   new SqlParameter("@UOM", uom)};
            // GetFirstDataRow is the single database call. Every lookup here relies on a null
            // result to mean that nothing matched.
            System.Data.DataRow TelroNexrow = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            // ItemRecord is the only record type that also takes the DBSetting, because it reads
            // rounding precisions from that setting.
            if (TelroNexrow != null)
                return new ItemRecord(dbSetting, TelroNexrow);
            else
                return null;
        }

        /// <summary>
        /// This overload and its siblings below read the shared Application.DBSetting, so in a
        /// program with more than one DBSetting they query whichever database that property names
        /// at the moment of the call.
        /// </summary>
        [Obsolete("You should pass in your DBSetting.")]
        public static ItemRecord GetItem(string itemCode, string uom)
        {
            return GetItem(Application.DBSetting, itemCode, uom);
        }

        /// <summary>
        /// Same pattern as GetItem but on a single table keyed by its own code column. The methods
        /// that follow differ only in the table, key column and record type.
        /// </summary>
        public static ItemGroupRecord GetItemGroup(DBSetting dbSetting, string itemGroup)
        {
            string TelroNexsqlString = @"SELECT * FROM ItemGroup WHERE ItemGroup=@ItemGroup";
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {					   
                                                                   new SqlParameter("@ItemGroup", itemGroup)};
            System.Data.DataRow row = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            if (row != null)
                return new ItemGroupRecord(row);
            else
                return null;
        }

        [Obsolete("You should pass in your DBSetting.")]
        public static ItemGroupRecord GetItemGroup(string itemGroup)
        {
            return GetItemGroup(Application.DBSetting, itemGroup);
        }

        public static ItemTypeRecord GetItemType(DBSetting dbSetting, string itemType)
        {
            string TelroNexsqlString = @"SELECT * FROM ItemType WHERE ItemType=@ItemType";
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {					   
                                                                   new SqlParameter("@ItemType", itemType)};
            System.Data.DataRow TelroNexrow = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            if (TelroNexrow != null)
                return new ItemTypeRecord(TelroNexrow);
            else
                return null;
        }

        [Obsolete("You should pass in your DBSetting.")]
        public static ItemTypeRecord GetItemType(string itemType)
        {
            return GetItemType(Application.DBSetting, itemType);
        }

        /// <summary>
        /// Returns null when no Location row has this code, so callers must check before reading
        /// the result's properties.
        /// </summary>
        public static LocationRecord GetLocation(DBSetting dbSetting, string location)
        {
            string TelroNexsqlString = @"SELECT * FROM Location WHERE Location=@Location";
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {					   
                                                                   new SqlParameter("@Location", location)};
            System.Data.DataRow TelroNexrow = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            if (TelroNexrow != null)
                return new LocationRecord(TelroNexrow);
            else
                return null;
        }
        [Obsolete("You should pass in your DBSetting.")]
        public static LocationRecord GetLocation(string location)
        {
            return GetLocation(Application.DBSetting, location);
        }

        public static SalesAgentRecord GetSalesAgent(DBSetting dbSetting, string salesAgent)
        {
            string TelroNexsqlString = @"SELECT * FROM SalesAgent WHERE SalesAgent=@SalesAgent";
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {					   
                                                                   new SqlParameter("@SalesAgent", salesAgent)};
            System.Data.DataRow TelroNexrow = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            if (TelroNexrow != null)
                return new SalesAgentRecord(TelroNexrow);
            else
                return null;
        }
        [Obsolete("You should pass in your DBSetting.")]
        public static SalesAgentRecord GetSalesAgent(string salesAgent)
        {
            return GetSalesAgent(Application.DBSetting, salesAgent);
        }

        public static PurchaseAgentRecord GetPurchaseAgent(DBSetting dbSetting, string purchaseAgent)
        {
            string TelroNexsqlString = @"SELECT * FROM PurchaseAgent WHERE PurchaseAgent=@PurchaseAgent";
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {					   
                                                                   new SqlParameter("@PurchaseAgent", purchaseAgent)};
            System.Data.DataRow TelroNexrow = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            if (TelroNexrow != null)
                return new PurchaseAgentRecord(TelroNexrow);
            else
                return null;
        }
        [Obsolete("You should pass in your DBSetting.")]
        public static PurchaseAgentRecord GetPurchaseAgent(string purchaseAgent)
        {
            return GetPurchaseAgent(Application.DBSetting, purchaseAgent);
        }

        /// <summary>
        /// Area codes found on debtor and creditor rows can be passed here to fetch the area
        /// description.
        /// </summary>
        public static AreaRecord GetArea(DBSetting dbSetting, string areaCode)
        {
            string TelroNexsqlString = @"SELECT * FROM Area WHERE AreaCode=@AreaCode";
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {					   
                                                                   new SqlParameter("@AreaCode", areaCode)};
            System.Data.DataRow TelroNexrow = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            if (TelroNexrow != null)
                return new AreaRecord(TelroNexrow);
            else
                return null;
        }
        [Obsolete("You should pass in your DBSetting.")]
        public static AreaRecord GetArea(string areaCode)
        {
            return GetArea(Application.DBSetting, areaCode);
        }

        public static DebtorTypeRecord GetDebtorType(DBSetting dbSetting, string debtorType)
        {
            string TelroNexsqlString = @"SELECT * FROM DebtorType WHERE DebtorType=@DebtorType";
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {					   
                                                                   new SqlParameter("@DebtorType", debtorType)};
            System.Data.DataRow TelroNexrow = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            if (TelroNexrow != null)
                return new DebtorTypeRecord(TelroNexrow);
            else
                return null;
        }
        [Obsolete("You should pass in your DBSetting.")]
        public static DebtorTypeRecord GetDebtorType(string debtorType)
        {
            return GetDebtorType(Application.DBSetting, debtorType);
        }

        public static CreditorTypeRecord GetCreditorType(DBSetting dbSetting, string creditorType)
        {
            string TelroNexsqlString = @"SELECT * FROM CreditorType WHERE CreditorType=@CreditorType";
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {					   
                                                                   new SqlParameter("@CreditorType", creditorType)};
            System.Data.DataRow TelroNexrow = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            if (TelroNexrow != null)
                return new CreditorTypeRecord(TelroNexrow);
            else
                return null;
        }

        [Obsolete("You should pass in your DBSetting.")]
        public static CreditorTypeRecord GetCreditorType(string creditorType)
        {
            return GetCreditorType(Application.DBSetting, creditorType);
        }

        public static DebtorRecord GetDebtor(DBSetting dbSetting, string debtorCode)
        {
            string TelroNexsqlString = @"SELECT * FROM Debtor WHERE AccNo=@AccNo";
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {					   
                                                                   new SqlParameter("@AccNo", debtorCode)};
            System.Data.DataRow TelroNexrow = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            if (TelroNexrow != null)
                return new DebtorRecord(TelroNexrow);
            else
                return null;
        }
        [Obsolete("You should pass in your DBSetting.")]
        public static DebtorRecord GetDebtor(string debtorCode)
        {
            return GetDebtor(Application.DBSetting, debtorCode);
        }

        /// <summary>
        /// Creditor uses the same AccNo key column as Debtor but queries its own table, so the same
        /// code can exist in both tables without clashing.
        /// </summary>
        public static CreditorRecord GetCreditor(DBSetting dbSetting, string creditorCode)
        {
            string TelroNexsqlString = @"SELECT * FROM Creditor WHERE AccNo=@AccNo";
            System.Data.SqlClient.SqlParameter[] TelroNexsqlParams = {					   
                                                                   new SqlParameter("@AccNo", creditorCode)};
            System.Data.DataRow TelroNexrow = dbSetting.GetFirstDataRow(TelroNexsqlString, TelroNexsqlParams);
            if (TelroNexrow != null)
                return new CreditorRecord(TelroNexrow);
            else
                return null;
        }
        /// <summary>
        /// Forwards to the DBSetting overload with the application-wide setting, like the other
        /// obsolete overloads.
        /// </summary>
        [Obsolete("You should pass in your DBSetting.")]
        public static CreditorRecord GetCreditor(string creditorCode)
        {
            return GetCreditor(Application.DBSetting, creditorCode);
        }
    }
}
