/*
 * Row actions and table names for database sync records.
 */
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.DBSyncFile
{
    public enum RowAction
    {
        Insert,
        Add = Insert,
        /// <summary>
        /// Add aliases Insert, so Update continues from Insert: Insert and Add are 0, Update is 1,
        /// Delete is 2.
        /// </summary>
        Update,
        Delete
    }

    public enum Table
    {
        Registry,
        Currency,
        SalesAgent,
        Customer,
        Supplier,
        AgeMast,
        AgeDtl,
        PDCheque,
        Item,
        ItemPrice,
        PriceHist,
        StockStatus,
        StockStat = StockStatus,
        Terms,
        QT,
        QTDtl,
        SO,
        SODtl,
        DO,
        DODtl,
        IV,IVDtl
    }
}
