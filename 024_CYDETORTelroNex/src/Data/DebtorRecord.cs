/*
 * Adds the debtor-only columns, sales agent, debtor type and bonus point settings, to the shared
 * debtor and creditor fields, for a Debtor row fetched by CommonRecordUtils.GetDebtor.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class DebtorRecord : CommonDebtorCreditorRecord
    {
        internal DebtorRecord(DataRow row)
            : base(row)
        {
        }

        /// <summary>
        /// Holds the code that GetSalesAgent looks up.
        /// </summary>
        public string SalesAgent
        {
            get
            {
                return this.myRow["SalesAgent"].ToString();
            }
        }

        public string DebtorType
        {
            get
            {
                return this.myRow["DebtorType"].ToString();
            }
        }

        /// <summary>
        /// Text flag turned into bool by TextToBoolean, as with IsActive.
        /// </summary>
        public bool HasBonusPoint
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["HasBonusPoint"]);
            }
        }

        /// <summary>
        /// OpeningBonusPoint is read with the ToInt16 helper, while ItemRecord.BonusPoint uses
        /// ToInt32.
        /// </summary>
        public int OpeningBonusPoint
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt16(this.myRow["OpeningBonusPoint"]);
            }
        }
    }
}
