/*
 * Copies AP credit notes from the Paradox source (RCN with its detail and knock-off tables) into
 * the SQL APCN table, and relinks price-history rows to their documents. UpgradeAPCN makes two
 * passes over the same source rows. The first pass clears knock-offs on matching existing credit
 * notes. The second pass rebuilds each note's details, tax lines and knock-offs, then saves it.
 * Both passes match a source row to an existing APCN by creditor code and supplier CN number,
 * using one snapshot of APCN read before either pass. Option flags decide which rows are read and
 * which unchanged documents are skipped.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using System.IO;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
	public partial class UpgraderSQL : Upgrader
	{
		#region Private Variables
		/// <summary>
		/// 1753-01-01 and 9999-12-31 bound the SQL Server datetime range.
		/// </summary>
		private DateTime myMinSQLDate = new DateTime(1753, 1, 1);
		private DateTime myMaxSQLDate = new DateTime(9999, 12, 31);
		#endregion

		#region Internal - APCN
		/// <summary>
		/// Runs only if AP documents or opening balances are being upgraded. Otherwise it returns
		/// before touching either database.
		/// </summary>
		private void UpgradeAPCN()
		{
			String name = UpgradeAPCNName;

			OdbcCommand rcmd;
			if (myOption.UpgradeAPDocuments)
			{
				// Without smart import every RCN row is read. With smart import only rows having
				// no Source, or dated before the actual data start, are read.
				if (myOption.ARAPOption != ImportARAPOption.SmartImportARAP)
				{
					rcmd = new OdbcCommand("SELECT * FROM RCN ORDER BY RCNDate, RCNNo", myParadoxConn);
				}
				else
				{
					rcmd = new OdbcCommand("SELECT * FROM RCN WHERE (Source IS NULL) OR (RCNDate < ?) ORDER BY RCNDate, RCNNo", myParadoxConn);
					rcmd.Parameters.AddWithValue("RCNDate", myFiscalYear.ActualDataStartDate);
				}
			}
			else if (myOption.UpgradeOpeningBalance)
			{
				// When only opening balances are wanted, just the credit notes dated before the
				// actual data start are read.
				rcmd = new OdbcCommand("SELECT * FROM RCN WHERE (RCNDate < ?) ORDER BY RCNDate, RCNNo", myParadoxConn);
				rcmd.Parameters.AddWithValue("RCNDate", myFiscalYear.ActualDataStartDate);
			}
			else
			{
				return;
			}

			DataTable rtable = new DataTable();
			OdbcDataAdapter radapter = new OdbcDataAdapter(rcmd);
			radapter.Fill(rtable);

			// The detail, invoice knock-off and debit-note knock-off commands are built once and
			// re-run per credit note by swapping the RCNKey parameter. Their tables are cleared
			// before each fill.
			OdbcCommand pdcmd = new OdbcCommand("SELECT * FROM RCNDTL WHERE RCNKey=? ORDER BY Seq", myParadoxConn);
			DataTable pdtable = new DataTable();
			OdbcDataAdapter pdadapter = new OdbcDataAdapter(pdcmd);

			// Type 'B' payment lines point at BILL rows, and type 'D' lines point at RDN rows.
			// Each query returns the target document number and the amount knocked off.
			OdbcCommand pcmd = new OdbcCommand("SELECT B.BillNo AS DocNo, A.Amount FROM RCNPYDTL A, BILL B WHERE A.Type='B' AND A.AKey=B.BillKey AND A.RCNKey=?", myParadoxConn);
			DataTable ptable = new DataTable();
			OdbcDataAdapter padapter = new OdbcDataAdapter(pcmd);

			OdbcCommand ddcmd = new OdbcCommand("SELECT B.RDNNo AS DocNo, A.Amount FROM RCNPYDTL A, RDN B WHERE A.Type='D' AND A.AKey=B.RDNKey AND A.RCNKey=?", myParadoxConn);
			DataTable ddtable = new DataTable();
			OdbcDataAdapter ddadapter = new OdbcDataAdapter(ddcmd);

			// Maps a credit note raised from a purchase return (Source "PR") to the supplier CN
			// number recorded on that return.
			OdbcCommand icmd = new OdbcCommand("SELECT SupplierCN, RCNKey FROM PR2 WHERE RCNKey IS NOT NULL", myParadoxConn);
			DataTable itable = new DataTable();
			OdbcDataAdapter iadapter = new OdbcDataAdapter(icmd);
			iadapter.Fill(itable);
			itable.DefaultView.Sort = "RCNKey";

			// Snapshot of the target APCN rows used to find an existing document for each source
			// row. It is filled once here and not re-read between the passes.
			SqlCommand cmd = new SqlCommand("SELECT CreditorCode, SupplierCNNo, DocNo, DocKey, DocDate, NetTotal " + 
				"FROM APCN ORDER BY CreditorCode, SupplierCNNo", myConn);
			DataTable table = new DataTable();
			SqlDataAdapter adapter = new SqlDataAdapter(cmd);
			adapter.Fill(table);
			table.DefaultView.Sort = "CreditorCode, SupplierCNNo";

			APCNDataAccess accessor = APCNDataAccess.Create(myDBSetting);
			APInvoiceDataAccess apivAccessor = APInvoiceDataAccess.Create(myDBSetting);
			APDNDataAccess apdnAccessor = APDNDataAccess.Create(myDBSetting);

			// The same source rows drive both passes, so total is shared, and row is reset to 1
			// before the second pass.
			Int32 row = 1, total = rtable.Rows.Count;

			SetProgressionAction(name, ActionUpgrading);

			#region Delete Correct Cancel Data

			foreach (DataRow rrow in rtable.Rows)
			{
				String docno = rrow["RCNNo"].ToString();
				String customerCode = rrow["CreditorCode"].ToString();
				DateTime docDate = Convert.ToDateTime(rrow["RCNDate"]);
				decimal netTotal = myDecimalSetting.RoundCurrency(rrow["RCNAmt"]);

				ShowUpgradeProgress(total, row++, name + ":" + docno);

				if (myOption.LogDocumentNo)
				{
					WriteErrorLog(name + ":" + docno + "\n");
				}

				// For purchase-return notes a non-empty SupplierCN from PR2 replaces RCNNo as the
				// number to match. An empty value keeps RCNNo.
				if (rrow["Source"].ToString() == "PR")
				{
					DataRow[] drows = itable.Select(string.Format("RCNKey = {0}", Convert.ToInt32(rrow["RCNKey"])));
					if (drows.Length > 0)
					{
						string newDocNo = drows[0][0].ToString();
						if (newDocNo.Length > 0) docno = newDocNo;
					}
				}

				//Find existing document
				DataRow drow = null;
				// Creditor code and number go through StringHelper.ToSingleQuoteString before
				// being embedded in the DataTable filter expression.
				DataRow[] drows2 = table.Select(string.Format("CreditorCode='{0}' AND SupplierCNNo='{1}'",
                    StringHelper.ToSingleQuoteString(customerCode), StringHelper.ToSingleQuoteString(docno)));
				// With several candidates the first one with both the same rounded net total and
				// the same date wins. Failing that, the first one with the same date wins. If no
				// date matches, nothing is chosen and the row is treated as new.
				if (drows2.Length > 1)
				{
					for (int i = 0;i < drows2.Length; i++)
					{
						if (myDecimalSetting.RoundCurrency(drows2[i]["NetTotal"]) == netTotal && Convert.ToDateTime(drows2[i]["DocDate"]) == docDate)
						{
							drow = drows2[i];
							break;
						}
					}
					if (drow == null)
					{
						for (int i = 0; i < drows2.Length; i++)
						{
							if (Convert.ToDateTime(drows2[i]["DocDate"]) == docDate)
							{
								drow = drows2[i];
								break;
							}
						}
					}
				}
				else if (drows2.Length == 1)
				{
					drow = drows2[0];
				}

				//Delete if it is exists.
				if (drow != null)
				{
					// A document is left alone only under smart import when its total and date
					// already match. Any other match has its knock-offs cleared and saved now.
					// This releases the outstanding amounts of the invoices and debit notes it
					// knocked off before pass two re-applies any knock-offs. This pass has no
					// try/catch, so any exception here ends the whole method.
					if (!(myOption.ARAPOption == ImportARAPOption.SmartImportARAP
						&& myDecimalSetting.RoundCurrency(drow["NetTotal"]) == netTotal
						&& Convert.ToDateTime(drow["DocDate"]) == docDate))
					{
						APCNEntity entity = accessor.GetAPCN(Convert.ToInt64(drow["DocKey"]));
						entity.ClearKnockOff();
						accessor.SaveAPCN(entity, entity.LastModifiedUserID);
					}
				}
			}
			#endregion

			#region Insert Correct Data
			// Second pass: the same matching is repeated so each row finds the same target as in
			// pass one.
			row = 1;
			foreach (DataRow rrow in rtable.Rows)
			{
				String docno = rrow["RCNNo"].ToString();
				String customerCode = rrow["CreditorCode"].ToString();
				DateTime docDate = Convert.ToDateTime(rrow["RCNDate"]);
				decimal netTotal = myDecimalSetting.RoundCurrency(rrow["RCNAmt"]);
				decimal localNetTotal = myDecimalSetting.RoundCurrency(rrow["LocalRCNAmt"]);

				ShowUpgradeProgress(total, row++, name + ":" + docno);

				try
				{

					if (rrow["Source"].ToString() == "PR")
					{
						DataRow[] drows = itable.Select(string.Format("RCNKey = {0}", Convert.ToInt32(rrow["RCNKey"])));
						if (drows.Length > 0)
						{
							string newDocNo = drows[0][0].ToString();
							if (newDocNo.Length > 0) docno = newDocNo;
						}
					}

					//Find existing document
					DataRow drow = null;
					DataRow[] drows2 = table.Select(string.Format("CreditorCode='{0}' AND SupplierCNNo='{1}'",
                        StringHelper.ToSingleQuoteString(customerCode), StringHelper.ToSingleQuoteString(docno)));
					if (drows2.Length > 1)
					{
						for (int i = 0; i < drows2.Length; i++)
						{
							if (myDecimalSetting.RoundCurrency(drows2[i]["NetTotal"]) == netTotal && Convert.ToDateTime(drows2[i]["DocDate"]) == docDate)
							{
								drow = drows2[i];
								break;
							}
						}
						if (drow == null)
						{
							for (int i = 0; i < drows2.Length; i++)
							{
								if (Convert.ToDateTime(drows2[i]["DocDate"]) == docDate)
								{
									drow = drows2[i];
									break;
								}
							}
						}
					}
					else if (drows2.Length == 1)
					{
						drow = drows2[0];
					}
					// Under smart import a target with the same total and date is skipped
					// entirely, matching pass one, which left its knock-offs in place.
					if (drow != null && myOption.ARAPOption == ImportARAPOption.SmartImportARAP
						&& myDecimalSetting.RoundCurrency(drow["NetTotal"]) == netTotal 
						&& Convert.ToDateTime(drow["DocDate"]) == docDate)
					{
						continue;
					}

					// Detail lines are fetched only for documents inside the upgraded period.
					// Earlier documents become a single brought-forward line further down, so
					// pdtable is not needed for them.
					if (docDate >= myFiscalYear.ActualDataStartDate)
					{
						//Import APCN DETAIL
						pdcmd.Parameters.Clear();
						pdcmd.Parameters.AddWithValue("RCNKey", Convert.ToInt32(rrow["RCNKey"]));
						pdtable.Clear();
						pdadapter.Fill(pdtable);
					}

					//Import APCN KO Doc
					pcmd.Parameters.Clear();
					pcmd.Parameters.AddWithValue("RCNKey", Convert.ToInt32(rrow["RCNKey"]));
					ptable.Clear();
					padapter.Fill(ptable);

					ddcmd.Parameters.Clear();
					ddcmd.Parameters.AddWithValue("RCNKey", Convert.ToInt32(rrow["RCNKey"]));
					ddtable.Clear();
					ddadapter.Fill(ddtable);

					// An existing target is updated in place: it keeps its DocKey, and its detail
					// rows are cleared below.
					APCNEntity entity;
					if (drow == null)
						entity = accessor.NewAPCN();
					else
						entity = accessor.GetAPCN(Convert.ToInt64(drow["DocKey"]));
					entity.SupplierCNNo = rrow["RCNNo"].ToString();
					entity.DocDate = Convert.ToDateTime(rrow["RCNDate"]);
					entity.CreditorCode = rrow["CreditorCode"].ToString();
					entity.Description = rrow["Description"].ToString();
					entity.JournalType = rrow["JGNo"].ToString();
					entity.IsJournal = Convert.ToBoolean(rrow["IsCJ"]);
					entity.Ref = rrow["RefNo"].ToString();

					// The old local currency code is mapped to the new local code at rate 1. Any
					// other currency keeps its code and stored rate.
					if (rrow["CurrencyCode"].ToString() == OldLocalCurrency)
					{
						entity.CurrencyCode = myLocalCurrencyCode;
						entity.CurrencyRate = 1;
					}
					else
					{
						entity.CurrencyCode = rrow["CurrencyCode"].ToString();
						entity.CurrencyRate = Convert.ToDecimal(rrow["CurrencyRate"]);
					}

					String modifiedUserId = ConvertUserID(rrow["CreatedUserID"].ToString());

					entity.ClearDetails();
					// AutoValue is off while detail rows are rebuilt and is switched back on
					// before LocalNetTotal is set and the totals are compared.
					entity.AutoValue = false;

					if (docDate >= myFiscalYear.ActualDataStartDate)
					{
						#region FY DATA
						APCNDTLEntity detailRow;
						foreach (DataRow pdrow in pdtable.Rows)
						{
							detailRow = entity.NewDetail();

							if (pdrow["CreditAccount"] != DBNull.Value)
								detailRow.AccNo = pdrow["CreditAccount"].ToString();
							if (pdrow["Amount"] != DBNull.Value)
								detailRow.Amount = Convert.ToDecimal(pdrow["Amount"]);

							DBString projJobNo = ConvertToProject(pdrow["ProjNo"], pdrow["Job"],
								rrow["ProjNo"], rrow["Job"]);
							if (projJobNo.HasValue) detailRow.ProjNo = projJobNo.ToString();
							detailRow.TaxType = DBNull.Value;
							detailRow.Description = pdrow["Memo"].ToString();
						}

						// Captures only the detail rows built from RCNDTL. Tax rows added later
						// are not in this array, so the tax adjustment below never picks them.
						DataRow[] dtlRows = entity.APCNDTLTable.Select();

						// The four taxable amounts are passed to GetGSTTaxType with the codes "S",
						// "Z", "X" and "O" respectively. Only "S" uses the document's GSTRate.
						decimal taxableAmt1 = Convert.ToDecimal(rrow["GSTSAmt"]),
							taxableAmt2 = Convert.ToDecimal(rrow["GSTZAmt"]),
							taxableAmt3 = Convert.ToDecimal(rrow["GSTXAmt"]),
							taxableAmt4 = Convert.ToDecimal(rrow["GSTOAmt"]);

						decimal taxableAmt = taxableAmt1 + taxableAmt2 + taxableAmt3 + taxableAmt4;

						bool updated = false;
						if (taxableAmt > 0)
						{
							// When the taxable sum equals the detail total and sits wholly in one
							// bucket, every detail row gets that bucket's tax type. For example,
							// GSTSAmt 100, the others 0 and Total 100 tag all rows with the "S"
							// code. For "S", the rows are tagged only if a non-empty code comes
							// back.
							if (taxableAmt == entity.Total)
							{
								if (taxableAmt == taxableAmt1)
								{
									decimal rate = Convert.ToDecimal(rrow["GSTRate"]);
									string taxCode = GetGSTTaxType("S", rate, false);
									if (taxCode.Length > 0)
									{
										foreach (DataRow dtlRow in dtlRows)
										{
											dtlRow["TaxType"] = taxCode;
										}
										updated = true;
									}
								}
								else if (taxableAmt == taxableAmt2)
								{
									foreach (DataRow dtlRow in dtlRows)
									{
										dtlRow["TaxType"] = GetGSTTaxType("Z", 0, false);
									}
									updated = true;
								}
								else if (taxableAmt == taxableAmt3)
								{
									foreach (DataRow dtlRow in dtlRows)
									{
										dtlRow["TaxType"] = GetGSTTaxType("X", 0, false);
									}
									updated = true;
								}
								else if (taxableAmt == taxableAmt4)
								{
									foreach (DataRow dtlRow in dtlRows)
									{
										if (dtlRow.RowState == DataRowState.Deleted)
											continue;
										dtlRow["TaxType"] = GetGSTTaxType("O", 0, false);
									}
									updated = true;
								}
							}

							// Fallback when no single-bucket match applied. A lone detail row with
							// a zero total takes the tax type of the first non-zero bucket and the
							// whole taxable amount. Otherwise one extra row is added per non-zero
							// bucket, carrying only TaxType and TaxableAmt. For example, S 60 and
							// Z 40 add two rows.
							if (!updated)
							{
								if (dtlRows.Length == 1 && entity.Total == 0
									&& (taxableAmt == taxableAmt1 || taxableAmt == taxableAmt2 
									|| taxableAmt == taxableAmt3 || taxableAmt == taxableAmt4))
								{
									//Just update the first detail row if possible.
									DataRow dtlRow = dtlRows[0];
									string taxCode = "";
									if (taxableAmt1 > 0)
									{
										decimal rate = Convert.ToDecimal(rrow["GSTRate"]);
										taxCode = GetGSTTaxType("S", rate, false);
									}
									else if (taxableAmt2 > 0)
									{
										taxCode = GetGSTTaxType("Z", 0, false);
									}
									else if (taxableAmt3 > 0)
									{
										taxCode = GetGSTTaxType("X", 0, false);
									}
									else if (taxableAmt4 > 0)
									{
										taxCode = GetGSTTaxType("O", 0, false);
									}
									if (taxCode.Length > 0) dtlRow["TaxType"] = taxCode;
									dtlRow["TaxableAmt"] = taxableAmt;
								}
								else
								{
									if (taxableAmt1 > 0)
									{
										decimal rate = Convert.ToDecimal(rrow["GSTRate"]);
										string taxCode = GetGSTTaxType("S", rate, false);
										if (taxCode.Length > 0)
										{
											detailRow = entity.NewDetail();
											detailRow.TaxType = taxCode;
											detailRow.TaxableAmt = taxableAmt1;
										}
									}
									if (taxableAmt2 > 0)
									{
										detailRow = entity.NewDetail();
										detailRow.TaxType = GetGSTTaxType("Z", 0, false);
										detailRow.TaxableAmt = taxableAmt2;
									}
									if (taxableAmt3 > 0)
									{
										detailRow = entity.NewDetail();
										detailRow.TaxType = GetGSTTaxType("X", 0, false);
										detailRow.TaxableAmt = taxableAmt3;
									}
									if (taxableAmt4 > 0)
									{
										detailRow = entity.NewDetail();
										detailRow.TaxType = GetGSTTaxType("O", 0, false);
										detailRow.TaxableAmt = taxableAmt4;
									}
								}
							}

							//Calculate tax adjustment
							decimal diff = Convert.ToDecimal(rrow["GST"]) - entity.Tax;
							decimal diff2 = Math.Abs(diff);
							if (diff2 != 0 && diff2 < 0.06M)
							{
								//Update the last detail row for tax adjustment.
								for (int i = dtlRows.Length - 1; i >= 0; i--)
								{
									if (String.Compare(dtlRows[i]["TaxType"].ToString(), 0, "TX", 0, 2, true) == 0)
									{
										long dtlKey = Convert.ToInt64(dtlRows[i]["DtlKey"]);
										detailRow = entity.GetDetail(dtlKey);
										if (detailRow != null)
										{
											decimal taxAdjustment = detailRow.Tax + diff;
											if (taxAdjustment >= 0 && taxAdjustment <= detailRow.TaxableAmt)
											{
												detailRow.TaxAdjustment = diff;
												break;
											}
										}
									}
								}
							}
						}
						#endregion
					}
					else
					{
						// Documents before the actual data start become one "B/F Credit Note" line
						// for the whole net total, with the header's project and job converted by
						// ConvertToProject.
						APCNDTLEntity detailRow = entity.NewDetail();
						detailRow.Amount = netTotal;

						DBString projJobNo = ConvertToProject(System.DBNull.Value, System.DBNull.Value,
							rrow["ProjNo"], rrow["Job"]);
						if (projJobNo.HasValue) detailRow.ProjNo = projJobNo.ToString();

						detailRow.Description = "B/F Credit Note";
					}

					entity.AutoValue = true;

					// LocalNetTotal is overridden only for foreign-currency notes. For local
					// currency it stays as calculated.
					if (rrow["CurrencyCode"].ToString() != OldLocalCurrency)
					{
						entity.LocalNetTotal = localNetTotal;
					}

					// Total mismatches are only logged. The document is still knocked off and
					// saved.
					if (entity.NetTotal != netTotal)
					{
						string msg = Localizer.GetString(UpgraderString.CreditorCode_NetTotalNotSame_NewNetTotal_OldNetTotal, name,
							docno, entity.NetTotal.ToString(), netTotal.ToString(), customerCode);
						WriteErrorLog(msg);
					}
					if (entity.LocalNetTotal != localNetTotal)
					{
						string msg = Localizer.GetString(UpgraderString.CreditorCode_LocalNetTotal_NewLocalNetTotal_OldLocalNetTotal, name,
							docno, entity.LocalNetTotal.ToString(), localNetTotal.ToString(), customerCode);
						WriteErrorLog(msg);
					}

					#region Knockoff Invoices
					foreach (DataRow pdrow in ptable.Rows)
					{
						// The knock-off amount is capped at the invoice's current outstanding. For
						// example, amount 500 against outstanding 300 knocks off 300 and logs the
						// partial message. Outstanding 0 logs the other message, and nothing is
						// knocked off.
						decimal amt = myDecimalSetting.RoundCurrency(pdrow["Amount"]);
						decimal outstanding = apivAccessor.GetOutstanding(pdrow["DocNo"].ToString(), rrow["CreditorCode"].ToString());
						decimal koAmt = amt;
						if (amt > outstanding)
						{
							if (outstanding > 0)
								WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInIV_OnlyKO, name,
									docno, amt.ToString("n2"), outstanding.ToString("n2"), pdrow["DocNo"].ToString()));
							else
								WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInIV, name,
									docno, amt.ToString("n2"), outstanding.ToString("n2"), pdrow["DocNo"].ToString()));
							koAmt = outstanding;
						}
						if (koAmt > 0)
						{
							// Invoices are located by the supplier document number with type "PB".
							// Debit notes below use type "PD". A false return is only logged.
							if (!entity.KnockOffBySupplierDocumentNo("PB", pdrow["DocNo"].ToString(), koAmt))
							{
								WriteErrorLog(name + ":" + docno + ", KnockOff Invoice " + pdrow["DocNo"].ToString() + " not found.\n");
							}
						}
					}
					#endregion

					#region Knockoff Debit Notes
					foreach (DataRow pdrow in ddtable.Rows)
					{
						decimal amt = myDecimalSetting.RoundCurrency(pdrow["Amount"]);
						decimal outstanding = apdnAccessor.GetOutstanding(pdrow["DocNo"].ToString(), rrow["CreditorCode"].ToString());
						decimal koAmt = amt;
						if (amt > outstanding)
						{
							if (outstanding > 0)
								WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInDN_OnlyKO, name,
									docno, amt.ToString("n2"), outstanding.ToString("n2"), pdrow["DocNo"].ToString()));
							else
								WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInDN, name,
									docno, amt.ToString("n2"), outstanding.ToString("n2"), pdrow["DocNo"].ToString()));
							koAmt = outstanding;
						}
						if (koAmt > 0)
						{
							if (!entity.KnockOffBySupplierDocumentNo("PD", pdrow["DocNo"].ToString(), koAmt))
							{
								WriteErrorLog(Localizer.GetString(UpgraderString.KODNNotFound, name, docno, pdrow["DocNo"].ToString()));
							}
						}
					}
					#endregion

					// Saved under the converted creator ID from the source row, not the current
					// user.
					accessor.SaveAPCN(entity, modifiedUserId);
				}
				catch (Exception ex)
				{
					// Placeholder {4} carries the creditor code after the message and stack trace.
					// The stack trace is included only when ShowStackTrace is set.
					string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
					string msg = string.Format("{0}: {1}, Creditor Code: {4}. Error message is {2}\n{3}", name, docno, ex.Message, stackTrace, customerCode);

					WriteErrorLog(msg);
					// When StopWhenDocumentError is not set, the failed document is logged and the
					// loop continues with the next row.
					if (myOption.StopWhenDocumentError)
					{
						throw;
					}
				}
			}
			#endregion

			SetProgressionAction(name, ActionCompleted);
		}

		#endregion
		#region Public Method
		public UpgraderSQL()
		{
		}
		#endregion

		/// <summary>
		/// Fills in missing DocKey values in IPHIST for each of the thirteen document codes listed.
		/// It matches DocNo against the table named by the code, which is also the DocType value.
		/// </summary>
		private void RelinkNullDocKeyInPriceHistory()
		{
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = myConn;
			// 300 seconds, since each update scans the price history against a whole document
			// table.
			cmd.CommandTimeout = 300;
			string[] codes = new string[] { "QT", "SO", "DO",
				"IV", "CS", "CN", "DN", 
				"RQ", "PO", "GR", 
				"PI", "CP", "PR" };

			foreach (string docCode in codes)
			{
				// The code is spliced into both the table name and the DocType filter. When no
				// document has that DocNo, the subquery yields NULL and the row stays unlinked.
				// More than one match makes SQL Server reject the statement.
				cmd.CommandText = string.Format("UPDATE IPHIST SET DocKey=(SELECT DocKey FROM {0} WHERE DocNo=IPHIST.DocNo) "
					+ "WHERE DocKey IS NULL AND DocType='{0}'", docCode);
				cmd.ExecuteNonQuery();
			}
			
		}
	}
}
