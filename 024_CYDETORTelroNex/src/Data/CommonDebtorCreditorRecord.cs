/*
 * Shared read-only view of the columns that the Debtor and Creditor tables have in common, so
 * DebtorRecord and CreditorRecord add only their own agent and type columns. Each getter reads its
 * column from the wrapped row by name at the time of the call, so a row changed through UDF or
 * elsewhere shows the new value. Text columns go through ToString. Money, date and flag columns go
 * through the CYDETOR.Data.Convert helpers. ExpiryDate is handed back raw. A column missing from
 * the row makes the DataRow indexer throw when that getter is read, not when the record is built.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    /// <summary>
    /// The constructor is internal, so outside code gets instances only through the subclasses
    /// built by the lookup methods in this assembly.
    /// </summary>
    public abstract class CommonDebtorCreditorRecord : BaseRecord
    {
        internal CommonDebtorCreditorRecord(DataRow row)
            : base(row)
        {
        }

        /// <summary>
        /// AccNo is the column that GetDebtor and GetCreditor match on, so it is the key that finds
        /// this row again.
        /// </summary>
        public string AccNo
        {
            get
            {
                // A DBNull value here becomes an empty string, so an empty result can mean either
                // a blank or a null column.
                return this.myRow["AccNo"].ToString();
            }
        }

        public string CompanyName
        {
            get
            {
                return this.myRow["CompanyName"].ToString();
            }
        }

        public string Desc2
        {
            get
            {
                return this.myRow["Desc2"].ToString();
            }
        }

        public string RegisterNo
        {
            get
            {
                return this.myRow["RegisterNo"].ToString();
            }
        }

        /// <summary>
        /// The four billing address lines and the four delivery lines below are separate columns,
        /// each read as its own string with no joining or trimming.
        /// </summary>
        public string Address1
        {
            get
            {
                return this.myRow["Address1"].ToString();
            }
        }

        public string Address2
        {
            get
            {
                return this.myRow["Address2"].ToString();
            }
        }

        public string Address3
        {
            get
            {
                return this.myRow["Address3"].ToString();
            }
        }

        public string Address4
        {
            get
            {
                return this.myRow["Address4"].ToString();
            }
        }

        public string DeliverAddr1
        {
            get
            {
                return this.myRow["DeliverAddr1"].ToString();
            }
        }

        public string DeliverAddr2
        {
            get
            {
                return this.myRow["DeliverAddr2"].ToString();
            }
        }

        public string DeliverAddr3
        {
            get
            {
                return this.myRow["DeliverAddr3"].ToString();
            }
        }

        public string DeliverAddr4
        {
            get
            {
                return this.myRow["DeliverAddr4"].ToString();
            }
        }

        public string Attention
        {
            get
            {
                return this.myRow["Attention"].ToString();
            }
        }

        public string Phone1
        {
            get
            {
                return this.myRow["Phone1"].ToString();
            }
        }

        public string Phone2
        {
            get
            {
                return this.myRow["Phone2"].ToString();
            }
        }

        public string Fax1
        {
            get
            {
                return this.myRow["Fax1"].ToString();
            }
        }

        public string Fax2
        {
            get
            {
                return this.myRow["Fax2"].ToString();
            }
        }

        /// <summary>
        /// AreaCode holds the same kind of code that CommonRecordUtils.GetArea looks up, so it can
        /// be passed straight to that method to fetch the matching AreaRecord.
        /// </summary>
        public string AreaCode
        {
            get
            {
                return this.myRow["AreaCode"].ToString();
            }
        }

        public string NatureOfBusiness
        {
            get
            {
                return this.myRow["NatureOfBusiness"].ToString();
            }
        }

        public string WebURL
        {
            get
            {
                return this.myRow["WebURL"].ToString();
            }
        }

        public string EmailAddress
        {
            get
            {
                return this.myRow["EmailAddress"].ToString();
            }
        }

        public string DisplayTerm
        {
            get
            {
                return this.myRow["DisplayTerm"].ToString();
            }
        }

        /// <summary>
        /// CreditLimit comes from the library ToDecimal helper as stored, with no DecimalSetting
        /// rounding of the kind ItemRecord applies to its money columns.
        /// </summary>
        public decimal CreditLimit
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(this.myRow["CreditLimit"]);
            }
        }

        public string AgingOn
        {
            get
            {
                return this.myRow["AgingOn"].ToString();
            }
        }

        public string StatementType
        {
            get
            {
                return this.myRow["StatementType"].ToString();
            }
        }

        public string CurrencyCode
        {
            get
            {
                return this.myRow["CurrencyCode"].ToString();
            }
        }

        public string Note
        {
            get
            {
                return this.myRow["Note"].ToString();
            }
        }

        public string ExemptNo
        {
            get
            {
                return this.myRow["ExemptNo"].ToString();
            }
        }

        /// <summary>
        /// The value is returned as the raw column object, so an empty date arrives as
        /// DBNull.Value, and callers must test for it before casting to DateTime.
        /// </summary>
        public object ExpiryDate
        {
            get
            {
                return this.myRow["ExpiryDate"];
            }
        }

        public string PriceCategory
        {
            get
            {
                return this.myRow["PriceCategory"].ToString();
            }
        }

        public string TaxType
        {
            get
            {
                return this.myRow["TaxType"].ToString();
            }
        }

        /// <summary>
        /// DiscountPercent is converted like CreditLimit, with no rounding to a percent precision.
        /// </summary>
        public decimal DiscountPercent
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(this.myRow["DiscountPercent"]);
            }
        } 

        /// <summary>
        /// Both timestamps go through the library ToDateTime helper rather than a direct cast of
        /// the column value.
        /// </summary>
        public DateTime LastModified
        {
            get
            {
                return CYDETOR.Data.Convert.ToDateTime(this.myRow["LastModified"]);
            }
        }

        public string LastModifiedUserID
        {
            get
            {
                return this.myRow["LastModifiedUserID"].ToString();
            }
        }

        public DateTime CreatedTimeStamp
        {
            get
            {
                return CYDETOR.Data.Convert.ToDateTime(this.myRow["CreatedTimeStamp"]);
            }
        }

        public string CreatedUserID
        {
            get
            {
                return this.myRow["CreatedUserID"].ToString();
            }
        }

        /// <summary>
        /// OverdueLimit is read the same way as CreditLimit, as an unrounded decimal.
        /// </summary>
        public decimal OverdueLimit
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(this.myRow["OverdueLimit"]);
            }
        }

        public string ExternalLink
        {
            get
            {
                return this.myRow["ExternalLink"].ToString();
            }
        }

        /// <summary>
        /// The flag columns are stored as text and turned into bool by TextToBoolean, so the
        /// mapping of stored text to true or false lives in that helper.
        /// </summary>
        public bool IsGroupCompany
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["IsGroupCompany"]);
            }
        }

        public bool IsActive
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["IsActive"]);
            }
        }

        /// <summary>
        /// Read as plain text, like the other code and number columns.
        /// </summary>
        public string SelfBilledApprovalNo
        {
            get
            {
                return this.myRow["SelfBilledApprovalNo"].ToString();
            }
        }
    }
}
