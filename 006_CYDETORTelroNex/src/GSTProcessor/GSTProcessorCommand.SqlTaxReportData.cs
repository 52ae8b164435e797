/*
 * Builds the GST report DataSet for an inclusive from/to period, for the SQL database variant of
 * the processor command. The data comes from the TaxTrans ledger and the AR/AP document, knock-off
 * and bad-debt tables. LoadGSTReportDataSet first has the DO, payment and realized gain/loss
 * commands fill their tables. It then removes DO and payment rows whose GST journal entry is
 * cancelled or cannot be found, and commits those deletions. After that it adds the tax summary,
 * CN/DN, bad debt relief, bad debt recovery and supply-by-account tables. The queries use
 * positional ? markers, so each argument list passed to LoadDataSet must follow the textual order
 * of the markers in its SQL.
 */
using System;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.Common;
using System.Windows.Forms;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.XtraUtils;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Const;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class GSTProcessorCommand
    {

        #region SQL Command

        public partial class GSTProcessorSQL : GSTProcessorCommand
        {
            /// <summary>
            /// Fills TaxSummary with one row per tax type and supply/purchase flag, summing local
            /// tax and local taxable amount over TaxTrans rows dated within the range, both ends
            /// inclusive. The IRAS tax code, tax account and zero-rate flag are fetched per row by
            /// correlated lookups on TaxType. Only tax types whose IRASTaxCode is not null count,
            /// and here a tax type with an empty code still qualifies; the queries in
            /// LoadGSTReportDataSet instead require a non-empty code.
            /// </summary>
            internal override void LoadTaxSummaryTable(DataSet ds, DateTime fromDate, DateTime toDate)
            {
                // TaxPeriod keeps the last eight characters of convert style 106 (dd mon yyyy),
                // which leaves the month and year. The label therefore reads as start month-year,
                // a dash, then end month-year, and the day of each bound is dropped.
                string strSql = @"Select TaxType, SUM(LocalTax) AS LocalTotalTax, SUM(LocalTaxableAmt) AS LocalTotalTaxableAmt, SupplyPurchase, (Select t.IRASTaxCode From TaxType t Where t.TaxType=TaxTrans.TaxType) AS IRASTaxCode, (Select t.TaxAccNo From TaxType t Where t.TaxType=TaxTrans.TaxType) AS TaxAccNo, (Select t.IsZeroRate From TaxType t Where t.TaxType=TaxTrans.TaxType) AS IsZeroRate, Right(convert(varchar, ?, 106), 8)+' - '+Right(convert(varchar, ?, 106), 8) AS TaxPeriod, ? AS FromDate, ? AS ToDate From TaxTrans Where TaxType IN (Select TaxType From TaxType Where IRASTaxCode is not null) AND TaxDate>=? AND TaxDate<=? Group By TaxType, SupplyPurchase";

                // The six ? markers are filled in textual order: the two TaxPeriod bounds, then
                // the FromDate and ToDate echo columns, then the TaxDate range. Moving a marker in
                // the SQL means moving its argument here as well.
                myDBSetting.LoadDataSet(ds, "TaxSummary", strSql, false, fromDate, toDate, fromDate, toDate, fromDate, toDate);
            }

            /// <summary>
            /// Adds the per-day breakdown TaxDateSummary only when IsMixedGSTVersion returns true
            /// for the two dates. Otherwise nothing is loaded, so the table may be absent from the
            /// DataSet.
            /// </summary>
            internal override void LoadTaxDateSummaryTable(DataSet ds, DateTime fromDate, DateTime toDate)
            {
                if (CYDETOR.TelroNex.Const.GSTProcessorInfo.IsMixedGSTVersion(fromDate, toDate) == true)
                {
                    // This is the TaxSummary query with TaxDate added to the select list and the
                    // grouping, so each tax type and supply/purchase pair gives one row per
                    // distinct tax date instead of one row for the whole period.
                    string strSql = @"Select TaxType, SUM(LocalTax) AS LocalTotalTax, SUM(LocalTaxableAmt) AS LocalTotalTaxableAmt, SupplyPurchase, TaxDate, (Select t.IRASTaxCode From TaxType t Where t.TaxType=TaxTrans.TaxType) AS IRASTaxCode, (Select t.TaxAccNo From TaxType t Where t.TaxType=TaxTrans.TaxType) AS TaxAccNo, (Select t.IsZeroRate From TaxType t Where t.TaxType=TaxTrans.TaxType) AS IsZeroRate, Right(convert(varchar, ?, 106), 8)+' - '+Right(convert(varchar, ?, 106), 8) AS TaxPeriod, ? AS FromDate, ? AS ToDate From TaxTrans Where TaxType IN (Select TaxType From TaxType Where IRASTaxCode is not null) AND TaxDate>=? AND TaxDate<=? Group By TaxType, SupplyPurchase, TaxDate";

                    // Uses the same six-marker argument order as LoadTaxSummaryTable.
                    myDBSetting.LoadDataSet(ds, "TaxDateSummary", strSql, false, fromDate, toDate, fromDate, toDate, fromDate, toDate);
                }
            }

            /// <summary>
            /// Assembles and returns the report DataSet for the period; nothing is written back to
            /// the database. The DO and payment tables are pruned and committed before the summary
            /// and document queries add their tables.
            /// </summary>
            protected override DataSet LoadGSTReportDataSet(DateTime fromDate, DateTime toDate)
            {
                // A new DataSet is created on each call, so results never merge with those of an
                // earlier call.
                DataSet newDS = new DataSet();

                //#CNDNList Report start            
                string strCNDNListSql = @"Select A.DocNo, A.DocDate, A.SourceKey AS DocKey, 'RC' AS DocType, A.NetTotal, A.LocalNetTotal, A.Tax, A.LocalTax, B.OurInvoiceNo AS RelatedIVNo, ? AS FromDate, ? AS ToDate, 1 AS Seq From (Select DocNo, TaxDate AS DocDate, SourceKey, SUM(-(TaxableAmt + Tax)) AS NetTotal, SUM(-Tax) AS Tax, SUM(-(LocalTaxableAmt + LocalTax)) AS LocalNetTotal, SUM(-LocalTax) AS LocalTax From TaxTrans Where SourceType = 'RC' AND SourceKey Not In (Select BDCNDocKey From ARAPBadDebt Where BDCNDocKey is not null AND BadDebtType = 2 UNION ALL Select BDWithBDRCNDocKey From ARAPBadDebt Where BDWithBDRCNDocKey is not null AND BadDebtType = 3) AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, SourceKey)A INNER JOIN ARCN B ON A.SourceKey = B.DocKey Where A.DocDate>=? AND A.DocDate<=? UNION ALL Select A.DocNo, A.DocDate, A.SourceKey AS DocKey, 'RD' AS DocType, A.NetTotal, A.LocalNetTotal, A.Tax, A.LocalTax, B.OurInvoiceNo AS RelatedIVNo, ? AS FromDate, ? AS ToDate, 1 AS Seq From (Select DocNo, TaxDate AS DocDate, SourceKey, SUM(TaxableAmt+Tax) AS NetTotal, SUM(Tax) AS Tax, SUM(LocalTaxableAmt + LocalTax) AS LocalNetTotal, SUM(LocalTax) AS LocalTax From TaxTrans Where SourceType = 'RD' AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, SourceKey)A INNER JOIN ARDN B ON A.SourceKey = B.DocKey Where A.DocDate>=? AND A.DocDate<=? UNION ALL Select A.DocNo, A.DocDate, A.SourceKey AS DocKey, 'PC' AS DocType, A.NetTotal, A.LocalNetTotal, A.Tax, A.LocalTax, B.SupplierInvoiceNo AS RelatedIVNo, ? AS FromDate, ? AS ToDate, 1 AS Seq From (Select DocNo, TaxDate AS DocDate, SourceKey, SUM(-(TaxableAmt + Tax)) AS NetTotal, SUM(-Tax) AS Tax, SUM(-(LocalTaxableAmt + LocalTax)) AS LocalNetTotal, SUM(-LocalTax) AS LocalTax From TaxTrans Where SourceType = 'PC' AND SourceKey Not In (Select BDCNDocKey From ARAPBadDebt Where BDCNDocKey is not null AND BadDebtType = 2 UNION ALL Select BDWithBDRCNDocKey From ARAPBadDebt Where BDWithBDRCNDocKey is not null AND BadDebtType = 3) AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, SourceKey)A INNER JOIN APCN B ON A.SourceKey = B.DocKey Where A.DocDate>=? AND A.DocDate<=? UNION ALL Select A.DocNo, A.DocDate, A.SourceKey AS DocKey, 'PD' AS DocType, A.NetTotal, A.LocalNetTotal, A.Tax, A.LocalTax, B.SupplierInvoiceNo AS RelatedIVNo, ? AS FromDate, ? AS ToDate, 1 AS Seq From (Select DocNo, TaxDate AS DocDate, SourceKey, SUM(TaxableAmt+Tax) AS NetTotal, SUM(Tax) AS Tax, SUM(LocalTaxableAmt + LocalTax) AS LocalNetTotal, SUM(LocalTax) AS LocalTax From TaxTrans Where SourceType = 'PD' AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, SourceKey)A INNER JOIN APDN B ON A.SourceKey = B.DocKey Where A.DocDate>=? AND A.DocDate<=? ";

                // Bad debt relief has one UNION ALL branch for RI/RD documents (ARInvoice/ARDN
                // with Debtor) and one for PB/PD documents (APInvoice/APDN with Creditor). It
                // keeps ARAPBadDebt rows of type 1 or 2 whose JE date is in the period and whose
                // JE has qualifying tax lines; inner join D supplies TaxClaim. Number and dates
                // come from the document's own tax lines (B) and fall back to the invoice or DN
                // header (C). E sums payment, credit-note and contra knock-offs; when there are
                // none it gives 0, so Outstanding is then the full NetTotal.
                string strBadDebtReliefSql = @"Select ISNULL(B.DocNo, C.DocNo) AS DocNo, ISNULL(B.DocDate, C.DocDate) AS DocDate, ISNULL(B.TaxDate, C.TaxDate) AS TaxDate, A.DocKey, A.DocType, C.AccNo, C.CompanyName, C.RegisterNo, A.JEDocKey, C.NetTotal, C.LocalNetTotal, C.Tax, C.LocalTax, COALESCE(E.PaymentAmt, 0) AS PaymentAmt, COALESCE(E.LocalPaymentAmt, 0) AS LocalPaymentAmt, (C.NetTotal - COALESCE(E.PaymentAmt, 0)) AS Outstanding, (C.LocalNetTotal - COALESCE(E.LocalPaymentAmt, 0)) AS LocalOutstanding, D.Tax AS TaxClaim, D.LocalTax AS LocalTaxClaim, Right(convert(varchar, ?, 106), 8)+' - '+Right(convert(varchar, ?, 106), 8) AS TaxPeriodClaim, ? AS FromDate, ? AS ToDate, DATEDIFF(month,Right(convert(varchar, ISNULL(B.DocDate, C.DocDate), 106), 8),Right(convert(varchar, ?, 106), 8)) AS Age, (Select Top 1 Right(convert(varchar, FromDate, 106), 8)+' - '+Right(convert(varchar, ToDate, 106), 8) from GSTProcessor Where ISNULL(B.TaxDate, C.TaxDate)>=FromDate And ISNULL(B.TaxDate, C.TaxDate)<=ToDate) AS TaxPeriodPaid From ARAPBadDebt A Left Outer Join (Select DocNo, TaxDate, DocDate, SourceKey, SUM(TaxableAmt+Tax) AS NetTotal, SUM(Tax) AS Tax, SUM(LocalTaxableAmt + LocalTax) AS LocalNetTotal, SUM(LocalTax) AS LocalTax From TaxTrans Where SourceType IN ('RI', 'RD') AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, DocDate, SourceKey)B On A.DocKey=B.SourceKey AND A.DocType IN ('RI', 'RD') Inner Join (Select DocKey, DocNo, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, AccNo, CompanyName, RegisterNo, NetTotal, LocalNetTotal, Tax, LocalTax, PaymentAmt, LocalPaymentAmt, Outstanding From ARInvoice Left Outer Join Debtor On ARInvoice.DebtorCode = Debtor.AccNo UNION ALL Select DocKey, DocNo, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, AccNo, CompanyName, RegisterNo, NetTotal, LocalNetTotal, Tax, LocalTax, PaymentAmt, LocalPaymentAmt, Outstanding From ARDN Left Outer Join Debtor On ARDN.DebtorCode = Debtor.AccNo) C On A.DocKey = C.DocKey Inner Join (Select DocNo, TaxDate AS DocDate, SourceKey, SUM(Tax) AS Tax, SUM(LocalTax) AS LocalTax From TaxTrans Where SourceType = 'JE' AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, SourceKey)D On A.JEDocKey = D.SourceKey Left Outer Join (Select KnockOffDocType, KnockOffDocKey, SUM(Amount) AS PaymentAmt, SUM(LocalPaymentAmt) AS LocalPaymentAmt From (Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalPaymentAmt From ARPaymentKnockOff a Inner Join ARPaymentKnockOffDetail b On a.KnockOffKey = b.KnockOffKey UNION ALL Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalCNAmt From ARCNKnockOff a Inner Join ARCNKnockOffDetail b On a.KnockOffKey = b.KnockOffKey UNION ALL Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalContraAmt From ARContraKnockOff a Inner Join ARContraKnockOffDetail b On a.KnockOffKey = b.KnockOffKey)KO Where GainLossDate <= ? Group By KnockOffDocType, KnockOffDocKey)E On A.DocKey = E.KnockOffDocKey AND A.DocType = E.KnockOffDocType Where A.JEDocDate>=? AND A.JEDocDate<=? AND A.BadDebtType IN (1, 2) UNION ALL Select ISNULL(B.DocNo, C.DocNo) AS DocNo, ISNULL(B.DocDate, C.DocDate) AS DocDate, ISNULL(B.TaxDate, C.TaxDate) AS TaxDate, A.DocKey, A.DocType, C.AccNo, C.CompanyName, C.RegisterNo, A.JEDocKey, C.NetTotal, C.LocalNetTotal, C.Tax, C.LocalTax, COALESCE(E.PaymentAmt, 0) AS PaymentAmt, COALESCE(E.LocalPaymentAmt, 0) AS LocalPaymentAmt, (C.NetTotal - COALESCE(E.PaymentAmt, 0)) AS Outstanding, (C.LocalNetTotal - COALESCE(E.LocalPaymentAmt, 0)) AS LocalOutstanding, D.Tax AS TaxClaim, D.LocalTax AS LocalTaxClaim, Right(convert(varchar, ?, 106), 8)+' - '+Right(convert(varchar, ?, 106), 8) AS TaxPeriodClaim, ? AS FromDate, ? AS ToDate, DATEDIFF(month,Right(convert(varchar, ISNULL(B.DocDate, C.DocDate), 106), 8),Right(convert(varchar, ?, 106), 8)) AS Age, (Select Top 1 Right(convert(varchar, FromDate, 106), 8)+' - '+Right(convert(varchar, ToDate, 106), 8) from GSTProcessor Where ISNULL(B.TaxDate, C.TaxDate)>=FromDate And ISNULL(B.TaxDate, C.TaxDate)<=ToDate) AS TaxPeriodPaid From ARAPBadDebt A Left Outer Join (Select DocNo, TaxDate, DocDate, SourceKey, SUM(TaxableAmt+Tax) AS NetTotal, SUM(Tax) AS Tax, SUM(LocalTaxableAmt + LocalTax) AS LocalNetTotal, SUM(LocalTax) AS LocalTax From TaxTrans Where SourceType IN ('PB', 'PD') AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, DocDate, SourceKey)B On A.DocKey=B.SourceKey AND A.DocType IN ('PB', 'PD') Inner Join (Select DocKey, DocNo, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, AccNo, CompanyName, RegisterNo, NetTotal, LocalNetTotal, Tax, LocalTax, PaymentAmt, LocalPaymentAmt, Outstanding From APInvoice Left Outer Join Creditor On APInvoice.CreditorCode = Creditor.AccNo UNION ALL Select DocKey, DocNo, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, AccNo, CompanyName, RegisterNo, NetTotal, LocalNetTotal, Tax, LocalTax, PaymentAmt, LocalPaymentAmt, Outstanding From APDN Left Outer Join Creditor On APDN.CreditorCode = Creditor.AccNo) C On A.DocKey = C.DocKey Inner Join (Select DocNo, TaxDate AS DocDate, SourceKey, SUM(Tax) AS Tax, SUM(LocalTax) AS LocalTax From TaxTrans Where SourceType = 'JE' AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, SourceKey)D On A.JEDocKey = D.SourceKey Left Outer Join (Select KnockOffDocType, KnockOffDocKey, SUM(Amount) AS PaymentAmt, SUM(LocalPaymentAmt) AS LocalPaymentAmt From (Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalPaymentAmt From APPaymentKnockOff a Inner Join APPaymentKnockOffDetail b On a.KnockOffKey = b.KnockOffKey UNION ALL Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalCNAmt From APCNKnockOff a Inner Join APCNKnockOffDetail b On a.KnockOffKey = b.KnockOffKey UNION ALL Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalContraAmt From APContraKnockOff a Inner Join APContraKnockOffDetail b On a.KnockOffKey = b.KnockOffKey)KO Where GainLossDate <= ? Group By KnockOffDocType, KnockOffDocKey)E On A.DocKey = E.KnockOffDocKey AND A.DocType = E.KnockOffDocType Where A.JEDocDate>=? AND A.JEDocDate<=? AND A.BadDebtType IN (1, 2)";

                // Bad debt recovery uses the same two branches. R sums the tax lines of the
                // recovery JEs in ARAPBadDebtRecovery whose tax date is in the period, per
                // document, and its inner join keeps only bad debts that have such a recovery;
                // there is no date test on the original relief. D is a left join here, so TaxClaim
                // is null when the relief JE has no qualifying tax lines. TaxPeriodPaid and
                // TaxPeriodClaim look up a GSTProcessor period containing the document's tax date
                // and the relief JE date, respectively, and are null when no period matches.
                string strBadDebtRecoverySql = @"Select ISNULL(B.DocNo, C.DocNo) AS DocNo, ISNULL(B.DocDate, C.DocDate) AS DocDate, ISNULL(B.TaxDate, C.TaxDate) AS TaxDate, A.DocKey, A.DocType, C.AccNo, C.CompanyName, C.RegisterNo, A.JEDocKey, C.NetTotal, C.LocalNetTotal, C.Tax, C.LocalTax, (C.NetTotal - COALESCE(E.PaymentAmt, 0)) AS Outstanding, (C.LocalNetTotal - COALESCE(E.LocalPaymentAmt, 0)) AS LocalOutstanding, D.Tax AS TaxClaim, D.LocalTax AS LocalTaxClaim, Right(convert(varchar, ?, 106), 8)+' - '+Right(convert(varchar, ?, 106), 8) AS TaxPeriodRecovered, ? AS FromDate, ? AS ToDate, (Select Top 1 Right(convert(varchar, FromDate, 106), 8)+' - '+Right(convert(varchar, ToDate, 106), 8) from GSTProcessor Where ISNULL(B.TaxDate, C.TaxDate)>=FromDate And ISNULL(B.TaxDate, C.TaxDate)<=ToDate) AS TaxPeriodPaid, (Select Top 1 Right(convert(varchar, FromDate, 106), 8)+' - '+Right(convert(varchar, ToDate, 106), 8) from GSTProcessor Where A.JEDocDate>=FromDate And A.JEDocDate<=ToDate) AS TaxPeriodClaim, R.NetTotal AS PaymentRecovered, R.LocalNetTotal AS LocalPaymentRecovered, R.Tax AS TaxRecovered, R.LocalTax AS LocalTaxRecovered From ARAPBadDebt A Inner Join (Select A1.DocType, A1.DocKey, SUM(TaxableAmt+Tax) AS NetTotal, SUM(Tax) AS Tax, SUM(LocalTaxableAmt + LocalTax) AS LocalNetTotal, SUM(LocalTax) AS LocalTax From ARAPBadDebtRecovery A1 Inner Join TaxTrans B1 On A1.JEDocKey=B1.SourceKey Where B1.SourceType = 'JE' AND B1.TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') AND B1.TaxDate>=? AND B1.TaxDate<=? Group By A1.DocType, A1.DocKey)R On A.DocType = R.DocType AND A.DocKey=R.DocKey Left Outer Join (Select DocNo, TaxDate, DocDate, SourceKey, SUM(TaxableAmt+Tax) AS NetTotal, SUM(Tax) AS Tax, SUM(LocalTaxableAmt + LocalTax) AS LocalNetTotal, SUM(LocalTax) AS LocalTax From TaxTrans Where SourceType IN ('RI', 'RD') AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, DocDate, SourceKey)B On A.DocKey=B.SourceKey AND A.DocType IN ('RI', 'RD') Inner Join (Select DocKey, DocNo, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, AccNo, CompanyName, RegisterNo, NetTotal, LocalNetTotal, Tax, LocalTax, Outstanding From ARInvoice Left Outer Join Debtor On ARInvoice.DebtorCode = Debtor.AccNo UNION ALL Select DocKey, DocNo, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, AccNo, CompanyName, RegisterNo, NetTotal, LocalNetTotal, Tax, LocalTax, Outstanding From ARDN Left Outer Join Debtor On ARDN.DebtorCode = Debtor.AccNo) C On A.DocKey = C.DocKey Left Outer Join (Select DocNo, TaxDate AS DocDate, SourceKey, SUM(Tax) AS Tax, SUM(LocalTax) AS LocalTax From TaxTrans Where SourceType = 'JE' AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, SourceKey)D On A.JEDocKey = D.SourceKey Left Outer Join (Select KnockOffDocType, KnockOffDocKey, SUM(Amount) AS PaymentAmt, SUM(LocalPaymentAmt) AS LocalPaymentAmt From (Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalPaymentAmt From ARPaymentKnockOff a Inner Join ARPaymentKnockOffDetail b On a.KnockOffKey = b.KnockOffKey UNION ALL Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalCNAmt From ARCNKnockOff a Inner Join ARCNKnockOffDetail b On a.KnockOffKey = b.KnockOffKey UNION ALL Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalContraAmt From ARContraKnockOff a Inner Join ARContraKnockOffDetail b On a.KnockOffKey = b.KnockOffKey)KO Where GainLossDate <= ? Group By KnockOffDocType, KnockOffDocKey)E On A.DocKey = E.KnockOffDocKey AND A.DocType = E.KnockOffDocType Where A.BadDebtType IN (1, 2) UNION ALL Select ISNULL(B.DocNo, C.DocNo) AS DocNo, ISNULL(B.DocDate, C.DocDate) AS DocDate, ISNULL(B.TaxDate, C.TaxDate) AS TaxDate, A.DocKey, A.DocType, C.AccNo, C.CompanyName, C.RegisterNo, A.JEDocKey, C.NetTotal, C.LocalNetTotal, C.Tax, C.LocalTax, (C.NetTotal - COALESCE(E.PaymentAmt, 0)) AS Outstanding, (C.LocalNetTotal - COALESCE(E.LocalPaymentAmt, 0)) AS LocalOutstanding, D.Tax AS TaxClaim, D.LocalTax AS LocalTaxClaim, Right(convert(varchar, ?, 106), 8)+' - '+Right(convert(varchar, ?, 106), 8) AS TaxPeriodRecovered, ? AS FromDate, ? AS ToDate, (Select Top 1 Right(convert(varchar, FromDate, 106), 8)+' - '+Right(convert(varchar, ToDate, 106), 8) from GSTProcessor Where ISNULL(B.TaxDate, C.TaxDate)>=FromDate And ISNULL(B.TaxDate, C.TaxDate)<=ToDate) AS TaxPeriodPaid, (Select Top 1 Right(convert(varchar, FromDate, 106), 8)+' - '+Right(convert(varchar, ToDate, 106), 8) from GSTProcessor Where A.JEDocDate>=FromDate And A.JEDocDate<=ToDate) AS TaxPeriodClaim, R.NetTotal AS PaymentRecovered, R.LocalNetTotal AS LocalPaymentRecovered, R.Tax AS TaxRecovered, R.LocalTax AS LocalTaxRecovered From ARAPBadDebt A Inner Join (Select A1.DocType, A1.DocKey, SUM(TaxableAmt+Tax) AS NetTotal, SUM(Tax) AS Tax, SUM(LocalTaxableAmt + LocalTax) AS LocalNetTotal, SUM(LocalTax) AS LocalTax From ARAPBadDebtRecovery A1 Inner Join TaxTrans B1 On A1.JEDocKey=B1.SourceKey Where B1.SourceType = 'JE' AND B1.TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') AND B1.TaxDate>=? AND B1.TaxDate<=? Group By A1.DocType, A1.DocKey)R On A.DocType = R.DocType AND A.DocKey=R.DocKey Left Outer Join (Select DocNo, TaxDate, DocDate, SourceKey, SUM(TaxableAmt+Tax) AS NetTotal, SUM(Tax) AS Tax, SUM(LocalTaxableAmt + LocalTax) AS LocalNetTotal, SUM(LocalTax) AS LocalTax From TaxTrans Where SourceType IN ('PB', 'PD') AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, DocDate, SourceKey)B On A.DocKey=B.SourceKey AND A.DocType IN ('PB', 'PD') Inner Join (Select DocKey, DocNo, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, AccNo, CompanyName, RegisterNo, NetTotal, LocalNetTotal, Tax, LocalTax, Outstanding From APInvoice Left Outer Join Creditor On APInvoice.CreditorCode = Creditor.AccNo UNION ALL Select DocKey, DocNo, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, AccNo, CompanyName, RegisterNo, NetTotal, LocalNetTotal, Tax, LocalTax, Outstanding From APDN Left Outer Join Creditor On APDN.CreditorCode = Creditor.AccNo) C On A.DocKey = C.DocKey Left Outer Join (Select DocNo, TaxDate AS DocDate, SourceKey, SUM(Tax) AS Tax, SUM(LocalTax) AS LocalTax From TaxTrans Where SourceType = 'JE' AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, SourceKey)D On A.JEDocKey = D.SourceKey Left Outer Join (Select KnockOffDocType, KnockOffDocKey, SUM(Amount) AS PaymentAmt, SUM(LocalPaymentAmt) AS LocalPaymentAmt From (Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalPaymentAmt From APPaymentKnockOff a Inner Join APPaymentKnockOffDetail b On a.KnockOffKey = b.KnockOffKey UNION ALL Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalCNAmt From APCNKnockOff a Inner Join APCNKnockOffDetail b On a.KnockOffKey = b.KnockOffKey UNION ALL Select KnockOffDocType, KnockOffDocKey, GainLossDate, b.Amount, LocalContraAmt From APContraKnockOff a Inner Join APContraKnockOffDetail b On a.KnockOffKey = b.KnockOffKey)KO Where GainLossDate <= ? Group By KnockOffDocType, KnockOffDocKey)E On A.DocKey = E.KnockOffDocKey AND A.DocType = E.KnockOffDocType Where A.BadDebtType IN (1, 2)";

                // Totals supply-side ('S') tax and taxable amounts per GL account for the period,
                // limited to tax types with a non-empty IRAS code. A missing ParentAccNo or
                // MSICCode becomes an empty string before grouping, so the output carries empty
                // strings rather than nulls in those columns.
                string strSupplyGSICCode = @"Select AccNo, ParentAccNo, MSICCode, SUM(LocalTax) AS LocalTax, SUM(LocalTaxableAmt) AS LocalTaxableAmt From (Select c.AccNo, ISNULL(c.ParentAccNo, '') AS ParentAccNo, ISNULL(c.MSICCode, '') AS MSICCode, a.LocalTax, a.LocalTaxableAmt From TaxTrans a Left Outer Join TaxType b On a.TaxType = b.TaxType Left Outer Join GLMast c On a.TaxableAccNo = c.AccNo Where b.TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') AND a.SupplyPurchase = 'S' AND a.TaxDate>=? AND a.TaxDate<=? )Temp Group By AccNo, ParentAccNo, MSICCode";

                // The DO, payment and gain/loss commands each add their own tables to newDS. The
                // pruning loops below read GSTDOMaster, GSTDODetail and GSTPayment, which can only
                // have come from these calls because newDS starts empty.
                GSTDOCommand gstDOCommand = GSTDOCommand.Create(myDBSetting);
                gstDOCommand.LoadOutstandingGSTDO(newDS, fromDate, toDate);
                gstDOCommand.LoadReverseGSTDO(newDS, fromDate, toDate);

                GSTPaymentCommand gstPaymentCommand = GSTPaymentCommand.Create(myDBSetting);
                gstPaymentCommand.LoadUnappliedGSTPayment(newDS, fromDate, toDate);
                gstPaymentCommand.LoadReverseGSTPayment(newDS, fromDate, toDate);

                // Realized gain/loss rows are read from GL detail, and the cancelled-JE checks
                // below leave them untouched.
                GSTRealizedGainLossCommand gainLossCommand = GSTRealizedGainLossCommand.Create(myDBSetting);
                gainLossCommand.LoadGSTRealizedGainLossFromGLDTL(newDS, fromDate, toDate);

                // Select returns an array snapshot, so deleting rows inside the loop does not
                // disturb the iteration. CurrentRows excludes rows already marked deleted.
                foreach (DataRow row in newDS.Tables["GSTDOMaster"].Select("", "", DataViewRowState.CurrentRows))
                {
                    // Removal is the default, so a DO whose GST journal entry cannot be found is
                    // treated the same as one whose JE is cancelled.
                    bool isReverse = true;
                    // Runs one scalar query per master row. The null check that follows is what
                    // keeps the removal default when no value comes back for that DocKey.
                    object retObj = myDBSetting.ExecuteScalar("Select Cancelled From JE Where DocKey = ?", CYDETOR.Data.Convert.ToInt64(row["GSTJEDocKey"]));
                    if (retObj != null)
                    {
                        // When a value does come back, the Cancelled value read as text decides:
                        // true removes the DO and false keeps it.
                        isReverse = CYDETOR.Data.Convert.TextToBoolean(retObj.ToString());
                    }

                    if (isReverse)
                    {
                        // Detail rows are matched to the master's DocKey through a filter
                        // expression built from the numeric key. They are deleted before the
                        // master, so no detail is left without its master.
                        foreach (DataRow detailRow in newDS.Tables["GSTDODetail"].Select("DocKey = " + CYDETOR.Data.Convert.ToInt64(row["DocKey"]), "", DataViewRowState.CurrentRows))
                        {
                            detailRow.Delete();
                        }
                        row.Delete();
                    }
                }

                // GST payments get the same cancelled-or-missing JE test; they have no detail
                // table to clear.
                foreach (DataRow row in newDS.Tables["GSTPayment"].Select("", "", DataViewRowState.CurrentRows))
                {
                    bool isReverse = true;
                    object retObj = myDBSetting.ExecuteScalar("Select Cancelled From JE Where DocKey = ?", CYDETOR.Data.Convert.ToInt64(row["GSTJEDocKey"]));
                    if (retObj != null)
                    {
                        isReverse = CYDETOR.Data.Convert.TextToBoolean(retObj.ToString());
                    }

                    if (isReverse)
                    {
                        row.Delete();
                    }
                }
                
                // Commits the deletions so the deleted rows leave every table. Until then they
                // remain in Deleted state, and reading their fields would throw. This call also
                // marks every loaded row as unchanged.
                newDS.AcceptChanges();

                // The summary tables are built straight from TaxTrans, so the DO and payment
                // pruning above does not affect them.
                LoadTaxSummaryTable(newDS, fromDate, toDate);
                LoadTaxDateSummaryTable(newDS, fromDate, toDate);

                // CNDNList unions four branches for source types RC, RD, PC and PD, joined to
                // ARCN, ARDN, APCN and APDN for the related invoice number. Each branch sums
                // qualifying TaxTrans lines per DocNo, tax date and source key. RC and PC sums are
                // negated and RD and PD sums are not. RC and PC skip source keys recorded as
                // bad-debt CN keys (types 2 and 3). Each branch binds the FromDate/ToDate echoes
                // and then a DocDate range, which is the tax date, so the arguments run as
                // alternating from/to pairs.
                myDBSetting.LoadDataSet(newDS, "CNDNList", strCNDNListSql, false, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate);
                // Each branch takes eight markers in order: the TaxPeriodClaim bounds (from, to),
                // the FromDate/ToDate echoes (from, to), toDate for Age, toDate as the knock-off
                // cutoff, and the JE date range (from, to); the AP branch repeats the same order.
                // Age is a month DATEDIFF between month-year strings. For example, a document in
                // month 3 and a toDate in month 9 of the same year give 6.
                myDBSetting.LoadDataSet(newDS, "BadDebtRelief", strBadDebtReliefSql, false, fromDate, toDate, fromDate, toDate, toDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, toDate, toDate, fromDate, toDate);
                // Each branch takes seven markers: the TaxPeriodRecovered bounds, the
                // FromDate/ToDate echoes, the recovery tax-date range used by R, and then toDate
                // as the knock-off cutoff. That is why a single toDate ends each group of seven.
                myDBSetting.LoadDataSet(newDS, "BadDebtRecovery", strBadDebtRecoverySql, false, fromDate, toDate, fromDate, toDate, fromDate, toDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, toDate);

                // Takes two markers, the TaxDate range.
                myDBSetting.LoadDataSet(newDS, "SupplyGSICCode", strSupplyGSICCode, false, fromDate, toDate);

                //特做一个防止在调整DataSet时IVDocKey栏位消失
                if (newDS.Tables.Contains("CNDNList") == true)
                {
                    // Only CNDNList gets a primary key and the extra IV columns; the other loaded
                    // tables are returned as LoadDataSet produced them.
                    DataTable dtCNDNList = newDS.Tables["CNDNList"];

                    // The key is DocKey, DocType and Seq, but every CNDN branch sets Seq to the
                    // constant 1. In practice DocKey and DocType must therefore be unique
                    // together, and setting the key fails if the loaded rows repeat a pair.
                    dtCNDNList.PrimaryKey = new DataColumn[] { dtCNDNList.Columns["DocKey"], dtCNDNList.Columns["DocType"], dtCNDNList.Columns["Seq"] };

                    // The IV columns are declared here with types but are not filled by this
                    // method, so they hold null in every row. Each one is added only when absent,
                    // so an existing column with the same name keeps its type.
                    if (dtCNDNList.Columns.Contains("IVDocKey") == false)
                        dtCNDNList.Columns.Add("IVDocKey", typeof(long));

                    if (dtCNDNList.Columns.Contains("IVDocType") == false)
                        dtCNDNList.Columns.Add("IVDocType", typeof(string));

                    if (dtCNDNList.Columns.Contains("IVDocNo") == false)
                        dtCNDNList.Columns.Add("IVDocNo", typeof(string));

                    if (dtCNDNList.Columns.Contains("IVNetTotal") == false)
                        dtCNDNList.Columns.Add("IVNetTotal", typeof(decimal));

                    if (dtCNDNList.Columns.Contains("IVLocalNetTotal") == false)
                        dtCNDNList.Columns.Add("IVLocalNetTotal", typeof(decimal));

                    if (dtCNDNList.Columns.Contains("IVTax") == false)
                        dtCNDNList.Columns.Add("IVTax", typeof(decimal));

                    if (dtCNDNList.Columns.Contains("IVLocalTax") == false)
                        dtCNDNList.Columns.Add("IVLocalTax", typeof(decimal));

                    if (dtCNDNList.Columns.Contains("IVDocDate") == false)
                        dtCNDNList.Columns.Add("IVDocDate", typeof(DateTime));

                    if (dtCNDNList.Columns.Contains("IVTaxPeriodPaid") == false)
                        dtCNDNList.Columns.Add("IVTaxPeriodPaid", typeof(string));
                }

                // Callers receive the command-loaded DO, payment and gain/loss tables plus
                // TaxSummary, CNDNList, BadDebtRelief, BadDebtRecovery and SupplyGSICCode.
                // TaxDateSummary is included only for mixed periods.
                return newDS;
            }
        }

        #endregion
    }
}
