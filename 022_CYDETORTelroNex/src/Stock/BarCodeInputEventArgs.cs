using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// What ScanBarcodeControl read from a scanned bar code, passed to OnBarCodeInput handlers:
    /// the item (or package) with its UOM, batch and serial number, and the quantity and prices.
    /// Values the bar code does not give stay DBNull.
    /// </summary>
    public class BarCodeInputEventArgs : EventArgs
    {
        public DBString ItemPackageCode = new DBString(System.DBNull.Value);
        public DBString ItemCode = new DBString(System.DBNull.Value);
        public DBString UOM = new DBString(System.DBNull.Value);
        public DBString BatchNo = new DBString(System.DBNull.Value);
        public DBString SerialNo = new DBString(System.DBNull.Value);
        public DBString Discount = new DBString(System.DBNull.Value);
        public DBDecimal Qty = new DBDecimal(System.DBNull.Value);
        public DBDecimal UnitPrice = new DBDecimal(System.DBNull.Value);
        public DBDecimal SubTotal = new DBDecimal(System.DBNull.Value);
    }
}
