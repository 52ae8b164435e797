/*
 * Exposes the package master and package detail rows of a delivery return as typed properties,
 * reading each column through CYDETOR.Data.Convert and writing assignments back into the same
 * DataRow. The row and DBSetting go to the base records, and the myRow and myDecimalSetting used
 * here come from those bases. Source-document fields and the serial number list have getters only.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn {
  /// <summary>
  /// DeliveryReturnPackageMasterRecord represents the package master information of Delivery Return(Item Package form）
  /// </summary>
  public class DeliveryReturnPackageMasterRecord : InvoicingPackageMasterRecord {

    /// <summary>
    /// Internal, so only code in this assembly, such as the event args that build these records per
    /// call, can wrap a row.
    /// </summary>
    internal DeliveryReturnPackageMasterRecord(DBSetting dbSetting, System.Data.DataRow row)
      : base(dbSetting, row) {


    }
    /// <summary>
    /// Customer purchase order number
    /// </summary>
    public DBString YourPONo {
      get { return CYDETOR.Data.Convert.ToDBString(myRow["YourPONo"]); }
      set { myRow["YourPONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }
    /// <summary>
    /// Customer purchase order date
    /// </summary>
    public DBDateTime YourPODate {
      get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["YourPODate"]); }
      // Only the date part is stored, so a value with a time of day is saved as midnight of that
      // day; a value without HasValue writes DBNull.
      set {
        if (value.HasValue)
          myRow["YourPODate"] = CYDETOR.Data.Convert.ToDBObject(((DateTime)value).Date);
        else
          myRow["YourPODate"] = DBNull.Value;
      }
    }
    /// <summary>
    /// Delivery date
    /// </summary>
    public DBDateTime DeliveryDate {
      get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DeliveryDate"]); }
      set {
        if (value.HasValue)
          myRow["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(((DateTime)value).Date);
        else
          myRow["DeliveryDate"] = DBNull.Value;
      }
    }
    /// <summary>
    /// Held as a string column, so unlike DeliveryDate it gets no date truncation or null check.
    /// </summary>
    public DBString EstimatedDeliveryDate {
      get { return CYDETOR.Data.Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
      set { myRow["EstimatedDeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }
    /// <summary>
    /// The source-document link has no setter here, so handlers cannot repoint a package to another
    /// document.
    /// </summary>
    public DBString FromDocType {
      get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocType"]); }
    }
    public DBString FromDocNo {
      get { return CYDETOR.Data.Convert.ToDBString(myRow["FromDocNo"]); }
    }
    public long FromDocDtlKey {
      get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocDtlKey"]); }
    }
    public DBDecimal LocalFOCTotalCost {
      get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalFOCTotalCost"]); }
      // The value is rounded with the cost rounding of the decimal setting before storing, so
      // reading it back can differ from what was assigned.
      set { myRow["LocalFOCTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); }
    }
    public DBDecimal LocalTotalCost {
      get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTotalCost"]); }
      set { myRow["LocalTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); }
    }
  }
  /// <summary>
  /// DeliveryReturnPackageDetailRecord represents the package detail information of Delivery Return (Item Package form）
  /// </summary>
  public class DeliveryReturnPackageDetailRecord : InvoicingPackageDetailRecord {

    /// <summary>
    /// Internal, so handlers receive these records from the event args instead of making their own.
    /// </summary>
    internal DeliveryReturnPackageDetailRecord(DBSetting dbSetting, System.Data.DataRow row)
      : base(dbSetting, row) {


    }
    public DBString BatchNo {
      get { return CYDETOR.Data.Convert.ToDBString(myRow["BatchNo"]); }
      set { myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }
    /// <summary>
    /// Read-only here; BatchNo is the only writable column in this record.
    /// </summary>
    public DBString SerialNoList {
      get { return CYDETOR.Data.Convert.ToDBString(myRow["SerialNoList"]); }
    }
  }
}
