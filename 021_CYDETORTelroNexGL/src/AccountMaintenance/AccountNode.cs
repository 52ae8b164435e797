/*
 * Exposes one account's DataRow as read-only typed properties, reading the row on every access so
 * later edits to the row show through.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    public class AccountNode
    {
        DataRow myRow;

        public AccountNode(DataRow row)
        {
            myRow = row;
        }

        public String AccType
        {
            get { return myRow["AccType"].ToString(); }
        }

        public SpecialAccType SpecialAccType
        {
            get { return AccountCommand.ObjectToSpecialAccType(myRow["SpecialAccType"]); }
        }

        /// <summary>
        /// Returned as the raw column value without conversion, so callers get DBNull rather than a
        /// string when the row holds no number.
        /// </summary>
        public Object AccNo
        {
            get { return myRow["AccNo"]; }
        }

        public String Description
        {
            get { return myRow["Description"].ToString(); }            
        }
        
        public String CashFlowCategory
        {
            get { return myRow["CashFlowCategory"].ToString(); }            
        }
        
        public String CurrencyCode
        {
            get { return myRow["CurrencyCode"].ToString(); }            
        }
    }
}
