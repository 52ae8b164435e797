/*
 * Wraps one master DataRow of a consignment document and exposes each column as a typed property.
 * Values are converted on read with CYDETOR.Data.Convert and converted back to a database object
 * on write. Reads and writes go straight to the inherited myRow, so changes are visible at once to
 * anything else holding that row, and nothing is buffered or validated here. A few setters shape
 * the value first: dates lose their time part, note text becomes Arial rich text and the sync flag
 * is stored as text. Keys, print count, cancellation and audit columns have getters only, so this
 * class cannot change them.
 */
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using CYDETOR.Misc;
using System;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// Serves as the base for master-record views; ConsignmentRecord derives from it and adds
    /// access to detail rows, while this class deals only with master columns.
    /// </summary>
    public class ConsignmentCommonMasterRecord : BaseRecord
    {
        /// <summary>
        /// Get DocKey
        /// </summary>		
        public long DocKey
        {
            // Read-only here: the key is converted to a 64-bit integer from the row on each
            // access, and there is no setter to change it.
            get
            { return  CYDETOR.Data.Convert.ToInt64(this.myRow["DocKey"]); }
        }

        /// <summary>
        /// Get/Set DocNo
        /// </summary>		
        public DBString DocNo
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["DocNo"]); }
            // Every plain DBString property below follows this pattern: the setter passes the
            // DBString through ToDBObject before storing it in the row, and the getter converts
            // the raw column back with ToDBString.
            set
            { this.myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set DocDate
        /// </summary>		
        public DBDateTime DocDate
        {
            get
            { return  CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DocDate"]); }
            // Only the calendar date is kept: DateTime.Date truncates any time of day to midnight
            // before storage, so later comparisons on DocDate see whole days.
            set
            {
                // A DBDateTime with no value is written as DBNull directly rather than through
                // ToDBObject, which clears the column.
                if (value.HasValue)
                    this.myRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    this.myRow["DocDate"] = (object)DBNull.Value;
            }
        }

        /// <summary>
        /// Get/Set DebtorCode
        /// </summary>		
        public DBString DebtorCode
        {
            // DebtorCode and DebtorName are separate columns; setting the code here does not look
            // up or refresh the name.
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["DebtorCode"]); }
            set
            { this.myRow["DebtorCode"] = CYDETOR.Data.Convert.ToDBObject( value); }
        }

        /// <summary>
        /// Get/Set DebtorName
        /// </summary>		
        public DBString DebtorName
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["DebtorName"]); }
            set
            { this.myRow["DebtorName"] = CYDETOR.Data.Convert.ToDBObject( value); }
        }

        /// <summary>
        /// Get/Set Ref
        /// </summary>		
        public DBString Ref
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Ref"]); }
            set
            { this.myRow["Ref"] = CYDETOR.Data.Convert.ToDBObject( value); }
        }

        /// <summary>
        /// Get/Set Description
        /// </summary>		
        public DBString Description
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Description"]); }
            set
            { this.myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set SalesAgent
        /// </summary>		
        public object SalesAgent
        {
            // Unlike the other columns, SalesAgent is exposed as the raw row object with no
            // conversion, so callers can get DBNull back for an empty column and must cast the
            // value themselves.
            get
            { return  this.myRow["SalesAgent"]; }
            // Whatever object is assigned is stored as it is; checking the type is left to the
            // DataColumn, which rejects values it cannot hold.
            set
            { this.myRow["SalesAgent"] = value; }
        }

        /// <summary>
        /// Get/Set InvAddr1
        /// </summary>		
        public DBString InvAddr1
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["InvAddr1"]); }
            set
            { this.myRow["InvAddr1"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set InvAddr2
        /// </summary>		
        public DBString InvAddr2
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["InvAddr2"]); }
            set
            { this.myRow["InvAddr2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set InvAddr3
        /// </summary>		
        public DBString InvAddr3
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["InvAddr3"]); }
            set
            { this.myRow["InvAddr3"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set InvAddr4
        /// </summary>		
        public DBString InvAddr4
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["InvAddr4"]); }
            set
            { this.myRow["InvAddr4"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set Phone1
        /// </summary>		
        public DBString Phone1
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Phone1"]); }
            set
            { this.myRow["Phone1"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set Fax1
        /// </summary>		
        public DBString Fax1
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Fax1"]); }
            set
            { this.myRow["Fax1"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set Attention
        /// </summary>		
        public DBString Attention
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["Attention"]); }
            set
            { this.myRow["Attention"] = CYDETOR.Data.Convert.ToDBObject( value); }
        }

        /// <summary>
        /// Get/Set BranchCode
        /// </summary>		
        public DBString BranchCode
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["BranchCode"]); }
            set
            { this.myRow["BranchCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set DeliverAddr1
        /// </summary>		
        public DBString DeliverAddr1
        {
            // The delivery address, phone, fax and contact columns mirror the invoice ones but are
            // set on their own; assigning an invoice address never copies it to the delivery
            // fields here.
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["DeliverAddr1"]); }
            set
            { this.myRow["DeliverAddr1"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set DeliverAddr2
        /// </summary>		
        public DBString DeliverAddr2
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["DeliverAddr2"]); }
            set
            { this.myRow["DeliverAddr2"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set DeliverAddr3
        /// </summary>		
        public DBString DeliverAddr3
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["DeliverAddr3"]); }
            set
            { this.myRow["DeliverAddr3"] = CYDETOR.Data.Convert.ToDBObject( value); }
        }

        /// <summary>
        /// Get/Set DeliverAddr4
        /// </summary>		
        public DBString DeliverAddr4
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["DeliverAddr4"]); }
            set
            { this.myRow["DeliverAddr4"] = CYDETOR.Data.Convert.ToDBObject( value); }
        }

        /// <summary>
        /// Get/Set DeliverPhone1
        /// </summary>		
        public DBString DeliverPhone1
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["DeliverPhone1"]); }
            set
            { this.myRow["DeliverPhone1"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set DeliverFax1
        /// </summary>		
        public DBString DeliverFax1
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["DeliverFax1"]); }
            set
            { this.myRow["DeliverFax1"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set DeliverContact
        /// </summary>		
        public DBString DeliverContact
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["DeliverContact"]); }
            set
            { this.myRow["DeliverContact"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set Note
        /// </summary>		
        public DBString Note
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Note"]); }
            // The getter returns whatever is stored, so reading back a plain string set here gives
            // its Arial rich-text form, not the original text.
            set
            {
                // Only a DBString that holds a value is cast to string and converted by
                // Rtf.ToArialRichText; a DBString with no value skips the conversion and is stored
                // through ToDBObject.
                if (value.HasValue)
                    this.myRow["Note"] = (object)Rtf.ToArialRichText((string)value);
                else
                    this.myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Get/Set Remark1
        /// </summary>		
        public DBString Remark1
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Remark1"]); }
            set
            { this.myRow["Remark1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set Remark2
        /// </summary>		
        public DBString Remark2
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Remark2"]); }
            set
            { this.myRow["Remark2"] = CYDETOR.Data.Convert.ToDBObject( value); }
        }

        /// <summary>
        /// Get/Set Remark3
        /// </summary>		
        public DBString Remark3
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Remark3"]); }
            set
            { this.myRow["Remark3"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set Remark4
        /// </summary>		
        public DBString Remark4
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Remark4"]); }
            set
            { this.myRow["Remark4"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get PrintCount
        /// </summary>		
        public short PrintCount
        {
            // Getter only: the count is read as a 16-bit integer and cannot be raised through this
            // class.
            get
            { return  CYDETOR.Data.Convert.ToInt16(this.myRow["PrintCount"]); }
        }

        /// <summary>
        /// Get Cancelled
        /// </summary>		
        public bool Cancelled
        {
            // Cancelled is stored as text and decoded with TextToBoolean; there is no setter, so
            // it cannot be changed through this record.
            get
            { return  CYDETOR.Data.Convert.TextToBoolean(this.myRow["Cancelled"]); }
        }

        /// <summary>
        /// Get LastModified
        /// </summary>		
        public DBDateTime LastModified
        {
            // The audit columns LastModified, LastModifiedUserID, CreatedTimeStamp and
            // CreatedUserID are read-only here; nothing in this class updates them when other
            // properties are set.
            get
            { return  CYDETOR.Data.Convert.ToDBDateTime(this.myRow["LastModified"]); }
        }

        /// <summary>
        /// Get LastModifiedUserID
        /// </summary>		
        public DBString LastModifiedUserID
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["LastModifiedUserID"]); }
        }

        /// <summary>
        /// Get CreatedTimeStamp
        /// </summary>		
        public DBDateTime CreatedTimeStamp
        {
            get
            { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["CreatedTimeStamp"]); }
        }

        /// <summary>
        /// Get CreatedUserID
        /// </summary>		
        public DBString CreatedUserID
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["CreatedUserID"]); }
        }

        /// <summary>
        /// Get/Set RefDocNo
        /// </summary>		
        public DBString RefDocNo
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["RefDocNo"]); }
            set
            { this.myRow["RefDocNo"] =  CYDETOR.Data.Convert.ToDBObject( value); }
        }

        /// <summary>
        /// Get/Set CanSync
        /// </summary>		
        public bool CanSync
        {
            // The flag is stored in the row as text: TextToBoolean decodes it on read and
            // BooleanToText encodes it on write, so code that queries the column directly must
            // compare against the encoded text, not a bit value.
            get
            { return  CYDETOR.Data.Convert.TextToBoolean(this.myRow["CanSync"]); }
            set
            { this.myRow["CanSync"] =  CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Get/Set ExternalLink
        /// </summary>		
        public DBString ExternalLinkText
        {
            // ExternalLinkText and ExternalLink both map to the same "ExternalLink" column; this
            // property reads and writes it as a plain string.
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["ExternalLink"]); }
            set
            { this.myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get ExternalLink
        /// </summary>		
        public ExternalLink ExternalLink
        {
            // A new ExternalLink is built over the row and the column name on every access, so two
            // reads return different wrapper objects over the same column.
            get
            { return new ExternalLink(this.myRow, "ExternalLink"); }
        }

        /// <summary>
        /// Get/Set SourceType
        /// </summary>		
        public DBString SourceType
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["SourceType"]); }
            set
            { this.myRow["SourceType"] =  CYDETOR.Data.Convert.ToDBObject( value); }
        }

        /// <summary>
        /// Get/Set SourceKey
        /// </summary>		
        public long SourceKey
        {
            // The key is read through ToInt64, but the setter stores the long directly without
            // ToDBObject, so this property can never write a null into the column; zero is stored
            // as zero.
            get
            { return  CYDETOR.Data.Convert.ToInt64(this.myRow["SourceKey"]); }
            set
            { this.myRow["SourceKey"] = value; }
        }

        /// <summary>
        /// Get/Set SalesLocation
        /// </summary>		
        public DBString SalesLocation
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["SalesLocation"]); }
            set
            { this.myRow["SalesLocation"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Internal, so only code in this assembly can wrap a row. The row is handed to BaseRecord,
        /// and the properties above index the inherited myRow by column name; DataRow throws when a
        /// named column is missing.
        /// </summary>
        internal ConsignmentCommonMasterRecord(DataRow row)
            : base(row)
        {
        }
    }
}
