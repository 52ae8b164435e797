/*
 * Read-only wrapper over one CreditorType row fetched by CommonRecordUtils.GetCreditorType, giving
 * the type code, two description columns and an active flag.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class CreditorTypeRecord : BaseRecord
    {
        internal CreditorTypeRecord(DataRow row)
            : base(row)
        {
        }

        /// <summary>
        /// This is the value stored in a creditor's CreditorType column.
        /// </summary>
        public string CreditorType
        {
            get
            {
                return this.myRow["CreditorType"].ToString();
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
