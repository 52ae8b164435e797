/*
 * Read-only wrapper over one SalesAgent row fetched by CommonRecordUtils.GetSalesAgent, giving the
 * agent code, two descriptions and an active flag.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class SalesAgentRecord : BaseRecord
    {
        internal SalesAgentRecord(DataRow row)
            : base(row)
        {
        }

        /// <summary>
        /// This is the value that a debtor's SalesAgent column holds.
        /// </summary>
        public string SalesAgent
        {
            get
            {
                return this.myRow["SalesAgent"].ToString();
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
