/*
 * Keeps one process-wide table of the database tables that can take user-defined fields, each with
 * a category, a description and a POS flag. The static constructor builds the columns, keys them
 * on TableName and loads the built-in entries; callers may register more and read all of them back
 * by index, from 0 to SupportedUDFTableCount - 1. Registering a TableName that is already present
 * is skipped, so the first entry for a name stays. IsPOSTableInstalled queries a SQL Server
 * database and does not look at this table.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class SupportedUDF
	{
		/// <summary>
		/// Shared by every caller in the process; rows keep their insertion order, which is the
		/// order the index-based reader returns.
		/// </summary>
		private static DataTable mySupportedUDFTable;

		static SupportedUDF()
		{
			mySupportedUDFTable = new DataTable();
			// Columns added without a type are string columns.
			mySupportedUDFTable.Columns.Add("Category");
			mySupportedUDFTable.Columns.Add("TableName");
			mySupportedUDFTable.Columns.Add("Description");
			mySupportedUDFTable.Columns.Add("IsPOS", typeof(bool));
			// The key is set before the built-in rows go in, so Rows.Find works from the start and
			// a repeated TableName is rejected.
			mySupportedUDFTable.PrimaryKey = new DataColumn[] {mySupportedUDFTable.Columns["TableName"]};
			// A TableName repeated in the built-in list would throw a ConstraintException here,
			// and every later use of the type would then fail with a TypeInitializationException.
			AddDefaultUDFTables();
		}


        /// <summary>
        /// Each Rows.Add gives Category, TableName and Description in column order; IsPOS gets no
        /// value and stays DBNull for every built-in entry.
        /// </summary>
        private static void AddDefaultUDFTables()
		{
            // Master-data tables; the description is the display text, and Package with PackageDTL
            // is the only header and detail pair in this group.
            mySupportedUDFTable.Rows.Add("Maintenance", "Debtor", "Debtor");
            mySupportedUDFTable.Rows.Add("Maintenance", "Creditor", "Creditor");
            mySupportedUDFTable.Rows.Add("Maintenance", "DebtorType", "Debtor Type");
            mySupportedUDFTable.Rows.Add("Maintenance", "CreditorType", "Creditor Type");
            mySupportedUDFTable.Rows.Add("Maintenance", "Item", "Stock Item");
            mySupportedUDFTable.Rows.Add("Maintenance", "ItemUOM", "Stock Item UOM");
            mySupportedUDFTable.Rows.Add("Maintenance", "ItemType", "Stock Item Type");
            mySupportedUDFTable.Rows.Add("Maintenance", "ItemGroup", "Stock Group");
            mySupportedUDFTable.Rows.Add("Maintenance", "ItemPrice", "Item Price");
            mySupportedUDFTable.Rows.Add("Maintenance", "Package", "Item Package");
            mySupportedUDFTable.Rows.Add("Maintenance", "PackageDTL", "Item Package Detail");
            mySupportedUDFTable.Rows.Add("Maintenance", "ItemBOM", "Item BOM");
            mySupportedUDFTable.Rows.Add("Maintenance", "Location", "Stock Location");
            mySupportedUDFTable.Rows.Add("Maintenance", "SalesAgent", "Sales Agent");
            mySupportedUDFTable.Rows.Add("Maintenance", "PurchaseAgent", "Purchase Agent");
            mySupportedUDFTable.Rows.Add("Maintenance", "Area", "Area");
            mySupportedUDFTable.Rows.Add("Maintenance", "ShippingMethod", "Shipping Method");
            mySupportedUDFTable.Rows.Add("Maintenance", "PriceCategory", "Price Category");
            mySupportedUDFTable.Rows.Add("Maintenance", "TaxType", "Tax Type");
            mySupportedUDFTable.Rows.Add("Maintenance", "DNType", "D/N Type");
            mySupportedUDFTable.Rows.Add("Maintenance", "CNType", "C/N Type");
            mySupportedUDFTable.Rows.Add("Maintenance", "Currency", "Currency");
            mySupportedUDFTable.Rows.Add("Maintenance", "CurrRate", "Currency Rate");
            mySupportedUDFTable.Rows.Add("Maintenance", "Journal", "Journal Type");
            mySupportedUDFTable.Rows.Add("Maintenance", "PaymentMethod", "Payment Method");
            mySupportedUDFTable.Rows.Add("Maintenance", "Project", "Project");
            mySupportedUDFTable.Rows.Add("Maintenance", "Dept", "Department");

            // Stock documents, each header table followed by its DTL detail table, for seven
            // pairs.
            mySupportedUDFTable.Rows.Add("Stock", "ADJ", "Stock Adjustment");
            mySupportedUDFTable.Rows.Add("Stock", "ADJDTL", "Stock Adjustment Detail");
            mySupportedUDFTable.Rows.Add("Stock", "ISS", "Stock Issue");
            mySupportedUDFTable.Rows.Add("Stock", "ISSDTL", "Stock Issue Detail");
            mySupportedUDFTable.Rows.Add("Stock", "RCV", "Stock Receive");
            mySupportedUDFTable.Rows.Add("Stock", "RCVDTL", "Stock Receive Detail");
            mySupportedUDFTable.Rows.Add("Stock", "WOFF", "Stock Write-Off");
            mySupportedUDFTable.Rows.Add("Stock", "WOFFDTL", "Stock Write-Off Detail");
            mySupportedUDFTable.Rows.Add("Stock", "UOMCONV", "Stock UOM Conversion");
            mySupportedUDFTable.Rows.Add("Stock", "UOMCONVDTL", "Stock UOM Conversion Detail");
            mySupportedUDFTable.Rows.Add("Stock", "UPDATECOST", "Stock Update Cost");
            mySupportedUDFTable.Rows.Add("Stock", "UPDATECOSTDTL", "Stock Update Cost Detail");
            mySupportedUDFTable.Rows.Add("Stock", "XFER", "Stock Transfer");
            mySupportedUDFTable.Rows.Add("Stock", "XFERDTL", "Stock Transfer Detail");

            // Two header and detail pairs, ASM and ASMORDER.
            mySupportedUDFTable.Rows.Add("Manufacturing", "ASM", "Stock Assembly");
            mySupportedUDFTable.Rows.Add("Manufacturing", "ASMDTL", "Stock Assembly Detail");
            mySupportedUDFTable.Rows.Add("Manufacturing", "ASMORDER", "Stock Assembly Order");
            mySupportedUDFTable.Rows.Add("Manufacturing", "ASMORDERDTL", "Stock Assembly Order Detail");

            // Cash book and journal entries, each with its detail table.
            mySupportedUDFTable.Rows.Add("G/L", "CB", "Cash Book Entry");
            mySupportedUDFTable.Rows.Add("G/L", "CBDTL", "Cash Book Entry Detail");
            mySupportedUDFTable.Rows.Add("G/L", "JE", "Journal Entry");
            mySupportedUDFTable.Rows.Add("G/L", "JEDTL", "Journal Entry Detail");

            // Every A/R document has a DTL partner except ARAPContra, which stands alone.
            mySupportedUDFTable.Rows.Add("A/R", "ARInvoice", "A/R Invoice");
            mySupportedUDFTable.Rows.Add("A/R", "ARInvoiceDTL", "A/R Invoice Detail");
            mySupportedUDFTable.Rows.Add("A/R", "ARDN", "A/R Debit Note");
            mySupportedUDFTable.Rows.Add("A/R", "ARDNDTL", "A/R Debit Note Detail");
            mySupportedUDFTable.Rows.Add("A/R", "ARCN", "A/R Credit Note");
            mySupportedUDFTable.Rows.Add("A/R", "ARCNDTL", "A/R Credit Note Detail");
            mySupportedUDFTable.Rows.Add("A/R", "ARPayment", "A/R Payment");
            mySupportedUDFTable.Rows.Add("A/R", "ARPaymentDTL", "A/R Payment Detail");
            mySupportedUDFTable.Rows.Add("A/R", "ARRefund", "A/R Refund");
            mySupportedUDFTable.Rows.Add("A/R", "ARRefundDTL", "A/R Refund Detail");
            mySupportedUDFTable.Rows.Add("A/R", "ARAPContra", "A/R A/P Contra");
            mySupportedUDFTable.Rows.Add("A/R", "ARDeposit", "A/R Deposit");
            mySupportedUDFTable.Rows.Add("A/R", "ARDepositDTL", "A/R Deposit Detail");

            // Six A/P header and detail pairs, in the same order as the A/R block apart from the
            // contra entry.
            mySupportedUDFTable.Rows.Add("A/P", "APInvoice", "A/P Invoice");
            mySupportedUDFTable.Rows.Add("A/P", "APInvoiceDTL", "A/P Invoice Detail");
            mySupportedUDFTable.Rows.Add("A/P", "APDN", "A/P Debit Note");
            mySupportedUDFTable.Rows.Add("A/P", "APDNDTL", "A/P Debit Note Detail");
            mySupportedUDFTable.Rows.Add("A/P", "APCN", "A/P Credit Note");
            mySupportedUDFTable.Rows.Add("A/P", "APCNDTL", "A/P Credit Note Detail");
            mySupportedUDFTable.Rows.Add("A/P", "APPayment", "A/P Payment");
            mySupportedUDFTable.Rows.Add("A/P", "APPaymentDTL", "A/P Payment Detail");
            mySupportedUDFTable.Rows.Add("A/P", "APRefund", "A/P Refund");
            mySupportedUDFTable.Rows.Add("A/P", "APRefundDTL", "A/P Refund Detail");
            mySupportedUDFTable.Rows.Add("A/P", "APDeposit", "A/P Deposit");
            mySupportedUDFTable.Rows.Add("A/P", "APDepositDTL", "A/P Deposit Detail");

            // Ten sales document pairs, each header followed by its detail table.
            mySupportedUDFTable.Rows.Add("Sales", "QT", "Quotation");
            mySupportedUDFTable.Rows.Add("Sales", "QTDTL", "Quotation Detail");
            mySupportedUDFTable.Rows.Add("Sales", "SO", "Sales Order");
            mySupportedUDFTable.Rows.Add("Sales", "SODTL", "Sales Order Detail");
            mySupportedUDFTable.Rows.Add("Sales", "DO", "Delivery Order");
            mySupportedUDFTable.Rows.Add("Sales", "DODTL", "Delivery Order Detail");
            mySupportedUDFTable.Rows.Add("Sales", "IV", "Invoice");
            mySupportedUDFTable.Rows.Add("Sales", "IVDTL", "Invoice Detail");
            mySupportedUDFTable.Rows.Add("Sales", "CS", "Cash Sale");
            mySupportedUDFTable.Rows.Add("Sales", "CSDTL", "Cash Sale Detail");
            mySupportedUDFTable.Rows.Add("Sales", "DN", "Debit Note");
            mySupportedUDFTable.Rows.Add("Sales", "DNDTL", "Debit Note Detail");
            mySupportedUDFTable.Rows.Add("Sales", "CN", "Credit Note");
            mySupportedUDFTable.Rows.Add("Sales", "CNDTL", "Credit Note Detail");
            mySupportedUDFTable.Rows.Add("Sales", "XS", "Cancel Sales Order");
            mySupportedUDFTable.Rows.Add("Sales", "XSDTL", "Cancel Sales Order Detail");
            mySupportedUDFTable.Rows.Add("Sales", "DR", "Delivery Return");
            mySupportedUDFTable.Rows.Add("Sales", "DRDTL", "Delivery Return Detail");
            mySupportedUDFTable.Rows.Add("Sales", "CSGN", "Consignment");
            mySupportedUDFTable.Rows.Add("Sales", "CSGNDTL", "Consignment Detail");

            // Nine purchase document pairs, the last being supplier consignment.
            mySupportedUDFTable.Rows.Add("Purchase", "RQ", "Request for Quotation");
            mySupportedUDFTable.Rows.Add("Purchase", "RQDTL", "Request for Quotation Detail");
            mySupportedUDFTable.Rows.Add("Purchase", "PO", "Purchase Order");
            mySupportedUDFTable.Rows.Add("Purchase", "PODTL", "Purchase Order Detail");
            mySupportedUDFTable.Rows.Add("Purchase", "GR", "Goods Received Note");
            mySupportedUDFTable.Rows.Add("Purchase", "GRDTL", "Goods Received Note Detail");
            mySupportedUDFTable.Rows.Add("Purchase", "PI", "Purchase Invoice");
            mySupportedUDFTable.Rows.Add("Purchase", "PIDTL", "Purchase Invoice Detail");
            mySupportedUDFTable.Rows.Add("Purchase", "CP", "Cash Purchase");
            mySupportedUDFTable.Rows.Add("Purchase", "CPDTL", "Cash Purchase Detail");
            mySupportedUDFTable.Rows.Add("Purchase", "PR", "Purchase Return");
            mySupportedUDFTable.Rows.Add("Purchase", "PRDTL", "Purchase Return Detail");
            mySupportedUDFTable.Rows.Add("Purchase", "XP", "Cancel Purchase Order");
            mySupportedUDFTable.Rows.Add("Purchase", "XPDTL", "Cancel Purchase Order Detail");
            mySupportedUDFTable.Rows.Add("Purchase", "GT", "Goods Return");
            mySupportedUDFTable.Rows.Add("Purchase", "GTDTL", "Goods Return Detail");
            mySupportedUDFTable.Rows.Add("Purchase", "SupplierCSGN", "Supplier Consignment");
            mySupportedUDFTable.Rows.Add("Purchase", "SupplierCSGNDTL", "Supplier Consignment Detail");
		}


		/// <summary>
		/// Registers an extra table with IsPOS set to false; if TableName already exists the call
		/// does nothing, so it cannot change a built-in entry's category or description.
		/// </summary>
		public static void AddSupportedUDFTable(string tableName, string category, string description)
		{
			if (mySupportedUDFTable.Rows.Find(tableName) == null)
				mySupportedUDFTable.Rows.Add(new object[] {
					category, tableName, description, false});
		}
		
		/// <summary>
		/// Same as the overload above, but stores the given POS flag instead of false.
		/// </summary>
		public static void AddSupportedUDFTable(string tableName, string category, string description, bool isPOS)
		{
			if (mySupportedUDFTable.Rows.Find(tableName) == null)
				mySupportedUDFTable.Rows.Add(new object[] {
					category, tableName, description, isPOS});
		}


        /// <summary>
        /// Counts built-in and added rows together and serves as the exclusive upper bound for the
        /// index.
        /// </summary>
        public static int SupportedUDFTableCount
		{
			get { return mySupportedUDFTable.Rows.Count; }
		}

        /// <summary>
        /// The index follows insertion order, so 0 is "Debtor" and added tables come after the last
        /// built-in entry; an index outside 0 to Count - 1 makes the Rows indexer throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static void GetSupportedUDFTableInfo(int index, out string tableName, out string category, 
            out string description, out bool isPOS)
		{
			DataRow row = mySupportedUDFTable.Rows[index];
			tableName = row["TableName"].ToString();
			category = row["Category"].ToString();
			description = row["Description"].ToString();
			// Built-in rows hold DBNull here, so their flag is whatever
			// CYDETOR.Data.Convert.ToBoolean returns for DBNull.
			isPOS = CYDETOR.Data.Convert.ToBoolean(row["IsPOS"]);
		}

		/// <summary>
		/// Checks SQL Server's sysobjects catalog for a user table named dbo.POSTerminal and
		/// reports whether one exists.
		/// </summary>
		public static bool IsPOSTableInstalled(DBSetting dbSetting)
		{
			// count(*) comes back as an int, so the boxed result is unboxed directly.
			int count = (int) dbSetting.ExecuteScalar(
				"select count(*) from dbo.sysobjects where id = object_id(N'[dbo].[POSTerminal]') and OBJECTPROPERTY(id, N'IsUserTable') = 1");
			return (count > 0);
		}
	}
}
