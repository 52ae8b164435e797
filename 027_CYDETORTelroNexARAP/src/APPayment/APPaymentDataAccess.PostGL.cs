/*
 * Builds the general-ledger and opening-balance postings for one AP payment document and, for
 * returned cheques, its bank transactions. PostGL first handles deletion and cancellation by
 * removing earlier postings and returning null. Otherwise it runs in three passes over the same
 * GLTrans and OBTrans: foreign-currency gain/loss per knock-off detail, then bank charges and
 * their tax per payment line, then the payment and withholding tax themselves, split across the
 * rows from GetPostingData. Every entry takes a key from one counter, deKeyOrg. When post is true,
 * the GL is handed to the BeforePostGL script and then saved, and the opening balance is saved
 * too.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.WithholdingTax;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public abstract partial class APPaymentDataAccess
	{
		#region GetPostingData
		protected GLTrans PostGL(DataSet ds, DataSet documents, string userID, DBSetting dbSetting, bool post, APPaymentEntity paymentEntity)
		{
			// Source document type under which GL, opening-balance and bank transactions for this
			// payment are stored and removed.
			const string docType = "PP";

			DataRow paymentRow = ds.Tables[APPAYMENT_TABLE].Rows[0];
			GLTransCommand c = GLTransCommand.Create(dbSetting);
			OBTransCommand oc = OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);

			if (paymentRow.RowState == DataRowState.Deleted)
			{
				// A deleted row only exposes its Original version, so the cancelled flag and
				// DocKey are read from it; a document already cancelled had its postings removed
				// at cancel time, so nothing is removed again.
				if (!Convert.TextToBoolean(paymentRow[CANCELLED_COL, DataRowVersion.Original]))
				{
					// During year-end closing only the opening-balance side is removed and the GL
					// transactions are left in place.
					if (!YearEndClosing)
					{
						c.Remove(docType, Convert.ToInt64(paymentRow["DocKey", DataRowVersion.Original]));
					}
					oc.Remove(docType, Convert.ToInt64(paymentRow["DocKey", DataRowVersion.Original]));
				}
				return null;
			}
			string accNoAlias = "CreditorCode";
			if (paymentRow.RowState == DataRowState.Modified)
			{
				bool cancelled = Convert.TextToBoolean(paymentRow[CANCELLED_COL]);
				bool cancelledOrg = Convert.TextToBoolean(paymentRow[CANCELLED_COL, DataRowVersion.Original]);
				// Only the change from not cancelled to cancelled removes postings here; a row
				// that stays cancelled falls through to the next check and also returns null.
				if (cancelled != cancelledOrg && cancelled)
				{
					c.Remove(docType, Convert.ToInt64(paymentRow["DocKey"]));
					oc.Remove(docType, Convert.ToInt64(paymentRow["DocKey", DataRowVersion.Original]));
					return null;
				}
			}
			
			if (Convert.TextToBoolean(paymentRow[CANCELLED_COL]))
				return null;

			// The stored GL transaction id is passed in so reposting replaces the earlier
			// transaction; zero means none yet, handled at save time.
			GLTrans gl = new GLTrans(docType, Convert.ToInt64(paymentRow["DocKey"]), Convert.ToInt64(paymentRow[GLTRXID_COL]), dbSetting);
			OBTrans ob = new OBTrans(docType, Convert.ToInt64(paymentRow["DocKey"]));
			// When set, gain/loss entries that do not use the knock-off's own project and
			// department take the payment header's instead of the invoice line's.
			bool postByOwnerProjectDepartment = DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.GLLogic.PostByOwnerProjectDepartment());

			string accNo = paymentRow[accNoAlias].ToString();
			string gainAccount = string.Empty;
			string lossAccount = string.Empty;
			string gainLossJournalType = string.Empty;
			// Gain/loss accounts and journal type are looked up for the creditor account, which is
			// also the control account on every entry below.
			GetGainLossAccData(accNo, ref gainAccount, ref lossAccount, ref gainLossJournalType);

			string docNo = paymentRow["DocNo"].ToString();
			DateTime docDate = System.Convert.ToDateTime(paymentRow["DocDate"]);

			// preFiscalYear means the document predates the fiscal year, so its effect goes to
			// opening balances; preActualData is true when the document date is on or after the
			// actual-data start, and gates real GL entries.
			bool preFiscalYear = (docDate.CompareTo(FiscalYearStartPeriod.Date) < 0);
			bool preActualData = (docDate.CompareTo(ActualDataStartPeriod.Date) >= 0);

			// Knock-off document types that select which detail table holds the project and
			// department of a knocked-off line.
			string glDocTypeInvoice = "PB";
			string glDocTypeDN = "PD";

			// deKeyOrg starts one below the first key, and every entry pre-increments it, so the
			// first entry uses deKey itself.
			long deKey = gl.NewDEKey();
			long deKeyOrg = deKey - 1;

			TaxType taxType = TaxType.Create(dbSetting);

			foreach (DataRow knockOffRow in ds.Tables[APPAYMENTKNOCKOFF_TABLE].Rows)
			{
				if (knockOffRow.RowState == DataRowState.Deleted)
					continue;

				// Details belonging to this knock-off, matched on KnockOffKey through a DataTable
				// filter expression.
				DataRow[] detailRows = ds.Tables[APPAYMENTKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + knockOffRow["KnockOffKey"]);

				string knockOffDocType = knockOffRow[KNOCKOFFDOCTYPE_COL].ToString();
				DataTable docDTL = null;
				if (knockOffDocType == glDocTypeInvoice)
					docDTL = documents.Tables[APINVOICEDTL_TABLE];
				else if (knockOffDocType == glDocTypeDN)
					docDTL = documents.Tables[APDNDTL_TABLE];

				object gainLossDate = knockOffRow[GAINLOSSDATE_COL];
				if (gainLossDate != DBNull.Value)
				{
					// A gain/loss date between the fiscal-year start and the actual-data start is
					// moved forward to the actual-data start, and the new date is written back to
					// the knock-off row as well as used below.
					if (System.Convert.ToDateTime(gainLossDate).CompareTo(ActualDataStartPeriod.Date) < 0)
						if (System.Convert.ToDateTime(gainLossDate).CompareTo(FiscalYearStartPeriod.Date) >= 0)
							knockOffRow[GAINLOSSDATE_COL] = gainLossDate = ActualDataStartPeriod.Date;
				}

				for (int i = 0; i < detailRows.Length; i++)
				{
					decimal payAmt = Convert.ToDecimal(detailRows[i]["LocalPaymentAmt"]);
					// Gain or loss in local currency is the invoice's local amount less the local
					// amount paid; for example 1,050 invoiced against 1,000 paid gives +50, posted
					// to the gain account.
					decimal gainLoss = Convert.ToDecimal(detailRows[i][LOCALINVOICEAMT_COL]) - payAmt;
					if (gainLoss != 0)
					{
						object knockOffDtlKey = detailRows[i][KNOCKOFFDTLKEY_COL];

						// Project and department come first from the knocked-off invoice or
						// debit-note line, found by its primary key.
						object projNo = docDTL.Rows.Find(knockOffDtlKey)["ProjNo"];
						object deptNo = docDTL.Rows.Find(knockOffDtlKey)["DeptNo"];

						// The knock-off's own project and department, flagged by "T", override
						// both the line's and the header's.
						if (knockOffRow["UseProjDept"].ToString() == "T")
						{
							projNo = knockOffRow["ProjNo"];
							deptNo = knockOffRow["DeptNo"];
						}
						else if (postByOwnerProjectDepartment)
						{
							projNo = paymentRow["ProjNo"];
							deptNo = paymentRow["DeptNo"];
						}

						string deAccNo = gainLoss > 0 ? gainAccount : lossAccount;
						string description = gainLoss > 0 ? Localizer.GetString(APPaymentString.ForeignCurrencyGain) : Localizer.GetString(APPaymentString.ForeignCurrencyLoss);

						// Gain/loss dated before the fiscal year only adjusts the creditor's
						// opening balance, with zero foreign amount and the gain/loss as local
						// amount.
						if (System.Convert.ToDateTime(gainLossDate).CompareTo(FiscalYearStartPeriod.Date) < 0)
						{
							ob.Add(accNo, projNo, deptNo, 0, gainLoss);
						}
						else
						{
							// The two single entries share one key and carry opposite amounts, so
							// creditor and gain/loss account balance each other.
							deKeyOrg++;
							gl.AddSingleEntry(deKeyOrg, accNo, deAccNo, gainLossJournalType, projNo, deptNo, myGeneralSetting.LocalCurrencyCode, 0, 1, gainLoss, System.Convert.ToDateTime(gainLossDate), description, docNo, "", null, Convert.ToInt64(knockOffDtlKey));
							gl.AddSingleEntry(deKeyOrg, deAccNo, accNo, gainLossJournalType, projNo, deptNo, myGeneralSetting.LocalCurrencyCode, 1, 1, -gainLoss, System.Convert.ToDateTime(gainLossDate), description, docNo, "", null, Convert.ToInt64(knockOffDtlKey));
						}
					}
				}
			}

			DataTable methodData = GetPaymentMethodData();

			string paymentDesc = paymentRow[DESCRIPTION_COL].ToString();
			object projNoHeader = paymentRow["ProjNo"];
			object deptNoHeader = paymentRow["DeptNo"];
			string currencyCode = paymentRow[CURRENCYCODE_COL].ToString();
			decimal currencyRate = Convert.ToDecimal(paymentRow[TOCREDITORRATE_COL]);
			decimal homeRate = Convert.ToDecimal(paymentRow[TOHOMERATE_COL]);

			// Posting rows for the knocked-off documents; the payment loop below consumes them in
			// order, zeroing UnroundedOrgAmount as it goes, so later payment lines and withholding
			// tax continue where earlier ones stopped.
			DataTable glTransTable = GetPostingData(ds, documents, dbSetting);
			
			// Payment lines are processed in sequence order because the row consumption above
			// depends on that order.
			DataView view = new DataView(ds.Tables[APPAYMENTDTL_TABLE]);
			view.Sort = SEQ_COL;
			DataTable wtDT = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];
			CYDETOR.TelroNex.WithholdingTax.WithholdingTax wtAPI = CYDETOR.TelroNex.WithholdingTax.WithholdingTax.Create(dbSetting);
			
			bool usingBankAccountDescription = DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.PostDocumentDescriptionToAPPaymentBankAccounts());
			bool usingAccountDescription = DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.PostDocumentDescriptionToAPPaymentAccounts());
			// The creditor's company name is the fallback description when document descriptions
			// are not configured for posting.
			string creditorDescription = GetCreditorCompanyName(paymentRow["CreditorCode"].ToString());


			foreach (DataRowView paymentDtlRow in view)
			{
				long dtlKey = Convert.ToInt64(paymentDtlRow["DtlKey"]);

				string pm = paymentDtlRow[PAYMENTMETHOD_COL].ToString();
				string chequeBankAccount = string.Empty;
				string bankChargeAccount = string.Empty;
				string bankJournal = string.Empty;
				string bankCurrCode = string.Empty;
				decimal bankRate = Convert.ToDecimal(paymentDtlRow[TOBANKRATE_COL]);

				// Withholding-tax rows for this payment line, skipping deleted rows whose current
				// values cannot be read.
				List<DataRow> wtRows = (from x in wtDT.AsEnumerable()
										where x.RowState != DataRowState.Deleted && x.Field<long>("DtlKey") == dtlKey
										select x).ToList();

				// Bank, charge account, journal and currency come from the payment method; an
				// unknown method leaves them empty.
				DataRow methodRow = methodData.Rows.Find(pm);
				if (methodRow != null)
				{
					chequeBankAccount = methodRow["BankAccount"].ToString();
					bankChargeAccount = methodRow["BankChargeAccount"].ToString();
					bankJournal = methodRow["JournalType"].ToString();
					bankCurrCode = methodRow[CURRENCYCODE_COL].ToString();
				}

				string chequeNo = paymentDtlRow[CHEQUENO_COL].ToString();
				decimal bankCharge = Convert.ToDecimal(paymentDtlRow[BANKCHARGE_COL]);
				string bankChargeTaxType = paymentDtlRow[BANKCHARGETAXTYPE_COL].ToString();
				if (bankChargeTaxType.Length > 0)
				{
					decimal tempBankChargeTaxRate = Convert.ToDecimal(paymentDtlRow[BANKCHARGETAXRATE_COL]);
				}
				// Bank charges are posted in bank currency with the rate homeRate / bankRate; for
				// example homeRate 4.2 and bankRate 1 gives 4.2.
				if (bankCharge > 0)
				{
					if (preActualData)
					{
						deKeyOrg++;
						gl.AddSingleEntry(deKeyOrg, bankChargeAccount, chequeBankAccount, bankJournal,paymentDtlRow[BANKCHARGEPROJNO_COL], paymentDtlRow[BANKCHARGEDEPTNO_COL],
											  bankCurrCode, myDecimalSetting.RoundCurrencyRate(homeRate/bankRate), myDecimalSetting.RoundCurrencyRate(homeRate / bankRate),
											  bankCharge, docDate, paymentDesc, docNo, chequeNo, bankChargeTaxType, dtlKey);
						gl.AddSingleEntry(deKeyOrg, chequeBankAccount, bankChargeAccount, bankJournal, paymentDtlRow[BANKCHARGEPROJNO_COL], paymentDtlRow[BANKCHARGEDEPTNO_COL],
											  bankCurrCode, 1, myDecimalSetting.RoundCurrencyRate(homeRate / bankRate), -bankCharge, docDate, "BANK CHARGES", docNo, chequeNo, null, dtlKey);
					}
				}
				decimal bankChargeTax = Convert.ToDecimal(paymentDtlRow[BANKCHARGETAX_COL]);
				if (bankChargeTaxType.Length > 0 && bankChargeTax > 0)
				{
					if (preActualData)
					{
						// Bank-charge tax goes to the tax type's account unless the tax type says
						// to use the transaction's own account, here the bank charge account.
						string accNo2 = taxType.GetTaxAccount(bankChargeTaxType);
						if (taxType.GetUseTransactionTaxAccount(bankChargeTaxType))
						{
							accNo2 = bankChargeAccount;
						}
						deKeyOrg++;
						gl.AddDoubleEntry(deKeyOrg, accNo2, chequeBankAccount, bankJournal, paymentDtlRow[BANKCHARGEPROJNO_COL], paymentDtlRow[BANKCHARGEDEPTNO_COL],
											  bankCurrCode, myDecimalSetting.RoundCurrencyRate(homeRate / bankRate), 1, myDecimalSetting.RoundCurrencyRate(homeRate / bankRate),
											  bankChargeTax, docDate, paymentDesc, "BANK CHARGES TAX", docNo, chequeNo, null, dtlKey);
					}
				}
				decimal paymentAmt = Convert.ToDecimal(paymentDtlRow["PaymentAmt"]);
				// A returned cheque posts the payment and then its reversal on the return date,
				// instead of settling the knocked-off rows.
				if (Convert.TextToBoolean(paymentDtlRow[ISRCHQ_COL]))
				{					
					if (preActualData)
					{
						// First pair moves the payment out of the bank on the document date; the
						// second reverses it on the returned-cheque date.
						deKeyOrg++;
						gl.AddDoubleEntry(deKeyOrg, chequeBankAccount, accNo, bankJournal, projNoHeader, deptNoHeader, currencyCode, bankRate, currencyRate,
							homeRate, -(Convert.ToDecimal(paymentDtlRow["PaymentAmt"])), docDate,usingBankAccountDescription ? paymentDesc : creditorDescription,
							usingAccountDescription ? paymentDesc : GetAccountDescription(chequeBankAccount, dbSetting), docNo, chequeNo, null, dtlKey);
						deKeyOrg++;
						gl.AddDoubleEntry(deKeyOrg, accNo, chequeBankAccount, bankJournal, projNoHeader, deptNoHeader, currencyCode, currencyRate, bankRate,
							homeRate, -(Convert.ToDecimal(paymentDtlRow["PaymentAmt"])), System.Convert.ToDateTime(paymentDtlRow[RCHQDATE_COL]),
							usingAccountDescription ? paymentDesc : GetAccountDescription(chequeBankAccount, dbSetting),
							usingBankAccountDescription ? paymentDesc : creditorDescription, docNo, chequeNo, null, dtlKey);
						// Withholding tax on a returned cheque is posted and reversed in the same
						// two steps.
						foreach (DataRow wt in wtRows)
						{
							string wtCode = wt[WTCODE_COL].ToString();
							string wtAccount = wtAPI.GetWithholdingTaxAccount(wtCode);
							if (Convert.ToDecimal(wt["WithholdingTax"]) != 0)
							{
								deKeyOrg++;
								gl.AddDoubleEntry(deKeyOrg, wtAccount, accNo, bankJournal, projNoHeader, deptNoHeader, currencyCode, bankRate, currencyRate,
									homeRate, -(Convert.ToDecimal(wt["WithholdingTax"])), docDate,
									creditorDescription, usingAccountDescription ?
									 paymentDesc : GetAccountDescription(wtAccount, dbSetting), docNo, chequeNo, null, dtlKey);
								deKeyOrg++;
								gl.AddDoubleEntry(deKeyOrg, accNo, wtAccount, bankJournal, projNoHeader, deptNoHeader, currencyCode, currencyRate, bankRate,
									homeRate, -(Convert.ToDecimal(wt["WithholdingTax"])), System.Convert.ToDateTime(paymentDtlRow[RCHQDATE_COL]), usingAccountDescription ?
									 paymentDesc : GetAccountDescription(wtAccount, dbSetting), creditorDescription, docNo, chequeNo, null, dtlKey);
							}
						}
					}
					else
					{
						// For a document dated before the actual-data start, only a return on or
						// after that start is posted, and only its reversing side.
						if (System.Convert.ToDateTime(paymentDtlRow[RCHQDATE_COL]).CompareTo(ActualDataStartPeriod.Date) >= 0)
						{
							// Before the fiscal year the original payment and withholding tax are
							// recorded as opening balances instead of GL entries.
							if (preFiscalYear)
							{
								decimal paymentAmount = Convert.ToDecimal(paymentDtlRow["PaymentAmt"]);
								ob.Add(accNo, projNoHeader, deptNoHeader, myDecimalSetting.RoundCurrency(paymentAmount * currencyRate),
									myDecimalSetting.RoundCurrency(paymentAmount * homeRate));

								if (Convert.ToDecimal(paymentDtlRow["WithholdingTax"]) != 0)
								{
									paymentAmount = Convert.ToDecimal(paymentDtlRow["WithholdingTax"]);
									ob.Add(accNo, projNoHeader, deptNoHeader, myDecimalSetting.RoundCurrency(paymentAmount * currencyRate),
										myDecimalSetting.RoundCurrency(paymentAmount * homeRate));
								}
							}
							deKeyOrg++;
							gl.AddDoubleEntry(deKeyOrg, accNo, chequeBankAccount, bankJournal, projNoHeader, deptNoHeader, currencyCode, currencyRate, bankRate, homeRate, -(Convert.ToDecimal(paymentDtlRow["PaymentAmt"])), System.Convert.ToDateTime(paymentDtlRow[RCHQDATE_COL]),
								usingAccountDescription ? paymentDesc : GetAccountDescription(chequeBankAccount, dbSetting),
								usingBankAccountDescription ? paymentDesc : creditorDescription, docNo, chequeNo, null, dtlKey);
							foreach (DataRow wt in wtRows)
							{
								string wtCode = wt[WTCODE_COL].ToString();
								string wtAccount = wtAPI.GetWithholdingTaxAccount(wtCode);
								if (Convert.ToDecimal(wt["WithholdingTax"]) != 0)
								{
									deKeyOrg++;
									gl.AddDoubleEntry(deKeyOrg, accNo, wtAccount, bankJournal, projNoHeader, deptNoHeader, currencyCode, currencyRate, bankRate,
										homeRate, -(Convert.ToDecimal(wt["WithholdingTax"])), System.Convert.ToDateTime(paymentDtlRow[RCHQDATE_COL]), usingAccountDescription ?
										 paymentDesc : GetAccountDescription(wtAccount, dbSetting), creditorDescription, docNo, chequeNo, null, dtlKey);
								}
							}
							// Two bank transactions record the outflow of payment plus withholding
							// on the document date under DtlKey, and the inflow back on the return
							// date under the negated DtlKey so the two keys stay distinct.
							BankTrans bt = new BankTrans(dbSetting, docType, Convert.ToInt64(paymentRow["DocKey"]));
							bt.Add(Convert.ToInt64(paymentDtlRow["DtlKey"]), docNo, docDate, chequeBankAccount,
								chequeNo, Convert.ToInt16(paymentDtlRow[FLOATDAY_COL]), paymentDesc, -Convert.ToDecimal(paymentDtlRow["PaymentAmt"]) - Convert.ToDecimal(paymentDtlRow["WithholdingTax"]));
							bt.Add(-Convert.ToInt64(paymentDtlRow["DtlKey"]), docNo, System.Convert.ToDateTime(paymentDtlRow[RCHQDATE_COL]), chequeBankAccount,
								chequeNo, Convert.ToInt16(paymentDtlRow[FLOATDAY_COL]), paymentDesc, Convert.ToDecimal(paymentDtlRow["PaymentAmt"]) + Convert.ToDecimal(paymentDtlRow["WithholdingTax"]));
							// Bank transactions are saved immediately and only when posting; the
							// GL and opening-balance saves happen after all lines.
							if (post)
								BankTransCommand.Create(dbSetting).Add(bt);
						}
					}
				}
				else
				{
					// sum and currencySum carry the cumulative bank-currency rounding across the
					// rows settled by this line; ob_sum and ob_currencySum do the same for opening
					// balances.
					decimal sum = 0;
					decimal currencySum = 0;
					decimal ob_sum = 0;
					decimal ob_currencySum = 0;
					foreach (DataRow glTrans in glTransTable.Rows)
					{
						// Stops once the line's amount is fully used; it is reduced by each row's
						// rounded OrgAmount and only an exact zero ends the loop.
						if (paymentAmt == 0)
						{
							break;
						}
						decimal orgAmount = Convert.ToDecimal(glTrans["OrgAmount"]);
						decimal unroundedOrgAmount = Convert.ToDecimal(glTrans["UnroundedOrgAmount"]);
						decimal localAmount = Convert.ToDecimal(glTrans["LocalAmount"]);

						// A zero unrounded amount marks a row already settled by an earlier line
						// or withholding tax, so it is skipped.
						if (unroundedOrgAmount == 0)
							continue;

						decimal amount2;
						// Equal rates reuse the row's own converted amount and a bank rate of 1
						// needs no conversion; otherwise the amount is converted cumulatively.
						if (currencyRate == bankRate)
						{
							amount2 = Convert.ToDecimal(glTrans["Amount2"]);
						}
						else if (bankRate == 1)
						{
							amount2 = unroundedOrgAmount;
						}
						else
						{
							// Rounding the running total and subtracting what was already assigned
							// keeps the parts adding up to the rounded total; at rate 0.333 over
							// three rows of 1.00, and if RoundCurrency keeps two places, the parts
							// are 0.33, 0.34 and 0.33.
							currencySum = currencySum + unroundedOrgAmount * bankRate;
							amount2 = myDecimalSetting.RoundCurrency(currencySum) - sum;
							sum = sum + amount2;
						}

						if (preActualData)
						{
							AddDoubleEntry(gl, ref deKeyOrg, accNo, chequeBankAccount, bankJournal, glTrans["ProjNo"], glTrans["DeptNo"], currencyCode,
								currencyRate, bankRate, homeRate, unroundedOrgAmount, localAmount, Convert.ToDecimal(glTrans["Amount2"]), amount2, docDate,
								usingAccountDescription ? paymentDesc : GetAccountDescription(chequeBankAccount, dbSetting), usingBankAccountDescription ? paymentDesc : creditorDescription, docNo, chequeNo, dtlKey);
						}
						if (preFiscalYear)
						{
							decimal amount;
							// The opening-balance foreign amount uses the same cumulative
							// rounding, with the creditor rate instead of the bank rate.
							if (currencyRate == 1)
							{
								amount = unroundedOrgAmount;
							}
							else
							{
								ob_currencySum = ob_currencySum + unroundedOrgAmount * currencyRate;
								amount = myDecimalSetting.RoundCurrency(ob_currencySum) - ob_sum;
								ob_sum = ob_sum + amount;
							}
							ob.Add(accNo, glTrans["ProjNo"], glTrans["DeptNo"], amount, localAmount);
						}
						// Marks this row as settled so no later payment line or withholding tax
						// uses it again.
						glTrans["UnroundedOrgAmount"] = 0;
						paymentAmt = paymentAmt - orgAmount;
					}

					// The accumulators restart for withholding tax, which continues from the first
					// unsettled row.
					sum = 0;
					currencySum = 0;
					ob_sum = 0;
					ob_currencySum = 0;
					// Each withholding-tax code settles further rows against its own account,
					// using the same rate selection and rounding as the payment.
					foreach (DataRow wt in wtRows)
					{
						string wtCode = wt[WTCODE_COL].ToString();
						string wtAccount = wtAPI.GetWithholdingTaxAccount(wtCode);
						decimal amount = Convert.ToDecimal(wt["WithholdingTax"]);
						foreach (DataRow glTrans in glTransTable.Rows)
						{
							if (amount == 0)
							{
								break;
							}
							decimal orgAmount = Convert.ToDecimal(glTrans["OrgAmount"]);
							decimal unroundedOrgAmount = Convert.ToDecimal(glTrans["UnroundedOrgAmount"]);
							decimal localAmount = Convert.ToDecimal(glTrans["LocalAmount"]);

							if (unroundedOrgAmount == 0)
								continue;

							decimal amount2;
							if (currencyRate == bankRate)
							{
								amount2 = Convert.ToDecimal(glTrans["Amount2"]);
							}
							else if (bankRate == 1)
							{
								amount2 = unroundedOrgAmount;
							}
							else
							{
								currencySum = currencySum + unroundedOrgAmount * bankRate;
								amount2 = myDecimalSetting.RoundCurrency(currencySum) - sum;
								sum = sum + amount2;
							}

							if (preActualData)
							{
								AddDoubleEntry(gl, ref deKeyOrg, accNo, wtAccount, bankJournal, glTrans["ProjNo"], glTrans["DeptNo"], currencyCode,
								   currencyRate, bankRate, homeRate, unroundedOrgAmount,
								   localAmount, Convert.ToDecimal(glTrans["Amount2"]), amount2, docDate, usingAccountDescription ?
									paymentDesc : GetAccountDescription(wtAccount, dbSetting),
								   creditorDescription, docNo, chequeNo, dtlKey);
							}
							if (preFiscalYear)
							{
								decimal amount3;
								if (currencyRate == 1)
								{
									amount3 = unroundedOrgAmount;
								}
								else
								{
									ob_currencySum = ob_currencySum + unroundedOrgAmount * currencyRate;
									amount3 = myDecimalSetting.RoundCurrency(ob_currencySum) - ob_sum;
									ob_sum = ob_sum + amount3;
								}
								ob.Add(accNo, glTrans["ProjNo"], glTrans["DeptNo"], amount3, localAmount);
							}
							glTrans["UnroundedOrgAmount"] = 0;
							amount = amount - orgAmount;
						}
					}
				}
			}

			if (post)
			{
				if (!YearEndClosing)
				{
					// A new GL transaction id is generated only when entries exist and none was
					// stored on the document.
					if (gl.Count > 0 && gl.GLTrxId == 0)
						gl.GLTrxId = GenerateGLTrxID(ds, dbSetting);
					// The BeforePostGL script runs on the finished GLTrans before it is saved, so
					// the script can still change the entries.
					APPaymentBeforePostGLEventArgs e = new APPaymentBeforePostGLEventArgs(paymentEntity, dbSetting, gl);
					paymentEntity.ScriptObject.RunMethod("BeforePostGL", new Type[] { e.GetType() }, new object[] { e });

					c.AddReplace(gl, userID);
				}
				
				// Opening balances are saved even during year-end closing, when the GL save is
				// skipped.
				oc.AddReplace(ob);
			}

			// Passes the count of keys used beyond the first, so the next document does not reuse
			// them; three entries leave deKeyOrg at deKey + 2 and pass 2.
			if (deKeyOrg - deKey > 0)
				gl.NewDEKey((uint)(deKeyOrg - deKey));
			return gl;
		}
		/// <summary>
		/// Adds a balanced pair under one new key: the first side posts the amounts on accNo, the
		/// mirror posts them negated on deAccNo, each with its own rate and converted amount so
		/// rounding can differ per side.
		/// </summary>
		private void AddDoubleEntry(GLTrans gl, ref long deKey, string accNo, string deAccNo, string journalType, object projNo, object deptNo,
			string currencyCode, decimal currencyRate, decimal deCurrencyRate, decimal homeRate, decimal orgAmount,
			decimal homeAmount,decimal amount,decimal deAmount, DateTime transDate, string description, string deDescription, string refNo1, string refNo2, long dtlKey)
		{
			deKey++;
			gl.AddSingleEntry(deKey, accNo, deAccNo, journalType, projNo, deptNo, currencyCode, currencyRate,
				homeRate, orgAmount, homeAmount, amount, transDate, description, refNo1, refNo2, null, dtlKey);
			gl.AddSingleEntry(deKey, deAccNo, accNo, journalType, projNo, deptNo, currencyCode, deCurrencyRate,
				homeRate, -orgAmount, -homeAmount, -deAmount, transDate, deDescription, refNo1, refNo2, null, dtlKey);
		}
		/// <summary>
		/// Reads the account's description from the chart of accounts by a parameterised query,
		/// returning an empty string when no row matches.
		/// </summary>
		private string GetAccountDescription(string accNo,DBSetting dbSetting)
		{
			object value = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNo);
			if (value != null)
				return value.ToString();
			return string.Empty;
		}

		#endregion
	}
}
