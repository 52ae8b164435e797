/*
 * Copies accounts-receivable debit notes and payments from a legacy ODBC source into the SQL
 * Server database through the AR data-access classes, and can also clear the knock-offs of
 * payments already there. Each upgrade method chooses its legacy rows from the option flags and
 * the fiscal year's actual data start date. It loads lookup tables from the target database keyed
 * by document number, then walks the legacy rows in date order: it builds or reloads an entity,
 * fills it, logs any total that differs, and saves it. Documents dated before the start date
 * become single-line brought-forward entries, while later ones carry their legacy lines, tax and
 * knock-offs. Payment knock-offs read outstanding amounts of invoices and debit notes from the
 * target database, so they depend on those documents being upgraded first.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Diagnostics;

using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.DataUpgrade;
using CYDETOR.TelroNex.Manufacturing;

using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.ARPayment;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade {
    public partial class UpgraderSQL {

        #region Upgrade AR Debit Note
        /// <summary>
        /// Builds or refreshes one ARDN document per legacy DN row. A document already in the
        /// target database with the same DocNo is reloaded and its details replaced, not
        /// duplicated. Each row runs in its own try block, so by default one failing document is
        /// logged and the loop moves on.
        /// </summary>
        private void UpgradeARDN() {
            string actionName = UpgradeARDNName;

            OdbcCommand cmdDN;
            // With full AR documents, a plain import reads every DN row. Smart import reads only
            // rows with a null Source plus any row dated before the actual data start date,
            // whatever its Source.
            if (myOption.UpgradeARDocuments) {
                if (myOption.ARAPOption != ImportARAPOption.SmartImportARAP) {
                    cmdDN = new OdbcCommand("SELECT * FROM DN ORDER BY DNDate, DNNo", myParadoxConn);
                } else {
                    cmdDN = new OdbcCommand("SELECT * FROM DN WHERE (Source IS NULL) OR (DNDate < ?) ORDER BY DNDate, DNNo", myParadoxConn);
                    cmdDN.Parameters.AddWithValue("DNDate", myFiscalYear.ActualDataStartDate);
                }
            } else if (myOption.UpgradeOpeningBalance) {
                cmdDN = new OdbcCommand("SELECT * FROM DN WHERE (DNDate < ?) ORDER BY DNDate, DNNo", myParadoxConn);
                cmdDN.Parameters.AddWithValue("DNDate", myFiscalYear.ActualDataStartDate);
            } else {
                // With neither option set the method ends here, before any progress action is
                // reported.
                return;
            }

            DataTable dtDN = new DataTable();
            OdbcDataAdapter odaDN = new OdbcDataAdapter(cmdDN);
            odaDN.Fill(dtDN);

            // Reused for every document: the DNKey parameter is replaced and the table cleared
            // before each fill, so one command and adapter serve the whole loop.
            OdbcCommand cmdDNDtl = new OdbcCommand("SELECT * FROM DNDTL WHERE DNKey=? ORDER BY Seq", myParadoxConn);

            DataTable dtDNDtl = new DataTable();
            OdbcDataAdapter odaDNDtl = new OdbcDataAdapter(cmdDNDtl);

            // Maps a legacy DN key to the number stored in DN2. Only rows with a ReferDNKey are
            // loaded, and the lookup inside the loop uses Select on this table.
            OdbcCommand cmdDN2 = new OdbcCommand("SELECT DNNo, ReferDNKey FROM DN2 WHERE ReferDNKey IS NOT NULL",
                myParadoxConn);
            DataTable dtDN2 = new DataTable();
            OdbcDataAdapter odaDN2 = new OdbcDataAdapter(cmdDN2);
            odaDN2.Fill(dtDN2);
            dtDN2.DefaultView.Sort = "ReferDNKey";

            // A snapshot of existing target debit notes, keyed by DocNo so Rows.Find works. It is
            // taken once, so a document saved earlier in this same run is not in it, and a second
            // legacy row with that number is treated as new.
            SqlCommand cmdDNA = new SqlCommand("SELECT DocNo, DocKey, DocDate, NetTotal FROM ARDN", myConn);
            DataTable dtDNA = new DataTable();
            SqlDataAdapter sdaDNA = new SqlDataAdapter(cmdDNA);
            sdaDNA.Fill(dtDNA);
            dtDNA.PrimaryKey = new DataColumn[] { dtDNA.Columns["DocNo"] };

            // Debtor default terms, keyed by account number, used when a legacy DN has no
            // DisplayTerm of its own.
            SqlCommand cmdDebtor = new SqlCommand("SELECT AccNo, DisplayTerm FROM Debtor", myConn);
            DataTable dtDebtor = new DataTable();
            SqlDataAdapter sdaDebtor = new SqlDataAdapter(cmdDebtor);
            sdaDebtor.Fill(dtDebtor);
            dtDebtor.PrimaryKey = new DataColumn[] { dtDebtor.Columns["AccNo"] };

            ARDNDataAccess dataAccess = ARDNDataAccess.Create(myDBSetting);

            // One-based position passed to the progress display along with the total row count.
            int i = 1;
            int count = dtDN.Rows.Count;

            SetProgressionAction(actionName, ActionUpgrading);

            foreach (DataRow row in dtDN.Rows) {
                string DNNo = row["DNNo"].ToString();
                // The legacy net and local net amounts are rounded to currency precision here, so
                // the comparisons with the rebuilt totals below work on rounded values.
                decimal DNAmt = myDecimalSetting.RoundCurrency(row["DNAmt"]);
                decimal LocalDNAmt = myDecimalSetting.RoundCurrency(row["LocalDNAmt"]);
                DateTime DNDate = Convert.ToDateTime(row["DNDate"]);

                ShowUpgradeProgress(count, i++, actionName + ":" + DNNo);

                if (myOption.LogDocumentNo) {
                    WriteErrorLog(actionName + ":" + DNNo + "\n");
                }

                try {
                    // A legacy DN from source "DN" may have its real number held in DN2. When a
                    // matching row has a non-empty number, that number is used for matching,
                    // logging and the header DocNo below.
                    if (row["Source"].ToString() == "DN") {
                        // The key is formatted straight into the filter as an integer. The first
                        // selected column is DNNo, and only the first matching row is used.
                        DataRow[] rowDN2s = dtDN2.Select(string.Format("ReferDNKey = {0}",
                            Convert.ToInt32(row["DNKey"])));
                        if (rowDN2s.Length > 0) {
                            string realNo = rowDN2s[0][0].ToString();
                            if (realNo.Length > 0) {
                                DNNo = realNo;
                            }
                        }
                    }

                    // A non-null result means a target document with this number already exists.
                    DataRow dr = dtDNA.Rows.Find(DNNo);
                    // Under smart import, an existing document whose rounded NetTotal and DocDate
                    // both equal the legacy values is left alone. For example, an existing 150.00
                    // on the same date as a legacy 150.00 is skipped, while 150.00 against a
                    // legacy 149.50 is rebuilt over the existing DocKey.
                    if (dr != null && myOption.ARAPOption == ImportARAPOption.SmartImportARAP &&
                        myDecimalSetting.RoundCurrency(dr["NetTotal"]) == DNAmt &&
                        Convert.ToDateTime(dr["DocDate"]) == DNDate) {
                        continue;
                    }

                    // Detail lines are fetched only for documents on or after the start date. For
                    // earlier documents the table keeps the previous document's rows, but it is
                    // read only inside the same date test further down.
                    if (DNDate >= myFiscalYear.ActualDataStartDate) {
                        cmdDNDtl.Parameters.Clear();
                        cmdDNDtl.Parameters.AddWithValue("DNKey", Convert.ToInt32(row["DNKey"]));
                        dtDNDtl.Clear();
                        odaDNDtl.Fill(dtDNDtl);
                    }

                    // The agent, term and journal type codes are passed to the AddTo helpers
                    // before the header is assigned these same codes.
                    AddToSalesAgent(row[UpgradeAgentName].ToString());
                    AddToTerms(row["DisplayTerm"].ToString());
                    AddToJournalType(row["JGNo"].ToString(), JournalEntryType.ARInvoiceDN);

                    #region Create or Retrieve Existing Debit Note
                    ARDNEntity debitNote;
                    // Reloading by DocKey keeps the existing document's identity, so saving
                    // updates it in place instead of inserting a second copy.
                    if (dr == null) {
                        debitNote = dataAccess.NewARDN();
                    } else {
                        debitNote = dataAccess.GetARDN(Convert.ToInt64(dr["DocKey"]));
                    }
                    #endregion

                    #region Assign D/N Header Information
                    debitNote.DocNo = DNNo;
                    debitNote.DocDate = Convert.ToDateTime(row["DNDate"]);
                    debitNote.DebtorCode = row["DebtorCode"].ToString();
                    debitNote.Description = row["Description"].ToString();
                    // An empty legacy term falls back to the debtor's default term. If the debtor
                    // is not found, DisplayTerm keeps whatever value the entity already holds.
                    if (row["DisplayTerm"].ToString().Length > 0) {
                        debitNote.DisplayTerm = row["DisplayTerm"].ToString();
                    } else {
                        DataRow drDebtor = dtDebtor.Rows.Find(row["DebtorCode"].ToString());
                        if (drDebtor != null) {
                            debitNote.DisplayTerm = drDebtor["DisplayTerm"].ToString();
                        }
                    }
                    debitNote.JournalType = row["JGNo"].ToString();
                    // An empty legacy agent leaves the entity's SalesAgent untouched, which for a
                    // reloaded document means its existing agent stays.
                    if (row[UpgradeAgentName].ToString().Length > 0) {
                        debitNote.SalesAgent = row[UpgradeAgentName].ToString();
                    }
                    // The legacy code for local currency is translated to the current local
                    // currency code at a fixed rate of 1. Any other code keeps its legacy rate.
                    if (row["CurrencyCode"].ToString() == OldLocalCurrency) {
                        debitNote.CurrencyCode = myLocalCurrencyCode;
                        debitNote.CurrencyRate = 1;
                    } else {
                        debitNote.CurrencyCode = row["CurrencyCode"].ToString();
                        debitNote.CurrencyRate = Convert.ToDecimal(row["CurrencyRate"]);
                    }
                    // Converted once here and used as the creating user when the document is
                    // saved.
                    string createdUserID = ConvertUserID(row["CreatedUserID"].ToString());
                    #endregion

                    #region Insert Detail
                    // Existing details are removed first, so a reloaded document ends with only
                    // the lines rebuilt below. AutoValue stays false while the lines and tax rows
                    // are built and is set true again before the totals are checked.
                    debitNote.ClearDetails();
                    debitNote.AutoValue = false;
                    if (DNDate >= myFiscalYear.ActualDataStartDate) {
                        // Each legacy detail becomes one line. A null account or amount leaves the
                        // entity's default. The tax type is cleared here, so tax is assigned only
                        // by the GST logic that follows.
                        foreach (DataRow rowDNDtl in dtDNDtl.Rows) {
                            ARDNDTLEntity debitNoteDetail = debitNote.NewDetail();
                            if (rowDNDtl["CreditAccount"] != DBNull.Value) {
                                debitNoteDetail.AccNo = rowDNDtl["CreditAccount"].ToString();
                            }
                            if (rowDNDtl["Amount"] != DBNull.Value) {
                                debitNoteDetail.Amount = Convert.ToDecimal(rowDNDtl["Amount"]);
                            }
                            // Detail project and job are passed first and header project and job
                            // second. A project is set only when the result has a value.
                            DBString project = ConvertToProject(rowDNDtl["ProjNo"], rowDNDtl["Job"], row["ProjNo"],
                                row["Job"]);
                            if (project.HasValue) {
                                debitNoteDetail.ProjNo = project.ToString();
                            }
                            debitNoteDetail.TaxType = DBNull.Value;
                            debitNoteDetail.Description = rowDNDtl["Memo"].ToString();
                        }

                        // A snapshot of the legacy lines taken before any tax-only line is added.
                        // Lines appended below are therefore never touched by the loops over this
                        // array, including the rounding adjustment.
                        DataRow[] dta = debitNote.ARDNDTLTable.Select();
                        decimal GSTSAmt = Convert.ToDecimal(row["GSTSAmt"]);
                        decimal GSTZAmt = Convert.ToDecimal(row["GSTZAmt"]);
                        decimal GSTXAmt = Convert.ToDecimal(row["GSTXAmt"]);
                        decimal GSTOAmt = Convert.ToDecimal(row["GSTOAmt"]);
                        // The four legacy GST buckets are summed. For example, S 80, Z 20, X 0 and
                        // O 0 give a total of 100.
                        decimal totalGSTAmt = GSTSAmt + GSTZAmt + GSTXAmt + GSTOAmt;
                        bool isTaxHandle = false;
                        if (totalGSTAmt > 0) {
                            // When the GST total equals the document Total and falls entirely in
                            // one bucket, every legacy line gets that bucket's tax type. With
                            // Total 100 and GSTSAmt 100, all lines get the S type at the legacy
                            // GSTRate. If no S type is found for that rate, the case stays
                            // unhandled and falls through.
                            if (totalGSTAmt == debitNote.Total) {
                                if (totalGSTAmt == GSTSAmt) {
                                    decimal rate = Convert.ToDecimal(row["GSTRate"]);
                                    string taxType = GetGSTTaxType("S", rate, true);
                                    if (taxType.Length > 0) {
                                        foreach (DataRow dta1 in dta) {
                                            dta1["TaxType"] = taxType;
                                        }
                                        isTaxHandle = true;
                                    }
                                } else if (totalGSTAmt == GSTZAmt) {
                                    foreach (DataRow dta1 in dta) {
                                        dta1["TaxType"] = GetGSTTaxType("Z", 0, true);
                                    }
                                    isTaxHandle = true;
                                } else if (totalGSTAmt == GSTXAmt) {
                                    foreach (DataRow dta1 in dta) {
                                        dta1["TaxType"] = GetGSTTaxType("X", 0, true);
                                    }
                                    isTaxHandle = true;
                                } else if (totalGSTAmt == GSTOAmt) {
                                    foreach (DataRow dta1 in dta) {
                                        // Only this bucket skips rows in the Deleted state before
                                        // writing TaxType.
                                        if (dta1.RowState != DataRowState.Deleted) {
                                            dta1["TaxType"] = GetGSTTaxType("O", 0, true);
                                        }
                                    }
                                    isTaxHandle = true;
                                }
                            }

                            // Reached when the totals differ, when the GST is split over several
                            // buckets, or when no S tax type was found.
                            if (!isTaxHandle) {
                                bool isSingleDetailHandle = false;
                                // A single line whose amounts total zero, with all GST in one
                                // bucket, gets that bucket's tax type, and the GST total becomes
                                // its TaxableAmt. For example, one zero line with GSTZAmt 50
                                // becomes a Z line with TaxableAmt 50.
                                if (dta.Length == 1 && debitNote.Total == 0) {
                                    if (totalGSTAmt == GSTSAmt || totalGSTAmt == GSTZAmt || totalGSTAmt == GSTXAmt ||
                                        totalGSTAmt == GSTOAmt) {

                                        DataRow dr1 = dta[0];
                                        string taxType = "";
                                        // Buckets are checked in S, Z, X, O order, so the first
                                        // positive bucket decides the tax type.
                                        if (GSTSAmt > 0) {
                                            decimal rate = Convert.ToDecimal(row["GSTRate"]);
                                            taxType = GetGSTTaxType("S", rate, true);
                                        } else if (GSTZAmt > 0) {
                                            taxType = GetGSTTaxType("Z", 0, true);
                                        } else if (GSTXAmt > 0) {
                                            taxType = GetGSTTaxType("X", 0, true);
                                        } else if (GSTOAmt > 0) {
                                            taxType = GetGSTTaxType("O", 0, true);
                                        }
                                        if (taxType.Length > 0) {
                                            dr1["TaxType"] = taxType;
                                        }
                                        dr1["TaxableAmt"] = totalGSTAmt;
                                        isSingleDetailHandle = true;
                                    }
                                }

                                // Otherwise a tax-only line is added for each positive bucket,
                                // with the bucket amount as TaxableAmt and no Amount. With S 80
                                // and Z 20 this adds an S line of 80 and a Z line of 20. The S
                                // line is skipped when no S tax type exists for the rate.
                                if (!isSingleDetailHandle) {
                                    if (GSTSAmt > 0) {
                                        decimal rate = Convert.ToDecimal(row["GSTRate"]);
                                        string taxType = GetGSTTaxType("S", rate, true);
                                        if (taxType.Length > 0) {
                                            ARDNDTLEntity debitNoteDetail = debitNote.NewDetail();
                                            debitNoteDetail.TaxType = taxType;
                                            debitNoteDetail.TaxableAmt = GSTSAmt;
                                        }
                                    }
                                    if (GSTZAmt > 0) {
                                        ARDNDTLEntity debitNoteDetail = debitNote.NewDetail();
                                        debitNoteDetail.TaxType = GetGSTTaxType("Z", 0, true);
                                        debitNoteDetail.TaxableAmt = GSTZAmt;
                                    }
                                    if (GSTXAmt > 0) {
                                        ARDNDTLEntity debitNoteDetail = debitNote.NewDetail();
                                        debitNoteDetail.TaxType = GetGSTTaxType("X", 0, true);
                                        debitNoteDetail.TaxableAmt = GSTXAmt;
                                    }
                                    if (GSTOAmt > 0) {
                                        ARDNDTLEntity debitNoteDetail = debitNote.NewDetail();
                                        debitNoteDetail.TaxType = GetGSTTaxType("O", 0, true);
                                        debitNoteDetail.TaxableAmt = GSTOAmt;
                                    }
                                }
                            }

                            // Reconciles small rounding gaps between the legacy GST and the
                            // computed Tax. A gap that is non-zero and under 0.06 in size is put
                            // on the last legacy line whose tax type starts with "SR" (any case),
                            // provided that line's tax plus the gap stays between 0 and its
                            // TaxableAmt. For example, legacy 6.00 against computed 5.98 sets
                            // TaxAdjustment 0.02. A gap of 0.06 or more is left as is.
                            decimal diff = Convert.ToDecimal(row["GST"]) - debitNote.Tax;
                            decimal diffAbs = Math.Abs(diff);
                            if (diffAbs != 0 && diffAbs < 0.06m) {
                                for (int i1 = dta.Length - 1; i1 >= 0; i1--) {
                                    if (String.Compare(dta[i1]["TaxType"].ToString(), 0, "SR", 0, 2,
                                            true) == 0) {
                                        long detailKey1 = Convert.ToInt64(dta[i1]["DtlKey"]);
                                        ARDNDTLEntity detail = debitNote.GetDetail(detailKey1);
                                        if (detail != null) {
                                            decimal taxAmt1 = detail.Tax + diff;
                                            if (taxAmt1 >= 0 && taxAmt1 <= detail.TaxableAmt) {
                                                detail.TaxAdjustment = diff;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    } else {
                        // A document before the start date becomes one brought-forward line for
                        // the full legacy amount, with the header project and no tax type set.
                        ARDNDTLEntity debitNoteDetail = debitNote.NewDetail();
                        debitNoteDetail.Amount = DNAmt;
                        DBString project = ConvertToProject(DBNull.Value, DBNull.Value, row["ProjNo"], row["Job"]);
                        if (project.HasValue) {
                            debitNoteDetail.ProjNo = project.ToString();
                        }
                        debitNoteDetail.Description = "B/F Debit Note";
                    }

                    #endregion
                    debitNote.AutoValue = true;
                    //Only replace LocalNetTotal if the currency is not the local currency
                    if (row["CurrencyCode"].ToString() != OldLocalCurrency) {
                        debitNote.LocalNetTotal = LocalDNAmt;
                    }

                    // Differences are only logged; the document is still saved with the rebuilt
                    // totals.
                    if (debitNote.NetTotal != DNAmt) {
                        string msg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal,
                            actionName, DNNo, debitNote.NetTotal.ToString(), DNAmt.ToString());
                        WriteErrorLog(msg);
                    }

                    // For local-currency documents LocalNetTotal was not overwritten, so this
                    // reports any difference between the computed value and the legacy local
                    // amount.
                    if (debitNote.LocalNetTotal != LocalDNAmt) {
                        string msg = Localizer.GetString(UpgraderString.
                            LocalNetTotalNotSame_NewLocalNetTotal_OldLocalNetTotal, actionName, DNNo,
                            debitNote.LocalNetTotal.ToString(), LocalDNAmt.ToString());
                        WriteErrorLog(msg);
                    }

                    // Saved under the legacy creator, converted to a current user ID.
                    dataAccess.SaveARDN(debitNote, createdUserID); ;
                } catch (Exception ex) {
                    // The stack trace is added to the log entry only when the option asks for it.
                    string exMsgStackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string errorMsg = Localizer.GetString(UpgraderString.ErrorMessage, actionName,
                        DNNo, ex.Message, exMsgStackTrace);
                    WriteErrorLog(errorMsg);
                    if (myOption.StopWhenDocumentError) {
                        // Rethrowing ends the whole upgrade, so the completed progress action is
                        // never set for this run.
                        throw;
                    }
                }
            }

            SetProgressionAction(actionName, ActionCompleted);
        }
        #endregion

        #region Unknock Off AR Payment
        /// <summary>
        /// Reloads each target payment by DocKey, clears all its knock-offs and saves it under its
        /// own LastModifiedUserID. Payments with SourceType 'CS' are included only when
        /// myIsUpgradePremier is set. There is no per-payment error handling, so the first failing
        /// load or save stops the loop and leaves earlier payments already cleared.
        /// </summary>
        void UnknockOffARPayment() {
            string sql;
            if (myIsUpgradePremier) {
                sql = "SELECT DocKey FROM ARPayment";
            } else {
                sql = "SELECT DocKey FROM ARPayment WHERE SourceType<>'CS'";
            }
            SqlCommand cmdPayment = new SqlCommand(sql, myConn);

            DataTable dtPayment = new DataTable();
            SqlDataAdapter sdaPayment = new SqlDataAdapter(cmdPayment);
            sdaPayment.Fill(dtPayment);


            ARPaymentDataAccess dataAccess = ARPaymentDataAccess.Create(myDBSetting);

            foreach (DataRow row in dtPayment.Rows) {
                ARPaymentEntity payment = dataAccess.GetARPayment(Convert.ToInt64(row["DocKey"]));
                payment.ClearKnockOff();
                dataAccess.SaveARPayment(payment, payment.LastModifiedUserID);
            }
        }
        #endregion

        #region Upgrade AR Payment
        /// <summary>
        /// Creates one ARPayment per legacy payment and knocks off the invoices and debit notes it
        /// was allocated to. A payment number already in the target database is never rebuilt; at
        /// most its knock-offs are applied again. Row selection, progress, logging and error
        /// handling follow the same pattern as the debit note upgrade.
        /// </summary>
        private void UpgradeARPayment() {
            string actionName = UpgradeARPaymentName;

            OdbcCommand cmdPayment;
            // Same row selection as the debit note upgrade, with PaymentDate compared against the
            // actual data start date.
            if (myOption.UpgradeARDocuments) {
                if (myOption.ARAPOption != ImportARAPOption.SmartImportARAP) {
                    cmdPayment = new OdbcCommand("SELECT * FROM PAYMENT ORDER BY PaymentDate, PaymentNo",
                        myParadoxConn);
                } else {
                    cmdPayment = new OdbcCommand("SELECT * FROM PAYMENT WHERE (Source IS NULL) OR (PaymentDate < ?) " +
                        "ORDER BY PaymentDate, PaymentNo", myParadoxConn);
                    cmdPayment.Parameters.AddWithValue("PaymentDate", myFiscalYear.ActualDataStartDate);
                }
            } else if (myOption.UpgradeOpeningBalance) {
                cmdPayment = new OdbcCommand("SELECT * FROM PAYMENT WHERE (PaymentDate < ?) " +
                    "ORDER BY PaymentDate, PaymentNo", myParadoxConn);
                cmdPayment.Parameters.AddWithValue("PaymentDate", myFiscalYear.ActualDataStartDate);
            } else {
                return;
            }

            DataTable dtPayment = new DataTable();
            OdbcDataAdapter odaPayment = new OdbcDataAdapter(cmdPayment);
            odaPayment.Fill(dtPayment);

            // Joins payment detail rows of type 'I' to the legacy invoices, giving each invoice
            // number and the amount this payment allocated to it. The PaymentKey parameter is
            // replaced for each payment.
            OdbcCommand cmdIV = new OdbcCommand("SELECT B.InvoiceNo AS DocNo, A.Amount FROM PAYDTL A, " +
                "INVOICE B WHERE A.Type='I' AND A.AKey=B.InvKey AND A.PaymentKey=?", myParadoxConn);

            DataTable dtIV = new DataTable();
            OdbcDataAdapter odaIV = new OdbcDataAdapter(cmdIV);

            // The same lookup for allocations of type 'D', paid against legacy debit notes.
            OdbcCommand cmdDN = new OdbcCommand("SELECT B.DNNo AS DocNo, A.Amount FROM PAYDTL A, " +
                "DN B WHERE A.Type='D' AND A.AKey=B.DNKey AND A.PaymentKey=?", myParadoxConn);

            DataTable dtDN = new DataTable();
            OdbcDataAdapter odaDN = new OdbcDataAdapter(cmdDN);

            // Existing target payments, keyed by DocNo, loaded once before the loop.
            SqlCommand cmdARPayment = new SqlCommand("SELECT DocNo, DocKey FROM ARPayment", myConn);
            DataTable dtARPayment = new DataTable();
            SqlDataAdapter sdaDebtorPayment = new SqlDataAdapter(cmdARPayment);
            sdaDebtorPayment.Fill(dtARPayment);
            dtARPayment.PrimaryKey = new DataColumn[] { dtARPayment.Columns["DocNo"] };

            ARPaymentDataAccess dataAccess = ARPaymentDataAccess.Create(myDBSetting);
            // Used only to read the current outstanding amounts of the documents being knocked
            // off.
            ARInvoiceDataAccess ivDataAccess = ARInvoiceDataAccess.Create(myDBSetting);
            ARDNDataAccess dnDataAccess = ARDNDataAccess.Create(myDBSetting);

            int i = 1;
            int count = dtPayment.Rows.Count;

            SetProgressionAction(actionName, ActionUpgrading);

            foreach (DataRow row in dtPayment.Rows) {
                string paymentNo = row["PaymentNo"].ToString();

                ShowUpgradeProgress(count, i++, actionName + ":" + paymentNo);

                if (myOption.LogDocumentNo) {
                    WriteErrorLog(actionName + ":" + paymentNo + "\n");
                }

                try {
                    // For an existing payment the header is left unchanged. Its knock-offs are
                    // applied again only when IsNewUpgrade is set, and otherwise the row is
                    // skipped.
                    if (dtARPayment.Rows.Find(paymentNo) != null) {
                        if (myOption.IsNewUpgrade) {
                            cmdIV.Parameters.Clear();
                            cmdIV.Parameters.AddWithValue("PaymentKey", Convert.ToInt32(row["PaymentKey"]));
                            dtIV.Clear();
                            odaIV.Fill(dtIV);

                            cmdDN.Parameters.Clear();
                            cmdDN.Parameters.AddWithValue("PaymentKey", Convert.ToInt32(row["PaymentKey"]));
                            dtDN.Clear();
                            odaDN.Fill(dtDN);

                            // Loaded by number; if nothing comes back, no knock-off is applied and
                            // nothing is saved.
                            ARPaymentEntity payment = dataAccess.GetARPayment(paymentNo);
                            if (payment != null) {
                                foreach (DataRow rowIV in dtIV.Rows) {
                                    // Unlike the new-payment path, the allocated amount here is
                                    // used without currency rounding.
                                    decimal koAmtBug = Convert.ToDecimal(rowIV["Amount"]);
                                    decimal ivOutstanding = ivDataAccess.GetOutstanding(rowIV["DocNo"].ToString());
                                    decimal koAmtNew = koAmtBug;
                                    // An allocation larger than the document's outstanding amount
                                    // is capped to that amount and logged, with a different
                                    // message depending on whether anything is left to pay. For
                                    // example, 500 against an outstanding 300 knocks off 300.
                                    // Against an outstanding 0 the capped amount is 0, so KnockOff
                                    // is never called.
                                    if (koAmtBug > ivOutstanding) {
                                        if (ivOutstanding > 0) {
                                            WriteErrorLog(Localizer.GetString(
                                                UpgraderString.KOAmtLargerThanOutstandingAmtInIV_OnlyKO,
                                                actionName, paymentNo, myDecimalSetting.FormatCurrency(koAmtBug),
                                                myDecimalSetting.FormatCurrency(ivOutstanding), rowIV["DocNo"].ToString()));
                                        } else {
                                            WriteErrorLog(Localizer.GetString(
                                                UpgraderString.KOAmtLargerThanOutstandingAmtInIV,
                                                actionName, paymentNo, myDecimalSetting.FormatCurrency(koAmtBug),
                                                myDecimalSetting.FormatCurrency(ivOutstanding), rowIV["DocNo"].ToString()));
                                        }
                                        koAmtNew = ivOutstanding;
                                    }
                                    // KnockOff is attempted only for a positive amount, and a
                                    // false return is logged as the invoice not being found.
                                    if (koAmtNew > 0 && !payment.KnockOff("RI", rowIV["DocNo"].ToString(), koAmtNew)) {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.KOIVNotFound, actionName,
                                            paymentNo, rowIV["DocNo"].ToString()));
                                    }
                                }

                                foreach (DataRow rowDN in dtDN.Rows) {
                                    decimal koAmtBug = Convert.ToDecimal(rowDN["Amount"]);
                                    decimal dnOutstanding = dnDataAccess.GetOutstanding(rowDN["DocNo"].ToString());
                                    decimal koAmtNew = koAmtBug;
                                    if (koAmtBug > dnOutstanding) {
                                        if (dnOutstanding > 0) {
                                            WriteErrorLog(Localizer.GetString(
                                                UpgraderString.KOAmtLargerThanOutstandingAmtInDN_OnlyKO, actionName,
                                                paymentNo, koAmtBug.ToString("n2"), dnOutstanding.ToString("n2"),
                                                rowDN["DocNo"].ToString()));
                                        } else {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInDN,
                                                actionName, paymentNo, koAmtBug.ToString("n2"),
                                                dnOutstanding.ToString("n2"), rowDN["DocNo"].ToString()));
                                        }
                                        koAmtNew = dnOutstanding;
                                    }
                                    if (koAmtNew > 0 && !payment.KnockOff("RD", rowDN["DocNo"].ToString(), koAmtNew)) {
                                        WriteErrorLog(actionName + ":" + paymentNo + ", KnockOff D/N " +
                                            rowDN["DocNo"].ToString() + " not found.\n");
                                    }
                                }
                                // The updated payment is saved under the legacy creator's
                                // converted user ID.
                                string koCreatedUserID = ConvertUserID(row["CreatedUserID"].ToString());
                                dataAccess.SaveARPayment(payment, koCreatedUserID);
                            }
                        }
                        // An existing payment always stops here, whether or not its knock-offs
                        // were applied again.
                        continue;
                    }

                    // Allocations are fetched afresh for each payment; the tables are cleared
                    // first so rows from the previous payment do not carry over.
                    cmdIV.Parameters.Clear();
                    cmdIV.Parameters.AddWithValue("PaymentKey", Convert.ToInt32(row["PaymentKey"]));
                    dtIV.Clear();
                    odaIV.Fill(dtIV);

                    cmdDN.Parameters.Clear();
                    cmdDN.Parameters.AddWithValue("PaymentKey", Convert.ToInt32(row["PaymentKey"]));
                    dtDN.Clear();
                    odaDN.Fill(dtDN);

                    ARPaymentEntity debtorPayment = dataAccess.NewARPayment();
                    debtorPayment.DocNo = row["PaymentNo"].ToString();
                    debtorPayment.DocDate = Convert.ToDateTime(row["PaymentDate"]);
                    debtorPayment.DebtorCode = row["DebtorCode"].ToString();
                    debtorPayment.Description = row["Description"].ToString();
                    // A local-currency payment gets the current local code and ToHomeRate is not
                    // set. A foreign payment gets the legacy rate rounded to the database's
                    // currency-rate precision.
                    if (row["CurrencyCode"].ToString() == OldLocalCurrency) {
                        debtorPayment.CurrencyCode = myLocalCurrencyCode;
                    } else {
                        debtorPayment.CurrencyCode = row["CurrencyCode"].ToString();
                        debtorPayment.ToHomeRate = (decimal)myDecimalSetting.RoundToCurrencyRateDBDecimal(row["CurrencyRate"]);
                    }
                    DBString project = ConvertToProject(DBNull.Value, DBNull.Value, row["ProjNo"], row["Job"]);
                    if (project.HasValue) {
                        debtorPayment.ProjNo = project.ToString();
                    }

                    string createdUserID = ConvertUserID(row["CreatedUserID"].ToString());

					#region Populate Detail
                    // The whole legacy payment goes into one detail line. ToBankRate takes the
                    // legacy rate unrounded, unlike ToHomeRate.
                    ARPaymentDTLEntity debtorPaymentDetail = debtorPayment.NewDetail();
                    debtorPaymentDetail.PaymentMethod = row["PaymentMethod"].ToString();
                    debtorPaymentDetail.ToBankRate = Convert.ToDecimal(row["CurrencyRate"]);
                    debtorPaymentDetail.PaymentBy = row["PaymentBy"].ToString();
                    debtorPaymentDetail.ChequeNo = row["Number"].ToString();
                    debtorPaymentDetail.PaymentAmt = Convert.ToDecimal(row["PaymentAmt"]);

                    // Bank charges are carried over only for payments on or after the start date;
                    // earlier payments keep the entity's default charge.
                    if (debtorPayment.DocDate >= myFiscalYear.ActualDataStartDate) {
                        debtorPaymentDetail.BankCharge = Convert.ToDecimal(row["BankCharge"]);
                    }

                    debtorPaymentDetail.BankChargeTaxType = DBNull.Value;

                    // Status "B" marks a returned cheque, and its bounced date becomes the return
                    // date.
                    if (row["Status"].ToString() == "B") {
                        debtorPaymentDetail.IsRCHQ = true;
                        debtorPaymentDetail.RCHQDate = Convert.ToDateTime(row["BouncedDate"]);
                    }
                    #endregion

                    // Foreign-currency payments before the start date keep the legacy local amount
                    // instead of a computed one.
                    if (debtorPayment.DocDate < myFiscalYear.ActualDataStartDate &&
                        row["CurrencyCode"].ToString() != OldLocalCurrency) {
                        debtorPayment.LocalPaymentAmt = Convert.ToDecimal(row["LocalPaymentAmt"]);
                    }

                    #region Knock Off IV and DN
                    // Same capping rule as for existing payments, but the allocated amount is
                    // first rounded to currency precision, so the cap compares rounded values.
                    foreach (DataRow rowIV in dtIV.Rows) {
                        decimal koAmtBug = myDecimalSetting.RoundCurrency(rowIV["Amount"]);
                        decimal ivOutstanding = ivDataAccess.GetOutstanding(rowIV["DocNo"].ToString());
                        decimal koAmtNew = koAmtBug;
                        if (koAmtBug > ivOutstanding) {
                            if (ivOutstanding > 0) {
                                WriteErrorLog(Localizer.GetString(
                                    UpgraderString.KOAmtLargerThanOutstandingAmtInIV_OnlyKO,
                                    actionName, paymentNo, myDecimalSetting.FormatCurrency(koAmtBug),
                                    myDecimalSetting.FormatCurrency(ivOutstanding), rowIV["DocNo"].ToString()));
                            } else {
                                WriteErrorLog(Localizer.GetString(
                                    UpgraderString.KOAmtLargerThanOutstandingAmtInIV,
                                    actionName, paymentNo, myDecimalSetting.FormatCurrency(koAmtBug),
                                    myDecimalSetting.FormatCurrency(ivOutstanding), rowIV["DocNo"].ToString()));
                            }
                            koAmtNew = ivOutstanding;
                        }
                        if (koAmtNew > 0 && !debtorPayment.KnockOff("RI", rowIV["DocNo"].ToString(), koAmtNew)) {
                            WriteErrorLog(Localizer.GetString(UpgraderString.KOIVNotFound, actionName,
                                paymentNo, rowIV["DocNo"].ToString()));
                        }
                    }

                    foreach (DataRow rowDN in dtDN.Rows) {
                        decimal koAmtBug = myDecimalSetting.RoundCurrency(rowDN["Amount"]);
                        decimal dnOutstanding = dnDataAccess.GetOutstanding(rowDN["DocNo"].ToString());
                        decimal koAmtNew = koAmtBug;
                        if (koAmtBug > dnOutstanding) {
                            if (dnOutstanding > 0) {
                                WriteErrorLog(Localizer.GetString(
                                    UpgraderString.KOAmtLargerThanOutstandingAmtInDN_OnlyKO, actionName,
                                    paymentNo, koAmtBug.ToString("n2"), dnOutstanding.ToString("n2"),
                                    rowDN["DocNo"].ToString()));
                            } else {
                                WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInDN,
                                    actionName, paymentNo, koAmtBug.ToString("n2"),
                                    dnOutstanding.ToString("n2"), rowDN["DocNo"].ToString()));
                            }
                            koAmtNew = dnOutstanding;
                        }
                        // A debit-note knock-off that fails is logged with the localized not-found
                        // message.
                        if (koAmtNew > 0 && !debtorPayment.KnockOff("RD", rowDN["DocNo"].ToString(), koAmtNew)) {
                            WriteErrorLog(Localizer.GetString(UpgraderString.KODNNotFound, actionName,
                                paymentNo, rowDN["DocNo"].ToString()));
                        }
                    }
                    #endregion

                    // Saved once, with header, detail line and all knock-offs together.
                    dataAccess.SaveARPayment(debtorPayment, createdUserID);
                } catch (Exception ex) {
                    string exMsgStackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string errorMsg = Localizer.GetString(UpgraderString.ErrorMessage, actionName,
                        paymentNo, ex.Message, exMsgStackTrace);
                    WriteErrorLog(errorMsg);
                    if (myOption.StopWhenDocumentError) {
                        throw;
                    }
                }
            }

            // Marked complete only after every row has been processed or logged without a rethrow.
            SetProgressionAction(actionName, ActionCompleted);

        }
        #endregion

    }
}
