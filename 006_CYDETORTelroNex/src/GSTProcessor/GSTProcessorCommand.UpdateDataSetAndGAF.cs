/*
 * Builds the data for the GST tax report and the GAF export for a date range, and compares a tax
 * summary with an earlier processor run. UpdateNewGSTProcessorDataSet runs the steps in order on
 * one DataSet: load the report tables, attach related invoices to credit and debit note rows, add
 * an enriched general ledger table, make further additions, empty some document tables, then
 * serialize. AddPrevGSTProcessorTaxSummary marks each summary row whose amounts differ from the
 * earlier run. AddTaxablePeriodColForSupplyPurchaseLines gives each purchase and supplier line the
 * stored taxable period that holds its invoice date. The methods share the DataSet passed in and
 * the myDBSetting connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.GL.Ledger;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class GSTProcessorCommand
    {
        #region Tax Report Methods
        /// <summary>
        /// Extends the TaxSummary table of ds in place with the earlier run's figures and a Remarks
        /// flag, matching rows on TaxType and SupplyPurchase. Earlier rows that match nothing and
        /// are not all zero are added as new rows. If the earlier run has no data, ds is left
        /// unchanged.
        /// </summary>
        private void AddPrevGSTProcessorTaxSummary(DataSet ds, long parentGSTKey, int seq)
        {
            // The earlier run is picked by parent key and sequence, and its stored data is loaded
            // by that key.
            long key = LoadPrevGSTProcessorKey(parentGSTKey, seq);
            DataTable dt = LoadGSTProcessorData(key);
            // dtPrev is the current summary table in ds; it receives the earlier figures rather
            // than holding them.
            DataTable dtPrev = ds.Tables["TaxSummary"];
 

            // With no earlier data, no columns are added, so later consumers must allow for the
            // Prev and Remarks columns being absent.
            if (dt.Rows.Count > 0)
            {
                //add Prev column for tax adjustment
                if (!dtPrev.Columns.Contains("PrevLocalTotalTax"))
                {
                    dtPrev.Columns.Add("PrevLocalTotalTax", typeof(decimal));
                }
                if (!dtPrev.Columns.Contains("PrevLocalTotalTaxableAmt"))
                {
                    dtPrev.Columns.Add("PrevLocalTotalTaxableAmt", typeof(decimal));
                }
                if (!dtPrev.Columns.Contains("Remarks"))
                {
                    dtPrev.Columns.Add("Remarks", typeof(string));
                }

                // Building an entity in Init mode from the earlier data yields its TaxSummary in
                // the same layout as the current one, so columns can be matched by name.
                GSTProcessorEntity tempGPEntity = new GSTProcessorEntity(this, dt, CYDETOR.TelroNex.Invoicing.Action.Init);
                DataTable tempDT = tempGPEntity.TaxDataReportDataSet.Tables["TaxSummary"];

                //set difference
                foreach (DataRow row in dtPrev.Rows)
                {
                    // Every current row starts with zero previous figures and is flagged
                    // "Difference" whenever either current amount is non-zero. The loop below
                    // overwrites these values and resets the flag, by whether the amounts agree,
                    // for any row that a previous summary row matches.
                    row["PrevLocalTotalTax"] = 0;
                    row["PrevLocalTotalTaxableAmt"] = 0;
                    if (CYDETOR.Data.Convert.ToDecimal(row["PrevLocalTotalTax"]) != CYDETOR.Data.Convert.ToDecimal(row["LocalTotalTax"]) ||
                        CYDETOR.Data.Convert.ToDecimal(row["PrevLocalTotalTaxableAmt"]) != CYDETOR.Data.Convert.ToDecimal(row["LocalTotalTaxableAmt"]))
                    {
                        row["Remarks"] = "Difference";
                    }
                    else
                    {
                        row["Remarks"] = string.Empty;
                    }
                }

                //Add dt into dtPrev
                foreach (DataRow row in tempDT.Rows)
                {
                    // More than one current row can match a pair, and each match gets the same
                    // earlier figures.
                    DataRow[] result = dtPrev.Select(string.Format("TaxType = '{0}' AND SupplyPurchase = '{1}'", row["TaxType"].ToString(), row["SupplyPurchase"].ToString()));
                    if (result.Length > 0)
                    {
                        foreach (DataRow rowResult in result)
                        {
                            rowResult["PrevLocalTotalTax"] = row["LocalTotalTax"];
                            rowResult["PrevLocalTotalTaxableAmt"] = row["LocalTotalTaxableAmt"];
                            // Example: current tax 60 and taxable 1000 against earlier 60 and 1000
                            // clears Remarks; an earlier tax of 50 sets it to "Difference".
                            if (CYDETOR.Data.Convert.ToDecimal(rowResult["PrevLocalTotalTax"]) == CYDETOR.Data.Convert.ToDecimal(rowResult["LocalTotalTax"])
                                && CYDETOR.Data.Convert.ToDecimal(rowResult["PrevLocalTotalTaxableAmt"]) == CYDETOR.Data.Convert.ToDecimal(rowResult["LocalTotalTaxableAmt"]))
                            {
                                rowResult["Remarks"] = string.Empty;
                            }
                            else
                            {
                                rowResult["Remarks"] = "Difference";
                            }
                        }
                    }
                    else
                    {
                        //in prev taxsummary is not exist, this row will be add to prev ds
                        if (CYDETOR.Data.Convert.ToDecimal(row["LocalTotalTax"]) != 0 || CYDETOR.Data.Convert.ToDecimal(row["LocalTotalTaxableAmt"]) != 0)
                        {
                            // The new row copies the identifying columns, sets the current amounts
                            // to zero and stores the earlier amounts in the Prev columns. For
                            // example, an earlier tax of 40 appears as 0 now against 40 before,
                            // flagged as a difference.
                            DataRow rowSource = dtPrev.NewRow();
                            foreach (DataColumn col in row.Table.Columns)
                            {
                                if (col.ColumnName == "LocalTotalTax" || col.ColumnName == "LocalTotalTaxableAmt")
                                {
                                    rowSource[col.ColumnName] = 0;
                                }
                                else
                                {
                                    // Columns of the earlier summary that the current table lacks
                                    // are skipped.
                                    if (dtPrev.Columns.Contains(col.ColumnName))
                                    {
                                        rowSource[col.ColumnName] = row[col.ColumnName];
                                    }
                                }
                            }
                            rowSource["PrevLocalTotalTax"] = row["LocalTotalTax"];
                            rowSource["PrevLocalTotalTaxableAmt"] = row["LocalTotalTaxableAmt"];
                            rowSource["Remarks"] = "Difference";
                            dtPrev.Rows.Add(rowSource);
                        }
                    }
                }
            }
        }
        #endregion

        #region GST Report Methods
        /// <summary>
        /// Steps run in a fixed order: CNDNList must be loaded before invoice details can be filled
        /// in, and the GL table is added before the final additions and serialization.
        /// </summary>
        public byte[] UpdateNewGSTProcessorDataSet(DateTime fromDate, DateTime toDate)
        {
            DataSet processorData = new DataSet();
            
            processorData = LoadGSTReportDataSet(fromDate, toDate);
            FillInIVInfoInCNDNList(processorData, fromDate, toDate);
            GenerateGAFFile(processorData, fromDate, toDate);
            AddOtherTablesInTaxReportDataSetAndMergeTaxCode(processorData, fromDate, toDate);
            //remove data that are not needed.
            if(processorData.Tables.Contains("GSTDODetail")) processorData.Tables["GSTDODetail"].Clear();
            if(processorData.Tables.Contains("GSTDOMaster")) processorData.Tables["GSTDOMaster"].Clear();
            if (processorData.Tables.Contains("ReverseGSTDODetail")) processorData.Tables["ReverseGSTDODetail"].Clear();
            if (processorData.Tables.Contains("ReverseGSTDOMaster")) processorData.Tables["ReverseGSTDOMaster"].Clear();
            if(processorData.Tables.Contains("GSTPayment")) processorData.Tables["GSTPayment"].Clear();
            if(processorData.Tables.Contains("ReverseGSTPaymentDetail")) processorData.Tables["ReverseGSTPaymentDetail"].Clear();
            if(processorData.Tables.Contains("ReverseGSTPaymentMaster")) processorData.Tables["ReverseGSTPaymentMaster"].Clear();
            // The result is the serialized DataSet as a byte array.
            return SerializeTaxDataReport(processorData);
        }
        
        /// <summary>
        /// For each credit or debit note in CNDNList, looks up the invoices it relates to and
        /// writes their key, type, number, totals, date and paid tax period into the note's row. A
        /// note linked to several invoices gets extra rows with Seq 2, 3 and so on. Lookups run
        /// inside a transaction, and a temporary TaxTrans index may be built for the duration.
        /// </summary>
        protected void FillInIVInfoInCNDNList(DataSet ds, DateTime fromDate, DateTime toDate)
        {
            string docType = "";
            string relatedIVNo = "";
            Int64 docKey = -1;

            DataTable dt = ds.Tables["CNDNList"];
            // The loop walks a copy because rows are added to dt inside it; adding rows to a table
            // while enumerating its own Rows would throw InvalidOperationException.
            DataTable tempDT = dt.Copy();
            DataTable dts = new DataTable();
            // Label of the form "month year - month year" for the report range, written to an
            // invoice whose date falls within that range.
            string iv = string.Format("{0} - {1}", fromDate.ToString("MMM yyyy"), toDate.ToString("MMM yyyy"));
            

            // The index commands and all invoice lookups share this transaction. Commit happens
            // only after the loop finishes, and EndTransaction runs in every case.
            DBSetting tempDS = myDBSetting.StartTransaction();
            
            try
            {
                // when run the tax report, it would be problematic
                // so create index to speed up
                if (tempDT.Rows.Count > 0)
                {
                    // check no of rows in tax trans
                    object cnt = tempDS.ExecuteScalar("Select Count(*) From TaxTrans");
                    // The index is built only when there are notes to process and TaxTrans has
                    // more than 100000 rows. Any existing index with the same name is dropped
                    // first so that CREATE does not fail.
                    if (System.Convert.ToInt32(cnt) > 100000)
                    {
                        tempDS.ExecuteNonQuery("if exists (select * from sys.indexes where object_id = object_id(N'[dbo].[TaxTrans]') and name = N'IX_TaxTrans_DocNo_SourceType_TaxDate_TaxType_SourceKey_Temp') DROP INDEX IX_TaxTrans_DocNo_SourceType_TaxDate_TaxType_SourceKey_Temp ON dbo.TaxTrans");
                        tempDS.ExecuteNonQuery("CREATE NONCLUSTERED INDEX IX_TaxTrans_DocNo_SourceType_TaxDate_TaxType_SourceKey_Temp ON dbo.TaxTrans (DocNo ASC,SourceType ASC,TaxDate ASC,TaxType ASC,SourceKey ASC) INCLUDE(TaxableAmt,LocalTaxableAmt,Tax,LocalTax) ON [PRIMARY]");
                    }
                }
                
                foreach (DataRow row in tempDT.Rows)
                {
                    docType = row["DocType"].ToString();
                    docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                    relatedIVNo = row["RelatedIVNo"].ToString();
                    // Debit notes of types RD and PD with no related invoice number have nothing
                    // to link and are skipped.
                    if ((docType == "RD" || docType == "PD") && relatedIVNo == string.Empty)
                        continue;
                 
                    // Find needs the table's primary key to have three columns in the order
                    // docKey, docType, 1. Only the row with the third value 1 is updated; rows
                    // added during this loop are not in the copy and are never revisited.
                    DataRow dr = dt.Rows.Find(new object[] { docKey, docType, 1 });
                    if (dr != null)
                    {
                        // Credit notes of types RC and PC without a related invoice number are
                        // matched through knock-off records; every other case looks up the invoice
                        // by relatedIVNo.
                        if ((docType == "RC" || docType == "PC") && relatedIVNo == string.Empty)
                        {
                            dts = CNKnockOffListJoinIV(docKey, docType, tempDS);
                        }
                        else
                        {
                            dts = CNDNListJoinIV(docKey, docType, relatedIVNo, tempDS);
                        }

                        int loopcount = 0;
                        foreach (DataRow drs in dts.Rows)
                        {
                            if (drs["IVDocDate"] != null)
                            {
                                DateTime tempPaydate = CYDETOR.Data.Convert.ToDateTime(drs["IVDocDate"]);
                                tempPaydate = tempPaydate.Date;

                                // IVTaxPeriodPaid is replaced by the range label only when the
                                // date part of the invoice date lies between fromDate and toDate
                                // inclusive. Otherwise the value returned by the query is kept.
                                if (tempPaydate.CompareTo(fromDate.Date) >= 0)
                                {
                                    tempPaydate = CYDETOR.Data.Convert.ToDateTime(drs["IVDocDate"]);
                                    tempPaydate = tempPaydate.Date;
                                    if (tempPaydate.CompareTo(toDate.Date) <= 0)
                                    {
                                        drs["IVTaxPeriodPaid"] = iv;
                                    }

                                }
                            }

                            //need handle with many to one
                            if (loopcount == 0)
                            {
                                dr["IVDocKey"] = drs["SourceKey"];//->IVKey condition is using 'SourceKey" to get to previous doKey --> (DocKey)
                                dr["IVDocType"] = drs["SourceType"];//->IVDocType condition is using 'SourceType" to get to previous doKey --> (DocType)
                                dr["IVDocNo"] = drs["IVDocNo"];
                                dr["IVNetTotal"] = drs["IVNetTotal"];
                                dr["IVTax"] = drs["IVTax"];
                                dr["IVLocalNetTotal"] = drs["IVLocalNetTotal"];
                                dr["IVLocalTax"] = drs["IVLocalTax"];
                                dr["IVDocDate"] = drs["IVDocDate"];
                                dr["IVTaxPeriodPaid"] = drs["IVTaxPeriodPaid"];
                            }
                            else
                            {
                                DataRow nr = dt.NewRow();
                                nr["DocKey"] = docKey;
                                nr["DocType"] = docType;
                                nr["IVDocKey"] = drs["SourceKey"];//->IVKey condition is using 'SourceKey" to get to previous doKey --> (DocKey)
                                nr["IVDocType"] = drs["SourceType"];//->IVDocType condition is using 'SourceType" to get to previous doKey --> (DocType)
                                nr["IVDocNo"] = drs["IVDocNo"];
                                nr["IVNetTotal"] = drs["IVNetTotal"];
                                nr["IVTax"] = drs["IVTax"];
                                nr["IVLocalNetTotal"] = drs["IVLocalNetTotal"];
                                nr["IVLocalTax"] = drs["IVLocalTax"];
                                nr["IVDocDate"] = drs["IVDocDate"];
                                nr["IVTaxPeriodPaid"] = drs["IVTaxPeriodPaid"];
                                nr["Seq"] = loopcount + 1;
                                dt.Rows.Add(nr);
                            }

                            loopcount = loopcount + 1;
                        }
                    }
                }

                // The temporary index is dropped before commit, inside the same transaction, so
                // TaxTrans is back to its earlier indexes once the method returns normally.
                tempDS.ExecuteNonQuery("if exists (select * from sys.indexes where object_id = object_id(N'[dbo].[TaxTrans]') and name = N'IX_TaxTrans_DocNo_SourceType_TaxDate_TaxType_SourceKey_Temp') DROP INDEX IX_TaxTrans_DocNo_SourceType_TaxDate_TaxType_SourceKey_Temp ON dbo.TaxTrans");
               
                tempDS.Commit();
            }
            catch (SqlException ex)
            {
                // A SqlException is passed to DataError.HandleSqlException, and the commit is
                // skipped.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                tempDS.EndTransaction();
            }
        }

        /// <summary>
        /// Loads further report data, then builds a general ledger inquiry for the range and
        /// enriches each ledger row with account type, source document ID, company name and
        /// creation timestamp. The result is added to ds as "GL" only if ds has no such table yet.
        /// </summary>
        protected void GenerateGAFFile(DataSet ds, DateTime fromDate, DateTime toDate)
        {
            LoadGSTReportDataSet2(ds, fromDate, toDate);
            InternalLedgerCriteria criteria = new InternalLedgerCriteria(myDBSetting);

            criteria.FromDate = fromDate;
            criteria.ToDate = toDate;
            criteria.ShowZeroBalance = false;
            criteria.ShowDEAccDescription = false;
            criteria.LedgerType = LedgerType.GeneralLedger;

            // ShowSourceDtlKey makes ledger rows carry SourceDtlKey, which the detail-level
            // company name lookup below needs.
            CYDETOR.TelroNex.GL.Ledger.Ledger il = CYDETOR.TelroNex.GL.Ledger.Ledger.Create(myDBSetting);
            il.ShowSourceDtlKey = true;

            DataTable gl = il.Inquire(criteria);
            gl.TableName = "GL";
            gl.Columns.Add("SourceDocumentID", typeof(string));
            gl.Columns.Add("AccountType", typeof(string));
            gl.Columns.Add("CreatedTimeStamp", typeof(DateTime));

            // Maps each source document, by type and key, to a company name from cash book records
            // and from debtor or creditor documents. The placeholders are filled with type codes,
            // and the ? parameters restrict results to keys posted in the date range.
            string arsql = "Select * From (Select Distinct ISNULL(SourceType, DocType) AS SourceType, ISNULL(SourceKey, DocKey) AS SourceKey, DealWith AS CompanyName From CB UNION ALL Select '{0}' as SourceType, a.DocKey as SourceKey, b.CompanyName From ARInvoice a Left Outer Join Debtor b On a.DebtorCode = b.AccNo UNION ALL Select '{1}' as SourceType, a.DocKey as SourceKey, b.CompanyName From ARDN a Left Outer Join Debtor b On a.DebtorCode = b.AccNo UNION ALL Select '{2}' as SourceType, a.DocKey as SourceKey, b.CompanyName From ARCN a Left Outer Join Debtor b On a.DebtorCode = b.AccNo UNION ALL Select '{3}' as SourceType, a.DocKey as SourceKey, b.CompanyName From APInvoice a Left Outer Join Creditor b On a.CreditorCode = b.AccNo UNION ALL Select '{4}' as SourceType, a.DocKey as SourceKey, b.CompanyName From APDN a Left Outer Join Creditor b On a.CreditorCode = b.AccNo UNION ALL Select '{5}' as SourceType, a.DocKey as SourceKey, b.CompanyName From APCN a Left Outer Join Creditor b On a.CreditorCode = b.AccNo)temp Where SourceKey IN (Select SourceKey From GLDTL Where TransDate>=? AND TransDate<=?)";
            // Company names at detail level: cash book details whose header has no SourceType, and
            // journal entry details tagged with the type code passed in.
            string dtlsql = "Select * From (Select a.DocType, a.DocKey, b.DtlKey, b.TaxBName AS CompanyName From CB a Inner Join CBDTL b On a.DocKey = b.DocKey Where a.SourceType Is Null UNION ALL Select '{0}' as DocType, DocKey, DtlKey, TaxBName AS CompanyName From JEDTL)temp Where DocKey IN (Select SourceKey From GLDTL Where TransDate>=? AND TransDate<=?)";
            // Classifies each account as RE when its type is RE, BS when its type is flagged as
            // balance sheet, and PL otherwise.
            string accsql = "Select a.AccNo, CASE WHEN b.AccType = 'RE' THEN 'RE' WHEN b.IsBSType = 'T' THEN 'BS' ELSE 'PL' END AS AccountType From GLMast a Inner Join AccType b ON a.AccType=b.AccType";
            // Creation timestamps for each source document type, keyed by type and key, including
            // contra, journal, revaluation and gain or loss records.
            string createdtimestampsql = "Select * From (Select Distinct ISNULL(SourceType, DocType) AS SourceType, ISNULL(SourceKey, DocKey) AS SourceKey, CreatedTimeStamp From CB UNION ALL Select '{0}' as SourceType, DocKey as SourceKey, CreatedTimeStamp From ARInvoice UNION ALL Select '{1}' as SourceType, DocKey as SourceKey, CreatedTimeStamp From ARDN UNION ALL Select '{2}' as SourceType, DocKey as SourceKey, CreatedTimeStamp From ARCN UNION ALL Select '{3}' as SourceType, DocKey as SourceKey, CreatedTimeStamp From APInvoice UNION ALL Select '{4}' as SourceType, DocKey as SourceKey, CreatedTimeStamp From APDN UNION ALL Select '{5}' as SourceType, DocKey as SourceKey, CreatedTimeStamp From APCN UNION ALL Select '{6}' as SourceType, DocKey as SourceKey, CreatedTimeStamp From ARAPContra UNION ALL Select '{7}' as SourceType, DocKey as SourceKey, CreatedTimeStamp From JE UNION ALL Select '{8}' as SourceType, UnrealizedGainLossKey as SourceKey, CreatedTimeStamp From UnrealizedGainLoss UNION ALL Select '{9}' as SourceType, FCRevalueKey as SourceKey, CreatedTimeStamp From FCRevalue)temp Where SourceKey IN (Select SourceKey From GLDTL Where TransDate>=? AND TransDate<=?)";

            DataTable ar = myDBSetting.GetDataTable(string.Format(arsql, "RI", "RD", "RC", "PB", "PD", "PC"), false, fromDate, toDate);
            DataTable glDTL = myDBSetting.GetDataTable(string.Format(dtlsql, "JE"), false, fromDate, toDate);
            DataTable acc = myDBSetting.GetDataTable(accsql, false);
            DataTable table = myDBSetting.GetDataTable(string.Format(createdtimestampsql, "RI", "RD", "RC", "PB", "PD", "PC", "CT", "JE", "UR", "FR"), false, fromDate, toDate);

            // Primary keys make Rows.Find possible. Setting one adds a unique constraint, so
            // duplicate key values returned by a query would throw here.
            ar.PrimaryKey = new DataColumn[] { ar.Columns["SourceType"], ar.Columns["SourceKey"] };
            glDTL.PrimaryKey = new DataColumn[] { glDTL.Columns["DocType"], glDTL.Columns["DocKey"], glDTL.Columns["DtlKey"] };
            acc.PrimaryKey = new DataColumn[] { acc.Columns["AccNo"] };
            table.PrimaryKey = new DataColumn[] { table.Columns["SourceType"], table.Columns["SourceKey"] };

            foreach (DataRow row in gl.Rows)
            {
                DataRow accRow = acc.Rows.Find(row["AccNo"]);
                if (accRow != null)
                {
                    row["AccountType"] = accRow["AccountType"];
                }

                // A TransDate of DateTime.MinValue marks an opening balance row. Its date is
                // blanked, its description is set, and it gets no document ID, company name or
                // timestamp.
                if (System.Convert.ToDateTime(row["TransDate"]) == DateTime.MinValue)
                {
                    row["TransDate"] = DBNull.Value;
                    row["Description"] = "OPENING BALANCE";
                }
                else
                {
                    // The source document ID is RefNo2 when it is non-empty, otherwise RefNo1.
                    if (row["RefNo2"].ToString().Length > 0)
                    {
                        row["SourceDocumentID"] = row["RefNo2"];
                    }
                    else
                    {
                        row["SourceDocumentID"] = row["RefNo1"];
                    }
                            
                    // A company name is filled in only when SubAccDescription is empty. The
                    // detail-level lookup is tried first for OR, PV and JE rows that have a detail
                    // key.
                    if (row["SubAccDescription"] == DBNull.Value || row["SubAccDescription"].ToString().Length == 0)
                    {
                        if ((row["SourceType"].ToString() == "OR" || row["SourceType"].ToString() == "PV" || row["SourceType"].ToString() == "JE") && row["SourceDtlKey"] != DBNull.Value)
                        {
                            DataRow glDtlRow = glDTL.Rows.Find(new object[] { row["SourceType"], row["SourceKey"], row["SourceDtlKey"] });
                                    
                            if (glDtlRow != null)
                            {
                                row["SubAccDescription"] = glDtlRow["CompanyName"];
                            }
                        }

                        // If the row is not a journal entry and still has no name, the
                        // document-level lookup is used; journal entries never fall back to it.
                        if (row["SourceType"].ToString() != "JE" && row["SubAccDescription"].ToString().Length == 0)
                        {
                            DataRow arRow = ar.Rows.Find(new object[] { row["SourceType"], row["SourceKey"] });
                                    
                            if (arRow != null)
                            {
                                row["SubAccDescription"] = arRow["CompanyName"];
                            }
                        }
                    }
                    //get CreatedTimeStamp
                    System.Data.DataRow result = table.Rows.Find(new object[] { row["SourceType"], row["SourceKey"]});
                    // Rows with no matching document keep CreatedTimeStamp as null.
                    if (result != null)
                    {
                        row["CreatedTimeStamp"] = result["CreatedTimeStamp"];
                    }
                }
            }

            // If ds already holds a GL table, the table built here is not added and its enrichment
            // is lost.
            if (!ds.Tables.Contains("GL"))
            {
                ds.Tables.Add(gl);
            }
        }

        /// <summary>
        /// Gives every row of PurchaseLines and SupplierLines FromTaxablePeriodDate and
        /// ToTaxablePeriodDate, adding the columns when they are missing. The period is taken from
        /// stored top-level processor runs, those whose ParentGSTKey is null. An invoice date
        /// outside every stored period gets fromDate and toDate instead.
        /// </summary>
        protected void AddTaxablePeriodColForSupplyPurchaseLines(DataSet ds, DateTime fromDate, DateTime toDate)
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("Select Distinct FromDate, ToDate From GSTProcessor Where ParentGSTKey IS NULL", false);
            // Select Distinct keeps each date pair once, so the primary key on the pair can be set
            // without a duplicate.
            dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["FromDate"], dt.Columns["ToDate"] };

            if (ds.Tables.Contains("PurchaseLines"))
            {
                System.Data.DataTable dtPurchaseLines = ds.Tables["PurchaseLines"];
                if (!dtPurchaseLines.Columns.Contains("FromTaxablePeriodDate"))
                {
                    dtPurchaseLines.Columns.Add("FromTaxablePeriodDate", typeof(System.DateTime));
                }

                if (!dtPurchaseLines.Columns.Contains("ToTaxablePeriodDate"))
                {
                    dtPurchaseLines.Columns.Add("ToTaxablePeriodDate", typeof(System.DateTime));
                }

                foreach (System.Data.DataRow row in dtPurchaseLines.Rows)
                {
                    System.DateTime invoiceDate = CYDETOR.Data.Convert.ToDateTime(row["InvoiceDate"]);
                    // The first period in table order whose bounds include the invoice date, both
                    // ends inclusive, is used. For example, an invoice dated on a period's last
                    // day falls in that period.
                    List<System.Data.DataRow> resultRows = dt.AsEnumerable().Where(x => x.Field<System.DateTime>("FromDate") <= invoiceDate && x.Field<System.DateTime>("ToDate") >= invoiceDate).ToList();
                    if (resultRows.Count > 0)
                    {
                        row["FromTaxablePeriodDate"] = resultRows[0]["FromDate"];
                        row["ToTaxablePeriodDate"] = resultRows[0]["ToDate"];
                    }
                    else
                    {
                        row["FromTaxablePeriodDate"] = fromDate;
                        row["ToTaxablePeriodDate"] = toDate;
                    }
                }
            }

            // SupplierLines is handled exactly as PurchaseLines, and each table is processed only
            // if it exists.
            if (ds.Tables.Contains("SupplierLines"))
            {
                System.Data.DataTable dtSupplierLines = ds.Tables["SupplierLines"];
                if (!dtSupplierLines.Columns.Contains("FromTaxablePeriodDate"))
                {
                    dtSupplierLines.Columns.Add("FromTaxablePeriodDate", typeof(System.DateTime));
                }

                if (!dtSupplierLines.Columns.Contains("ToTaxablePeriodDate"))
                {
                    dtSupplierLines.Columns.Add("ToTaxablePeriodDate", typeof(System.DateTime));
                }

                foreach (System.Data.DataRow row in dtSupplierLines.Rows)
                {
                    System.DateTime invoiceDate = CYDETOR.Data.Convert.ToDateTime(row["InvoiceDate"]);
                    // Uses the same inclusive match and the same first-match rule as for purchase
                    // lines, with the report range as the fallback.
                    List<System.Data.DataRow> resultRows = dt.AsEnumerable().Where(x => x.Field<System.DateTime>("FromDate") <= invoiceDate && x.Field<System.DateTime>("ToDate") >= invoiceDate).ToList();
                    if (resultRows.Count > 0)
                    {
                        row["FromTaxablePeriodDate"] = resultRows[0]["FromDate"];
                        row["ToTaxablePeriodDate"] = resultRows[0]["ToDate"];
                    }
                    else
                    {
                        row["FromTaxablePeriodDate"] = fromDate;
                        row["ToTaxablePeriodDate"] = toDate;
                    }
                }
            }
        }
        #endregion
    }
}
