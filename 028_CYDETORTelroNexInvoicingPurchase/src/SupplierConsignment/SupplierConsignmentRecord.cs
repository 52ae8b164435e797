/*
 * Typed accessors over the supplier consignment's rows: the master record covers the header
 * columns and the detail record covers one line. Both read and write the row they were built on
 * and keep no copy of their own. Getters convert each column with CYDETOR.Data.Convert. Setters
 * turn values back through Convert.ToDBObject or, for Qty and UnitPrice, through the account
 * book's rounding. Both constructors are internal, so only code in this assembly creates them; the
 * detail record needs the DBSetting only to fetch its decimal settings.
 */
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    /// <summary>
    /// The header fields of a supplier consignment (table SupplierCSGN), read and written on its
    /// master row; SupplierConsignment adds the document's behaviour on top.
    /// </summary>
    public class SupplierConsignmentCommonMasterRecord : BaseRecord
    {
        /// <summary>
        /// Internal, so only this assembly wraps a master row; the row is used as given and its
        /// columns are not checked.
        /// </summary>
        internal SupplierConsignmentCommonMasterRecord(DataRow row) : base(row)
        {
        }

        public long DocKey
        {
            // Read-only here: the key comes from the row and cannot be set through the record.
            get { return Convert.ToInt64(myRow["DocKey"]); }
        }

        public DBDateTime DocDate
        {
            get { return Convert.ToDBDateTime(myRow["DocDate"]); }
            set
            {
                // A value with HasValue is stored at midnight of its day, so any time of day is
                // dropped; an empty value clears the column to DBNull.
                if (value.HasValue)
                    myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((System.DateTime)value).Date);
                else
                    myRow["DocDate"] = System.DBNull.Value;
            }
        }

        /// <summary>Stored as 'T' or 'F'.</summary>
        public bool Cancelled
        {
            get { return Convert.TextToBoolean(myRow["Cancelled"]); }
            // The getter goes through TextToBoolean and reads whatever the column holds, while the
            // setter always writes BooleanToText's text.
            set { myRow["Cancelled"] = Convert.BooleanToText(value); }
        }

        public int PrintCount
        {
            // Read-only like DocKey; nothing in this record changes the count.
            get { return Convert.ToInt32(myRow["PrintCount"]); }
        }

        /// <summary>The document this consignment was posted from (e.g. a cash purchase's DocKey).</summary>
        public DBInt64 SourceKey
        {
            get { return Convert.ToDBInt64(myRow["SourceKey"]); }
            // An empty DBInt64 is written through ToDBObject, the same as every other nullable
            // field below.
            set { myRow["SourceKey"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// From here on each text field follows one pattern: the getter converts the column to
        /// DBString and the setter stores ToDBObject of the value, with no trimming or length check
        /// in this class.
        /// </summary>
        public DBString DocNo
        {
            get { return Convert.ToDBString(myRow["DocNo"]); }
            set { myRow["DocNo"] = Convert.ToDBObject(value); }
        }

        public DBString CreditorCode
        {
            get { return Convert.ToDBString(myRow["CreditorCode"]); }
            set { myRow["CreditorCode"] = Convert.ToDBObject(value); }
        }

        public DBString CreditorName
        {
            get { return Convert.ToDBString(myRow["CreditorName"]); }
            set { myRow["CreditorName"] = Convert.ToDBObject(value); }
        }

        public DBString BranchCode
        {
            get { return Convert.ToDBString(myRow["BranchCode"]); }
            set { myRow["BranchCode"] = Convert.ToDBObject(value); }
        }

        public DBString Attention
        {
            get { return Convert.ToDBString(myRow["Attention"]); }
            set { myRow["Attention"] = Convert.ToDBObject(value); }
        }

        public DBString Phone1
        {
            get { return Convert.ToDBString(myRow["Phone1"]); }
            set { myRow["Phone1"] = Convert.ToDBObject(value); }
        }

        public DBString Fax1
        {
            get { return Convert.ToDBString(myRow["Fax1"]); }
            set { myRow["Fax1"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The four invoice address lines are separate columns, each set independently; nothing
        /// here shifts or joins them.
        /// </summary>
        public DBString InvAddr1
        {
            get { return Convert.ToDBString(myRow["InvAddr1"]); }
            set { myRow["InvAddr1"] = Convert.ToDBObject(value); }
        }

        public DBString InvAddr2
        {
            get { return Convert.ToDBString(myRow["InvAddr2"]); }
            set { myRow["InvAddr2"] = Convert.ToDBObject(value); }
        }

        public DBString InvAddr3
        {
            get { return Convert.ToDBString(myRow["InvAddr3"]); }
            set { myRow["InvAddr3"] = Convert.ToDBObject(value); }
        }

        public DBString InvAddr4
        {
            get { return Convert.ToDBString(myRow["InvAddr4"]); }
            set { myRow["InvAddr4"] = Convert.ToDBObject(value); }
        }

        public DBString PurchaseAgent
        {
            get { return Convert.ToDBString(myRow["PurchaseAgent"]); }
            set { myRow["PurchaseAgent"] = Convert.ToDBObject(value); }
        }

        public DBString SupplierDONo
        {
            get { return Convert.ToDBString(myRow["SupplierDONo"]); }
            set { myRow["SupplierDONo"] = Convert.ToDBObject(value); }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DBString Note
        {
            get { return Convert.ToDBString(myRow["Note"]); }
            set { myRow["Note"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Remark1 to Remark4 are plain columns with no rule tying them together.
        /// </summary>
        public DBString Remark1
        {
            get { return Convert.ToDBString(myRow["Remark1"]); }
            set { myRow["Remark1"] = Convert.ToDBObject(value); }
        }

        public DBString Remark2
        {
            get { return Convert.ToDBString(myRow["Remark2"]); }
            set { myRow["Remark2"] = Convert.ToDBObject(value); }
        }

        public DBString Remark3
        {
            get { return Convert.ToDBString(myRow["Remark3"]); }
            set { myRow["Remark3"] = Convert.ToDBObject(value); }
        }

        public DBString Remark4
        {
            get { return Convert.ToDBString(myRow["Remark4"]); }
            set { myRow["Remark4"] = Convert.ToDBObject(value); }
        }

        public DBString SourceType
        {
            get { return Convert.ToDBString(myRow["SourceType"]); }
            set { myRow["SourceType"] = Convert.ToDBObject(value); }
        }

        // The reference and purchase location the document's export and its lines read.
        public DBString Ref
        {
            get { return Convert.ToDBString(myRow["Ref"]); }
            set { myRow["Ref"] = Convert.ToDBObject(value); }
        }

        public DBString PurchaseLocation
        {
            get { return Convert.ToDBString(myRow["PurchaseLocation"]); }
            set { myRow["PurchaseLocation"] = Convert.ToDBObject(value); }
        }
    }

    /// <summary>
    /// One line of a supplier consignment (table SupplierCSGNDTL); quantities are rounded to the
    /// quantity precision and unit prices to the cost precision of the account book.
    /// </summary>
    public class SupplierConsignmentDetail : BaseRecord
    {
        /// <summary>
        /// Protected, so a derived detail record can round with the same settings.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        internal SupplierConsignmentDetail(DBSetting dbSetting, DataRow row) : base(row)
        {
            // Fetched once per wrapper; every wrapper built for the same DBSetting goes through
            // GetOrCreate.
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Exposes the wrapped row itself, so writes made through it skip the rounding that Qty and
        /// UnitPrice apply.
        /// </summary>
        public DataRow Row
        {
            get { return myRow; }
        }

        public long DtlKey
        {
            // DtlKey and Seq are read-only here; the record never assigns a key or an order.
            get { return Convert.ToInt64(myRow["DtlKey"]); }
        }

        public int Seq
        {
            get { return Convert.ToInt32(myRow["Seq"]); }
        }

        public DBDecimal Qty
        {
            get { return Convert.ToDBDecimal(myRow["Qty"]); }
            // Rounded on write only: with a quantity precision of 2, setting 1.2345 stores 1.23,
            // while the getter returns the column as stored.
            set { myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBDecimal UnitPrice
        {
            get { return Convert.ToDBDecimal(myRow["UnitPrice"]); }
            // With a cost precision of 4, setting 10.123456 stores 10.1235; the rounding uses the
            // cost precision, not the one for quantities.
            set { myRow["UnitPrice"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBString ItemCode
        {
            get { return Convert.ToDBString(myRow["ItemCode"]); }
            // ItemCode, UOM and Location are stored as given, with no check here that they exist.
            set { myRow["ItemCode"] = Convert.ToDBObject(value); }
        }

        public DBString UOM
        {
            get { return Convert.ToDBString(myRow["UOM"]); }
            set { myRow["UOM"] = Convert.ToDBObject(value); }
        }

        public DBString Location
        {
            get { return Convert.ToDBString(myRow["Location"]); }
            set { myRow["Location"] = Convert.ToDBObject(value); }
        }

        public DBString BatchNo
        {
            get { return Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = Convert.ToDBObject(value); }
        }

        public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = Convert.ToDBObject(value); }
        }

        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = Convert.ToDBObject(value); }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
            set { myRow["FurtherDescription"] = Convert.ToDBObject(value); }
        }

        public DBString Discount
        {
            get { return Convert.ToDBString(myRow["Discount"]); }
            // Discount is text rather than a number, so it is stored as written and is neither
            // parsed nor rounded here.
            set { myRow["Discount"] = Convert.ToDBObject(value); }
        }
    }
}
