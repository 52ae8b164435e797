/*
 * Read-only wrapper over one DebtorType row fetched by CommonRecordUtils.GetDebtorType, giving the
 * type code, two description columns and an active flag.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class DebtorTypeRecord : BaseRecord
    {
        internal DebtorTypeRecord(DataRow row)
            : base(row)
        {
        }

        /// <summary>
        /// This is the value stored in a debtor's DebtorType column.
        /// </summary>
        public string DebtorType
        {
            get
            {
                return this.myRow["DebtorType"].ToString();
            }
        }

        public string Description
        {
            get
            {
                return this.myRow["Description"].ToString();
            }
        }

        public string Desc2
        {
            get
            {
                return this.myRow["Desc2"].ToString();
            }
        }

        /// <summary>
        /// The active flag is text in the row and becomes a bool through TextToBoolean.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["IsActive"]);
            }
        }
    }
}
