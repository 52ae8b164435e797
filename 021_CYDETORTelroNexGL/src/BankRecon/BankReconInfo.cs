/*
 * Holds one account's bank reconciliation figures as mutable fields, starting from zero, empty or
 * maximum-date defaults.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.BankRecon
{
    class BankReconInfo
    {
        internal bool HasValue = false;
        internal string AccNo = "";
        /// <summary>
        /// Starts at DateTime.MaxValue until a statement date is assigned.
        /// </summary>
        internal DateTime BankStatementDate = DateTime.MaxValue;
        internal decimal BankStatementBalance = 0m;
        internal decimal ActualBalance = 0m;
        internal decimal AccountBalance = 0m;
    }
}
