/*
 * Holds the opening-balance report options as a serializable setting. The report helper loads it
 * for each database and falls back to a new instance with these defaults when nothing is stored.
 * It then reads the flags while it builds the report tables.
 */
using System;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.GL.OpeningBalance
{
    [Serializable]
    public class OPCriteria : CustomSetting
    {
        /// <summary>
        /// Off by default, so the account detail report drops rows whose balances are all zero.
        /// </summary>
        private bool myIncludeZeroBalance;

        /// <summary>
        /// On by default, so each debit and credit pair is netted onto one side.
        /// </summary>
        private bool myDisplayOneSide = true;

        /// <summary>
        /// On by default, so report totals are summed over accounts that have no children.
        /// </summary>
        private bool myCalculateTotalOnLeafAccount = true;

        private string myFiscalYearName = "";

        public bool IncludeZeroBalance
        {
            get
            {
                return this.myIncludeZeroBalance;
            }
            set
            {
                this.myIncludeZeroBalance = value;
            }
        }

        public bool DisplayOneSide
        {
            get
            {
                return this.myDisplayOneSide;
            }
            set
            {
                this.myDisplayOneSide = value;
            }
        }

        public bool CalculateTotalOnLeafAccount
        {
            get
            {
                return this.myCalculateTotalOnLeafAccount;
            }
            set
            {
                this.myCalculateTotalOnLeafAccount = value;
            }
        }

        public string FiscalYearName
        {
            get
            {
                return this.myFiscalYearName;
            }
            set
            {
                this.myFiscalYearName = value;
            }
        }

        public OPCriteria()
        {
        }
    }
}
