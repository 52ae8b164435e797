/*
 * Gives typed access to the DataRows of sales documents. Each property reads a column through
 * Convert and writes back either a converted value or one rounded by myDecimalSetting. Master
 * records expose debtor, agent, delivery, exemption and footer columns, and detail records add a
 * rounded unit price. The stock-aware detail record manages serial-number rows in its owning
 * document's DataTableSerialNo, matched to the detail through its DtlKey. Adding a serial row
 * needs an item code with serial-number control; the row then gets a registry key and a computed
 * Count.
 */
using System;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales {
   /// <summary>
   /// Header-level sales fields stored on the row passed to the base class; every property reads
   /// and writes that row directly.
   /// </summary>
   public class SalesCommonMasterRecord : InvoicingCommonMasterRecord {
      internal SalesCommonMasterRecord(DBSetting dbSetting, DataRow row) : base(dbSetting, row) { }
      public DBString DebtorCode {
         get { return Convert.ToDBString(myRow["DebtorCode"]); }
         set { myRow["DebtorCode"] = Convert.ToDBObject(value); }
      }

      public DBString DebtorName {
         get { return Convert.ToDBString(myRow["DebtorName"]); }
         set { myRow["DebtorName"] = Convert.ToDBObject(value); }
      }

      public DBString Agent {
         get { return Convert.ToDBString(myRow["SalesAgent"]); }
         set { myRow["SalesAgent"] = Convert.ToDBObject(value); }
      }

      public DBString DeliverAddr1 {
         get { return Convert.ToDBString(myRow["DeliverAddr1"]); }
         set { myRow["DeliverAddr1"] = Convert.ToDBObject(value); }
      }

      public DBString DeliverAddr2 {
         get { return Convert.ToDBString(myRow["DeliverAddr2"]); }
         set { myRow["DeliverAddr2"] = Convert.ToDBObject(value); }
      }

      public DBString DeliverAddr3 {
         get { return Convert.ToDBString(myRow["DeliverAddr3"]); }
         set { myRow["DeliverAddr3"] = Convert.ToDBObject(value); }
      }

      public DBString DeliverAddr4 {
         get { return Convert.ToDBString(myRow["DeliverAddr4"]); }
         set { myRow["DeliverAddr4"] = Convert.ToDBObject(value); }
      }

      public DBString DeliverPhone1 {
         get { return Convert.ToDBString(myRow["DeliverPhone1"]); }
         set { myRow["DeliverPhone1"] = Convert.ToDBObject(value); }
      }

      public DBString DeliverFax1 {
         get { return Convert.ToDBString(myRow["DeliverFax1"]); }
         set { myRow["DeliverFax1"] = Convert.ToDBObject(value); }
      }
      
      public DBString DeliverContact {
         get { return Convert.ToDBString(myRow["DeliverContact"]); }
         set { myRow["DeliverContact"] = Convert.ToDBObject(value); }
      }

      public DBString SalesExemptionNo {
         get { return Convert.ToDBString(myRow["SalesExemptionNo"]); }
         set { myRow["SalesExemptionNo"] = Convert.ToDBObject(value); }
      }

      public DBDateTime SalesExemptionExpiryDate {
         get { return Convert.ToDBDateTime(myRow["SalesExemptionExpiryDate"]); }
         // Only the date part is stored, so a time of day set by a caller is dropped; a value
         // without HasValue writes DBNull instead.
         set { if (value.HasValue) myRow["SalesExemptionExpiryDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date); else myRow["SalesExemptionExpiryDate"] = DBNull.Value; }
      }

      public DBString SalesLocation {
         get { return Convert.ToDBString(myRow["SalesLocation"]); }
         set { myRow["SalesLocation"] = Convert.ToDBObject(value); }
      }

      public DBDecimal Footer1Param {
         get { return Convert.ToDBDecimal(myRow["Footer1Param"]); }
         // Each footer parameter goes through its own rounding rule on myDecimalSetting before it
         // reaches the row, so reading it back can give a rounded value.
         set { myRow["Footer1Param"] = myDecimalSetting.RoundToSalesFooter1ParamDBObject(value); }
      }

      public DBDecimal Footer2Param {
         get { return Convert.ToDBDecimal(myRow["Footer2Param"]); }
         set { myRow["Footer2Param"] = myDecimalSetting.RoundToSalesFooter2ParamDBObject(value); }
      }

      public DBDecimal Footer3Param {
         get { return Convert.ToDBDecimal(myRow["Footer3Param"]); }
         set { myRow["Footer3Param"] = myDecimalSetting.RoundToSalesFooter3ParamDBObject(value); }
      }
   }

   public class SalesCommonDetailRecord : InvoicingCommonDetailRecord {
      internal SalesCommonDetailRecord(DBSetting dbSetting, DataRow row): base(dbSetting,row) { 
      }

      /// <summary>
      /// The value is rounded to price precision on write, so the getter returns what was stored,
      /// not what was assigned.
      /// </summary>
      public DBDecimal UnitPrice {
         get { return Convert.ToDBDecimal(myRow["UnitPrice"]); }
         set { myRow["UnitPrice"] = myDecimalSetting.RoundToPriceDBObject(value); }
      }
   }

   /// <summary>
   /// A sales detail line whose serial numbers sit in the document's serial table rather than on
   /// its own row, so it keeps a reference to that document.
   /// </summary>
   public class SalesWithStockCommonDetailRecord : SalesCommonDetailRecord {
      private SalesWithStockDocument mySalesWithStockDocument;
      /// <summary>
      /// The DBSetting comes from the document's Command, so the record and its document share one
      /// database setting.
      /// </summary>
      internal SalesWithStockCommonDetailRecord(DataRow row, SalesWithStockDocument doc) : base(doc.Command.DBSetting, row) { mySalesWithStockDocument = doc; }

      public int GetSerialNumberTransactionRecordCount() {
         // The filter joins DtlKey into the expression text. DataTable.Select by default returns
         // only current rows, so rows already removed with Delete are not counted.
         return mySalesWithStockDocument.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString()).Length;
      }

      public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(int index) {
         DataRow[] SerialNumberrows = mySalesWithStockDocument.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());

         // An index at or past the number of matching rows returns null instead of throwing.
         if (index >= SerialNumberrows.Length) return null;

         return new SerialNumberTransactionRecord(SerialNumberrows[index]);
      }

      public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string serialNo) {
         DataRow[] SerialNumberrows = mySalesWithStockDocument.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());

         for (int i = 0; i < SerialNumberrows.Length; i++) {
            // This finds a single serial only: FromSerialNo must match ignoring case, and
            // ToSerialNo must be empty (DBNull turns into an empty string here). The first match
            // is returned.
            if (string.Compare(SerialNumberrows[i]["FromSerialNo"].ToString(),serialNo,true) == 0 && SerialNumberrows[i]["ToSerialNo"].ToString().Length == 0) {
               return new SerialNumberTransactionRecord(SerialNumberrows[i]);
            }
         }

         return null;
      }

      public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string fromSerialNo,string toSerialNo) {
         DataRow[] SerialNumberrows = mySalesWithStockDocument.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());

         for (int i = 0; i < SerialNumberrows.Length; i++) {
            // This finds a range: both ends are compared ignoring case, and an empty toSerialNo
            // matches a single-serial row.
            if (string.Compare(SerialNumberrows[i]["FromSerialNo"].ToString(),fromSerialNo,true) == 0 && string.Compare(SerialNumberrows[i]["ToSerialNo"].ToString(),toSerialNo,true) == 0) {
               return new SerialNumberTransactionRecord(SerialNumberrows[i]);
            }
         }

         return null;
      }

      public bool DeleteSerialNumberTransactionRecord(string serialNo) {
         // Passing an empty string makes the range overload match only single-serial rows.
         return DeleteSerialNumberTransactionRecord(serialNo,"");
      }

      public bool DeleteSerialNumberTransactionRecord(string fromSerialNo,string toSerialNo) {
         DataRow[] SerialNumberrows = mySalesWithStockDocument.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());

         for (int i = 0; i < SerialNumberrows.Length; i++) {
            if (string.Compare(SerialNumberrows[i]["FromSerialNo"].ToString(),fromSerialNo,true) == 0 && string.Compare(SerialNumberrows[i]["ToSerialNo"].ToString(),toSerialNo,true) == 0) {
               // Only the first matching row is removed; any duplicates stay in the table.
               SerialNumberrows[i].Delete();
               return true;
            }
         }

         return false;
      }

      public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string serialNo) {
         return AddSerialNumberTransactionRecord(serialNo,"");
      }

      public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string fromSerialNo,string toSerialNo) {
         // Null and empty first serials are rejected before any database work is done.
         if(fromSerialNo == null) throw new ArgumentNullException("fromSerialNo");
         if (fromSerialNo.Length == 0) throw new ArgumentException("fromSerialNo cannot empty string.","fromSerialNo");

                  
         // The serial-control check below needs an item code, so a detail line without one cannot
         // take serial numbers.
         if (ItemCode.HasValue == false) throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_UnableAddSerialNumber));
         // The item must have serial-number control, which is looked up through StockHelper on the
         // document's database setting.
         if (StockHelper.Create(mySalesWithStockDocument.Command.DBSetting).HasSerialNumberControl((string)ItemCode) == false) throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_NoSerialNumberControl));

                
         DataRow row = mySalesWithStockDocument.DataTableSerialNo.NewRow();
         DBRegistry registry = DBRegistry.Create(mySalesWithStockDocument.Command.DBSetting);

         // Each serial row gets its own TransKey, taken by incrementing the global unique key in
         // the registry.
         row["TransKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
         row["DocType"] = mySalesWithStockDocument.DocType;

         // DtlKey and DocKey tie the new row to this detail and its document; the DtlKey is what
         // every lookup above filters on.
         row["DtlKey"] = myRow["DtlKey"];
         row["DocKey"] = myRow["DocKey"];

         row["ItemCode"] = myRow["ItemCode"];

         row["FromSerialNo"] = fromSerialNo;

         // ToSerialNo is written only when it is non-empty, so a single serial keeps the column's
         // default value.
         if (toSerialNo != null && toSerialNo.Length > 0) {
            row["ToSerialNo"] = toSerialNo;
         }

         // With no end serial the row stands for one unit; for a range, SerialNumberHelper works
         // out the Count from both ends.
         if (row["ToSerialNo"].ToString().Trim().Length == 0) {
            row["Count"] = 1;
         }
         else {
            row["Count"] = SerialNumberHelper.GetCount(row["FromSerialNo"].ToString(), row["ToSerialNo"].ToString(), true);
         }

         // Once added to the table, the row shows up in later Select calls for this DtlKey, such
         // as GetSerialNumberTransactionRecordCount.
         mySalesWithStockDocument.DataTableSerialNo.Rows.Add(row);

         return new SerialNumberTransactionRecord(row);
      }

   }
}
