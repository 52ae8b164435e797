/*
 * Produces per-document FOC quantity and cost figures in a DataSet and adds two total columns to
 * each row. Create returns the SQL subclass, the only server type it handles. Inquire stores the
 * date edits, the seven filters and the cancelled-document option in protected fields. It then
 * calls the virtual QueryFocQuantityAnalysisByDocument, which a subclass overrides to fill the
 * table, and finally totals the rows. The totalling step reads the table named by
 * FOCQUANTITYANALYSISBYDOCUMENTTABLENAME, so the query must have created it with the eight IV, CS,
 * CN and DN quantity and cost columns.
 */
using System;
using System.Data;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument {
	public class FocQuantityAnalysisByDocument {
		protected DBSetting myDBSetting;
		protected DataSet myDsFocQuantityAnalysisByDocument;
      protected Filter myDebtorFilter;
      protected Filter mySalesAgentFilter;
      protected Filter myAreaFilter;
      protected Filter myDebtorTypeFilter;
      protected Filter myItemFilter;
      protected Filter myItemGroupFilter;
      protected Filter myItemTypeFilter;
      protected DateEdit myFromDate;
      protected DateEdit myToDate;
      protected CancelledDocumentOption myCancelledDocumentOption;
      /// <summary>
      /// Rounding rules for quantities and costs, fetched once in the constructor and used by the
      /// totalling step.
      /// </summary>
      protected DecimalSetting myDecimalSetting;

      /// <summary>
      /// Used both as the DataSet name and as the name of the result table that the query must
      /// create.
      /// </summary>
      public const string FOCQUANTITYANALYSISBYDOCUMENTTABLENAME = "FocQuantityAnalysisByDocument";

      public DataSet DsFocQuantityAnalysisByDocument {
         get {
            return myDsFocQuantityAnalysisByDocument;
         }
      }

      /// <summary>
      /// Protected, so callers go through Create, which picks the subclass for the server type.
      /// </summary>
      protected FocQuantityAnalysisByDocument(DBSetting dbSetting) {
			myDBSetting = dbSetting;
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
		}

		public static FocQuantityAnalysisByDocument Create(DBSetting dbSetting) {
			FocQuantityAnalysisByDocument FocQuantityAnalysisByDocument;
			if (dbSetting.ServerType == DBServerType.SQL) {
				FocQuantityAnalysisByDocument = new FocQuantityAnalysisByDocumentSQL(dbSetting);
			} else {
				throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
			}
			return FocQuantityAnalysisByDocument;
		}

		public void Inquire(
         DateEdit fromDate
       , DateEdit toDate
       , Filter debtorFilter
       , Filter salesAgentFilter
       , Filter areaFilter
       , Filter debtortypeFilter
       , Filter itemFilter
       , Filter itemgroupFilter
       , Filter itemtypeFilter
       , CancelledDocumentOption cancelledDocumentOption ) {

			// A new DataSet is made on every call, so a repeated Inquire never sees columns added
			// by an earlier totalling run. Adding TotalFocQty twice to the same table would throw.
			myDsFocQuantityAnalysisByDocument = new DataSet(FOCQUANTITYANALYSISBYDOCUMENTTABLENAME);
         myDebtorFilter = debtorFilter;
         mySalesAgentFilter = salesAgentFilter;
         myAreaFilter = areaFilter;
         myDebtorTypeFilter = debtortypeFilter;
         myItemFilter = itemFilter;
         myItemGroupFilter = itemgroupFilter;
         myItemTypeFilter = itemtypeFilter;
         myFromDate = fromDate;
         myToDate = toDate;
         myCancelledDocumentOption = cancelledDocumentOption;

			QueryFocQuantityAnalysisByDocument();
         TotalFocQuantityAnalysisByDocument();
		}

      /// <summary>
      /// Adds TotalFocQty and Total. For each row it then blanks any zero quantity or cost to
      /// DBNull so that it shows empty, and sums the four quantities and the four costs into the
      /// new columns.
      /// </summary>
      protected void TotalFocQuantityAnalysisByDocument( ) {
         DataColumn c = new DataColumn();
         c.DataType = typeof(decimal);
         c.Caption = "TotalFocQty";
         c.ColumnName = "TotalFocQty";
         myDsFocQuantityAnalysisByDocument.Tables[FOCQUANTITYANALYSISBYDOCUMENTTABLENAME].Columns.Add(c);

         c = new DataColumn();
         c.DataType = typeof(decimal);
         c.Caption = "Total";
         c.ColumnName = "Total";
         myDsFocQuantityAnalysisByDocument.Tables[FOCQUANTITYANALYSISBYDOCUMENTTABLENAME].Columns.Add(c);

         foreach(DataRow r in myDsFocQuantityAnalysisByDocument.Tables[FOCQUANTITYANALYSISBYDOCUMENTTABLENAME].Rows){
            r.BeginEdit();

            if ( Convert.ToDecimal( r["IVFocQty"] ) == 0 ) {
               r["IVFocQty"] = DBNull.Value;
            }
            if (Convert.ToDecimal(r["CSFocQty"]) == 0) {
               r["CSFocQty"] = DBNull.Value;
            }
            if (Convert.ToDecimal(r["CNFocQty"]) == 0) {
               r["CNFocQty"] = DBNull.Value;
            }
            if (Convert.ToDecimal(r["DNFocQty"]) == 0) {
               r["DNFocQty"] = DBNull.Value;
            }
            if (Convert.ToDecimal(r["IVLocalFOCTotalCost"]) == 0) {
               r["IVLocalFOCTotalCost"] = DBNull.Value;
            }
            if (Convert.ToDecimal(r["CSLocalFOCTotalCost"]) == 0) {
               r["CSLocalFOCTotalCost"] = DBNull.Value;
            }
            if (Convert.ToDecimal(r["CNLocalFOCTotalCost"]) == 0) {
               r["CNLocalFOCTotalCost"] = DBNull.Value;
            }
            if (Convert.ToDecimal(r["DNLocalFOCTotalCost"]) == 0) {
               r["DNLocalFOCTotalCost"] = DBNull.Value;
            }
            
            // Each part passes through RoundQuantity before the sum, so the total is built from
            // the rounded parts. Parts blanked above reach RoundQuantity as DBNull.
            r["TotalFocQty"] = myDecimalSetting.RoundQuantity(r["IVFocQty"]) +
                               myDecimalSetting.RoundQuantity(r["CSFocQty"]) +
                               myDecimalSetting.RoundQuantity(r["CNFocQty"]) +
                               myDecimalSetting.RoundQuantity(r["DNFocQty"]);

            r["Total"] = myDecimalSetting.RoundCost(r["IVLocalFOCTotalCost"]) + 
                                myDecimalSetting.RoundCost(r["CSLocalFOCTotalCost"]) + 
                                myDecimalSetting.RoundCost(r["CNLocalFOCTotalCost"]) +
                                myDecimalSetting.RoundCost(r["DNLocalFOCTotalCost"]);

            // Only the cost Total is blanked when it is zero; TotalFocQty keeps a zero value.
            if (Convert.ToDecimal(r["Total"]) == 0) {
               r["Total"] = DBNull.Value;
            }

            r.EndEdit();
         }
      }

		/// <summary>
		/// Empty in this class. An override must put the result table into
		/// myDsFocQuantityAnalysisByDocument, using the filters and dates stored by Inquire.
		/// </summary>
		protected virtual void QueryFocQuantityAnalysisByDocument() {
		}
	}
}
