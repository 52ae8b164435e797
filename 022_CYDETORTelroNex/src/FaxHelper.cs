/*
 * Sends a file through a fax server with the fax COM library, either to one number or to a batch
 * of accounts. The debtor and creditor methods join account codes into one string, read company
 * names and two fax numbers from the matching table, wrap each row in a FaxAccount and pass the
 * list to SendFaxFromList. That method builds one fax document, adds a recipient for each account
 * with a number and submits it once.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Data;

namespace CYDETOR.TelroNex
{
    public class FaxHelper
    {
        /// <summary>
        /// The internal constructor stops code outside this assembly from creating instances, and
        /// all members are static.
        /// </summary>
        internal FaxHelper()
        {
        }

        public static void SendFax(string documentName, string fileName, string faxServerName, string recipientName,
            string faxNumber)
        {
            // An empty number ends the call with nothing submitted and no error.
            if (faxNumber.Length == 0)
            {
                return;
            }

            var faxClient = new FAXCOMEXLib.FaxDocument();
            faxClient.Recipients.Add(faxNumber, recipientName);
            faxClient.DocumentName = documentName;
            faxClient.Subject = documentName;
            // Body takes the file to be faxed, so fileName must name a file the fax service can
            // open; documentName is used as both the job name and the subject.
            faxClient.Body = fileName;
            faxClient.Priority = FAXCOMEXLib.FAX_PRIORITY_TYPE_ENUM.fptHIGH;
            faxClient.ReceiptType = FAXCOMEXLib.FAX_RECEIPT_TYPE_ENUM.frtMSGBOX;
            faxClient.AttachFaxToReceipt = false;
            faxClient.Submit(faxServerName);
        }

        public static int SendFaxToDebtor(DBSetting dbSetting, string documentName, string fileName, string faxServerName,
            string[] debtorCodes)
        {
            // Each code is followed by a comma, so ["A","B"] becomes "A,B," and the trailing comma
            // is cut off below.
            var codeList = new StringBuilder();
            foreach (string code in debtorCodes)
            {
                codeList.Append(code);
                codeList.Append(",");
            }
            // An empty code array leaves the builder empty, so 0 is returned before any query
            // runs.
            if (codeList.Length == 0)
            {
                return 0;
            }

            string codes = codeList.ToString(0, codeList.Length - 1);

            // All codes travel as one SQL parameter; rows are sorted by account number, which sets
            // the recipient order.
            DataTable table = dbSetting.GetDataTable("SELECT AccNo, CompanyName, Fax1, Fax2 FROM DEBTOR WHERE AccNo IN (SELECT * FROM LIST(@CodeList)) ORDER BY AccNo", false, new SqlParameter("@CodeList", codes));
            var faxAccountList = new List<IFaxAccount>();
            foreach (DataRow row in table.Rows)
            {
                // ToString turns a database null into an empty string, so a null fax number is
                // later treated as missing.
                faxAccountList.Add(new FaxAccount()
                    {
                        CompanyName = row["CompanyName"].ToString(),
                        Fax1 = row["Fax1"].ToString(),
                        Fax2 = row["Fax2"].ToString()
                    });
            }
            return SendFaxFromList(documentName, fileName, faxServerName, faxAccountList);
        }

        public static int SendFaxToCreditor(DBSetting dbSetting, string documentName, string fileName, string faxServerName,
            string[] creditorCodes)
        {
            var codeList = new StringBuilder();
            foreach (string code in creditorCodes)
            {
                codeList.Append(code);
                codeList.Append(",");
            }
            if (codeList.Length == 0)
            {
                return 0;
            }

            string codes = codeList.ToString(0, codeList.Length - 1);

            // Same flow as the debtor case, but the rows are sorted by company name.
            DataTable table = dbSetting.GetDataTable("SELECT CompanyName, Fax1, Fax2 FROM CREDITOR WHERE AccNo IN (SELECT * FROM LIST(@CodeList)) ORDER BY CompanyName", false, new SqlParameter("@CodeList", codes));
            var faxAccountList = new List<IFaxAccount>();
            foreach (DataRow row in table.Rows)
            {
                faxAccountList.Add(new FaxAccount()
                {
                    CompanyName = row["CompanyName"].ToString(),
                    Fax1 = row["Fax1"].ToString(),
                    Fax2 = row["Fax2"].ToString()
                });
            }
            return SendFaxFromList(documentName, fileName, faxServerName, faxAccountList);
        }

        public static int SendFaxFromList(string documentName, string fileName, string faxServerName,
            List<IFaxAccount> faxAccountList)
        {
            // One document serves every recipient, so all accounts get the same file in one
            // submission.
            var faxClient = new FAXCOMEXLib.FaxDocument();
            faxClient.DocumentName = documentName;
            faxClient.Subject = documentName;
            faxClient.Body = fileName;
            faxClient.Priority = FAXCOMEXLib.FAX_PRIORITY_TYPE_ENUM.fptHIGH;
            faxClient.ReceiptType = FAXCOMEXLib.FAX_RECEIPT_TYPE_ENUM.frtMSGBOX;
            faxClient.AttachFaxToReceipt = false;

            foreach (IFaxAccount faxAccount in faxAccountList)
            {
                string tel;
                // Fax1 is used when it is non-empty, Fax2 only as a fallback, and an account with
                // neither is skipped.
                if (faxAccount.Fax1 != null && faxAccount.Fax1.Length > 0)
                {
                    tel = faxAccount.Fax1;
                }
                else if (faxAccount.Fax2 != null && faxAccount.Fax2.Length > 0)
                {
                    tel = faxAccount.Fax2;
                }
                else
                    continue;

                faxClient.Recipients.Add(tel, faxAccount.CompanyName);
            }
            // Nothing is submitted when no account had a number. For example, with three accounts,
            // one holding only Fax2 and one holding no numbers, there are two recipients and the
            // method returns 2.
            if (faxClient.Recipients.Count > 0)
            {
                faxClient.Submit(faxServerName);
            }

            return faxClient.Recipients.Count;
        }
    }

    /// <summary>
    /// A plain IFaxAccount holder that carries one database row into SendFaxFromList.
    /// </summary>
    public class FaxAccount : IFaxAccount
    {
        #region IFaxAccount Members

        public string CompanyName { get; set; }

        public string Fax1 { get; set; }

        public string Fax2 { get; set; }

        #endregion
    }
}
