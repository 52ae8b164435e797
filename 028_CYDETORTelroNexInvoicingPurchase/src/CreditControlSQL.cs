/*
 * SQL Server queries behind the purchase-side credit control checks, working from creditor and
 * document details that the CreditControl base class holds in fields such as myCreditorCode,
 * myDocDate and myIncludePDCheque. The class reads any temporary credit override and totals the
 * creditor's overdue AP invoices and debit notes. It also lists those overdue documents. Each
 * CreditControlSync row written here is keyed by DocKey with Action 'R', and the get and delete
 * methods find it again by the same DocKey.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraPrinting;
using CYDETOR.TelroNex;

using CYDETOR.Utils;
using CYDETOR.TelroNex.ARAP;

using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    public class CreditControlSQL : CreditControl
    {
        /// <summary>
        /// The date window is inclusive at both ends, so a temporary credit running from the 1st to
        /// the 10th still applies to a document dated the 10th.
        /// </summary>
        protected override DataRow GetTemporaryCredit()
        {
            return myDBSetting.GetFirstDataRow(@"Select CreditLimit, OverdueLimit From TemporaryCredit Where ToDate >= @DocDate AND @DocDate >= FromDate And AccNo = @AccNo"
                , new SqlParameter("@DocDate", myDocDate)
                , new SqlParameter("@AccNo", myCreditorCode));
        }

        protected override int PostOverDueLimitToCreditControlSync(long docKey)
        {
            DataSet OverDue = new DataSet();
 
            // A DataTable can belong to only one DataSet, so a copy is added; the copy also keeps
            // the rename to "OverdueLimitTable" off the shared myOverdueLimitTable.
            DataTable dataTableOverDue = myOverdueLimitTable.Copy();
            dataTableOverDue.TableName = "OverdueLimitTable";
            OverDue.Tables.Add(dataTableOverDue);

            DataTable dt = new DataTable("AdditionalInfo");
            dt.Columns.Add("OutstandingAR", typeof(Decimal));
            dt.Columns.Add("OutstandingDO", typeof(Decimal));
            dt.Columns.Add("OutstandingSO", typeof(Decimal));
            dt.Columns.Add("PDCheque", typeof(Decimal));
            dt.Columns.Add("NetTotal", typeof(Decimal));

            // Only PDCheque and NetTotal get values here; the other three columns stay DBNull, and
            // DataSet.GetXml leaves null columns out of the XML.
            DataRow dr = dt.NewRow();
            // The stored PDCheque is the negative of myAPPDCheque, so 150 in the field is written
            // as -150.
            dr["PDCheque"] = -myAPPDCheque;
            dr["NetTotal"] = myNetTotalChange;
            dt.Rows.Add(dr);
            OverDue.Tables.Add(dt);
            
            // This request fills OverdueLimit and CurrentOverdue but not the credit limit columns,
            // and its XML holds both the overdue table and the AdditionalInfo table.
            string insertSQL = @"Insert Into CreditControlSync (DocKey, DocNo, DocDate, AccNo, CompanyName,  OverdueLimit, CurrentOverdue, OverdueDetail, Action, CreatedUserID, RequestDateTime, ComputerName) 
Values (@DocKey, @DocNo, @DocDate, @AccNo, @CompanyName,  @OverdueLimit, @CurrentOverdue, @OverdueDetail, 'R', @CreatedUserID, @RequestDateTime, @ComputerName) ";

            return myDBSetting.ExecuteNonQuery(insertSQL
            	, new SqlParameter("@ComputerName", System.Environment.MachineName)
                , new SqlParameter("@RequestDateTime", DateTime.Now)
                , new SqlParameter("@CreatedUserID", myUserAuthentication.LoginUserID)
                , new SqlParameter("@DocKey", docKey)
                , new SqlParameter("@DocNo", myDocNo)
                , new SqlParameter("@DocDate", myDocDate)
                , new SqlParameter("@AccNo", myCreditorCode)
                , new SqlParameter("@CompanyName", myCreditor.CompanyName)
                , new SqlParameter("@OverdueLimit", OverdueLimit)
                , new SqlParameter("@CurrentOverdue", myCreditorOverdueLimitOutstanding)
                , new SqlParameter("@OverdueDetail", OverDue.GetXml()));
        }

        protected override int PostCreditLimitToCreditControlSync(long dockey)
        {
            DataTable dt = new DataTable("AdditionalInfo");
            DataColumn c1 = new DataColumn("OutstandingAR", typeof(Decimal));
            DataColumn c2 = new DataColumn("OutstandingDO", typeof(Decimal));
            DataColumn c3 = new DataColumn("OutstandingSO", typeof(Decimal));
            DataColumn c4 = new DataColumn("PDCheque", typeof(Decimal));
            DataColumn c5 = new DataColumn("NetTotal", typeof(Decimal));
            DataColumn c6 = new DataColumn("isSales", typeof(String));
            dt.Columns.Add(c1);
            dt.Columns.Add(c2);
            dt.Columns.Add(c3);
            dt.Columns.Add(c4);
            dt.Columns.Add(c5);
            dt.Columns.Add(c6);

            DataRow dr = dt.NewRow();
            // The AP, goods received and purchase order outstanding amounts go into the columns
            // named for AR, DO and SO, so both post methods share one AdditionalInfo layout.
            dr["OutstandingAR"] = myAPOutStanding;
            dr["OutstandingDO"] = myGROutstanding;
            dr["OutstandingSO"] = myPOOutstanding;
            dr["PDCheque"] = -myAPPDCheque;
            dr["NetTotal"] = myNetTotalChange;
            // "F" in isSales marks this AdditionalInfo row as coming from the purchase side.
            dr["isSales"] = "F";
            dt.Rows.Add(dr);

            DataSet myDataSet = new DataSet("AdditionalInfoDataSet");
            myDataSet.Tables.Add(dt);

            // Unlike the overdue request, this insert fills CreditLimit and CurrentCredit. Its
            // OverdueDetail column carries only the AdditionalInfo XML.
            string insertSQL = @"Insert Into CreditControlSync (DocKey, DocNo, DocDate, AccNo, CompanyName,  CreditLimit, CurrentCredit, Action, CreatedUserID, RequestDateTime, ComputerName, OverdueDetail) 
Values (@DocKey, @DocNo, @DocDate, @AccNo, @CompanyName,  @CreditLimit, @CurrentCredit, 'R', @CreatedUserID, @RequestDateTime, @ComputerName, @OverdueDetail) ";

            return myDBSetting.ExecuteNonQuery(insertSQL
            	, new SqlParameter("@ComputerName", System.Environment.MachineName)
                , new SqlParameter("@RequestDateTime", DateTime.Now)
                , new SqlParameter("@CreatedUserID", myUserAuthentication.LoginUserID)
                , new SqlParameter("@DocKey", dockey)
                , new SqlParameter("@DocNo", myDocNo)
                , new SqlParameter("@DocDate", myDocDate)
                , new SqlParameter("@AccNo", myCreditorCode)
                , new SqlParameter("@CompanyName", myCreditor.CompanyName)
                , new SqlParameter("@CreditLimit", CreditLimit)
                , new SqlParameter("@CurrentCredit", myCreditorCreditLimitOutstanding)
                , new SqlParameter("@OverdueDetail", myDataSet.GetXml()));
        }

        protected override string GetFromCreditControlSync(long dockey)
        {
            // This uses positional "?" placeholders with plain values, unlike the named
            // SqlParameters in the insert statements.
            object obj = myDBSetting.ExecuteScalar("Select Action From CreditControlSync Where DocKey = ?", dockey);                                    
            // A null result is reported as "N", and callers treat that code as no sync row for the
            // document.
            if (obj == null)
                return "N";
            return obj.ToString();
        }

        protected override string GetUserIDFromCreditControlSync(long dockey)
        {
            object obj = myDBSetting.ExecuteScalar("Select CreatedUserID From CreditControlSync Where DocKey = ?", dockey);
            // A null result is returned as an empty string.
            if (obj == null)
                return "";
            return obj.ToString();
        }

        protected override int DeleteFromCreditControlSync(long docKey)
        {
            // Every CreditControlSync row with this DocKey is removed, and the count from
            // ExecuteNonQuery is passed back.
            return myDBSetting.ExecuteNonQuery("Delete From CreditControlSync Where DocKey = ?", docKey);
        }

        protected override Decimal GetOverdueLimitOutstanding()
        {
            Decimal result = 0;
            // A document counts as overdue only if its DueDate is strictly before today, so one
            // due today is left out.
            DateTime today = DateTime.Today;

            // The unpaid overdue balances of AP invoices and AP debit notes are summed in two
            // separate queries and added together.
            object obj = myDBSetting.ExecuteScalar(@"Select Sum(Outstanding) From APInvoice Where Outstanding > 0 and DueDate < ? And CreditorCode = ? AND Cancelled = 'F'"
                , today
                , myCreditorCode);
            if (obj != null)
                result += CYDETOR.Data.Convert.ToDecimal(obj);

            obj = myDBSetting.ExecuteScalar(@"Select Sum(Outstanding) From APDN Where Outstanding > 0 and DueDate < ? And CreditorCode = ? AND Cancelled = 'F'"
                , today
                , myCreditorCode);
            if (obj != null)
                result += CYDETOR.Data.Convert.ToDecimal(obj);

            // When post-dated cheques are not counted as payment, knock-offs from uncancelled
            // payments dated after today are added back. For example, an overdue invoice of 500
            // paid 200 by a cheque dated tomorrow shows Outstanding 300, and the result becomes
            // 300 + 200 = 500.
            if (!myIncludePDCheque)
            {
                // Only the payment's Cancelled flag is checked here; the invoice filter on
                // Outstanding and Cancelled is not repeated.
                string sql = @"SELECT SUM(b.Amount) FROM APInvoice a INNER JOIN APPaymentKnockOff b ON b.KnockOffDocKey = a.DocKey INNER JOIN APPayment c ON c.Dockey=b.DocKey WHERE c.DocDate > ? AND a.DueDate < ? AND a.CreditorCode=? AND c.Cancelled='F'";
                obj = myDBSetting.ExecuteScalar(sql
                    , today
                    , today
                    , myCreditorCode);
                if (obj != null)
                    result += CYDETOR.Data.Convert.ToDecimal(obj);

                sql = @"SELECT SUM(b.Amount) FROM APDN a INNER JOIN APPaymentKnockOff b ON b.KnockOffDocKey = a.DocKey INNER JOIN APPayment c ON c.Dockey=b.DocKey WHERE c.DocDate > ? AND a.DueDate < ? AND a.CreditorCode=? AND c.Cancelled='F'";
                obj = myDBSetting.ExecuteScalar(sql
                    , today
                    , today
                    , myCreditorCode);
                if (obj != null)
                    result += CYDETOR.Data.Convert.ToDecimal(obj);
            }

            return result;
        }

        //AP Side
        protected override DataTable GetViolateOverdueLimitRecords()
        {
            DataTable result = new DataTable();
            DataTable adjustTable = new DataTable();

            // Both branches return the same columns in the same order, and the 'IV' or 'DN'
            // literal records which table each row came from.
            string dataSQL = @"Select 'IV' as DocType, DocNo, DocDate, DisplayTerm, DueDate, CurrencyCode, CurrencyRate, Outstanding From APInvoice Where CreditorCode = @CreditorCode and Outstanding > 0 and DueDate < @Today AND Cancelled = 'F'
                                        	UNION ALL 
                                        Select 'DN' as DocType, DocNo, DocDate, DisplayTerm, DueDate, CurrencyCode, CurrencyRate, Outstanding From APDN Where CreditorCode = @CreditorCode and Outstanding > 0 and DueDate < @Today AND Cancelled = 'F'
                                        ";
            myDBSetting.LoadDataTable(result, dataSQL, false, new SqlParameter("@CreditorCode", myCreditorCode), new SqlParameter("@Today", DateTime.Today));

            // The key is DocNo plus DocType, because an invoice and a debit note may share a
            // DocNo. The key also lets Rows.Find match the adjustment rows below.
            result.PrimaryKey = new DataColumn[] { result.Columns["DocNo"], result.Columns["DocType"] };

            #region Include PD Cheque
            // adjustTable is loaded only when post-dated cheques are excluded; otherwise it stays
            // empty and the merge loop below does nothing.
            if (!myIncludePDCheque)
            {
                // Each row carries one knock-off amount in the Outstanding column. A document paid
                // by several post-dated payments therefore yields several rows, and each of them
                // is merged in turn.
                string sql = @"SELECT 'IV' as DocType, A.DocNo, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding FROM APInvoice A INNER JOIN APPaymentKnockOff B ON B.KnockOffDocKey = A.DocKey INNER JOIN APPayment C ON C.Dockey=B.DocKey WHERE C.DocDate > @Today AND A.DueDate < @Today AND A.CreditorCode=@CreditorCode AND C.Cancelled='F'
                    UNION ALL
                    SELECT 'DN' as DocType, A.DocNo, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding FROM APDN A INNER JOIN APPaymentKnockOff B ON B.KnockOffDocKey = A.DocKey INNER JOIN APPayment C ON C.Dockey=B.DocKey WHERE C.DocDate > @Today AND A.DueDate < @Today AND A.CreditorCode=@CreditorCode AND C.Cancelled='F'";
                myDBSetting.LoadDataTable(adjustTable, sql, false, new SqlParameter("@Today", DateTime.Today), new SqlParameter("@CreditorCode", myCreditorCode));
            }
            #endregion

            // Adjustment amounts are merged into the overdue list. A document that a post-dated
            // cheque paid in full has Outstanding 0, so the first query skipped it and it is added
            // here as a new row. One paid in part has its amount increased, for example 300 + 200
            // = 500.
            foreach (DataRow dr in adjustTable.Rows)
            {
                DataRow drFind = result.Rows.Find(new object[] { dr["DocNo"], dr["DocType"] });
                    
                if (drFind == null)
                    result.Rows.Add(dr.ItemArray);
                else
                    drFind["Outstanding"] = CYDETOR.Data.Convert.ToDecimal(drFind["Outstanding"]) + CYDETOR.Data.Convert.ToDecimal(dr["Outstanding"]); 
            }


            // AcceptChanges leaves the added and changed rows in the Unchanged state, so the
            // returned table has no pending edits.
            result.AcceptChanges();

            return result;
        }
        
    }
}
