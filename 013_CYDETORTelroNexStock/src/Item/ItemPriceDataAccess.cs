/*
 * Supplies the database-independent half of item price data access: a factory that picks the SQL
 * Server subclass, virtual load and save members that the subclass overrides, and the audit-trail
 * writer used while saving. PostAuditLog takes a data set whose "ItemPriceTable" carries a boolean
 * "Delete" column and walks its rows sorted by item code. It turns each added, flagged or modified
 * row into text through BuildAuditLogFromAuditColumnMap, which formats single values with
 * GetColumnValue or gets before/after text from AuditTrail through GetEditColumnValue. Text is
 * collected per item code and written as one update entry against that item's DocKey. The
 * formatting reads myDBSetting and myDecimalSetting, so instances must come from Create.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Base type that callers hold; its virtual members return null or do nothing, so every real
    /// load and save runs in the subclass that Create returns.
    /// </summary>
    public class ItemPriceDataAccess
    {
        #region Constructor

        /// <summary>
        /// Connection settings assigned by Create; GetColumnValue also uses them to reach the
        /// general settings for date formatting.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Number formatting for cost, currency, rate, percent, price and quantity audit values,
        /// taken in Create from the same DBSetting.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting; 

        /// <summary>
        /// Not public, so instances are obtained through Create, which fills both settings fields.
        /// </summary>
        protected internal ItemPriceDataAccess()
        {
        }

        /// <summary>
        /// Only DBServerType.SQL yields an instance (ItemPriceDataAccessSql); for any other server
        /// type the settings object is asked to throw its not-supported exception before the fields
        /// are assigned.
        /// </summary>
        public static ItemPriceDataAccess Create(DBSetting dbSetting)
        {
            ItemPriceDataAccess dataAccess = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                dataAccess = new ItemPriceDataAccessSql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The fields are set after construction because the subclass is built with its
            // parameterless constructor.
            dataAccess.myDBSetting = dbSetting;
            dataAccess.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            return dataAccess;
        }

        #endregion

        #region LoadItemPrice

        /// <summary>
        /// The base version returns null; ItemPriceDataAccessSql overrides it with the filtered
        /// load.
        /// </summary>
        public virtual ItemPriceEntities LoadItemPrice(string itemCode, string uom, string priceCategory, string debtor, string creditor, bool isFilterItem, bool isFilterPriceCategory, bool isFilterDebtor, bool isFilterCreditor)
        {
            return null;
        }
        #endregion

        #region LoadCmdItemPrice
        public virtual DataSet LoadCmdItemPrice()
        {
            return null;
        }
        #endregion

        #region SaveItemPrice
        /// <summary>
        /// No-op here; the SQL subclass checks for duplicates, writes the audit log and saves.
        /// </summary>
        public virtual void SaveItemPrice(ItemPriceEntities itemPriceEntities)
        {
        }
        #endregion
        #region GetAllItemUOM
        public virtual DataTable GetAllItemUOM()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Writes one audit entry per item code for the price rows in ds. The rows must sit in a
        /// table named "ItemPriceTable" that has a "Delete" column, and the column map fixes which
        /// columns appear in the text and in what order.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting)
        {
            DataTable tblItemPrice = ds.Tables["ItemPriceTable"];
            AuditColumnMap auditMap = new AuditColumnMap(Localizer.GetString(ItemPriceDataAccessColumnStringId.ItemPrice), ds.Tables["ItemPriceTable"]);
            // The three columns added with true are key columns: for edited rows their original
            // values form the "Edit ...: key" heading, identifying the UOM, price category and
            // account of the price line.
            auditMap.AddColumn("UOM", Localizer.GetString(ItemPriceDataAccessColumnStringId.UOM), DocumentAuditTrail.ColumnType.Unknown, true);
            auditMap.AddColumn("PriceCategory", Localizer.GetString(ItemPriceDataAccessColumnStringId.PriceCategory), DocumentAuditTrail.ColumnType.Unknown, true);
            auditMap.AddColumn("AccNo", Localizer.GetString(ItemPriceDataAccessColumnStringId.AccNo), DocumentAuditTrail.ColumnType.Unknown, true);
            auditMap.AddColumn("SuppCustItemCode", Localizer.GetString(ItemPriceDataAccessColumnStringId.SuppCustItemCode), DocumentAuditTrail.ColumnType.Unknown);
            auditMap.AddColumn("Ref", Localizer.GetString(ItemPriceDataAccessColumnStringId.Reference), DocumentAuditTrail.ColumnType.Unknown);            
            auditMap.AddColumn("UseFixedPrice", Localizer.GetString(ItemPriceDataAccessColumnStringId.UseFixedPrice), DocumentAuditTrail.ColumnType.Boolean);
            auditMap.AddColumn("FixedPrice", Localizer.GetString(ItemPriceDataAccessColumnStringId.FixedPrice), DocumentAuditTrail.ColumnType.Price);
            auditMap.AddColumn("FixedDetailDiscount", Localizer.GetString(ItemPriceDataAccessColumnStringId.FixedDetailDiscount), DocumentAuditTrail.ColumnType.Unknown);

            auditMap.AddColumn("Qty1", Localizer.GetString(ItemPriceDataAccessColumnStringId.Qty1), DocumentAuditTrail.ColumnType.Quantity);
            auditMap.AddColumn("Price1", Localizer.GetString(ItemPriceDataAccessColumnStringId.Price1), DocumentAuditTrail.ColumnType.Price);
            auditMap.AddColumn("DetailDiscount1", Localizer.GetString(ItemPriceDataAccessColumnStringId.DetailDiscount1), DocumentAuditTrail.ColumnType.Unknown);

            auditMap.AddColumn("Qty2", Localizer.GetString(ItemPriceDataAccessColumnStringId.Qty2), DocumentAuditTrail.ColumnType.Quantity);
            auditMap.AddColumn("Price2", Localizer.GetString(ItemPriceDataAccessColumnStringId.Price2), DocumentAuditTrail.ColumnType.Price);
            auditMap.AddColumn("DetailDiscount2", Localizer.GetString(ItemPriceDataAccessColumnStringId.DetailDiscount2), DocumentAuditTrail.ColumnType.Unknown);

            auditMap.AddColumn("Qty3", Localizer.GetString(ItemPriceDataAccessColumnStringId.Qty3), DocumentAuditTrail.ColumnType.Quantity);
            auditMap.AddColumn("Price3", Localizer.GetString(ItemPriceDataAccessColumnStringId.Price3), DocumentAuditTrail.ColumnType.Price);
            auditMap.AddColumn("DetailDiscount3", Localizer.GetString(ItemPriceDataAccessColumnStringId.DetailDiscount3), DocumentAuditTrail.ColumnType.Unknown);

            auditMap.AddColumn("Qty4", Localizer.GetString(ItemPriceDataAccessColumnStringId.Qty4), DocumentAuditTrail.ColumnType.Quantity);
            auditMap.AddColumn("Price4", Localizer.GetString(ItemPriceDataAccessColumnStringId.Price4), DocumentAuditTrail.ColumnType.Price);
            auditMap.AddColumn("DetailDiscount4", Localizer.GetString(ItemPriceDataAccessColumnStringId.DetailDiscount4), DocumentAuditTrail.ColumnType.Unknown);

            auditMap.AddColumn("FOCLevel", Localizer.GetString(ItemPriceDataAccessColumnStringId.FOCLevel), DocumentAuditTrail.ColumnType.Quantity);
            auditMap.AddColumn("FOCQty", Localizer.GetString(ItemPriceDataAccessColumnStringId.FOCQty), DocumentAuditTrail.ColumnType.Quantity);
            auditMap.AddColumn("BonusPointQty", Localizer.GetString(ItemPriceDataAccessColumnStringId.BonusPointQty), DocumentAuditTrail.ColumnType.Quantity);
            auditMap.AddColumn("BonusPoint", Localizer.GetString(ItemPriceDataAccessColumnStringId.BonusPoint), DocumentAuditTrail.ColumnType.Currency);

            // This instance supplies the before/after comparison helpers used for edited rows; the
            // static AuditTrail.Log does the writing.
            AuditTrail auditTrail = new AuditTrail(dbSetting);
            // An empty filter returns the table's current rows, so rows removed from the table are
            // not included; sorting by ItemCode keeps each item's rows adjacent so they can be
            // grouped in one pass.
            DataRow[] rows = tblItemPrice.Select("", "ItemCode");
            string oldItemCode = "";

            string legacyAuditLog = "";
            for (int i = 0; i < rows.Length; i++)
            {
                // Skips rows that were added and then flagged Delete, since nothing about them is
                // stored in the database; every other row is logged.
                if (rows[i].RowState != DataRowState.Added || !CYDETOR.Data.Convert.ToBoolean(rows[i]["Delete"]))
                {                    
                    string itemCode = rows[i]["ItemCode"].ToString().TrimEnd();

                    // Case-insensitive, so "abc" and "ABC" count as one item once trailing spaces
                    // are trimmed. When the code changes, the text gathered for the previous item
                    // is written before a new group starts.
                    if (string.Compare(oldItemCode, itemCode, true) != 0)
                    {
                        if (i != 0)
                        {
                            //WRITE TO AUDIT LOG , reset legacyAuditLog
                            object dockey = dbSetting.ExecuteScalar("SELECT DocKey FROM Item WHERE ItemCode = ?", oldItemCode);
                            // No entry is written when the item code is not found in Item, since
                            // the log entry needs its DocKey.
                            if (dockey != null)
                            {
                                AuditTrail.Log(dbSetting,
                                    "I1",
                                    CYDETOR.Data.Convert.ToInt64(dockey),
                                    AuditTrail.EventType.Update,
                                    Localizer.GetString(ItemPriceDataAccessStringId.EditItem, oldItemCode),
                                    legacyAuditLog);
                            }
                        }
                        oldItemCode = itemCode;
                        legacyAuditLog = "";
                    }

                    // The Delete flag takes precedence over row state: an edited row flagged
                    // Delete is logged as a removal; otherwise Added rows are additions and every
                    // other state is an update.
                    AuditTrail.EventType eventType;
                    if (CYDETOR.Data.Convert.ToBoolean(rows[i]["Delete"]))
                    {
                        eventType = AuditTrail.EventType.Remove;
                    }
                    else
                    {
                        if (rows[i].RowState == DataRowState.Added)
                        {
                            eventType = AuditTrail.EventType.Add;
                        }
                        else
                        {
                            eventType = AuditTrail.EventType.Update;
                        }
                    }
                    
                    legacyAuditLog += BuildAuditLogFromAuditColumnMap(auditTrail, auditMap, eventType, rows[i]);
                }
            }
            // The loop only writes a group when the next item code begins, so the last group is
            // written here. Example: rows for items A, A, B give one entry for A inside the loop
            // and one for B here.
            if (legacyAuditLog.Length != 0)
            {
                object dockey = dbSetting.ExecuteScalar("SELECT DocKey FROM Item WHERE ItemCode = ?", oldItemCode);
                if (dockey != null)
                {
                    AuditTrail.Log(dbSetting,
                        "I1",
                        CYDETOR.Data.Convert.ToInt64(dockey),
                        AuditTrail.EventType.Update,
                        Localizer.GetString(ItemPriceDataAccessStringId.EditItem, oldItemCode),
                        legacyAuditLog);
                }
            }
        }

        /// <summary>
        /// Renders one row as audit text for the given event. Add writes a heading plus every
        /// non-empty column value, but only while the row is still Added; Remove writes a heading
        /// plus all values, read from the Original version when the row is Deleted; Update writes
        /// only for Modified rows and only when at least one column reports a change. Any other
        /// combination yields an empty string.
        /// </summary>
        private string BuildAuditLogFromAuditColumnMap(CYDETOR.TelroNex.Common.AuditTrail auditTrail, AuditColumnMap columnMap, AuditTrail.EventType eventType, DataRow row)
        {
            string text;
            StringBuilder log = new StringBuilder();
            if (eventType == AuditTrail.EventType.Add)
            {
                // divider stays empty because each value from GetColumnValue already ends with a
                // line break.
                string divider = "";
                if (row.RowState == DataRowState.Added)
                {
                    log.Append("Add " + columnMap.DisplayName + Environment.NewLine);
                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        text = GetColumnValue(columnMap[i], row);
                        if (text.Length > 0)
                        {
                            log.Append(divider + text);
                        }
                    }
                }
            }
            else if (eventType == AuditTrail.EventType.Remove)
            {
                log.Append("Delete " + columnMap.DisplayName + Environment.NewLine);
                string divider = "";
                for (int i = 0; i < columnMap.Count; i++)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        text = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                    }
                    else
                    {
                        text = GetColumnValue(columnMap[i], row);
                    }
                    if (text.Length > 0)
                    {
                        log.Append(divider + text);
                    }
                }
            }
            else if (eventType == AuditTrail.EventType.Update && row.RowState == DataRowState.Modified)
            {
                string editText;
                string pk = "";
                // Builds the key heading from the Original values of key columns. Each value
                // arrives as "label: value" plus a line break, so the last two characters are cut;
                // an empty value also takes back the ", " added for it. Example: UOM "PCS",
                // PriceCategory null, AccNo "D1" gives "UOM: PCS", then "UOM: PCS, " trimmed back
                // to "UOM: PCS" for the null, then "UOM: PCS, AccNo: D1", with the localized
                // labels in place of these names.
                for (int i = 0; i < columnMap.Count; i++)
                {
                    if (columnMap[i].IsKeyColumn)
                    {
                        if (pk.Length > 0 && !pk.EndsWith(", "))
                        {
                            pk += ", ";
                        }
                        string val = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                        if (val.Length >= 2)
                        {
                            val = val.Substring(0, val.Length - 2);
                        }
                        else if (val.Length == 0 && pk.Length >= 2)
                        {
                            pk = pk.Substring(0, pk.Length - 2);
                        }
                        pk += val;
                    }
                }

                if (pk.Length > 0)
                {
                    editText = "Edit " + columnMap.DisplayName + ": " + pk + Environment.NewLine;
                }
                else
                {
                    editText = "Edit " + columnMap.DisplayName + Environment.NewLine;
                }
                // Stops a bare heading from being written when no mapped column differs; any
                // non-empty string from GetEditColumnValue counts as a change.
                bool changed = false;
                for (int i = 0; i < columnMap.Count; i++)
                {
                    text = GetEditColumnValue(auditTrail, columnMap[i], row);
                    if (text.Length > 0)
                    {
                        editText += text;
                        changed = true;
                    }
                }
                if (changed)
                {
                    log.Append(editText);
                }
            }

            string result = log.ToString();
            // A line break is added only to non-blank text, separating rows inside the item's
            // combined log; an empty result stays empty so the caller's Length check still works.
            if (result.TrimEnd().Length != 0)
            {
                result += Environment.NewLine;
            }
            return result;
        }

        /// <summary>
        /// Reads the Current version, which is what added rows and rows flagged Delete but not
        /// removed hold.
        /// </summary>
        private string GetColumnValue(AuditColumn col, DataRow row)
        {
            return GetColumnValue(col, row, DataRowVersion.Current);
        }

        /// <summary>
        /// Returns "label: value" plus a line break, or "" when the column is ItemCode (the caller
        /// puts the code into the entry's description instead), when the value is DBNull, or when
        /// an Unknown or unlisted type renders as an empty string. Numeric types go through
        /// myDecimalSetting, dates through the general settings of myDBSetting.
        /// </summary>
        private string GetColumnValue(AuditColumn col, DataRow row, DataRowVersion version)
        {
            string result;
            string columnName = col.Name;
            if (columnName == "ItemCode" || row[columnName, version] == DBNull.Value)
            {
                return "";
            }
            string displayText = col.DisplayText;
            switch (col.ColumnType)
            {
                case DocumentAuditTrail.ColumnType.Boolean:
                    // The stored value is turned into the fixed words True or False, whatever the
                    // display language.
                    result = CYDETOR.Data.Convert.TextToBoolean(row[columnName, version]) ? "True" : "False";
                    break;
                case DocumentAuditTrail.ColumnType.Date:
                    result = GeneralSetting.GetOrCreate(myDBSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Integer:
                    result = CYDETOR.Data.Convert.ToInt32(row[columnName, version]).ToString();
                    break;
                case DocumentAuditTrail.ColumnType.Unknown:
                    result = row[columnName, version].ToString();
                    if (result.Length == 0)
                    {
                        return "";
                    }
                    break;
                case DocumentAuditTrail.ColumnType.Cost:
                    result = myDecimalSetting.FormatCost(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Currency:
                    result = myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.CurrencyRate:
                    result = myDecimalSetting.FormatCurrencyRate(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Percent:
                    result = myDecimalSetting.FormatPercent(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Price:
                    result = myDecimalSetting.FormatSalesPrice(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Quantity:
                    result = myDecimalSetting.FormatQuantity(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;
                default:
                    result = row[columnName, version].ToString();
                    if (result.Length == 0)
                    {
                        return "";
                    }
                    break;
            }
            return displayText + ": " + result + Environment.NewLine;
        }

        /// <summary>
        /// Passes the row, column name and label to the AuditTrail helper that matches the column
        /// type; types without a helper give "", which the caller treats as unchanged.
        /// </summary>
        private string GetEditColumnValue(CYDETOR.TelroNex.Common.AuditTrail auditTrail, AuditColumn col, DataRow row)
        {
            string columnName = col.Name;
            string displayText = col.DisplayText;
            switch (col.ColumnType)
            {
                case DocumentAuditTrail.ColumnType.Boolean:
                    return auditTrail.GetAuditBoolean(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Date:
                    return auditTrail.GetAuditDate(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Integer:
                    return auditTrail.GetAuditInt32(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Unknown:
                    return auditTrail.GetAuditString(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Cost:
                    return auditTrail.GetAuditCost(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Currency:
                    return auditTrail.GetAuditCurrency(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.CurrencyRate:
                    return auditTrail.GetAuditCurrencyRate(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Percent:
                    return auditTrail.GetAuditPercent(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Price:
                    return auditTrail.GetAuditPrice(row, columnName, displayText);
                case DocumentAuditTrail.ColumnType.Quantity:
                    return auditTrail.GetAuditQuantity(row, columnName, displayText);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps a UDFType to an audit column type: Decimal maps to Currency formatting, and any
        /// type not listed falls back to Unknown, which is shown as plain text.
        /// </summary>
        private DocumentAuditTrail.ColumnType GetType(UDFType type)
        {
            if (type == UDFType.Boolean)
            {
                return DocumentAuditTrail.ColumnType.Boolean;
            }
            else if (type == UDFType.Date)
            {
                return DocumentAuditTrail.ColumnType.Date;
            }
            else if (type == UDFType.Decimal)
            {
                return DocumentAuditTrail.ColumnType.Currency;
            }
            else if (type == UDFType.Integer)
            {
                return DocumentAuditTrail.ColumnType.Integer;
            }
            return DocumentAuditTrail.ColumnType.Unknown;
        }
    }
}
