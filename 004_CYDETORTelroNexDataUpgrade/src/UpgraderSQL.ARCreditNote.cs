/*
 * Copies credit notes from the Paradox ODBC source (tables CN, CNDTL, CNPAYDTL and CN2) into SQL
 * ARCN documents through ARCNDataAccess, with the upgrade options deciding which notes are read.
 * UpgradeARCN first loads the number, key, date and total of each existing ARCN. It then makes two
 * passes over the same source rows. The first pass clears knock-offs on each matching ARCN that
 * will be rebuilt. The second pass rebuilds each note's header, detail lines, GST tax types and
 * knock-offs against invoices and debit notes, then saves it. GetReferredCNNo supplies the number
 * both passes match on, so the passes agree on which ARCN a source note maps to.
 */
using System;
using CYDETOR.Data;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.ARCN;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {

        /// <summary>
        /// Returns at once when neither UpgradeARDocuments nor UpgradeOpeningBalance is set. Errors
        /// in the second pass are logged per note and stop the run only under
        /// StopWhenDocumentError. The first pass has no handler, so any exception there ends the
        /// method.
        /// </summary>
        private void UpgradeARCN()
        {
            String recordName = UpgradeARCNName;
            OdbcCommand myCmd;
            if (myOption.UpgradeARDocuments)
            {
                // Without smart import every CN row is read. Smart import reads only notes that
                // have no Source or are dated before ActualDataStartDate.
                if (myOption.ARAPOption != ImportARAPOption.SmartImportARAP)
                {
                    myCmd = new OdbcCommand("SELECT * FROM CN ORDER BY CNDate, CNNo", myParadoxConn);
                }
                else
                {
                    myCmd = new OdbcCommand("SELECT * FROM CN WHERE (Source IS NULL) OR (CNDate < ?) ORDER BY CNDate, CNNo", myParadoxConn);
                    // ODBC binds "?" placeholders by position, so the order of AddWithValue calls
                    // matters, not the parameter name.
                    myCmd.Parameters.AddWithValue("CNDate", myFiscalYear.ActualDataStartDate);
                }
            }
            else if (myOption.UpgradeOpeningBalance)
            {
                // Opening-balance mode reads only notes dated before ActualDataStartDate. The
                // second pass turns each of them into a single brought-forward line.
                myCmd = new OdbcCommand("SELECT * FROM CN WHERE (CNDate < ?) ORDER BY CNDate, CNNo", myParadoxConn);
                myCmd.Parameters.AddWithValue("CNDate", myFiscalYear.ActualDataStartDate);
            }
            else
            {
                return;
            }
            DataTable myDtbl1Ds = new DataTable();
            OdbcDataAdapter myDap1 = new OdbcDataAdapter(myCmd);
            myDap1.Fill(myDtbl1Ds);

            // These commands are built once and re-run for each note with a new CNKey. Fill
            // appends rows, so each shared DataTable is cleared before it is refilled; otherwise
            // the previous note's rows would carry over.
            OdbcCommand myCmd2c = new OdbcCommand("SELECT * FROM CNDTL WHERE CNKey=? ORDER BY Seq", myParadoxConn);
            DataTable myDtbl2 = new DataTable();
            OdbcDataAdapter myDap2c = new OdbcDataAdapter(myCmd2c);

            // Invoice knock-offs are CNPAYDTL rows of Type 'I', joined to INVOICE so that the
            // stored key becomes the invoice number KnockOff expects.
            OdbcCommand myCmd1p = new OdbcCommand("SELECT B.InvoiceNo AS DocNo, A.Amount FROM CNPAYDTL A, INVOICE B WHERE A.Type='I' AND A.AKey=B.InvKey AND A.CNKey=?", myParadoxConn);
            DataTable myDtbl1p = new DataTable();
            OdbcDataAdapter myDap1p = new OdbcDataAdapter(myCmd1p);

            // Debit note knock-offs work the same way, from Type 'D' rows joined to DN.
            OdbcCommand myCmd3 = new OdbcCommand("SELECT B.DNNo AS DocNo, A.Amount FROM CNPAYDTL A, DN B WHERE A.Type='D' AND A.AKey=B.DNKey AND A.CNKey=?", myParadoxConn);
            DataTable myDtbl3 = new DataTable();
            OdbcDataAdapter myDap3 = new OdbcDataAdapter(myCmd3);

            // CN2 is loaded once for the whole run, and GetReferredCNNo filters it for each note.
            OdbcCommand myCmd7 = new OdbcCommand("SELECT CNNo, ReferCNKey FROM CN2 WHERE ReferCNKey IS NOT NULL", myParadoxConn);
            DataTable myDtbl7 = new DataTable();
            OdbcDataAdapter myDap7 = new OdbcDataAdapter(myCmd7);
            myDap7.Fill(myDtbl7);
            myDtbl7.DefaultView.Sort = "ReferCNKey";

            // Existing ARCN rows are read once, before any save, so notes created during this run
            // never appear here. The primary key on DocNo lets Rows.Find match by document number.
            SqlCommand myCmdA = new SqlCommand("SELECT DocNo, DocKey, DocDate, NetTotal FROM ARCN", myConn);
            DataTable myDtblADs = new DataTable();
            SqlDataAdapter myDapA = new SqlDataAdapter(myCmdA);
            myDapA.Fill(myDtblADs);
            myDtblADs.PrimaryKey = new DataColumn[] { myDtblADs.Columns["DocNo"] };

            ARCNDataAccess dac = ARCNDataAccess.Create(myDBSetting);
            ARInvoiceDataAccess arinvDac = ARInvoiceDataAccess.Create(myDBSetting);
            ARDNDataAccess ardnDac = ARDNDataAccess.Create(myDBSetting);

            int i = 1;
            int iTotal = myDtbl1Ds.Rows.Count;
            SetProgressionAction(recordName, ActionUpgrading);
            // First pass: knock-offs on every ARCN about to be rebuilt are cleared and saved
            // before any note is rebuilt. As a result, no replaced note still holds its old
            // knock-offs while the second pass applies new ones.
            foreach (DataRow row1Ds in myDtbl1Ds.Rows)
            {
                String docNo = row1Ds["CNNo"].ToString();
                DateTime docDate = Convert.ToDateTime(row1Ds["CNDate"]);
                decimal netTotal = myDecimalSetting.RoundCurrency(row1Ds["CNAmt"]);
                ShowUpgradeProgress(iTotal, i++, recordName + ":" + docNo);
                if (myOption.LogDocumentNo)
                {
                    WriteErrorLog(recordName + ":" + docNo + "\n");
                }

                // The number is resolved here exactly as in the second pass, so both passes look
                // up the same ARCN.
                docNo = GetReferredCNNo(myDtbl7, row1Ds, docNo);
                DataRow foundRow;
                if ((foundRow = myDtblADs.Rows.Find(docNo)) != null)
                {
                    // This is the inverse of the second pass's skip rule. Under smart import, an
                    // ARCN whose rounded NetTotal and DocDate both equal the source is left alone.
                    // For example, 100.00 on the same date is kept, while 100.01 is cleared and
                    // rebuilt.
                    if (!(myOption.ARAPOption == ImportARAPOption.SmartImportARAP && myDecimalSetting.RoundCurrency(foundRow["NetTotal"]) == netTotal && Convert.ToDateTime(foundRow["DocDate"]) == docDate))
                    {
                        ARCNEntity entity = dac.GetARCN(Convert.ToInt64(foundRow["DocKey"]));
                        entity.ClearKnockOff();
                        // The clearing save keeps the ARCN's existing LastModifiedUserID. The
                        // second pass later saves under the converted CreatedUserID.
                        dac.SaveARCN(entity, entity.LastModifiedUserID);
                    }
                }
            }

            // The progress counter restarts, so the progress display runs from 1 to iTotal a
            // second time.
            i = 1;
            foreach (DataRow row1Ds in myDtbl1Ds.Rows)
            {
                String docNo = row1Ds["CNNo"].ToString();
                DateTime docDate = Convert.ToDateTime(row1Ds["CNDate"]);
                decimal netTotal = myDecimalSetting.RoundCurrency(row1Ds["CNAmt"]);
                decimal localNetTotal = myDecimalSetting.RoundCurrency(row1Ds["LocalCNAmt"]);
                ShowUpgradeProgress(iTotal, i++, recordName + ":" + docNo);
                try
                {
                    DataRow foundRow;
                    // For notes with Source "CN", the first CNNo in CN2 that refers to this CNKey
                    // replaces docNo. That number is used for the ARCN lookup, in the log
                    // messages and as the DocNo. An empty referring number keeps the original CNNo.
                    docNo = GetReferredCNNo(myDtbl7, row1Ds, docNo);
                    // An unchanged note under smart import is skipped entirely; its details,
                    // knock-offs and save are left as they are.
                    if ((foundRow = myDtblADs.Rows.Find(docNo)) != null)
                        if (myOption.ARAPOption == ImportARAPOption.SmartImportARAP && myDecimalSetting.RoundCurrency(foundRow["NetTotal"]) == netTotal && Convert.ToDateTime(foundRow["DocDate"]) == docDate)
                            continue;

                    // Detail lines are fetched only for notes in the current period. Older notes
                    // keep whatever myDtbl2 last held, but that table is read only under the same
                    // date test.
                    if (docDate >= myFiscalYear.ActualDataStartDate)
                    {
                        myCmd2c.Parameters.Clear();
                        myCmd2c.Parameters.AddWithValue("CNKey", Convert.ToInt32(row1Ds["CNKey"]));
                        myDtbl2.Clear();
                        myDap2c.Fill(myDtbl2);
                    }

                    // Knock-offs are fetched for every note, so brought-forward notes still knock
                    // off invoices and debit notes.
                    myCmd1p.Parameters.Clear();
                    myCmd1p.Parameters.AddWithValue("CNKey", Convert.ToInt32(row1Ds["CNKey"]));
                    myDtbl1p.Clear();
                    myDap1p.Fill(myDtbl1p);

                    myCmd3.Parameters.Clear();
                    myCmd3.Parameters.AddWithValue("CNKey", Convert.ToInt32(row1Ds["CNKey"]));
                    myDtbl3.Clear();
                    myDap3.Fill(myDtbl3);

                    ARCNEntity entity;
                    // Reusing the found ARCN keeps its DocKey, so saving updates it in place
                    // instead of adding a duplicate number.
                    if (foundRow == null)
                        entity = dac.NewARCN();
                    else
                        entity = dac.GetARCN(Convert.ToInt64(foundRow["DocKey"]));
                    // The stored DocNo is docNo, so a note found under a CN2 reference above
                    // keeps that number.
                    entity.DocNo = docNo;
                    entity.DocDate = Convert.ToDateTime(row1Ds["CNDate"]);
                    entity.DebtorCode = row1Ds["DebtorCode"].ToString();
                    entity.Description = row1Ds["Description"].ToString();
                    entity.JournalType = row1Ds["JGNo"].ToString();
                    entity.IsJournal = Convert.ToBoolean(row1Ds["IsCJ"]);
                    entity.Ref = row1Ds["RefNo"].ToString();
                    // A note in the old local currency is moved to the new local currency code at
                    // rate 1. Any other currency keeps its code and stored rate.
                    if (row1Ds["CurrencyCode"].ToString() == OldLocalCurrency)
                    {
                        entity.CurrencyCode = myLocalCurrencyCode;
                        entity.CurrencyRate = 1;
                    }
                    else
                    {
                        entity.CurrencyCode = row1Ds["CurrencyCode"].ToString();
                        entity.CurrencyRate = Convert.ToDecimal(row1Ds["CurrencyRate"]);
                    }
                    String userID = ConvertUserID(row1Ds["CreatedUserID"].ToString());

                    // Existing lines on a reused ARCN are dropped, so the lines always come from
                    // the source alone. AutoValue stays false while lines and tax types are
                    // written and is set back to true before the totals are compared.
                    entity.ClearDetails();
                    entity.AutoValue = false;
                    ARCNDTLEntity dtl;
                    if (docDate >= myFiscalYear.ActualDataStartDate)
                    {
                        foreach (DataRow lineRow in myDtbl2.Rows)
                        {
                            dtl = entity.NewDetail();
                            // A null account or amount leaves that field at the new detail's
                            // default.
                            if (lineRow["DebitAccount"] != DBNull.Value)
                                dtl.AccNo = lineRow["DebitAccount"].ToString();
                            if (lineRow["Amount"] != DBNull.Value)
                                dtl.Amount = Convert.ToDecimal(lineRow["Amount"]);

                            // Line-level and header-level project and job values are passed
                            // together. ProjNo is set only when ConvertToProject returns a value.
                            DBString projNo = ConvertToProject(lineRow["ProjNo"], lineRow["Job"], row1Ds["ProjNo"], row1Ds["Job"]);
                            if (projNo.HasValue) dtl.ProjNo = projNo.ToString();
                            // TaxType starts null on every line and is filled only by the GST
                            // rules below.
                            dtl.TaxType = DBNull.Value;
                            dtl.Description = lineRow["Memo"].ToString();
                        }

                        // Select() returns a fixed array. Tax-only lines added later in the
                        // multi-bucket branch are not in it, so they get no blanket tax type and
                        // are not considered for the rounding adjustment.
                        DataRow[] detailRows = entity.ARCNDTLTable.Select();
                        decimal gstsAmt = Convert.ToDecimal(row1Ds["GSTSAmt"]);
                        decimal gstzAmt = Convert.ToDecimal(row1Ds["GSTZAmt"]);
                        decimal gstxAmt = Convert.ToDecimal(row1Ds["GSTXAmt"]);
                        decimal gstoAmt = Convert.ToDecimal(row1Ds["GSTOAmt"]);
                        // gst2Amt is the total of the four GST buckets in the source header, and
                        // each bucket is taken as a taxable amount.
                        decimal gst2Amt = gstsAmt + gstzAmt + gstxAmt + gstoAmt;

                        bool foundGstType = false;
                        // When the buckets add up to zero or less, no tax type is assigned and no
                        // adjustment is made.
                        if (gst2Amt > 0)
                        {
                            // A blanket tax type is used only when the buckets match the entity's
                            // Total and one bucket holds all of it. For example, S 100 with Z, X
                            // and O at 0 and Total 100 gives every line the S type.
                            if (gst2Amt == entity.Total)
                            {
                                if (gst2Amt == gstsAmt)
                                {
                                    decimal gstRate = Convert.ToDecimal(row1Ds["GSTRate"]);
                                    String taxType = GetGSTTaxType("S", gstRate, true);
                                    // The S type depends on GSTRate. If no type exists for that
                                    // rate, foundGstType stays false and the note falls through to
                                    // the rules below.
                                    if (taxType.Length > 0)
                                    {
                                        foreach (DataRow detailRow in detailRows)
                                        {
                                            detailRow["TaxType"] = taxType;
                                        }
                                        foundGstType = true;
                                    }
                                }
                                else if (gst2Amt == gstzAmt)
                                {
                                    foreach (DataRow detailRow in detailRows)
                                    {
                                        detailRow["TaxType"] = GetGSTTaxType("Z", 0, true);
                                    }
                                    foundGstType = true;
                                }
                                else if (gst2Amt == gstxAmt)
                                {
                                    foreach (DataRow detailRow in detailRows)
                                    {
                                        detailRow["TaxType"] = GetGSTTaxType("X", 0, true);
                                    }
                                    foundGstType = true;
                                }
                                else if (gst2Amt == gstoAmt)
                                {
                                    foreach (DataRow detailRow in detailRows)
                                    {
                                        if (detailRow.RowState != DataRowState.Deleted)
                                        {
                                            detailRow["TaxType"] = GetGSTTaxType("O", 0, true);
                                        }
                                    }
                                    foundGstType = true;
                                }
                            }
                            if (!foundGstType)
                            {
                                // One line with a zero amount and everything in a single bucket:
                                // that line gets the bucket's type, and TaxableAmt becomes the
                                // whole sum. Example: one line of 0 with Z 50 gives type Z and
                                // TaxableAmt 50.
                                if (detailRows.Length == 1 && entity.Total == 0 && (gst2Amt == gstsAmt || gst2Amt == gstzAmt || gst2Amt == gstxAmt || gst2Amt == gstoAmt))
                                {
                                    DataRow detailRow = detailRows[0];
                                    String taxType = "";
                                    if (gstsAmt > 0)
                                    {
                                        decimal gstRate = Convert.ToDecimal(row1Ds["GSTRate"]);
                                        taxType = GetGSTTaxType("S", gstRate, true);
                                    }
                                    else if (gstzAmt > 0)
                                    {
                                        taxType = GetGSTTaxType("Z", 0, true);
                                    }
                                    else if (gstxAmt > 0)
                                    {
                                        taxType = GetGSTTaxType("X", 0, true);
                                    }
                                    else if (gstoAmt > 0)
                                    {
                                        taxType = GetGSTTaxType("O", 0, true);
                                    }
                                    if (taxType.Length > 0)
                                    {
                                        detailRow["TaxType"] = taxType;
                                    }
                                    detailRow["TaxableAmt"] = gst2Amt;
                                }
                                else
                                {
                                    // Otherwise each non-zero bucket becomes its own tax-only
                                    // line. Example: S 100 and Z 50 against Total 150 match no
                                    // single bucket, so two lines are added, with TaxableAmt 100
                                    // and 50.
                                    if (gstsAmt > 0)
                                    {
                                        decimal gstRate = Convert.ToDecimal(row1Ds["GSTRate"]);
                                        String taxType = GetGSTTaxType("S", gstRate, true);
                                        if (taxType.Length > 0)
                                        {
                                            dtl = entity.NewDetail();
                                            dtl.TaxType = taxType;
                                            dtl.TaxableAmt = gstsAmt;
                                        }
                                    }
                                    if (gstzAmt > 0)
                                    {
                                        dtl = entity.NewDetail();
                                        dtl.TaxType = GetGSTTaxType("Z", 0, true);
                                        dtl.TaxableAmt = gstzAmt;
                                    }
                                    if (gstxAmt > 0)
                                    {
                                        dtl = entity.NewDetail();
                                        dtl.TaxType = GetGSTTaxType("X", 0, true);
                                        dtl.TaxableAmt = gstxAmt;
                                    }
                                    if (gstoAmt > 0)
                                    {
                                        dtl = entity.NewDetail();
                                        dtl.TaxType = GetGSTTaxType("O", 0, true);
                                        dtl.TaxableAmt = gstoAmt;
                                    }
                                }
                            }
                            // A small gap between the source GST and the computed Tax is booked as
                            // a TaxAdjustment on one line. Example: source 6.05 and Tax 6.03 give
                            // 0.02. A gap of 0.06 or more, or exactly 0, is left unadjusted.
                            decimal gstAdj = Convert.ToDecimal(row1Ds["GST"]) - entity.Tax;
                            decimal gstAdjAbs = Math.Abs(gstAdj);
                            if (gstAdjAbs != 0 && gstAdjAbs < .06m)
                            {
                                // The scan runs from the last line back, and only lines whose
                                // TaxType starts with "SR" (case-insensitive) are candidates.
                                for (int i2 = detailRows.Length - 1; i2 >= 0; i2--)
                                {
                                    if (String.Compare(detailRows[i2]["TaxType"].ToString(), 0, "SR", 0, 2, true) == 0)
                                    {
                                        long dtlKey = Convert.ToInt64(detailRows[i2]["DtlKey"]);
                                        dtl = entity.GetDetail(dtlKey);
                                        if (dtl != null)
                                        {
                                            decimal newTax = dtl.Tax + gstAdj;
                                            // The adjustment goes on the first candidate where the
                                            // adjusted tax stays between 0 and its TaxableAmt. A
                                            // line with Tax 3.00 and TaxableAmt 50 accepts +0.02.
                                            // If no line qualifies, nothing is adjusted.
                                            if (newTax >= 0 && newTax <= dtl.TaxableAmt)
                                            {
                                                dtl.TaxAdjustment = gstAdj;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A note dated before the start date becomes one brought-forward line
                        // carrying the whole source net total and the header's project.
                        dtl = entity.NewDetail();
                        dtl.Amount = netTotal;

                        DBString projNo = ConvertToProject(DBNull.Value, DBNull.Value, row1Ds["ProjNo"], row1Ds["Job"]);
                        if (projNo.HasValue) dtl.ProjNo = projNo.ToString();
                        dtl.Description = "B/F Credit Note";
                    }
                    entity.AutoValue = true;
                    // Only a foreign-currency note takes the source local total. A local note's
                    // LocalNetTotal comes from the entity's own calculation.
                    if (row1Ds["CurrencyCode"].ToString() != OldLocalCurrency)
                    {
                        entity.LocalNetTotal = localNetTotal;
                    }

                    // Mismatched totals are only logged; the note is still saved with the
                    // recalculated values.
                    if (entity.NetTotal != netTotal)
                    {
                        String msg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, recordName, docNo, entity.NetTotal.ToString(), netTotal.ToString());
                        WriteErrorLog(msg);
                    }

                    if (entity.LocalNetTotal != localNetTotal)
                    {
                        String msg = Localizer.GetString(UpgraderString.LocalNetTotalNotSame_NewLocalNetTotal_OldLocalNetTotal, recordName, docNo, entity.LocalNetTotal.ToString(), localNetTotal.ToString());
                        WriteErrorLog(msg);
                    }

                    // Each knock-off is capped at the invoice's current outstanding amount.
                    // Example: 120 requested against 80 outstanding logs a warning and knocks off
                    // 80. With 0 outstanding, the error is logged and the knock-off is skipped.
                    foreach (DataRow row in myDtbl1p.Rows)
                    {
                        decimal docAmt = myDecimalSetting.RoundCurrency(row["Amount"]);
                        decimal outstandingAmt = arinvDac.GetOutstanding(row["DocNo"].ToString());
                        decimal knockOffAmt = docAmt;
                        if (docAmt > outstandingAmt)
                        {
                            if (outstandingAmt > 0)
                                this.WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInIV_OnlyKO, recordName, docNo, docAmt.ToString("n2"), outstandingAmt.ToString("n2"), row["DocNo"].ToString()));
                            else
                                this.WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInIV, recordName, docNo, docAmt.ToString("n2"), outstandingAmt.ToString("n2"), row["DocNo"].ToString()));
                            knockOffAmt = outstandingAmt;
                        }
                        // A false return from KnockOff means the invoice could not be matched,
                        // which is logged as not found.
                        if (knockOffAmt > 0 && !entity.KnockOff("RI", row["DocNo"].ToString(), knockOffAmt))
                        {
                            this.WriteErrorLog(Localizer.GetString(UpgraderString.KOIVNotFound, recordName, docNo, row["DocNo"].ToString()));
                        }
                    }

                    // Debit notes follow the same capping and logging rules as invoices, using
                    // type "RD".
                    foreach (DataRow row in myDtbl3.Rows)
                    {
                        decimal docAmt = myDecimalSetting.RoundCurrency(row["Amount"]);
                        decimal outstandingAmt = ardnDac.GetOutstanding(row["DocNo"].ToString());
                        decimal knockOffAmt = docAmt;
                        if (docAmt > outstandingAmt)
                        {
                            if (outstandingAmt > 0)
                                this.WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInDN_OnlyKO, recordName, docNo, docAmt.ToString("n2"), outstandingAmt.ToString("n2"), row["DocNo"].ToString()));
                            else
                                this.WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInDN, recordName, docNo, docAmt.ToString("n2"), outstandingAmt.ToString("n2"), row["DocNo"].ToString()));
                            knockOffAmt = outstandingAmt;
                        }
                        if (knockOffAmt > 0 && !entity.KnockOff("RD", row["DocNo"].ToString(), knockOffAmt))
                        {
                            this.WriteErrorLog(Localizer.GetString(UpgraderString.KODNNotFound, recordName, docNo, row["DocNo"].ToString()));
                        }
                    }

                    // The save uses the note's converted creator ID, so the ARCN records who
                    // created the original note.
                    dac.SaveARCN(entity, userID);
                }
                catch (Exception ex)
                {
                    // docNo in the message is the resolved number once GetReferredCNNo has run, or
                    // the raw CNNo if the failure happened before that.
                    String myStackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    String msg = Localizer.GetString(UpgraderString.ErrorMessage, recordName, docNo, ex.Message, myStackTrace);
                    WriteErrorLog(msg);
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            SetProgressionAction(recordName, ActionCompleted);
        }

        /// <summary>
        /// For a note with Source "CN", the first CNNo in CN2 (cn2) that refers to its CNKey;
        /// otherwise, or when that number is empty, docNo.
        /// </summary>
        private static string GetReferredCNNo(DataTable cn2, DataRow note, string docNo)
        {
            // Only notes whose Source is exactly "CN" are looked up in CN2. Any other Source,
            // including null, keeps docNo.
            if (note["Source"].ToString() == "CN")
            {
                // The key is converted to an integer before it goes into the filter expression, so
                // the filter compares numbers and needs no quoting.
                DataRow[] myRow7s = cn2.Select(string.Format("ReferCNKey = {0}", Convert.ToInt32(note["CNKey"])));
                if (myRow7s.Length > 0)
                {
                    // Column 0 is CNNo, following the column order of the CN2 query.
                    string myReferDocNo = myRow7s[0][0].ToString();
                    if (myReferDocNo.Length > 0)
                    {
                        return myReferDocNo;
                    }
                }
            }
            return docNo;
        }
    }
}
