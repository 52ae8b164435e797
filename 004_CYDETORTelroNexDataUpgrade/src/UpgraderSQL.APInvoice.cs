/*
 * Upgrades supplier bills read over ODBC from BILL into APInvoice records saved through
 * APInvoiceDataAccess. The options decide which bills are read, or whether any are. Lookup tables
 * (PI2, CP2, existing APInvoice rows, creditors, registry accounts) are loaded once before the
 * loop. Each bill is then matched against existing invoices by creditor and supplier invoice
 * number, and is skipped, updated or created. Bills dated on or after the actual data start date
 * get their full BILLDTL lines plus GST, purchase tax and charge lines; earlier bills get one
 * brought-forward line. A failing bill is logged and the loop goes on unless the options ask it to
 * stop.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL;

using Convert = CYDETOR.Data.Convert;
using APInvoice = CYDETOR.TelroNex.ARAP.APInvoice;

namespace CYDETOR.TelroNex.DataUpgrade
{
	public partial class UpgraderSQL : Upgrader
	{
		/// <summary>
		/// Returns before any query when neither AP documents nor opening balances are to be
		/// upgraded. The other branches differ only in which BILL rows they select.
		/// </summary>
		private void UpgradeAPInvoice()
		{
			string strAction = UpgradeAPInvoiceName;
			OdbcCommand sourceCmd;
			if (myOption.UpgradeAPDocuments)
			{
				// A plain import takes every bill. Smart import takes only bills with a null
				// Source or a date before the actual data start date.
				if (myOption.ARAPOption != ImportARAPOption.SmartImportARAP)
				{
					sourceCmd = new OdbcCommand("SELECT * FROM BILL ORDER BY BillDate, BillNo", myParadoxConn);
				}
				else
				{
					sourceCmd = new OdbcCommand("SELECT * FROM BILL WHERE (Source IS NULL) OR (BillDate < ?) ORDER BY BillDate, BillNo", myParadoxConn);
					sourceCmd.Parameters.AddWithValue("BillDate", myFiscalYear.ActualDataStartDate);
				}
			}
			else if(myOption.UpgradeOpeningBalance)
			{
				// With only opening balances chosen, only bills dated before the data start date
				// are read, so each of them becomes a single brought-forward line further down.
				sourceCmd = new OdbcCommand("SELECT * FROM BILL WHERE (BillDate < ?) ORDER BY BillDate, BillNo", myParadoxConn);
				sourceCmd.Parameters.AddWithValue("BillDate", myFiscalYear.ActualDataStartDate);
			}
			else
			{
				return;
			}
			DataTable sourceTable = new DataTable();
			OdbcDataAdapter adapterSource = new OdbcDataAdapter(sourceCmd);
			adapterSource.Fill(sourceTable);

			// Built once and reused: inside the loop its parameter is replaced and detailTable
			// cleared before each Fill, so the rows never carry over from the previous bill.
			OdbcCommand detailCmd = new OdbcCommand("SELECT * FROM BILLDTL WHERE BillKey=? ORDER BY Seq", myParadoxConn);
			DataTable detailTable = new DataTable();
			OdbcDataAdapter adapterDetail = new OdbcDataAdapter(detailCmd);

			OdbcCommand pi2Cmd = new OdbcCommand("SELECT SupplierInvoice, BillKey FROM PI2 WHERE BillKey IS NOT NULL", myParadoxConn);
			DataTable pi2Table = new DataTable();
			OdbcDataAdapter pi2Adapter = new OdbcDataAdapter(pi2Cmd);
			// PI2 and CP2 are loaded whole, so each bill's lookup by BillKey is an in-memory
			// Select rather than another ODBC query.
			pi2Adapter.Fill(pi2Table);
			pi2Table.DefaultView.Sort = "BillKey";

			OdbcCommand cp2Cmd = new OdbcCommand("SELECT SupplierInvoice, BillKey FROM CP2 WHERE BillKey IS NOT NULL", myParadoxConn);
			DataTable cp2Table = new DataTable();
			OdbcDataAdapter cp2Adapter = new OdbcDataAdapter(cp2Cmd);
			cp2Adapter.Fill(cp2Table);
			cp2Table.DefaultView.Sort = "BillKey";

			string taxGLAccount = "";
			string miscGLAccount = "";
			// The values stored under these two registry keys become the GL accounts of the
			// purchase tax and misc charge lines. If a key is absent, its account stays an empty
			// string.
			DataRow registryRow = myRegistryTable.Rows.Find(2202);
			if (registryRow != null)
			{
				taxGLAccount = registryRow["Value"].ToString();
			}
			registryRow = myRegistryTable.Rows.Find(2203);
			if (registryRow != null)
			{
				miscGLAccount = registryRow["Value"].ToString();
			}

			// A snapshot taken before the loop. Invoices saved during this run are not added to
			// it, so later bills in the same run cannot match them.
			SqlCommand existCmd = new SqlCommand("SELECT CreditorCode, SupplierInvoiceNo, DocNo, DocKey, DocDate, NetTotal FROM APInvoice ORDER BY CreditorCode, SupplierInvoiceNo", myConn);
			DataTable existTable = new DataTable();
			SqlDataAdapter existAdapter = new SqlDataAdapter(existCmd);
			existAdapter.Fill(existTable);
			existTable.DefaultView.Sort = "CreditorCode, SupplierInvoiceNo";

			SqlCommand creditorCmd = new SqlCommand("SELECT AccNo, DisplayTerm FROM Creditor", myConn);
			DataTable creditorTable = new DataTable();
			SqlDataAdapter creditorAdapter = new SqlDataAdapter(creditorCmd);
			creditorAdapter.Fill(creditorTable);
			// AccNo is made the primary key so that Rows.Find can fetch a creditor's default
			// DisplayTerm.
			creditorTable.PrimaryKey = new DataColumn[] { creditorTable.Columns["AccNo"] };

			APInvoice.APInvoiceDataAccess dataAccess = APInvoice.APInvoiceDataAccess.Create(myDBSetting);

			// Counts every bill, including ones later skipped or failed, so the progress total
			// always matches the source row count.
			int progress = 1;
			int total = sourceTable.Rows.Count;
			SetProgressionAction(strAction, ActionUpgrading);
			foreach (DataRow row in sourceTable.Rows)
			{
				string supplierInvoiceNo = row["BillNo"].ToString();
				string creditorCode = row["CreditorCode"].ToString();
				// Rounded with the currency setting so the equality tests against existing
				// NetTotal values and the new entity's totals compare like with like.
				decimal netTotal = myDecimalSetting.RoundCurrency(row["BillAmt"]);
				decimal localNetTotal = myDecimalSetting.RoundCurrency(row["LocalBillAmt"]);
				DateTime docDate = Convert.ToDateTime(row["BillDate"]);
				ShowUpgradeProgress(total, progress++, strAction + ":" + supplierInvoiceNo);
				if (myOption.LogDocumentNo)
				{
					WriteErrorLog(strAction + ":" + supplierInvoiceNo + "\n");
				}

				try
				{
					string supplierInvoice = row["Source"].ToString();
					// Bills created from PI or CP carry the supplier's own invoice number in
					// PI2/CP2. That number is used for matching and logging when it is not blank.
					// The entity stores that same number.
					if (supplierInvoice == "PI")
					{
						DataRow[] pi2Rows = pi2Table.Select(string.Format("BillKey = {0}", Convert.ToInt32(row["BillKey"])));
						if (pi2Rows.Length > 0)
						{
							if (pi2Rows[0][0].ToString().Length > 0)
							{
								supplierInvoiceNo = pi2Rows[0][0].ToString();
							}
						}
					}
					else if (supplierInvoice == "CP")
					{
						DataRow[] cp2Rows = cp2Table.Select(string.Format("BillKey = {0}", Convert.ToInt32(row["BillKey"])));
						if (cp2Rows.Length > 0)
						{
							if (cp2Rows[0][0].ToString().Length > 0)
							{
								supplierInvoiceNo = cp2Rows[0][0].ToString();
							}
						}
					}

					DataRow foundExistRow = null;
					// More than one match: prefer a row with equal net total and date, then one
					// with only an equal date, else none, which creates a new invoice. Example:
					// two rows dated the bill's date with totals 50 and 80 for a bill of 80 picks
					// the second. A single match is taken whatever its total or date.
					DataRow[] rows = existTable.Select(string.Format("CreditorCode='{0}' AND SupplierInvoiceNo='{1}'", StringHelper.ToSingleQuoteString(creditorCode), StringHelper.ToSingleQuoteString(supplierInvoiceNo)));
					if (rows.Length > 1)
					{
						for (int i = 0; i < rows.Length; i++)
						{
							if (myDecimalSetting.RoundCurrency(rows[i]["NetTotal"]) == netTotal && Convert.ToDateTime(rows[i]["DocDate"]) == docDate)
							{
								foundExistRow = rows[i];
								break;
							}
						}
						if (foundExistRow == null)
						{
							for (int i = 0; i < rows.Length; i++)
							{
								if (Convert.ToDateTime(rows[i]["DocDate"]) == docDate)
								{
									foundExistRow = rows[i];
									break;
								}
							}
						}
					}
					else if (rows.Length == 1)
					{
						foundExistRow = rows[0];
					}
					// Smart import skips a bill only when the matched invoice has the same net
					// total and date. In every other case a matched invoice is reloaded and
					// overwritten.
					if (foundExistRow != null && myOption.ARAPOption == ImportARAPOption.SmartImportARAP && myDecimalSetting.RoundCurrency(foundExistRow["NetTotal"]) == netTotal && Convert.ToDateTime(foundExistRow["DocDate"]) == docDate)
					{
						continue;
					}

					if (docDate >= myFiscalYear.ActualDataStartDate)
					{
						detailCmd.Parameters.Clear();
						detailCmd.Parameters.AddWithValue("BillKey", Convert.ToInt32(row["BillKey"]));
						detailTable.Clear();
						adapterDetail.Fill(detailTable);
					}

					// Agent, terms and journal type codes are passed to these helpers before the
					// entity is given the same codes below.
					AddToPurchaseAgent(row[UpgradeAgentName].ToString());
					AddToTerms(row["DisplayTerm"].ToString());
					AddToJournalType(row["JGNo"].ToString(), JournalEntryType.APInvoiceDN);

					APInvoice.APInvoiceEntity entity;
					if (foundExistRow == null)
					{
						entity = dataAccess.NewAPInvoice();
					}
					else
					{
						entity = dataAccess.GetAPInvoice(Convert.ToInt64(foundExistRow["DocKey"]));
					}
					entity.SupplierInvoiceNo = supplierInvoiceNo;
					entity.DocDate = Convert.ToDateTime(row["BillDate"]);
					entity.CreditorCode = row["CreditorCode"].ToString();
					entity.Description = row["Description"].ToString();
					// A blank term falls back to the creditor's default. If the creditor is not
					// found, DisplayTerm is left as the entity has it.
					if (row["DisplayTerm"].ToString().Length > 0)
					{
						entity.DisplayTerm = row["DisplayTerm"].ToString();
					}
					else
					{
						DataRow creditorRow = creditorTable.Rows.Find(row["CreditorCode"].ToString());
						if (creditorRow != null)
						{
							entity.DisplayTerm = creditorRow["DisplayTerm"].ToString();
						}
					}
					entity.JournalType = row["JGNo"].ToString();
					if (row[UpgradeAgentName].ToString().Length > 0)
					{
						entity.PurchaseAgent = row[UpgradeAgentName].ToString();
					}
					// The legacy local currency code is mapped to the current local code at rate
					// 1. Any other currency keeps its code and rate from the bill.
					if (row["CurrencyCode"].ToString() == OldLocalCurrency)
					{
						entity.CurrencyCode = myLocalCurrencyCode;
						entity.CurrencyRate = 1;
					}
					else
					{
						entity.CurrencyCode = row["CurrencyCode"].ToString();
						entity.CurrencyRate = Convert.ToDecimal(row["CurrencyRate"]);
					}
					string strUserID = ConvertUserID(row["CreatedUserID"].ToString());

					// Existing details are cleared so an overwritten invoice holds only the
					// rebuilt lines. AutoValue stays off while lines are added and is turned back
					// on once they are all in place.
					entity.ClearDetails();
					entity.AutoValue = false;
					if (docDate >= myFiscalYear.ActualDataStartDate)
					{
						APInvoice.APInvoiceDTLEntity detailEntity;
						foreach (DataRow drDTL in detailTable.Rows)
						{
							detailEntity = entity.NewDetail();
							if (drDTL["DebitAccount"] != DBNull.Value)
							{
								detailEntity.AccNo = drDTL["DebitAccount"].ToString();
							}
							if (drDTL["Amount"] != DBNull.Value)
							{
								detailEntity.Amount = Convert.ToDecimal(drDTL["Amount"]);
							}
							DBString projNo = ConvertToProject(drDTL["ProjNo"],  drDTL["Job"], row["ProjNo"], row["Job"]);
							if (projNo.HasValue)
							{
								detailEntity.ProjNo = projNo.ToString();
							}
							detailEntity.TaxType = DBNull.Value;
							detailEntity.Description = drDTL["Memo"].ToString();
						}

						// Captures only the lines built from BILLDTL. Tax, purchase tax and charge
						// lines added afterwards are not in this array, so the tax type and
						// adjustment loops below never touch them.
						DataRow[] arrDTL = entity.APInvoiceDTLTable.Select();

						decimal gstSAmount = Convert.ToDecimal(row["GSTSAmt"]);
						decimal gstZAmount = Convert.ToDecimal(row["GSTZAmt"]);
						decimal gstXAmount = Convert.ToDecimal(row["GSTXAmt"]);
						decimal gstOAmount = Convert.ToDecimal(row["GSTOAmt"]);
						decimal gstTotalTaxableAmount = gstSAmount + gstZAmount + gstXAmount + gstOAmount;
						bool taxAdded = false;
						if (gstTotalTaxableAmount > 0)
						{
							// When the taxable total equals the entity total and falls in one GST
							// category, every line gets that category's tax type. Example: S=100,
							// the others 0, total 100 gives every line an S type at GSTRate. If no
							// S type is found, taxAdded stays false.
							if (gstTotalTaxableAmount == entity.Total)
							{
								if (gstTotalTaxableAmount == gstSAmount)
								{
									decimal gstRate = Convert.ToDecimal(row["GSTRate"]);
									string taxType = GetGSTTaxType("S", gstRate, false);
									if (taxType.Length > 0)
									{
										foreach (DataRow drDTL in arrDTL)
										{
											drDTL["TaxType"] = taxType;
										}
										taxAdded = true;
									}
								}
								else if (gstTotalTaxableAmount == gstZAmount)
								{
									foreach (DataRow drDTL in arrDTL)
									{
										drDTL["TaxType"] = GetGSTTaxType("Z", 0, false);
									}
									taxAdded = true;
								}
								else if (gstTotalTaxableAmount == gstXAmount)
								{
									foreach (DataRow drDTL in arrDTL)
									{
										drDTL["TaxType"] = GetGSTTaxType("X", 0, false);
									}
									taxAdded = true;
								}
								else if (gstTotalTaxableAmount == gstOAmount)
								{
									foreach (DataRow drDTL in arrDTL)
									{
										if (drDTL.RowState != DataRowState.Deleted)
										{
											drDTL["TaxType"] = GetGSTTaxType("O", 0, false);
										}
									}
									taxAdded = true;
								}
							}

							if (!taxAdded)
							{
								// A single zero-total line with one category gets the tax type and
								// the whole taxable amount. Otherwise a separate line is added for
								// each non-zero category, carrying its TaxableAmt with no account
								// or amount.
								if (arrDTL.Length == 1 && entity.Total == 0 &&
									(gstTotalTaxableAmount == gstSAmount ||
										gstTotalTaxableAmount == gstZAmount ||
										gstTotalTaxableAmount == gstXAmount ||
										gstTotalTaxableAmount == gstOAmount))
								{
									DataRow drDTL = arrDTL[0];
									string taxType = "";
									if (gstSAmount > 0)
									{
										decimal gstRate = Convert.ToDecimal(row["GSTRate"]);
										taxType = GetGSTTaxType("S", gstRate, false);
									}
									else if (gstZAmount > 0)
									{
										taxType = GetGSTTaxType("Z", 0, false);
									}
									else if (gstXAmount > 0)
									{
										taxType = GetGSTTaxType("X", 0, false);
									}
									else if (gstOAmount > 0)
									{
										taxType = GetGSTTaxType("O", 0, false);
									}
									if (taxType.Length > 0)
									{
										drDTL["TaxType"] = taxType;
									}
									drDTL["TaxableAmt"] = gstTotalTaxableAmount;
								}
								else
								{
									if (gstSAmount > 0)
									{
										decimal gstRate = Convert.ToDecimal(row["GSTRate"]);
										string taxType = GetGSTTaxType("S", gstRate, false);
										if (taxType.Length > 0)
										{
											detailEntity = entity.NewDetail();
											detailEntity.TaxType = taxType;
											detailEntity.TaxableAmt = gstSAmount;
										}
									}
									if (gstZAmount > 0)
									{
										detailEntity = entity.NewDetail();
										detailEntity.TaxType = GetGSTTaxType("Z", 0, false);
										detailEntity.TaxableAmt = gstZAmount;
									}
									if (gstXAmount > 0)
									{
										detailEntity = entity.NewDetail();
										detailEntity.TaxType = GetGSTTaxType("X", 0, false);
										detailEntity.TaxableAmt = gstXAmount;
									}
									if (gstOAmount > 0)
									{
										detailEntity = entity.NewDetail();
										detailEntity.TaxType = GetGSTTaxType("O", 0, false);
										detailEntity.TaxableAmt = gstOAmount;
									}
								}
							}

							// Differences between the bill's GST and the computed tax that are
							// non-zero and under 0.06 (the decimal has scale 2) go to the last
							// BILLDTL line whose type starts with "TX", ignoring case. The
							// adjustment is used only if the line's tax stays between 0 and its
							// taxable amount. Example: GST 7.02, computed 7.00, adj 0.02, line tax
							// 7.02.
							decimal adjTax = Convert.ToDecimal(row["GST"]) - entity.Tax;
							decimal absTaxAdj = Math.Abs(adjTax);
							if (absTaxAdj != 0 && absTaxAdj < new decimal(6, 0, 0, false, 2))
							{
								for (int i = arrDTL.Length - 1; i >= 0; i--)
								{
									if (string.Compare(arrDTL[i]["TaxType"].ToString(), 0, "TX", 0, 2, true) == 0)
									{
										long taxDTLKey = Convert.ToInt64(arrDTL[i]["DtlKey"]);
										detailEntity = entity.GetDetail(taxDTLKey);
										if (detailEntity != null)
										{
											decimal newTax = detailEntity.Tax + adjTax;
											if (newTax >= 0 && newTax <= detailEntity.TaxableAmt)
											{
												detailEntity.TaxAdjustment = adjTax;
												break;
											}
										}
									}
								}
							}
						}

						// Purchase tax and misc charges each become their own line on the registry
						// account. TaxType is set to DBNull, so they carry no tax.
						decimal purTaxAmt = Convert.ToDecimal(row["PTaxAmt"]);
						if (purTaxAmt != 0)
						{
							detailEntity = entity.NewDetail();
							detailEntity.AccNo = taxGLAccount;
							detailEntity.Amount = purTaxAmt;
							DBString projNo = ConvertToProject(DBNull.Value, DBNull.Value, row["ProjNo"], row["Job"]);
							if (projNo.HasValue)
							{
								detailEntity.ProjNo = projNo.ToString();
							}
							detailEntity.TaxType = DBNull.Value;
							detailEntity.Description = "Purchase Tax";
						}

						decimal miscChargeAmt = Convert.ToDecimal(row["MiscChargeAmt"]);
						if (miscChargeAmt != 0)
						{
							detailEntity = entity.NewDetail();
							detailEntity.AccNo = miscGLAccount;
							detailEntity.Amount = miscChargeAmt;
							DBString projNo = ConvertToProject(DBNull.Value, DBNull.Value, row["ProjNo"], row["Job"]);
							if (projNo.HasValue)
							{
								detailEntity.ProjNo = projNo.ToString();
							}
							detailEntity.TaxType = DBNull.Value;
							detailEntity.Description = "Misc. Charges";
						}
					}
					else
					{
						// An earlier bill gets one "B/F Invoice" line for the rounded net total.
						// No account is set here.
						APInvoice.APInvoiceDTLEntity detailEntity = entity.NewDetail();
						detailEntity.Amount = netTotal;
						DBString projNo = ConvertToProject(DBNull.Value, DBNull.Value, row["ProjNo"], row["Job"]);
						if (projNo.HasValue)
						{
							detailEntity.ProjNo = projNo.ToString();
						}
						detailEntity.Description = "B/F Invoice";
					}
					entity.AutoValue = true;

					// For foreign-currency bills the local total is forced to the source value.
					// Local-currency bills keep the computed one.
					if (row["CurrencyCode"].ToString() != OldLocalCurrency)
					{
						entity.LocalNetTotal = localNetTotal;
					}

					// Total mismatches are only logged. The invoice is still saved with the totals
					// the entity computed.
					if (entity.NetTotal != netTotal)
					{
						string strDesc = Localizer.GetString(UpgraderString.CreditorCode_NetTotalNotSame_NewNetTotal_OldNetTotal, strAction, supplierInvoiceNo, entity.NetTotal.ToString(), netTotal.ToString(), creditorCode);
						WriteErrorLog(strDesc);
					}

					if (entity.LocalNetTotal != localNetTotal)
					{
						string strDesc = Localizer.GetString(UpgraderString.CreditorCode_LocalNetTotal_NewLocalNetTotal_OldLocalNetTotal, strAction, supplierInvoiceNo, entity.LocalNetTotal.ToString(), localNetTotal.ToString(), creditorCode);
						WriteErrorLog(strDesc);
					}
					dataAccess.SaveAPInvoice(entity, strUserID);
				}
				catch (Exception ex)
				{
					// The per-bill error is logged with creditor and invoice number. A bare throw
					// keeps the original stack and leaves the loop before the completed status is
					// set.
					string strStackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
					string strDesc = Localizer.GetString(UpgraderString.CreditorCode_ErrMsg, strAction, supplierInvoiceNo, ex.Message, strStackTrace, creditorCode);
					WriteErrorLog(strDesc);
					if (myOption.StopWhenDocumentError)
					{
						throw;
					}
				}
			}
			SetProgressionAction(strAction, ActionCompleted);
		}
	}
}
