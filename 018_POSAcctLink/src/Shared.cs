// Shared: what the POS account link's form and exporters share, written from their callers (the
// program's own module is not in the project). The link's settings are one .ini file
// (pAcctIniPath): section [GENERAL] for the export options, a section named by the accounting type
// (GENERAL's ACCT_TYPE) for account, tax and payment mappings and database logins, and [POS] for
// the POS's Firebird databases (see README). Lookups of a mapping that is not set give "".
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace POSAcctLink
{
    public static class Shared
    {
        /// <summary>The link's settings file: environment POS_ACCT_INI, else POSAcctLink.ini beside the program.</summary>
        public static string pAcctIniPath = Environment.GetEnvironmentVariable("POS_ACCT_INI")
            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "POSAcctLink.ini");

        /// <summary>
        /// Whether the link is registered. Its registration is not part of the project, so it runs
        /// as its demo version: an export takes at most five documents.
        /// </summary>
        public static bool bRegister
        {
            get { return false; }
        }

        private static FbConnection stk, app, sys, ar;

        /// <summary>The POS stock database (ledgers, sales, payments, stations): [POS] DB_STK.</summary>
        public static FbConnection FireBird_CougStk_con
        {
            get { return stk ?? (stk = Connect("DB_STK")); }
            set { stk = value; }
        }

        /// <summary>The POS master database (stock, customers, suppliers): [POS] DB_APP.</summary>
        public static FbConnection FireBird_CougApp_con
        {
            get { return app ?? (app = Connect("DB_APP")); }
            set { app = value; }
        }

        /// <summary>The POS system database (stores): [POS] DB_SYS.</summary>
        public static FbConnection FireBird_CougSys_con
        {
            get { return sys ?? (sys = Connect("DB_SYS")); }
            set { sys = value; }
        }

        /// <summary>The POS A/R database: [POS] DB_AR.</summary>
        public static FbConnection FireBird_AR_con
        {
            get { return ar ?? (ar = Connect("DB_AR")); }
            set { ar = value; }
        }

        // The server's keys come from [POS] SERVER, else the environment's FIREBIRD_SERVER, else
        // the Firebird server on this machine.
        private static FbConnection Connect(string sDatabaseKey)
        {
            string sServer = IniFiles.ReadValue("POS", "SERVER", pAcctIniPath, "");
            if (sServer == "") sServer = Environment.GetEnvironmentVariable("FIREBIRD_SERVER") ?? "";
            FbConnectionStringBuilder builder = new FbConnectionStringBuilder(
                "User=SYSDBA;Password=masterkey;DataSource=localhost;Port=3050;ServerType=0;Charset=NONE;" + sServer);
            builder.Database = IniFiles.ReadValue("POS", sDatabaseKey, pAcctIniPath, "");
            return new FbConnection(builder.ToString());
        }

        public static string NullToString(object oValue)
        {
            return oValue == null || oValue is DBNull ? "" : oValue.ToString();
        }

        /// <summary>The section of the accounting package's settings: [GENERAL] ACCT_TYPE.</summary>
        public static string GetAcctType()
        {
            return IniFiles.ReadValue("GENERAL", "ACCT_TYPE", pAcctIniPath, "TELRONEX");
        }

        /// <summary>The POS tax code of tax 1 to 4 (service, SST, commission, contribution): [GENERAL] TAXCODE_TAXn.</summary>
        public static string GetTaxCode(string sIndex)
        {
            return IniFiles.ReadValue("GENERAL", "TAXCODE_TAX" + sIndex, pAcctIniPath, "");
        }

        /// <summary>
        /// The accounting tax code for a POS tax code of a kind ("S" supply, "P" purchase, "PR"
        /// purchase at cash sale): TAX_kind_code, or TAX_kind for no code. "" when not mapped.
        /// </summary>
        public static string GetAcctTaxCode(string sKind, string sTaxCode)
        {
            string sKey = "TAX_" + sKind + (string.IsNullOrEmpty(sTaxCode) ? "" : "_" + sTaxCode);
            return IniFiles.ReadValue(GetAcctType(), sKey, pAcctIniPath, "");
        }

        /// <summary>The accounting payment method of a POS payment: store_PAYMENT_desc, then PAYMENT_desc, then DEFAULT_PAYMENT.</summary>
        public static string GetPaymentCode(string sPayDesc, string sStore)
        {
            string sType = GetAcctType();
            string sCode = IniFiles.ReadValue(sType, sStore + "_PAYMENT_" + sPayDesc, pAcctIniPath, "");
            if (sCode == "") sCode = IniFiles.ReadValue(sType, "PAYMENT_" + sPayDesc, pAcctIniPath, "");
            if (sCode == "") sCode = IniFiles.ReadValue(sType, "DEFAULT_PAYMENT", pAcctIniPath, "");
            return sCode;
        }

        /// <summary>The accounting payment method of a POS A/R bank: BANK_bank; "" when not mapped.</summary>
        public static string GetAR_BankAcct(string sBank)
        {
            return IniFiles.ReadValue(GetAcctType(), "BANK_" + sBank, pAcctIniPath, "");
        }

        /// <summary>
        /// Fills the ref fields from the customer master (M_DEBTOR is the accounting debtor code).
        /// When no customer matches, every ref argument is left empty.
        /// </summary>
        public static void SearchDebtor(string sCustomerCode, ref string sName, ref string sDebtorCode, ref string sRegNo,
            ref string sTaxRegNo, ref string sAttention, ref string sAddr1, ref string sAddr2, ref string sAddr3,
            ref string sWebURL, ref string sEmail, ref string sFax, ref string sPhone, ref string sPostCode)
        {
            // A customer that is not found leaves every field empty, not the previous search's value.
            sName = sDebtorCode = sRegNo = sTaxRegNo = sAttention = sAddr1 = sAddr2 = sAddr3 = sWebURL = sEmail = sFax = sPhone = sPostCode = "";
            string sSQL = "SELECT M_DESC, M_DEBTOR, M_REGNO, M_GST_NO, M_PTC, M_ADDR1, M_ADDR2, M_ADDR3, M_WEB, M_EMAIL, M_FAX, M_TEL, M_POSTCODE FROM MAS_CUSTOMER WHERE M_CODE = @CODE ";
            if (FireBird_CougApp_con.State == ConnectionState.Closed) FireBird_CougApp_con.Open();
            using (FbCommand cmd = new FbCommand(sSQL, FireBird_CougApp_con))
            {
                cmd.Parameters.AddWithValue("@CODE", sCustomerCode);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (!dr.Read()) return;
                    sName = NullToString(dr.GetValue(0)).Trim();
                    sDebtorCode = NullToString(dr.GetValue(1)).Trim();
                    sRegNo = NullToString(dr.GetValue(2)).Trim();
                    sTaxRegNo = NullToString(dr.GetValue(3)).Trim();
                    sAttention = NullToString(dr.GetValue(4)).Trim();
                    sAddr1 = NullToString(dr.GetValue(5)).Trim();
                    sAddr2 = NullToString(dr.GetValue(6)).Trim();
                    sAddr3 = NullToString(dr.GetValue(7)).Trim();
                    sWebURL = NullToString(dr.GetValue(8)).Trim();
                    sEmail = NullToString(dr.GetValue(9)).Trim();
                    sFax = NullToString(dr.GetValue(10)).Trim();
                    sPhone = NullToString(dr.GetValue(11)).Trim();
                    sPostCode = NullToString(dr.GetValue(12)).Trim();
                }
            }
        }

        /// <summary>Fills a combo box from a query: the first column is the value, the second the text shown.</summary>
        public static void ComboSetup(string sSQL, ComboBox cb, FbConnection con)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DataTable table = new DataTable();
            using (FbDataAdapter adapter = new FbDataAdapter(new FbCommand(sSQL, con)))
            {
                adapter.Fill(table);
            }
            cb.DataSource = null;
            cb.DisplayMember = table.Columns[1].ColumnName;
            cb.ValueMember = table.Columns[0].ColumnName;
            cb.DataSource = table;
        }

        /// <summary>The value (first column) of the combo box's chosen row; "" when none.</summary>
        public static string GetComboValue(ComboBox cb)
        {
            return NullToString(cb.SelectedValue).Trim();
        }
    }
}
