/*
 * Gathers taxable lines from cash book payments and receipts, journal entries, and receivable and
 * payable invoices, debit notes and credit notes into one audit table. Each override builds SQL
 * whose columns carry the same aliases in the same order. It narrows the query with the shared
 * criteria: the supply and purchase flags, empty tax codes, the cancelled option, an inclusive
 * tax-date range and an optional document-date range. It then appends the prebuilt extra filter
 * and loads the rows into the shared data set table through the database setting. Credit-note
 * amounts are negated in SQL, and journal supply lines are negated after loading.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.TaxTransactionAuditTrail
{
	/// <summary>
	/// Overrides the base class's per-document query steps. Every query loads into the same table
	/// name, so any column added to one select list has to be added, under the same alias, to all
	/// the others.
	/// </summary>
	internal class TaxTransactionAuditSQL : TaxTransactionAuditTrail
	{
		/// <summary>
		/// Passes the database setting to the base class. The criteria, filters, parameters and
		/// data set used below come from the base class and are not set here.
		/// </summary>
		internal TaxTransactionAuditSQL(DBSetting dbSetting)
			:
			base(dbSetting)
		{

		}

		/// <summary>
		/// Runs up to three queries against payment vouchers: lines posted on the voucher itself,
		/// split lines traced back to purchase invoices, and bank charges on payment lines. All
		/// three append to the shared table, and every row is tagged as a purchase.
		/// </summary>
		protected override void QueryCashPayment()
		{
			StringBuilder sqlCmd = new StringBuilder(1024);

            // Every row from payment vouchers is a purchase. When purchase tax is excluded, this
            // method loads nothing at all.
            if (myCriteria.IncludePurchaseTax) //Purchase Tax
            {
                //Payment
                sqlCmd.Append("select A.DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, B.InclusiveTax, A.DealWith, C.AccNo, C.Description as AccDescription, C.InputTaxType, C.OutputTaxType, B.Description, B.ProjNo, B.DeptNo, ");
                // TaxableAmt is stored gross when the line is tax-inclusive, so tax is taken off.
                // For example, InclusiveTax 'T', TaxableAmt 107 and Tax 7 give 100, while
                // InclusiveTax 'F' keeps 107 as stored. LocalTaxableAmt does the same with the
                // tax-currency columns.
                sqlCmd.Append("'P' as SupplyPurchase, B.TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, CASE B.InclusiveTax WHEN 'F' THEN B.TaxableAmt ELSE B.TaxableAmt - B.Tax END AS TaxableAmt, CASE B.InclusiveTax WHEN 'F' THEN B.TaxCurrencyTaxableAmt ELSE B.TaxCurrencyTaxableAmt - B.TaxCurrencyTax END AS LocalTaxableAmt, B.TaxRate, B.Tax, B.TaxAdjustment, B.TaxCurrencyTax AS LocalTax, B.LocalTaxAdjustment, B.TaxBName, B.TaxBRNo, B.TaxRegisterNo, B.TaxPermitNo, B.TaxExportCountry, B.TaxRefNo, B.Amount ");
                // The LEFT OUTER JOIN binds only to CBDTL. A line whose tax type has no TaxType
                // row still appears, with IRASTaxCode and TaxTypeDescription null.
                sqlCmd.Append("from CB A, CBDTL B LEFT OUTER JOIN TaxType T ON B.TaxType=T.TaxType, GLMAST C ");
                // Keeps only 'PV' documents whose SourceType is null. Vouchers that carry a source
                // type are not read by this query.
                sqlCmd.Append("where A.DocKey=B.DocKey and B.AccNo=C.AccNo and A.DocType='PV' and A.SourceType IS NULL ");

				// When empty tax codes are excluded, lines with no tax type are dropped. Otherwise
				// they come back with null tax-type columns.
				if (!myCriteria.IncludeEmptyTaxCode)
				{
					sqlCmd.Append("and B.TaxType IS NOT NULL ");
				}

				// Only these two options add a condition. Any other option leaves cancelled and
				// uncancelled documents both in the result.
				if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
				{
					sqlCmd.Append("and A.Cancelled = 'F' ");
				}
				else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
				{
					sqlCmd.Append("and A.Cancelled = 'T' ");
				}

				// A null TaxDate falls back to DocDate, and both bounds are inclusive. For
				// example, a document with no TaxDate and a DocDate on the last day of the range
				// is included.
				sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
				// The document-date range is applied on top of the tax-date range, so a row must
				// satisfy both.
				if (myCriteria.FilterDocDate)
				{
					sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
				}

                // The extra filter is joined with AND only when it is non-empty, so an empty
                // filter leaves no dangling AND.
                if (myParameterSQL.Length > 0)
                {
                    sqlCmd.Append(" AND " + myParameterSQL);
                }
				// The parameter set must supply @FromTaxDate and @ToTaxDate, @FromDate and @ToDate
				// when the document-date filter is on, and any parameter the extra filter refers
				// to.
				myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParameters);

                // Clearing is required here. Without it, the next select would be appended to the
                // text that has just run.
                sqlCmd.Clear();

                //From Purchase Invoice/Debit Note/Credit Note
                sqlCmd.Append("select A.DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, D.InclusiveTax, A.DealWith, C.AccNo, C.Description as AccDescription, C.InputTaxType, C.OutputTaxType, E.Description, D.ProjNo, D.DeptNo, ");
                // Tax figures come from the split line B, but the inclusive flag comes from its
                // parent cash book line D. The party name and numbers come from the creditor G of
                // the matched purchase invoice.
                sqlCmd.Append("'P' as SupplyPurchase, B.TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, CASE D.InclusiveTax WHEN 'F' THEN B.TaxableAmt ELSE B.TaxableAmt - B.Tax END AS TaxableAmt, CASE D.InclusiveTax WHEN 'F' THEN B.TaxCurrencyTaxableAmt ELSE B.TaxCurrencyTaxableAmt - B.TaxCurrencyTax END AS LocalTaxableAmt, B.TaxRate, B.Tax, B.TaxAdjustment, B.TaxCurrencyTax AS LocalTax, B.LocalTaxAdjustment, G.CompanyName AS TaxBName, G.RegisterNo AS TaxBRNo, G.TaxRegisterNo, ");
                // TaxRefNo uses the supplier's invoice number when it is non-empty and the
                // invoice's own DocNo otherwise. Amount is the raw B.TaxableAmt, without the
                // inclusive-tax deduction applied above.
                sqlCmd.Append("B.TaxPermitNo, '' AS TaxExportCountry, CASE WHEN ISNULL(F.SupplierInvoiceNo, '') != '' THEN F.SupplierInvoiceNo ELSE F.DocNo END AS TaxRefNo, B.TaxableAmt AS Amount ");
                // The split line B reaches its voucher through A.DocKey and its parent cash book
                // line through CBDtlKey. It is not tied to CBDTL's own tax type.
                sqlCmd.Append("from CB A, CBDTL D, CBIGDTL B LEFT OUTER JOIN TaxType T ON B.TaxType=T.TaxType ");
                // For source type 'PB' the split line matches the invoice line by DtlKey. For 'CP'
                // or 'PI' it matches by SourceDtlKey and SourceDtlType, where ISNULL makes two
                // null types count as equal.
                sqlCmd.Append("LEFT OUTER JOIN APInvoiceDTL E ON ((B.SourceType = 'PB' AND B.SourceDtlKey = E.DtlKey) OR (B.SourceType IN ('CP', 'PI') AND B.SourceDtlKey = E.SourceDtlKey AND ISNULL(B.SourceDtlType, '') = ISNULL(E.SourceDtlType, ''))) ");
                // The outer joins chain, so a split line with no matching invoice line, invoice or
                // creditor still appears, with Description, TaxRefNo and party columns null.
                sqlCmd.Append("LEFT OUTER JOIN APInvoice F ON (E.DocKey = F.DocKey) Left Outer Join Creditor G On (F.CreditorCode = G.AccNo), GLMAST C ");
                // The account and its tax types come from the parent cash book line D, not from
                // the split line.
                sqlCmd.Append("where A.DocKey=B.DocKey and B.CBDtlKey=D.DtlKey and C.AccNo=D.AccNo and A.DocType='PV' and A.SourceType IS NULL ");

                if (!myCriteria.IncludeEmptyTaxCode)
                {
                    sqlCmd.Append("and B.TaxType IS NOT NULL ");
                }

                if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
                {
                    sqlCmd.Append("and A.Cancelled = 'F' ");
                }
                else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
                {
                    sqlCmd.Append("and A.Cancelled = 'T' ");
                }

                sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
                if (myCriteria.FilterDocDate)
                {
                    sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
                }

                if (myParameterSQL.Length > 0)
                {
                    sqlCmd.Append(" AND " + myParameterSQL);
                }
                myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParameters);

                // The builder is cleared again, so the bank-charge query starts from empty text.
                sqlCmd.Clear();

                //Bank Charge
                sqlCmd.Append("select A.DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, 'F' AS InclusiveTax, A.DealWith, C.AccNo, C.Description AS AccDescription, C.InputTaxType, C.OutputTaxType, 'BANK CHARGES' as Description, B.BankChargeProjNo as ProjNo, B.BankChargeDeptNo as DeptNo, ");
                // Local amounts are converted as charge times CurrencyRate divided by ToBankRate,
                // with a null rate taken as 1. For example, a charge of 10, a CurrencyRate of 1.35
                // and a null ToBankRate give a LocalTaxableAmt of 13.5. The adjustment columns are
                // always null for bank charges.
                sqlCmd.Append("'P' as SupplyPurchase, B.BankChargeTaxType as TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, B.BankCharge as TaxableAmt, (B.BankCharge*COALESCE(A.CurrencyRate,1)/COALESCE(B.ToBankRate,1)) as LocalTaxableAmt, B.BankChargeTaxRate as TaxRate, B.BankChargeTax as Tax, NULL as TaxAdjustment, (B.BankChargeTax*COALESCE(A.CurrencyRate,1)/COALESCE(B.ToBankRate,1)) as LocalTax, NULL as LocalTaxAdjustment, u.TaxableName as TaxBName, u.RegisterNo as TaxBRNo, u.TaxRegisterNo, '' as TaxPermitNo, '' as TaxExportCountry, B.BankChargeTaxRefNo as TaxRefNo, B.BankCharge as Amount ");
                // The party name and numbers come from TaxTrans rows keyed on the payment line.
                // The payment method decides which GL account the charge is shown under.
                sqlCmd.Append("from CB A, CBPaymentDTL B LEFT OUTER JOIN TaxType T ON B.BankChargeTaxType=T.TaxType LEFT OUTER JOIN TaxTrans U ON B.DtlKey=U.SourceDtlKey, GLMAST C, PaymentMethod D ");
                // Payment lines with a zero bank charge are skipped. Unlike the two queries above,
                // this one applies no SourceType condition.
                sqlCmd.Append("where A.DocKey=B.DocKey and A.DocType='PV' and B.BankCharge<>0 and B.PaymentMethod=D.PaymentMethod and D.BankChargeAccount=C.AccNo ");

                // The empty-tax-code test looks at the bank-charge tax type, because bank-charge
                // rows take their TaxType from that column.
                if (!myCriteria.IncludeEmptyTaxCode)
                {
                    sqlCmd.Append("and B.BankChargeTaxType IS NOT NULL ");
                }

                if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
                {
                    sqlCmd.Append("and A.Cancelled = 'F' ");
                }
                else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
                {
                    sqlCmd.Append("and A.Cancelled = 'T' ");
                }

                sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
                if (myCriteria.FilterDocDate)
                {
                    sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
                }

                // Bank-charge queries use their own filter text and parameter set, separate from
                // the one used for document lines.
                if (myParameterSQLForBankCharge.Length > 0)
                {
                    sqlCmd.Append(" AND " + myParameterSQLForBankCharge);
                }
                // The bank-charge parameter set must also carry the tax-date parameters and, when
                // the document-date filter is on, the document-date parameters.
                myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParametersForBankCharge);
            }
		}

		/// <summary>
		/// Loads receipt lines as supplies when supply tax is included, and bank charges on
		/// receipts as purchases when purchase tax is included. The two blocks are independent, so
		/// a call may run both queries, one, or none.
		/// </summary>
		protected override void QueryCashReceipt()
		{
			StringBuilder sqlCmd = new StringBuilder(1024);

            if (myCriteria.IncludeSupplyTax)
            {
                //Receipt
                sqlCmd.Append("select A.DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, B.InclusiveTax, A.DealWith, C.AccNo, C.Description as AccDescription, C.InputTaxType, C.OutputTaxType, B.Description, B.ProjNo, B.DeptNo, ");
                // Receipt lines are tagged 'S'. Amounts use the same inclusive-tax deduction as
                // the payment-voucher lines.
                sqlCmd.Append("'S' as SupplyPurchase, B.TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, CASE B.InclusiveTax WHEN 'F' THEN B.TaxableAmt ELSE B.TaxableAmt - B.Tax END AS TaxableAmt, CASE B.InclusiveTax WHEN 'F' THEN B.TaxCurrencyTaxableAmt ELSE B.TaxCurrencyTaxableAmt - B.TaxCurrencyTax END AS LocalTaxableAmt, B.TaxRate, B.Tax, B.TaxAdjustment, B.TaxCurrencyTax AS LocalTax, B.LocalTaxAdjustment, B.TaxBName, B.TaxBRNo, B.TaxRegisterNo, B.TaxPermitNo, B.TaxExportCountry, B.TaxRefNo, B.Amount ");
                sqlCmd.Append("from CB A, CBDTL B LEFT OUTER JOIN TaxType T ON B.TaxType=T.TaxType, GLMAST C ");
                // The same shape as the payment-voucher line query, restricted to 'OR' documents
                // with a null SourceType.
                sqlCmd.Append("where A.DocKey=B.DocKey and B.AccNo=C.AccNo and A.DocType='OR' and A.SourceType IS NULL ");

				if (!myCriteria.IncludeEmptyTaxCode)
				{
					sqlCmd.Append("and B.TaxType IS NOT NULL ");
				}

				if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
				{
					sqlCmd.Append("and A.Cancelled = 'F' ");
				}
				else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
				{
					sqlCmd.Append("and A.Cancelled = 'T' ");
				}

                sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
				if (myCriteria.FilterDocDate)
				{
					sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
				}

                if (myParameterSQL.Length > 0)
                {
                    sqlCmd.Append(" AND " + myParameterSQL);
                }
				myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParameters);
            }

            // This block runs whether or not supply tax is included, because bank charges count as
            // purchases even on receipts.
            if (myCriteria.IncludePurchaseTax)
            {
                // The builder still holds the receipt query when both flags are on, so it must be
                // cleared first. When it is already empty, clearing has no effect.
                sqlCmd.Clear();

                //Bank Charge
                sqlCmd.Append("select A.DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, 'F' AS InclusiveTax, A.DealWith, C.AccNo, C.Description AS AccDescription, C.InputTaxType, C.OutputTaxType, 'BANK CHARGES' as Description, B.BankChargeProjNo as ProjNo, B.BankChargeDeptNo as DeptNo, ");
                // Bank charges on receipts are tagged 'P'. Their local amounts are converted the
                // same way as bank charges on payment vouchers.
                sqlCmd.Append("'P' as SupplyPurchase, B.BankChargeTaxType as TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, B.BankCharge as TaxableAmt, (B.BankCharge*COALESCE(A.CurrencyRate,1)/COALESCE(B.ToBankRate,1)) as LocalTaxableAmt, B.BankChargeTaxRate as TaxRate, B.BankChargeTax as Tax, NULL as TaxAdjustment, (B.BankChargeTax*COALESCE(A.CurrencyRate,1)/COALESCE(B.ToBankRate,1)) as LocalTax, NULL as LocalTaxAdjustment, u.TaxableName as TaxBName, u.RegisterNo as TaxBRNo, u.TaxRegisterNo, '' as TaxPermitNo, '' as TaxExportCountry, B.BankChargeTaxRefNo as TaxRefNo, B.BankCharge as Amount ");
                sqlCmd.Append("from CB A, CBPaymentDTL B LEFT OUTER JOIN TaxType T ON B.BankChargeTaxType=T.TaxType LEFT OUTER JOIN TaxTrans U ON B.DtlKey=U.SourceDtlKey, GLMAST C, PaymentMethod D ");
                // The same bank-charge query as for payment vouchers, restricted to 'OR' documents
                // with a non-zero charge.
                sqlCmd.Append("where A.DocKey=B.DocKey and A.DocType='OR' and B.BankCharge<>0 and B.PaymentMethod=D.PaymentMethod and D.BankChargeAccount=C.AccNo ");

                if (!myCriteria.IncludeEmptyTaxCode)
                {
                    sqlCmd.Append("and B.BankChargeTaxType IS NOT NULL ");
                }

                if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
                {
                    sqlCmd.Append("and A.Cancelled = 'F' ");
                }
                else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
                {
                    sqlCmd.Append("and A.Cancelled = 'T' ");
                }

                sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
                if (myCriteria.FilterDocDate)
                {
                    sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
                }

                if (myParameterSQLForBankCharge.Length > 0)
                {
                    sqlCmd.Append(" AND " + myParameterSQLForBankCharge);
                }
                myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParametersForBankCharge);
            }
		}

		/// <summary>
		/// Loads journal lines of both kinds according to the flags in one query. It then flips the
		/// sign of the supply lines so they read the same way as supply rows from the other
		/// documents.
		/// </summary>
		protected override void QueryJournalEntry()
		{
            string supplyPurchaseValue;
            // Builds the IN list for SupplyPurchase. With both flags on it becomes "IN ('S',
            // 'P')"; with only supply on it becomes "IN ('S')".
            if (myCriteria.IncludePurchaseTax && myCriteria.IncludeSupplyTax)
            {
                supplyPurchaseValue = "'S', 'P'";
            }
            else if (myCriteria.IncludeSupplyTax)
            {
                supplyPurchaseValue = "'S'";
            }
            else if (myCriteria.IncludePurchaseTax)
            {
                supplyPurchaseValue = "'P'";
            }
            else
            {
                supplyPurchaseValue = "";
            }

			StringBuilder sqlCmd = new StringBuilder(1024);
			// DocType is always 'JE' here, and DealWith takes the journal header's Description.
			sqlCmd.Append("select 'JE' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, B.InclusiveTax, A.Description AS DealWith, C.AccNo, C.Description AS AccDescription, C.InputTaxType, C.OutputTaxType, B.Description, B.ProjNo, B.DeptNo, ");
            // Amounts are debit minus credit, with null sides treated as 0. For example, TaxableDR
            // 107 with TaxDR 7 on an inclusive line gives 107 - 0 - 7 + 0 = 100. A credit-side
            // line with TaxableCR 100 gives -100.
            sqlCmd.Append("B.SupplyPurchase, B.TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, CASE B.InclusiveTax WHEN 'F' THEN ISNULL(B.TaxableDR, 0) - ISNULL(B.TaxableCR, 0) ELSE ISNULL(B.TaxableDR, 0) - ISNULL(B.TaxableCR, 0) - ISNULL(B.TaxDR, 0) + ISNULL(B.TaxCR, 0) END as TaxableAmt, CASE A.InclusiveTax WHEN 'F' THEN ISNULL(B.TaxCurrencyTaxableDR, 0) - ISNULL(B.TaxCurrencyTaxableCR, 0) ELSE ISNULL(B.TaxCurrencyTaxableDR, 0) - ISNULL(B.TaxCurrencyTaxableCR, 0) - ISNULL(B.TaxCurrencyTaxDR, 0) + ISNULL(B.TaxCurrencyTaxCR, 0) END as LocalTaxableAmt, B.TaxRate, ISNULL(B.TaxDR, 0) - ISNULL(B.TaxCR, 0) as Tax, B.TaxAdjustment, ISNULL(B.TaxCurrencyTaxDR, 0) - ISNULL(B.TaxCurrencyTaxCR, 0) as LocalTax, B.LocalTaxAdjustment, B.TaxBName, B.TaxBRNo, B.TaxRegisterNo, B.TaxPermitNo, B.TaxExportCountry, B.TaxRefNo, ISNULL(B.DR, 0) - ISNULL(B.CR, 0) as Amount ");
			sqlCmd.Append("from JE A, JEDTL B LEFT OUTER JOIN TaxType T ON B.TaxType=T.TaxType, GLMAST C ");
            // Keeps journals with no source type or with source type 'GI', which is passed into
            // the IN list through the format argument.
            sqlCmd.AppendFormat("where A.DocKey=B.DocKey and B.AccNo=C.AccNo and (A.SourceType Is Null OR A.SourceType in ('{0}')) and B.SupplyPurchase IN ({1}) ",
                                       "GI",
                                       supplyPurchaseValue);

			if (!myCriteria.IncludeEmptyTaxCode)
			{
				sqlCmd.Append("and B.TaxType IS NOT NULL ");
			}

			if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
			{
				sqlCmd.Append("and A.Cancelled = 'F' ");
			}
			else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
			{
				sqlCmd.Append("and A.Cancelled = 'T' ");
			}

			sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
			if (myCriteria.FilterDocDate)
			{
				sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
			}

			if (myParameterSQL.Length > 0)
			{
				sqlCmd.Append(" AND " + myParameterSQL);
			}

			// The rows are loaded before the sign pass below, which works on the loaded table.
			myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParameters);

			//Amount needs to be reversed
			foreach (System.Data.DataRow row in myTaxTransactionAuditDataSet.Tables[TaxTransactionAudit_TableName].Rows)
			{
				// The loop walks every row of the shared table. The DocType and SupplyPurchase
				// checks limit the flip to journal supply rows, so purchase lines keep their
				// debit-minus-credit sign. For example, a supply line with TaxableCR 100 is loaded
				// as -100 and becomes 100.
				if (row["DocType"].ToString() == "JE" && row["SupplyPurchase"].ToString() == "S")
				{
					// Null columns are left null. Only present values are negated.
					if (!row.IsNull("TaxableAmt"))
						row["TaxableAmt"] = -(CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]));
					if (!row.IsNull("Tax"))
						row["Tax"] = -(CYDETOR.Data.Convert.ToDecimal(row["Tax"]));
					if (!row.IsNull("LocalTaxableAmt"))
						row["LocalTaxableAmt"] = -(CYDETOR.Data.Convert.ToDecimal(row["LocalTaxableAmt"]));
					if (!row.IsNull("LocalTax"))
						row["LocalTax"] = -(CYDETOR.Data.Convert.ToDecimal(row["LocalTax"]));

					// Adjustments are loaded straight from the line with no debit or credit split,
					// yet they are flipped together with the other amounts.
					if (!row.IsNull("TaxAdjustment"))
						row["TaxAdjustment"] = -CYDETOR.Data.Convert.ToDecimal(row["TaxAdjustment"]);
					if (!row.IsNull("LocalTaxAdjustment"))
						row["LocalTaxAdjustment"] = -CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]);
					// Amount was loaded as DR minus CR and is flipped like the tax figures, so all
					// amounts on a supply row keep one sign.
					if (!row.IsNull("Amount"))
						row["Amount"] = -CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
				}
			}
		}

		/// <summary>
		/// Loads receivable invoice lines, tagged as supplies, only when supply tax is included.
		/// </summary>
		protected override void QueryARInvoice()
		{
			StringBuilder sqlCmd = new StringBuilder(1024);

            if (myCriteria.IncludeSupplyTax)
            {
                // The inclusive flag comes from the invoice header A, not the line. DealWith and
                // the tax party fields come from the debtor.
                sqlCmd.Append("select 'RI' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, A.InclusiveTax, D.CompanyName AS DealWith, C.AccNo, C.Description AS AccDescription, C.InputTaxType, C.OutputTaxType, B.Description, B.ProjNo, B.DeptNo, ");
                // TaxRefNo is always empty for these rows. Tax is taken off TaxableAmt only for
                // tax-inclusive invoices.
                sqlCmd.Append("'S' as SupplyPurchase, B.TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, CASE A.InclusiveTax WHEN 'F' THEN B.TaxableAmt ELSE B.TaxableAmt - B.Tax END AS TaxableAmt, CASE A.InclusiveTax WHEN 'F' THEN B.TaxCurrencyTaxableAmt ELSE B.TaxCurrencyTaxableAmt - B.TaxCurrencyTax END AS LocalTaxableAmt, B.TaxRate, B.Tax, B.TaxAdjustment, B.TaxCurrencyTax AS LocalTax, B.LocalTaxAdjustment, D.CompanyName as TaxBName, D.RegisterNo as TaxBRNo, D.TaxRegisterNo, B.TaxPermitNo, B.TaxExportCountry, '' as TaxRefNo, B.Amount ");
                // The debtor is an inner join, so invoice lines whose DebtorCode has no DEBTOR row
                // are left out.
                sqlCmd.Append("from ARInvoice A, ARInvoiceDTL B LEFT OUTER JOIN TaxType T ON B.TaxType=T.TaxType, GLMAST C, DEBTOR D ");
                sqlCmd.Append("where A.DocKey=B.DocKey and B.AccNo=C.AccNo and A.DebtorCode=D.AccNo ");

				if (!myCriteria.IncludeEmptyTaxCode)
				{
					sqlCmd.Append("and B.TaxType IS NOT NULL ");
				}

				if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
				{
					sqlCmd.Append("and A.Cancelled = 'F' ");
				}
				else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
				{
					sqlCmd.Append("and A.Cancelled = 'T' ");
				}

				sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
				if (myCriteria.FilterDocDate)
				{
					sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
				}

                if (myParameterSQL.Length > 0)
                {
                    sqlCmd.Append(" AND " + myParameterSQL);
                }
				myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParameters);
            }
		}

		/// <summary>
		/// Receivable debit notes run regardless of the flags, and each line takes its
		/// SupplyPurchase from the line itself. The IN list decides which lines are kept.
		/// </summary>
		protected override void QueryARDN()
		{
            string supplyPurchaseValue;
            if (myCriteria.IncludePurchaseTax && myCriteria.IncludeSupplyTax)
            {
                supplyPurchaseValue = "'S', 'P'";
            }
            else if (myCriteria.IncludeSupplyTax)
            {
                supplyPurchaseValue = "'S'";
            }
            else if (myCriteria.IncludePurchaseTax)
            {
                supplyPurchaseValue = "'P'";
            }
            else
            {
                supplyPurchaseValue = "";
            }

			StringBuilder sqlCmd = new StringBuilder(1024);
			sqlCmd.Append("select 'RD' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, A.InclusiveTax, D.CompanyName AS DealWith, C.AccNo, C.Description AS AccDescription, C.InputTaxType, C.OutputTaxType, B.Description, B.ProjNo, B.DeptNo, ");
            // Amounts keep their stored sign. They use the header's inclusive flag for the tax
            // deduction, as receivable invoices do.
            sqlCmd.Append("B.SupplyPurchase, B.TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, CASE A.InclusiveTax WHEN 'F' THEN B.TaxableAmt ELSE B.TaxableAmt - B.Tax END AS TaxableAmt, CASE A.InclusiveTax WHEN 'F' THEN B.TaxCurrencyTaxableAmt ELSE B.TaxCurrencyTaxableAmt - B.TaxCurrencyTax END AS LocalTaxableAmt, B.TaxRate, B.Tax, B.TaxAdjustment, B.TaxCurrencyTax AS LocalTax, B.LocalTaxAdjustment, D.CompanyName as TaxBName, D.RegisterNo as TaxBRNo, D.TaxRegisterNo, B.TaxPermitNo, B.TaxExportCountry, '' as TaxRefNo, B.Amount ");
			sqlCmd.Append("from ARDN A, ARDNDTL B LEFT OUTER JOIN TaxType T ON B.TaxType=T.TaxType, GLMAST C, DEBTOR D ");
			// Receives the same IN list built above. For example, only purchase tax included gives
			// "IN ('P')".
			sqlCmd.AppendFormat("where A.DocKey=B.DocKey and B.AccNo=C.AccNo and A.DebtorCode=D.AccNo and B.SupplyPurchase IN ({0}) ", 
                                       supplyPurchaseValue);

			if (!myCriteria.IncludeEmptyTaxCode)
			{
				sqlCmd.Append("and B.TaxType IS NOT NULL ");
			}

			if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
			{
				sqlCmd.Append("and A.Cancelled = 'F' ");
			}
			else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
			{
				sqlCmd.Append("and A.Cancelled = 'T' ");
			}

			sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
			if (myCriteria.FilterDocDate)
			{
				sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
			}

			if (myParameterSQL.Length > 0)
			{
				sqlCmd.Append(" AND " + myParameterSQL);
			}
			myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParameters);
		}

		/// <summary>
		/// Loads receivable credit notes with all amounts negated, so they reduce the totals
		/// against invoices and debit notes.
		/// </summary>
		protected override void QueryARCN()
		{
            string supplyPurchaseValue;
            if (myCriteria.IncludePurchaseTax && myCriteria.IncludeSupplyTax)
            {
                supplyPurchaseValue = "'S', 'P'";
            }
            else if (myCriteria.IncludeSupplyTax)
            {
                supplyPurchaseValue = "'S'";
            }
            else if (myCriteria.IncludePurchaseTax)
            {
                supplyPurchaseValue = "'P'";
            }
            else
            {
                supplyPurchaseValue = "";
            }

			StringBuilder sqlCmd = new StringBuilder(1024);
			sqlCmd.Append("select 'RC' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, A.InclusiveTax, D.CompanyName AS DealWith, C.AccNo, C.Description AS AccDescription, C.InputTaxType, C.OutputTaxType, B.Description, B.ProjNo, B.DeptNo, ");
            // The inclusive case is written as Tax minus TaxableAmt, which is the negated net
            // figure. For example, TaxableAmt 107 and Tax 7 give -100, while a non-inclusive
            // TaxableAmt 100 gives -100 directly.
            sqlCmd.Append("B.SupplyPurchase, B.TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, CASE A.InclusiveTax WHEN 'F' THEN -B.TaxableAmt ELSE B.Tax - B.TaxableAmt END AS TaxableAmt, CASE A.InclusiveTax WHEN 'F' THEN -B.TaxCurrencyTaxableAmt ELSE B.TaxCurrencyTax - B.TaxCurrencyTaxableAmt END AS LocalTaxableAmt, B.TaxRate, -B.Tax AS Tax, -B.TaxAdjustment AS TaxAdjustment, -B.TaxCurrencyTax AS LocalTax, -B.LocalTaxAdjustment AS LocalTaxAdjustment, D.CompanyName as TaxBName, D.RegisterNo as TaxBRNo, D.TaxRegisterNo, B.TaxPermitNo, B.TaxExportCountry, '' as TaxRefNo, -B.Amount AS Amount ");
			sqlCmd.Append("from ARCN A, ARCNDTL B LEFT OUTER JOIN TaxType T ON B.TaxType=T.TaxType, GLMAST C, DEBTOR D ");
			// Filters on line-level SupplyPurchase in the same way as the debit-note query.
			sqlCmd.AppendFormat("where A.DocKey=B.DocKey and B.AccNo=C.AccNo and A.DebtorCode=D.AccNo and B.SupplyPurchase IN ({0}) ", 
                                       supplyPurchaseValue);

			if (!myCriteria.IncludeEmptyTaxCode)
			{
				sqlCmd.Append("and B.TaxType IS NOT NULL ");
			}

			if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
			{
				sqlCmd.Append("and A.Cancelled = 'F' ");
			}
			else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
			{
				sqlCmd.Append("and A.Cancelled = 'T' ");
			}

			sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
			if (myCriteria.FilterDocDate)
			{
				sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
			}

			if (myParameterSQL.Length > 0)
			{
				sqlCmd.Append(" AND " + myParameterSQL);
			}
			myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParameters);
		}

		/// <summary>
		/// Loads payable invoice lines, tagged as purchases, only when purchase tax is included.
		/// </summary>
		protected override void QueryAPInvoice()
		{
            StringBuilder sqlCmd = new StringBuilder(1024);

			if (myCriteria.IncludePurchaseTax)
			{
                sqlCmd.Append("select 'PB' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, A.InclusiveTax, D.CompanyName AS DealWith, C.AccNo, C.Description AS AccDescription, C.InputTaxType, C.OutputTaxType, B.Description, B.ProjNo, B.DeptNo, ");
                // TaxExportCountry and TaxRefNo are always empty for payable invoices. The party
                // fields come from the creditor.
                sqlCmd.Append("'P' as SupplyPurchase, B.TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, CASE A.InclusiveTax WHEN 'F' THEN B.TaxableAmt ELSE B.TaxableAmt - B.Tax END AS TaxableAmt, CASE A.InclusiveTax WHEN 'F' THEN B.TaxCurrencyTaxableAmt ELSE B.TaxCurrencyTaxableAmt - B.TaxCurrencyTax END AS LocalTaxableAmt, B.TaxRate, B.Tax, B.TaxAdjustment, B.TaxCurrencyTax AS LocalTax, B.LocalTaxAdjustment, D.CompanyName as TaxBName, D.RegisterNo as TaxBRNo, D.TaxRegisterNo, B.TaxPermitNo, '' as TaxExportCountry, '' as TaxRefNo, B.Amount ");
                // The creditor is an inner join, so lines on invoices with an unmatched
                // CreditorCode are left out.
                sqlCmd.Append("from APInvoice A, APInvoiceDTL B LEFT OUTER JOIN TaxType T ON B.TaxType=T.TaxType, GLMAST C, CREDITOR D ");
				sqlCmd.Append("where A.DocKey=B.DocKey and B.AccNo=C.AccNo and A.CreditorCode=D.AccNo ");

				if (!myCriteria.IncludeEmptyTaxCode)
				{
					sqlCmd.Append("and B.TaxType IS NOT NULL ");
				}

				if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
				{
					sqlCmd.Append("and A.Cancelled = 'F' ");
				}
				else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
				{
					sqlCmd.Append("and A.Cancelled = 'T' ");
				}

				sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
				if (myCriteria.FilterDocDate)
				{
					sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
				}

                if (myParameterSQL.Length > 0)
                {
                    sqlCmd.Append(" AND " + myParameterSQL);
                }
				myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParameters);
			}
		}

		/// <summary>
		/// Payable debit notes work like receivable debit notes, but the party comes from the
		/// creditor and the export country is left empty.
		/// </summary>
		protected override void QueryAPDN()
		{
            string supplyPurchaseValue;
            if (myCriteria.IncludePurchaseTax && myCriteria.IncludeSupplyTax)
            {
                supplyPurchaseValue = "'S', 'P'";
            }
            else if (myCriteria.IncludeSupplyTax)
            {
                supplyPurchaseValue = "'S'";
            }
            else if (myCriteria.IncludePurchaseTax)
            {
                supplyPurchaseValue = "'P'";
            }
            else
            {
                supplyPurchaseValue = "";
            }

			StringBuilder sqlCmd = new StringBuilder(1024);
			sqlCmd.Append("select 'PD' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, A.InclusiveTax, D.CompanyName AS DealWith, C.AccNo, C.Description AS AccDescription, C.InputTaxType, C.OutputTaxType, B.Description, B.ProjNo, B.DeptNo, ");
            // Amounts keep their stored sign. Tax is taken off only when the header is
            // tax-inclusive.
            sqlCmd.Append("B.SupplyPurchase, B.TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, CASE A.InclusiveTax WHEN 'F' THEN B.TaxableAmt ELSE B.TaxableAmt - B.Tax END AS TaxableAmt, CASE A.InclusiveTax WHEN 'F' THEN B.TaxCurrencyTaxableAmt ELSE B.TaxCurrencyTaxableAmt - B.TaxCurrencyTax END AS LocalTaxableAmt, B.TaxRate, B.Tax, B.TaxAdjustment, B.TaxCurrencyTax AS LocalTax, B.LocalTaxAdjustment, D.CompanyName as TaxBName, D.RegisterNo as TaxBRNo, D.TaxRegisterNo, B.TaxPermitNo, '' as TaxExportCountry, '' as TaxRefNo, B.Amount ");
			sqlCmd.Append("from APDN A, APDNDTL B LEFT OUTER JOIN TaxType T ON B.TaxType=T.TaxType, GLMAST C, CREDITOR D ");
			// Line-level SupplyPurchase is filtered by the IN list built from the flags.
			sqlCmd.AppendFormat("where A.DocKey=B.DocKey and B.AccNo=C.AccNo and A.CreditorCode=D.AccNo and B.SupplyPurchase IN ({0}) ", 
                                       supplyPurchaseValue);

			if (!myCriteria.IncludeEmptyTaxCode)
			{
				sqlCmd.Append("and B.TaxType IS NOT NULL ");
			}

			if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
			{
				sqlCmd.Append("and A.Cancelled = 'F' ");
			}
			else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
			{
				sqlCmd.Append("and A.Cancelled = 'T' ");
			}

			sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
			if (myCriteria.FilterDocDate)
			{
				sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
			}

			if (myParameterSQL.Length > 0)
			{
				sqlCmd.Append(" AND " + myParameterSQL);
			}
			myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParameters);
		}

		/// <summary>
		/// Payable credit notes are negated in SQL, in the same way as receivable credit notes.
		/// </summary>
		protected override void QueryAPCN()
		{
            string supplyPurchaseValue;
            if (myCriteria.IncludePurchaseTax && myCriteria.IncludeSupplyTax)
            {
                supplyPurchaseValue = "'S', 'P'";
            }
            else if (myCriteria.IncludeSupplyTax)
            {
                supplyPurchaseValue = "'S'";
            }
            else if (myCriteria.IncludePurchaseTax)
            {
                supplyPurchaseValue = "'P'";
            }
            else
            {
                supplyPurchaseValue = "";
            }

			StringBuilder sqlCmd = new StringBuilder(1024);
			sqlCmd.Append("select 'PC' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.ToTaxCurrencyRate, A.GLTrxID, A.InclusiveTax, D.CompanyName AS DealWith, C.AccNo, C.Description AS AccDescription, C.InputTaxType, C.OutputTaxType, B.Description, B.ProjNo, B.DeptNo, ");
            // For example, an inclusive line with TaxableAmt 53.5 and Tax 3.5 gives TaxableAmt
            // -50, Tax -3.5 and Amount negated.
            sqlCmd.Append("B.SupplyPurchase, B.TaxType, T.IRASTaxCode, T.Description as TaxTypeDescription, CASE A.InclusiveTax WHEN 'F' THEN -B.TaxableAmt ELSE B.Tax - B.TaxableAmt END AS TaxableAmt, CASE A.InclusiveTax WHEN 'F' THEN -B.TaxCurrencyTaxableAmt ELSE B.TaxCurrencyTax - B.TaxCurrencyTaxableAmt END AS LocalTaxableAmt, B.TaxRate, -B.Tax AS Tax, -B.TaxAdjustment AS TaxAdjustment, -B.TaxCurrencyTax AS LocalTax, -B.LocalTaxAdjustment AS LocalTaxAdjustment, D.CompanyName as TaxBName, D.RegisterNo as TaxBRNo, D.TaxRegisterNo, B.TaxPermitNo, '' as TaxExportCountry, '' as TaxRefNo, -B.Amount AS Amount ");
			sqlCmd.Append("from APCN A, APCNDTL B LEFT OUTER JOIN TaxType T ON B.TaxType=T.TaxType, GLMAST C, CREDITOR D ");
			sqlCmd.AppendFormat("where A.DocKey=B.DocKey and B.AccNo=C.AccNo and A.CreditorCode=D.AccNo and B.SupplyPurchase IN ({0}) ", 
                                       supplyPurchaseValue);

			if (!myCriteria.IncludeEmptyTaxCode)
			{
				sqlCmd.Append("and B.TaxType IS NOT NULL ");
			}

			if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.ExcludeCancelledDocument)
			{
				sqlCmd.Append("and A.Cancelled = 'F' ");
			}
			else if (myCriteria.CancelledDocumentOption == CancelledDocumentOption.OnlyCancelledDocument)
			{
				sqlCmd.Append("and A.Cancelled = 'T' ");
			}

			sqlCmd.Append("and ISNULL(A.TaxDate, A.DocDate) >= @FromTaxDate and ISNULL(A.TaxDate, A.DocDate) <= @ToTaxDate ");
			if (myCriteria.FilterDocDate)
			{
				sqlCmd.Append("and A.DocDate >= @FromDate and A.DocDate <= @ToDate ");
			}

			if (myParameterSQL.Length > 0)
			{
				sqlCmd.Append(" AND " + myParameterSQL);
			}
			// Appends the credit-note rows to the same shared table as every other query in this
			// class.
			myDBSetting.LoadDataSet(myTaxTransactionAuditDataSet, TaxTransactionAudit_TableName, sqlCmd.ToString(), false, myParameters);
        }
    }
}
