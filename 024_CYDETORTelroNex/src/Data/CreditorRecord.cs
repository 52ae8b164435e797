/*
 * Adds the creditor-only purchase agent and creditor type columns to the shared debtor and
 * creditor fields, as read from a Creditor row fetched by CommonRecordUtils.GetCreditor.
 */
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class CreditorRecord : CommonDebtorCreditorRecord
    {
        internal CreditorRecord(DataRow row)
            : base(row)
        {
        }

        /// <summary>
        /// Holds the code that GetPurchaseAgent looks up.
        /// </summary>
        public string PurchaseAgent
        {
            get
            {
                return this.myRow["PurchaseAgent"].ToString();
            }
        }

        public string CreditorType
        {
            get
            {
                return this.myRow["CreditorType"].ToString();
            }
        }
    }
}
