/*
 * Collects the detail lines of one document, identified by a DocType and a DocKey, into a typed
 * in-memory DataTable. PriceHistoryCommandSQL.Add later merges that table into IPHIST. The
 * constructor builds the columns and makes DtlKey the primary key, so each detail can be found by
 * its key and can appear only once. The two Add overloads each append one row per detail; the
 * shorter one leaves TaxRate as DBNull.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
    public class PriceHistoryTrans
	{

		#region Private Variable

		private string myDocType;
		private long myDocKey;
        /// <summary>
        /// Its column names match the names that PriceHistoryCommand compares and
        /// PriceHistoryCommandSQL copies, so a rename here must be made there too.
        /// </summary>
        private DataTable myDataTablePriceHistoryTrans;

		#endregion

        /// <summary>
        /// Internal, read-only access for the price history command; the values are fixed at
        /// construction.
        /// </summary>
        internal string DocType { get { return myDocType; } }
        internal long DocKey { get { return myDocKey; } }
        internal DataTable PriceHistoryTable { get { return myDataTablePriceHistoryTrans; } }

		public PriceHistoryTrans(string docType, long docKey)
		{
			this.myDocType = docType;
			this.myDocKey = docKey;
            this.myDataTablePriceHistoryTrans = new DataTable();
            DataColumnCollection cols = this.myDataTablePriceHistoryTrans.Columns;
            cols.Add("DtlKey", typeof(Int64));
            cols.Add("AccNo", typeof(string));
            cols.Add("BranchCode", typeof(string));
            cols.Add("DocNo", typeof(string));
            cols.Add("DocDate", typeof(DateTime));
            cols.Add("CurrencyRate", typeof(decimal));
            cols.Add("Agent", typeof(string));
            cols.Add("Description", typeof(string));
            cols.Add("FurtherDescription", typeof(string));
            cols.Add("ItemCode", typeof(string));
            cols.Add("UOM", typeof(string));
            cols.Add("Location", typeof(string));
            cols.Add("BatchNo", typeof(string));
            cols.Add("ProjNo", typeof(string));
            cols.Add("DeptNo", typeof(string));
            cols.Add("Qty", typeof(decimal));
            cols.Add("Rate", typeof(decimal));
            cols.Add("SmallestQty", typeof(decimal));
            cols.Add("FOCQty", typeof(decimal));
            cols.Add("UnitPrice", typeof(decimal));
            cols.Add("Discount", typeof(string));
            cols.Add("TaxType", typeof(string));
            cols.Add("TaxRate", typeof(decimal));
            cols.Add("SubTotal", typeof(decimal));
            cols.Add("Cancelled", typeof(bool));
            cols.Add("PackageDocKey", typeof(long));
            cols.Add("ParentDtlKey", typeof(Int64));
            cols.Add("MemberNo", typeof(string));
            cols.Add("Guid", typeof(Guid));

            // The primary key lets Rows.Find look up a detail by DtlKey during the delete pass,
            // and makes Rows.Add throw a ConstraintException on a duplicate DtlKey.
            this.myDataTablePriceHistoryTrans.PrimaryKey = new DataColumn[] { cols["DtlKey"] };
		}

        /// <summary>
        /// Forwards to the full overload with DBNull.Value as taxRate, for callers that have no tax
        /// rate.
        /// </summary>
        public void Add(long dtlKey, Object accNo, string docNo, DateTime docDate,
			Object agent, Object description, Object furtherDescription, Object itemCode, Object UOM, Object location, Object batchNo, Object projNo, Object deptNo,
			Object qty, Object rate, Object smallestQty, object focQty,
			Object unitPrice, Object discount, Object taxType, Object subTotal, Object branchCode, decimal currencyRate, bool cancelled, object packageDocKey,
			object parentDtlKey, object memberNo, Guid guid)
        {
            this.Add(dtlKey, accNo, docNo, docDate, agent, description, furtherDescription,
                itemCode, UOM, location, batchNo, projNo, deptNo,
                qty, rate, smallestQty, focQty,
                unitPrice, discount, taxType, subTotal, branchCode, currencyRate, cancelled, packageDocKey, 
                parentDtlKey, memberNo, guid, DBNull.Value);
        }

        /// <summary>
        /// Object parameters are stored as given and converted to the column types by the
        /// DataTable, so a value that cannot be converted throws at its assignment.
        /// </summary>
        public void Add(long dtlKey, Object accNo, string docNo, DateTime docDate,
            Object agent, Object description, Object furtherDescription, Object itemCode, Object UOM, Object location, Object batchNo, Object projNo, Object deptNo,
            Object qty, Object rate, Object smallestQty, object focQty,
            Object unitPrice, Object discount, Object taxType, Object subTotal, Object branchCode, decimal currencyRate, bool cancelled, object packageDocKey,
            object parentDtlKey, object memberNo, Guid guid, object taxRate)
		{
			DataRow row = this.myDataTablePriceHistoryTrans.NewRow();
            row["DtlKey"] = dtlKey;
			row["AccNo"] = accNo;
			// The lowercase name still reaches the DocNo column, because DataColumnCollection
			// falls back to a case-insensitive match.
			row["docNo"] = docNo;
			// Only the date part is kept, so a time of 14:30 on a given day is stored as midnight
			// of that day, and the comparison in PriceHistoryCommand ignores the time of day.
			row["DocDate"] = docDate.Date;
            row["CurrencyRate"] = currencyRate;
			row["Agent"] = agent;
			row["Description"] = description;
			// A null or empty description leaves the column at DBNull; otherwise the text is
			// converted with Rtf.ToArialRichText.
			if (furtherDescription != null && furtherDescription.ToString() != "")
			{
				row["FurtherDescription"] = Rtf.ToArialRichText(furtherDescription.ToString());
			}
			row["ItemCode"] = itemCode;
			row["UOM"] = UOM;
			row["Location"] = location;
			row["BatchNo"] = batchNo;
			row["ProjNo"] = projNo;
			row["DeptNo"] = deptNo;
			row["Qty"] = qty;
			row["Rate"] = rate;
			row["SmallestQty"] = smallestQty;
			row["FOCQty"] = focQty;
			row["UnitPrice"] = unitPrice;
			row["Discount"] = discount;
			row["TaxType"] = taxType;
            row["TaxRate"] = taxRate;
			row["SubTotal"] = subTotal;
            row["BranchCode"] = branchCode;
			row["Cancelled"] = cancelled;
            row["PackageDocKey"] = packageDocKey;
            row["ParentDtlKey"] = parentDtlKey;
            row["MemberNo"] = memberNo;
            row["Guid"] = guid;
			// The row joins the table only here, after every column has been set.
			this.myDataTablePriceHistoryTrans.Rows.Add(row);
		}

	}

}
