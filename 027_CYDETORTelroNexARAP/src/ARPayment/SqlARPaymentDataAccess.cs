/*
 * Implements receivable payment persistence on SQL Server with ADO.NET data sets. It builds blank
 * or loaded sets of the payment header, detail, withholding tax, knock-off and knock-off detail
 * tables, and writes them back through SqlDataAdapter with SqlCommandBuilder-generated commands.
 * Save and cancel work on a copy of the entity's data, and delete works on a freshly reloaded
 * entity. Each of these loads the invoice and ARDN documents being knocked off through
 * GetDocuments, runs the inherited knock-off, GL, tax, cash book, bank, deposit and withholding
 * steps in one transaction started from myDBSetting, then writes payment tables and documents
 * together. Script hooks run around each operation, and a credit note referenced by ReferCNDocKey
 * is uncancelled, saved, cancelled or deleted alongside the payment. The remaining members answer
 * lookups: debtor documents with discount terms, deposits, bank charges, payment methods,
 * gain/loss accounts, paid documents and reverse GST journals.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARPayment {
    /// <summary>
    /// Derives from ARPaymentDataAccess and gives the SQL Server bodies for its overridable
    /// members; the posting steps, myFiscalYear, myDecimalSetting and YearEndClosing used below
    /// come from that base type.
    /// </summary>
    internal class SqlARPaymentDataAccess : ARPaymentDataAccess {
     
        /// <summary>
        /// Connection setting given to the constructor; every operation starts its own transaction
        /// from it, while AfterSave, AfterDelete, the UDF defaults in NewARPayment and the lookup
        /// methods use it directly.
        /// </summary>
        CYDETOR.Data.DBSetting myDBSetting;

        #region SQL Constants

        /// <summary>
        /// Unfiltered SELECT * statements serve two roles: FillSchema reads table schemas from
        /// them, and SqlCommandBuilder derives INSERT, UPDATE and DELETE from them, so each must
        /// keep naming a single table.
        /// </summary>
        private const string SAVEARPAYMENT_SQL = "SELECT * FROM ARPayment";
        private const string SAVEARPAYMENTDTL_SQL = "SELECT * FROM ARPaymentDTL";
        private const string SAVEWITHHOLDINGTAXDOCDTL_SQL = "SELECT * FROM WithholdingTaxDocDTL";
        private const string SAVEARPAYMENTKNOCKOFF_SQL = "SELECT * FROM ARPaymentKnockOff";
        private const string SAVEARPAYMENTKNOCKOFFDETAIL_SQL = "SELECT * FROM ARPaymentKnockOffDetail";
        private const string SAVEARINVOICE_SQL = "SELECT * FROM ARInvoice";
        private const string SAVEARINVOICEDTL_SQL = "SELECT * FROM ARInvoiceDTL";
        private const string SAVEARDN_SQL = "SELECT * FROM ARDN";
        private const string SAVEARDNDTL_SQL = "SELECT * FROM ARDNDTL";
        private const string LOADARPAYMENT_SQL = "SELECT * FROM ARPayment WHERE DocKey=@DocKey";
        private const string LOADARPAYMENTDTL_SQL = "SELECT * FROM ARPaymentDTL WHERE DocKey=@DocKey";
        /// <summary>
        /// {0} is filled with a document type code (GetARPayment passes "RP") so only the payment's
        /// own withholding rows are read.
        /// </summary>
        private const string LOADWITHHOLDINGTAXDOCDTL_SQL = "SELECT * FROM WithholdingTaxDocDTL WHERE DocType = '{0}' AND DocKey=@DocKey";
        private const string LOADARPAYMENTKNOCKOFF_SQL = "SELECT * FROM ARPaymentKnockOff WHERE DocKey=@DocKey";
        /// <summary>
        /// Knock-off detail rows are reached through their parent knock-off row, matched on
        /// KnockOffKey, and filtered by the payment key.
        /// </summary>
        private const string LOADARPAYMENTKNOCKOFFDETAIL_SQL = "SELECT A.* FROM ARPaymentKnockOffDetail A,ARPaymentKnockOff B WHERE A.KnockOffKey=B.KnockOffKey AND DocKey=@DocKey";
        private const string DEBTORDATA_SQL = "SELECT CompanyName, CurrencyCode FROM Debtor WHERE AccNo=@AccNo";
        private const string BANKCHARGEPERCENT_SQL = "SELECT BankChargePercent FROM PaymentMethod WHERE PaymentMethod=@PaymentMethod";
        private const string PAYMENTMETHODTYPE_SQL = "SELECT SpecialAccType FROM PaymentMethod WHERE PaymentMethod=@PaymentMethod";
        /// <summary>
        /// {0} takes the type code ("RI") so the correlated subquery returns the bad-debt type
        /// recorded for each invoice, or NULL when there is none; every uncancelled invoice of the
        /// debtor is returned, whatever its Outstanding.
        /// </summary>
        private const string LOADARINVOICE_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, DisplayTerm, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=ARInvoice.DocKey And d.DocType='{0}') AS BadDebtType FROM ARInvoice WHERE Cancelled='F' AND DebtorCode=@AccNo";
        private const string LOADARDN_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, DisplayTerm, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=ARDN.DocKey And d.DocType='{0}') AS BadDebtType FROM ARDN WHERE Cancelled='F' AND DebtorCode=@AccNo";
        /// <summary>
        /// Used for an existing payment: a document is listed when it still has an Outstanding
        /// above zero or when this payment already knocks it off. So an invoice fully settled by
        /// this same payment, with Outstanding 0, still appears.
        /// </summary>
        private const string LOADOUTSTANDINGARINVOICEWITHPAYMENTKNOCKOFF_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, DisplayTerm, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=ARInvoice.DocKey And d.DocType='{0}') AS BadDebtType FROM ARInvoice WHERE Cancelled='F' AND DebtorCode=@AccNo AND (COALESCE(Outstanding, 0) > 0 OR DocKey IN (SELECT KnockOffDocKey FROM ARPaymentKnockOff WHERE DocKey=@DocKey))";
        private const string LOADOUTSTANDINGARDNWITHPAYMENTKNOCKOFF_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, DisplayTerm, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=ARDN.DocKey And d.DocType='{0}') AS BadDebtType FROM ARDN WHERE Cancelled='F' AND DebtorCode=@AccNo AND (COALESCE(Outstanding, 0) > 0 OR DocKey IN (SELECT KnockOffDocKey FROM ARPaymentKnockOff WHERE DocKey=@DocKey))";
        /// <summary>
        /// Inner join on BankAccount, so a payment method appears only when its bank account exists
        /// in GLMast; CurrencyCode is the bank account's currency.
        /// </summary>
        private const string PAYMENTMETHODDATA_SQL = "SELECT A.PaymentMethod, B.CurrencyCode, BankAccount, BankChargeAccount, JournalType, NextChequeNo, MergeBankChargeTrans, BankChargeTaxBName, BankChargeTaxBRNo, BankChargeTaxRegisterNo FROM PaymentMethod A, GLMast B WHERE A.BankAccount=B.AccNo";
        /// <summary>
        /// Gain and loss accounts come from the debtor's currency here; the 2 variant below takes
        /// them from the currency of a GL account, which GetGainLossAccData2 uses for a bank
        /// account.
        /// </summary>
        private const string GAINLOSSACCDATA_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, Debtor B WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";
        private const string GAINLOSSACCDATA2_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, GLMast B WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";
        private const string DEBTORCURRENCYCODE_SQL = "SELECT CurrencyCode FROM Debtor WHERE AccNo=@AccNo";
        private const string DEBTORNAME_SQL = "SELECT CompanyName FROM Debtor WHERE AccNo=@AccNo";
        /// <summary>
        /// Only uncancelled deposits with Outstanding above zero for the same debtor, currency and
        /// deposit payment method; LOADARDEPOSIT2 selects the same for deposits with no debtor yet
        /// and adds DebtorName.
        /// </summary>
        private const string LOADARDEPOSIT_SQL = "SELECT DocKey, DocNo, DocDate, Description, Outstanding FROM ARDeposit WHERE Cancelled='F' AND Outstanding>0 AND DebtorCode=@AccNo AND CurrencyCode=@CurrencyCode AND DepositPaymentMethod=@PaymentMethod";
        private const string LOADARDEPOSIT2_SQL = "SELECT DocKey, DocNo, DocDate, DebtorName, Description, Outstanding FROM ARDeposit WHERE Cancelled='F' AND Outstanding>0 AND DebtorCode IS NULL AND CurrencyCode=@CurrencyCode AND DepositPaymentMethod=@PaymentMethod";
        private const string UPDATEARDEPOSIT_SQL = "UPDATE ARDeposit SET TransferedAmt = TransferedAmt + @T, Outstanding = Outstanding - @T WHERE (TransferedAmt + @T >=0) AND (TransferedAmt + @T + ForfeitedAmt + RefundAmt <= PaymentAmt) AND DocKey=@DocKey";
        /// <summary>
        /// Copies the debtor's name and contact fields onto the deposit only while DebtorCode is
        /// still NULL, so a deposit already assigned keeps its debtor.
        /// </summary>
        private const string UPDATEARDEPOSIT2_SQL = "UPDATE ARDeposit SET DebtorCode=@DebtorCode, DebtorName=@CompanyName, InvAddr1=@Address1, InvAddr2=@Address2, InvAddr3=@Address3, InvAddr4=@Address4, Phone1=@Phone1, Fax1=@Fax1, Attention=@Attention WHERE DocKey=@DocKey AND DebtorCode IS NULL";
        /// <summary>
        /// The four reverse-GST queries share one column order (applied doc no, date, amount,
        /// status, applied key, JE key, JE no) that FillReverseGSTPaymentRecord copies by position,
        /// and each joins through ReverseGSTPayment to a non-cancelled JE. This one covers return
        /// cheques on the payment's detail lines, reporting payment plus withholding tax.
        /// </summary>
        private const string LOADREVERSEGSTPAYMENTWITHRCHQ_SQL = "SELECT a.DocNo AS AppliedDocNo, b.RCHQDate AS AppliedDocDate, (COALESCE(b.PaymentAmt, 0) + COALESCE(b.WithholdingTax, 0)) AS PaymentAmt, 'ARPayment Return Cheque' AS Status, a.DocKey AS AppliedDocKey, d.DocKey AS ReverseGSTPaymentDocKey, d.DocNo AS ReverseGSTPaymentDocNo FROM ARPayment a,ARPaymentDTL b, ReverseGSTPayment c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.DocKey AND b.DtlKey=c.AppliedDocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.DocKey=@DocKey";
        /// <summary>
        /// The knock-off variants divide the knocked-off Amount by the payment's ToDebtorRate; for
        /// example Amount 200 with ToDebtorRate 4 reports 50. The invoice and ARDN versions differ
        /// only in the document table joined.
        /// </summary>
        private const string LOADREVERSEGSTPAYMENTWITHKOIV_SQL = "SELECT a.DocNo AS AppliedDocNo, b.GainLossDate AS AppliedDocDate, (COALESCE(b.Amount, 0) / COALESCE(e.ToDebtorRate, 0)) AS PaymentAmt, 'ARPayment Knock Off' AS Status, c.AppliedDocKey, d.DocKey AS ReverseGSTPaymentDocKey, d.DocNo AS ReverseGSTPaymentDocNo FROM ARInvoice a, ARPaymentKnockOff b, ReverseGSTPayment c, JE d, ARPayment e WHERE a.DocKey=b.KnockOffDocKey AND b.DocKey=c.DocKey AND b.KnockOffDocKey=c.AppliedDocKey AND c.JEDocKey=d.DocKey AND b.DocKey=e.DocKey AND d.Cancelled = 'F' AND b.DocKey=@DocKey";
        private const string LOADREVERSEGSTPAYMENTWITHKODN_SQL = "SELECT a.DocNo AS AppliedDocNo, b.GainLossDate AS AppliedDocDate, (COALESCE(b.Amount, 0) / COALESCE(e.ToDebtorRate, 0)) AS PaymentAmt, 'ARPayment Knock Off' AS Status, c.AppliedDocKey, d.DocKey AS ReverseGSTPaymentDocKey, d.DocNo AS ReverseGSTPaymentDocNo FROM ARDN a, ARPaymentKnockOff b, ReverseGSTPayment c, JE d, ARPayment e WHERE a.DocKey=b.KnockOffDocKey AND b.DocKey=c.DocKey AND b.KnockOffDocKey=c.AppliedDocKey AND c.JEDocKey=d.DocKey AND b.DocKey=e.DocKey AND d.Cancelled = 'F' AND b.DocKey=@DocKey";
        private const string LOADREVERSEGSTPAYMENTWITHREFUND_SQL = "SELECT a.DocNo AS AppliedDocNo, b.GainLossDate AS AppliedDocDate, (COALESCE(b.Amount, 0) / COALESCE(e.ToDebtorRate, 0)) AS PaymentAmt, 'ARPayment Refund' AS Status, c.AppliedDocKey, d.DocKey AS ReverseGSTPaymentDocKey, d.DocNo AS ReverseGSTPaymentDocNo FROM ARRefund a,ARRefundKnockOff b, ReverseGSTPayment c, JE d, ARPayment e WHERE a.DocKey=b.DocKey AND b.KnockOffDocKey=c.DocKey AND b.DocKey=c.AppliedDocKey AND c.JEDocKey=d.DocKey AND b.KnockOffDocKey=e.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";
        #endregion

        private SqlCommand CreateCommand(DBSetting dbSetting, string sql, long docKey) {
            SqlCommand command = dbSetting.CreateCommand(sql);
            command.Parameters.AddWithValue("@DocKey", docKey);
            return command;
        }

        /// <summary>
        /// Joins list items with ", " for SQL IN lists and the LIST argument; for example 5, 9 and
        /// 12 give "5, 9, 12", and an empty list gives an empty string, so callers build the clause
        /// only when the list has items.
        /// </summary>
        private string ArrayToString(ArrayList list) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++) {
                sb.Append(list[i]);
                if (i != list.Count - 1) {
                    sb.Append(", ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Looks up the payment key by document number; 0 is returned when no row matches, and the
        /// string overloads below pass that 0 on unchanged.
        /// </summary>
        protected override long GetDocKey(string docNo) {
            object obj = myDBSetting.ExecuteScalar("SELECT DocKey FROM ARPayment WHERE DocNo=?", docNo);
            if (obj == null)
                return 0;
            return Convert.ToInt64(obj);
        }

        /// <summary>
        /// Loads the invoices and ARDN documents, with their detail lines, that the payment's
        /// knock-off rows point at, so knock-off updates can adjust them and callers can write them
        /// back. All four tables exist in the returned set, empty when no key of that type exists.
        /// It throws when any referenced document is missing or cancelled.
        /// </summary>
        private DataSet GetDocuments(ARPaymentEntity aPayment, DBSetting dbSetting) {
            DataTable arpaymentKnockOffTable = aPayment.ARPaymentKnockOffTable;
            ArrayList arInvoiceKnockOffKeys = new ArrayList();
            ArrayList arDNKnockOffKeys = new ArrayList();

            string knockOffDocTypeInv = "RI";
            string knockOffDocTypeCN = "RD";
            // Deleted knock-off rows are included, read from their Original version because the
            // Current version of a deleted row cannot be read, so their documents are loaded too.
            // A key is added once even when several rows point at the same document.
            foreach (DataRow row in arpaymentKnockOffTable.Rows) {
                string docType = row[KNOCKOFFDOCTYPE_COL, (row.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                object docKey = row[KNOCKOFFDOCKEY_COL, (row.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current];
                // Only "RI" rows go to the invoice list and "RD" rows to the ARDN list; rows with
                // any other type code reach neither query.
                if (docType == knockOffDocTypeInv) {
                    if (!arInvoiceKnockOffKeys.Contains(docKey)) arInvoiceKnockOffKeys.Add(docKey);
                } else if (docType == knockOffDocTypeCN) {
                    if (!arDNKnockOffKeys.Contains(docKey)) arDNKnockOffKeys.Add(docKey);
                }
            }

            string ARINVOICE_SELECT = SAVEARINVOICE_SQL;
            string ARINVOICEDTL_SELECT = SAVEARINVOICEDTL_SQL;
            string ARDN_SELECT = SAVEARDN_SQL;
            string ARDNDTL_SELECT = SAVEARDNDTL_SQL;
            // With no keys, the SELECT keeps no WHERE clause; it is then used only by FillSchema
            // below, never by Fill, so no rows are read.
            if (arInvoiceKnockOffKeys.Count > 0) {
                string docKeyListStr = ArrayToString(arInvoiceKnockOffKeys);
                // The header query excludes cancelled invoices, so a cancelled one lowers the fill
                // count and triggers the missing check below; detail lines are not filtered by
                // Cancelled.
                ARINVOICE_SELECT = ARINVOICE_SELECT + " WHERE Cancelled='F' AND DocKey IN (" + docKeyListStr + ")";
                ARINVOICEDTL_SELECT = ARINVOICEDTL_SELECT + " WHERE DocKey IN (" + docKeyListStr + ")";
            }
            if (arDNKnockOffKeys.Count > 0) {
                string docKeyListStr = ArrayToString(arDNKnockOffKeys);
                ARDN_SELECT = ARDN_SELECT + " WHERE Cancelled='F' AND DocKey IN (" + docKeyListStr + ")";
                ARDNDTL_SELECT = ARDNDTL_SELECT + " WHERE DocKey IN (" + docKeyListStr + ")";
            }

            DataSet ds = new DataSet(ARPAYMENT_TABLE);
            DBSetting dbSettingTrans = dbSetting.StartTransaction();
            try {
                SqlCommand commandARInvoice = dbSettingTrans.CreateCommand(ARINVOICE_SELECT);
                SqlCommand commandARInvoiceDTL = dbSettingTrans.CreateCommand(ARINVOICEDTL_SELECT);
                SqlCommand commandARDN = dbSettingTrans.CreateCommand(ARDN_SELECT);
                SqlCommand commandARDNDTL = dbSettingTrans.CreateCommand(ARDNDTL_SELECT);

                SqlDataAdapter DataAdapterARInvoice = new SqlDataAdapter(commandARInvoice);
                SqlDataAdapter DataAdapterARInvoiceDTL = new SqlDataAdapter(commandARInvoiceDTL);
                SqlDataAdapter DataAdapterARDN = new SqlDataAdapter(commandARDN);
                SqlDataAdapter DataAdapterARDNDTL = new SqlDataAdapter(commandARDNDTL);

                // AddWithKey brings each table's primary key in with the data, so rows in the
                // returned set can be found and merged by key.
                DataAdapterARInvoice.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataAdapterARInvoiceDTL.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataAdapterARDN.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataAdapterARDNDTL.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                int arInvoiceCount = 0;
                int arDNCount = 0;
                // When no invoice is knocked off, FillSchema still creates the empty tables so the
                // callers' adapter Update calls find them; Fill is skipped because the unfiltered
                // SELECT would read every invoice.
                if (arInvoiceKnockOffKeys.Count == 0) {
                    DataAdapterARInvoice.FillSchema(ds, SchemaType.Source, ARINVOICE_TABLE);
                    DataAdapterARInvoiceDTL.FillSchema(ds, SchemaType.Source, ARINVOICEDTL_TABLE);
                } else {
                    arInvoiceCount = DataAdapterARInvoice.Fill(ds, ARINVOICE_TABLE);
                    DataAdapterARInvoiceDTL.Fill(ds, ARINVOICEDTL_TABLE);
                }

                if (arDNKnockOffKeys.Count == 0) {
                    DataAdapterARDN.FillSchema(ds, SchemaType.Source, ARDN_TABLE);
                    DataAdapterARDNDTL.FillSchema(ds, SchemaType.Source, ARDNDTL_TABLE);
                } else {
                    arDNCount = DataAdapterARDN.Fill(ds, ARDN_TABLE);
                    DataAdapterARDNDTL.Fill(ds, ARDNDTL_TABLE);
                }

                // Fill counts only rows that exist and are not cancelled. A mismatch means a
                // document being knocked off was cancelled or removed after it was applied. Each
                // key is collected once, as IN returns each document once.
                if (arInvoiceCount != arInvoiceKnockOffKeys.Count) {
                    throw new AppException(Localizer.GetString(ARPaymentString.SomeARIVKOMissing));
                }
                if (arDNCount != arDNKnockOffKeys.Count) {
                    throw new AppException(Localizer.GetString(ARPaymentString.SomeARDNKOMissing));
                }
                // Commit and EndTransaction here surround reads only; EndTransaction runs in
                // finally whether Fill, the count checks or Commit throw.
                dbSettingTrans.Commit();
                return ds;
            } catch (SqlException e) {
                DataError.HandleSqlException(e);
            } finally {
                dbSettingTrans.EndTransaction();
            }
            // Reached only when HandleSqlException returns without throwing; the caller then
            // receives null.
            return null;
        }

        /// <summary>
        /// Rejects a null setting; every other member relies on myDBSetting being set.
        /// </summary>
        public SqlARPaymentDataAccess(DBSetting dbSetting) {
            if (dbSetting == null) {
                throw new ArgumentNullException("setting");
            }
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Builds a blank payment. It reads the schemas of the five payment tables into one data
        /// set, adds KnockOffDocNo if needed, applies UDF defaults to header and detail, and calls
        /// AddNewRecord. It then wraps the set in an entity and runs the script OnNewDocument hook
        /// before returning it.
        /// </summary>
        public override ARPaymentEntity NewARPayment () {
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try {
				// Create Command
                SqlCommand commandARPayment = dbSetting.CreateCommand(SAVEARPAYMENT_SQL);
                SqlCommand commandARPaymentDTL = dbSetting.CreateCommand(SAVEARPAYMENTDTL_SQL);
                SqlCommand commandWithholdingTaxDocDTL = dbSetting.CreateCommand(SAVEWITHHOLDINGTAXDOCDTL_SQL);
                SqlCommand commandARPaymentKnockOff = dbSetting.CreateCommand(SAVEARPAYMENTKNOCKOFF_SQL);
                SqlCommand commandARPaymentKnockOffDetail = dbSetting.CreateCommand(SAVEARPAYMENTKNOCKOFFDETAIL_SQL);
						
				// Create Data Adapter
                SqlDataAdapter DataAdapterARPayment = new SqlDataAdapter(commandARPayment);
                SqlDataAdapter DataAdapterARPaymentDTL = new SqlDataAdapter(commandARPaymentDTL);
                SqlDataAdapter DataAdapterWithholdingTaxDocDTL = new SqlDataAdapter(commandWithholdingTaxDocDTL);
                SqlDataAdapter DataAdapterARPaymentKnockOff = new SqlDataAdapter(commandARPaymentKnockOff);
                SqlDataAdapter DataAdapterARPaymentKnockOffDetail = new SqlDataAdapter(commandARPaymentKnockOffDetail);
						
				// Fill Schema
                DataSet newARPayment = new DataSet(ARPAYMENT_TABLE);
                // FillSchema with SchemaType.Source takes column types and keys from the database
                // without reading rows, so every table starts empty.
                DataAdapterARPayment.FillSchema(newARPayment, SchemaType.Source, ARPAYMENT_TABLE);
                DataAdapterARPaymentDTL.FillSchema(newARPayment, SchemaType.Source, ARPAYMENTDTL_TABLE);
                DataAdapterWithholdingTaxDocDTL.FillSchema(newARPayment, SchemaType.Source, WITHHOLDINGTAXDOCDTL_TABLE);
                DataAdapterARPaymentKnockOff.FillSchema(newARPayment, SchemaType.Source, ARPAYMENTKNOCKOFF_TABLE);
                DataAdapterARPaymentKnockOffDetail.FillSchema(newARPayment, SchemaType.Source, ARPAYMENTKNOCKOFFDETAIL_TABLE);
				// The transaction is committed as soon as the schemas are read; the later steps
				// use myDBSetting rather than the transaction, though EndTransaction still runs in
				// finally.
				dbSetting.Commit();	
							
				// KnockOffDocNo may not be a column of ARPaymentKnockOff; adding it as a string
				// column gives new and loaded payments the same table shape, since GetARPayment
				// adds it too.
				if (!newARPayment.Tables[ARPAYMENTKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL)) {
					newARPayment.Tables[ARPAYMENTKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
				}
				
				UDFUtil util = new UDFUtil(myDBSetting);
				util.SetDefaultValue(ARPAYMENT_TABLE, newARPayment.Tables[ARPAYMENT_TABLE]);
				util.SetDefaultValue(ARPAYMENTDTL_TABLE, newARPayment.Tables[ARPAYMENTDTL_TABLE]);
						
				AddNewRecord(newARPayment, myDBSetting);
						
				ARPaymentEntity payment = new ARPaymentEntity(newARPayment, myDBSetting);
						
				//DoOnNewRecord
				ARPaymentEventArgs e = new ARPaymentEventArgs(payment, myDBSetting);
				// The hook is called by name with the event-args type, so a script method
				// OnNewDocument taking ARPaymentEventArgs can change the new entity before the
				// caller receives it.
				payment.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });
						
				return payment;
			}
			catch (SqlException sqle) {
				DataError.HandleSqlException(sqle);
			}
			finally {
				dbSetting.EndTransaction();
			}
			return null;
		}

        /// <summary>
        /// Loads one payment by key into the five payment tables under one transaction. It throws
        /// ARPaymentRecordNotFoundException when the header row is missing, fills KnockOffDocNo
        /// from the knocked-off documents and applies UDF defaults before Commit.
        /// </summary>
        public override ARPaymentEntity GetARPayment(long docKey) {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try {
                // Create Command
                SqlCommand commandARPayment = CreateCommand(dbSetting, LOADARPAYMENT_SQL, docKey);
                SqlCommand commandARPaymentDTL = CreateCommand(dbSetting, LOADARPAYMENTDTL_SQL, docKey);
                SqlCommand commandWithholdingTaxDocDTL = CreateCommand(dbSetting, string.Format(LOADWITHHOLDINGTAXDOCDTL_SQL, "RP"), docKey);
                SqlCommand commandARPaymentKnockOff = CreateCommand(dbSetting, LOADARPAYMENTKNOCKOFF_SQL, docKey);
                SqlCommand commandARPaymentKnockOffDetail = CreateCommand(dbSetting, LOADARPAYMENTKNOCKOFFDETAIL_SQL, docKey);
						
				// Create Data Adapter
                SqlDataAdapter DataAdapterARPayment = new SqlDataAdapter(commandARPayment);
                SqlDataAdapter DataAdapterARPaymentDTL = new SqlDataAdapter(commandARPaymentDTL);
                SqlDataAdapter DataAdapterWithholdingTaxDocDTL = new SqlDataAdapter(commandWithholdingTaxDocDTL);
                SqlDataAdapter DataAdapterARPaymentKnockOff = new SqlDataAdapter(commandARPaymentKnockOff);
                SqlDataAdapter DataAdapterARPaymentKnockOffDetail = new SqlDataAdapter(commandARPaymentKnockOffDetail);
						
                // The knock-off detail adapter gets no AddWithKey, so that table receives no
                // primary key from Fill.
                DataAdapterARPayment.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataAdapterARPaymentDTL.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataAdapterWithholdingTaxDocDTL.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataAdapterARPaymentKnockOff.MissingSchemaAction = MissingSchemaAction.AddWithKey;
						
                // Fill data
                DataSet ds = new DataSet(ARPAYMENT_TABLE);
                // Only the header count is checked; the other tables may come back empty without
                // error.
                int arPaymentCount = DataAdapterARPayment.Fill(ds, ARPAYMENT_TABLE);
                DataAdapterARPaymentDTL.Fill(ds, ARPAYMENTDTL_TABLE);
                DataAdapterWithholdingTaxDocDTL.Fill(ds, WITHHOLDINGTAXDOCDTL_TABLE);
                DataAdapterARPaymentKnockOff.Fill(ds, ARPAYMENTKNOCKOFF_TABLE);
                DataAdapterARPaymentKnockOffDetail.Fill(ds, ARPAYMENTKNOCKOFFDETAIL_TABLE);
						
				if (arPaymentCount == 0) {
					throw new Exceptions.ARPaymentRecordNotFoundException(Localizer.GetString(ARPaymentString.ARPaymentNotFound, docKey));
				}
				
				// When the table lacks KnockOffDocNo, each knock-off row gets its document number
				// by a scalar lookup in ARInvoice for "RI" or ARDN for "RD"; rows of another type,
				// or whose document is not found, keep a null.
				if (!ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL)) {
					ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
					foreach (DataRow row in ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Rows) {
						long knockOffDocKey = Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]);
						object knockOffDocNo = null;
						if (row[KNOCKOFFDOCTYPE_COL].ToString() == "RI") {
							knockOffDocNo = dbSetting.ExecuteScalar("Select DocNo From ARInvoice Where DocKey = ?", knockOffDocKey);
						} else if (row[KNOCKOFFDOCTYPE_COL].ToString() == "RD") {
							knockOffDocNo = dbSetting.ExecuteScalar("Select DocNo From ARDN Where DocKey = ?", knockOffDocKey);
						}
						if (knockOffDocNo != null) {
							row[KNOCKOFFDOCNO_COL] = knockOffDocNo;
						}

					}
					// AcceptChanges makes the filled KnockOffDocNo values part of the rows'
					// original state, so these rows are not Modified and are not sent as updates
					// when the payment is later saved.
					ds.Tables[ARPAYMENTKNOCKOFF_TABLE].AcceptChanges();
				}

				UDFUtil util = new UDFUtil(dbSetting);
				util.SetDefaultValue(ARPAYMENT_TABLE, ds.Tables[ARPAYMENT_TABLE]);
				util.SetDefaultValue(ARPAYMENTDTL_TABLE, ds.Tables[ARPAYMENTDTL_TABLE]);
	
				dbSetting.Commit();
				
				// The entity is built with myDBSetting rather than the transaction setting that
				// ends in finally.
				return new ARPaymentEntity(ds, myDBSetting);
			}
			catch (SqlException e) {
				DataError.HandleSqlException(e);
			}
			finally {
				dbSetting.EndTransaction();
			}
			return null;
		}

        /// <summary>
        /// Posts opening-balance transactions for the payment at year end from a copy of its data
        /// and its knocked-off documents. The using block disposes the transaction setting whether
        /// or not Commit was reached, and the payment tables themselves are not written here.
        /// </summary>
        internal override void YearEndPostOBTrans(ARPaymentEntity aPayment, DateTime endDate) {
            using (DBSetting dbSetting = myDBSetting.StartTransaction()) {
                DataSet documents = GetDocuments(aPayment, dbSetting);
                DataSet ds = aPayment.Data.Copy();
                PostOBTrans(ds, documents, dbSetting, endDate);
                dbSetting.Commit();
            }
        }
	
        /// <summary>
        /// Saves a new or edited payment. Validation of dates, debtor, currency rates and tax audit
        /// runs before the transaction. A switch of Cancelled to true goes to DoCancelARPayment
        /// instead. Inside one transaction it resets the linked credit note, loads and adjusts
        /// knocked-off documents, runs the posting steps, writes all tables, posts the credit note,
        /// and after Commit merges the saved copy into the entity.
        /// </summary>
        public override void SaveARPayment(ARPaymentEntity aPayment, string userID) {
            if (aPayment == null) {
                throw new ArgumentNullException("aPayment");
            }
            // ReferCNDocNo is read from the copied header for the direct UPDATE near the end, so
            // the column must exist even when the loaded table lacks it.
            if (!aPayment.ARPaymentTable.Columns.Contains(REFERCNDOCNO_COL)) {
                aPayment.ARPaymentTable.Columns.Add(REFERCNDOCNO_COL, typeof(string));
            }
            myFiscalYear.CheckTransactionDate(aPayment.DocDate, ARPAYMENT_TABLE, myDBSetting, false);
            if (!CheckInactiveAccNo(aPayment)) {
                throw new TelroNex.ContextException.StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, aPayment.DebtorCode));
            }

            // Return-cheque dates must lie in an open period both before and after the edit:
            // changed or removed lines have their original RChqDate checked, lines still present
            // their current one, so a modified line is checked twice.
            foreach (DataRow row in aPayment.ARPaymentDTLTable.Rows) {
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Modified) {
                    object rChqDate = row[RCHQDATE_COL, DataRowVersion.Original];
                    if (rChqDate != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(rChqDate), ARPAYMENT_TABLE, myDBSetting, false);
                }
                if (row.RowState != DataRowState.Deleted) {
                    object rChqDate = row[RCHQDATE_COL];
                    if (rChqDate != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(rChqDate), ARPAYMENT_TABLE, myDBSetting, false);
                }
            }

            // A null userID marks an edit: the entity's LastModifiedUserID is used, and isEditing
            // is passed on to UpdateKnockOff and EndUpdate.
            bool isEditing = false;
            if (userID == null) {
                userID = aPayment.LastModifiedUserID;
                isEditing = true;
            }

            // Row 0 is treated as the header throughout this method.
            DataRow headerRow = aPayment.ARPaymentTable.Rows[0];

            bool needPostGL = false;
            // Only an edited header can change Cancelled. Cancelling, from false to true, leaves
            // through DoCancelARPayment, and nothing below runs. Uncancelling sets needPostGL,
            // which is refused when the header has a RevalueRate or any remaining knock-off row is
            // flagged Revalue.
            if (headerRow.RowState == DataRowState.Modified) {
                // the cancelled state has changed, either from
                // true to false or from false to true
                bool originalCancelled = Convert.TextToBoolean(headerRow[CANCELLED_COL, DataRowVersion.Original]);
                if (aPayment.Cancelled != originalCancelled && !aPayment.Cancelled) {
                    needPostGL = true;
                }
                if (aPayment.Cancelled != originalCancelled && aPayment.Cancelled) {
                    DoCancelARPayment(aPayment, userID);
                    return;
                }
                if (needPostGL) {
                    if (aPayment.ARPaymentTable.Rows[0]["RevalueRate"] != DBNull.Value) {
                        throw new AppException(Localizer.GetString(ARPaymentString.UnableUncancelARPaymentRevalued));
                    }

                    foreach (DataRow row in aPayment.ARPaymentKnockOffTable.Rows) {
                        if (row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row["Revalue"])) {
                            throw new AppException(Localizer.GetString(ARPaymentString.UnableUncancelARPaymentRevalued));
                        }
                    }
                }
            }

            // For an edited header the original DocDate must also be in an open period, so moving
            // a payment out of a closed period is refused as well as moving one into it.
            if (headerRow.RowState == DataRowState.Modified) {
                // check original date first
                myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(headerRow["DocDate", DataRowVersion.Original]), ARPAYMENT_TABLE, myDBSetting, false);
            }
					

            CheckCurrencyRate(aPayment, myDBSetting);

            // Check Tax Trans Audit
            TaxTransCommand taxTransCmd = TaxTransCommand.Create(myDBSetting);
            TaxTransAudit taxTransAudit = this.GetTaxTrans(aPayment.Data, myDBSetting).GetTaxTransAudit();
            TaxTransAudit cnTaxTransAudit = this.CheckCNTaxTransAudit(aPayment.Data, myDBSetting, aPayment.CNDocNoFormat, aPayment.CNTaxCode);
            TaxTransAudit mergedTaxTransAudit = taxTransCmd.MergeTaxTransAudit(taxTransAudit, cnTaxTransAudit);
            DataTable taxTransAuditDtlTable = mergedTaxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = mergedTaxTransAudit.TaxTransSeverity;
            if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0) {
                if (!this.DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, taxTransSeverity)) {
                    throw new TelroNex.ContextException.AbortException();
                }
            }

            // The transaction counter is checked, then disabled while the save runs; finally
            // re-enables it, and the count rises only after a save that leaves the try normally
            // and is neither a past nor a YTD payment.
            TransactionControl.CheckTransactionCount(myDBSetting);
            TransactionControl.DisableTransactionCounter();
            
			DBSetting dbSettingTrans = myDBSetting.StartTransaction();
            try {
                // BeforeSave runs inside the transaction; a non-empty ErrorMessage stops the save
                // with that message, and myAbort stops it with an empty one.
                ARPaymentBeforeSaveEventArgs e = new ARPaymentBeforeSaveEventArgs(aPayment, dbSettingTrans);
                aPayment.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0) {
                    throw new TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
                }
                if (e.myAbort) {
                    throw new TelroNex.ContextException.StandardApplicationException("");
                }
							
				// All posting and writing uses this copy; the entity's own data changes only at
				// the merge after Commit, so a save that throws leaves the entity's pending
				// changes as they were.
				DataSet ds = aPayment.Data.Copy();
                // -1 means no credit note detail line is kept; PostCN receives the value as it
                // ends up.
                long cnDtlKey = -1;
                // With a linked credit note, it is first uncancelled if the payment is being
                // uncancelled, then reloaded and reset. Transaction-date checking is switched off
                // around these calls and restored in finally, and a credit note that no longer
                // exists is ignored.
                if (aPayment.ReferCNDocKey != DBNull.Value) {
                    ARCN.ARCNDataAccess arcn = ARCN.ARCNDataAccess.Create(dbSettingTrans);
                    arcn.AllowByPassTaxTransSeverity = true;
                    if (headerRow.RowState == DataRowState.Modified) {
                        bool originalCancelled = Convert.TextToBoolean(headerRow[CANCELLED_COL, DataRowVersion.Original]);
                        if (aPayment.Cancelled != originalCancelled && !aPayment.Cancelled) {
                            myFiscalYear.DisableTransactionDateChecking();
                            try {
                                try {
                                    arcn.UncancelARCN(Convert.ToInt64(aPayment.ReferCNDocKey), null);
                                }
                                catch(ARCN.Exceptions.ARCNRecordNotFoundException) {}
                            }
                            finally {
                                myFiscalYear.EnableTransactionDateChecking();
                            }
                        }
                    }
                    myFiscalYear.DisableTransactionDateChecking();
                    try {
                        try {
                            ARCN.ARCNEntity entityCN = arcn.GetARCN(Convert.ToInt64(aPayment.ReferCNDocKey));

                            // Outside year-end closing, a non-zero total discount over the
                            // remaining knock-off rows keeps the first credit note line by Seq,
                            // whose key goes to PostCN, and deletes the rest. Example: discounts 5
                            // and 3 total 8, so line one stays and the others go; a total of 0
                            // leaves cnDtlKey at -1.
                            if (!this.YearEndClosing) {
                                decimal totalDiscAmt = 0;
                                foreach (DataRow row in ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Rows) {
                                    if (row.RowState != DataRowState.Deleted) {
                                        totalDiscAmt += Convert.ToDecimal(row[DISCOUNTAMT_COL]);
                                    }
                                }
                                if (totalDiscAmt != 0) {
                                    int lineIndex = 0;
                                    foreach (DataRow row in entityCN.ARCNDTLTable.Select("", SEQ_COL, DataViewRowState.CurrentRows)) {
                                        if (lineIndex == 0) {
                                            cnDtlKey = Convert.ToInt64(row["DtlKey"]);
                                        } else {
                                            entityCN.DeleteDetail(Convert.ToInt64(row["DtlKey"]));
                                        }
                                        lineIndex++;
                                    }
                                }
                            }

                            // When no line was kept every detail is cleared; knock-offs are always
                            // cleared, and the credit note is saved in this state.
                            if (cnDtlKey == -1) {
                                entityCN.ClearDetails();
                            }
                            entityCN.ClearKnockOff();
                            arcn.YearEndClosing = this.YearEndClosing;
                            arcn.SaveARCN(entityCN, null);
                        }
                        catch (ARCN.Exceptions.ARCNRecordNotFoundException) {
                            // A credit note that is not found clears the reference on the copy, so
                            // the UPDATE below writes NULL into ReferCNDocKey.
                            ds.Tables[ARPAYMENT_TABLE].Rows[0][REFERCNDOCKEY_COL] = DBNull.Value;
                        }
                    }
                    finally {
                        myFiscalYear.EnableTransactionDateChecking();
                    }
                }

                // Documents are loaded after the credit note work, inside the same transaction,
                // and adjusted in memory by UpdateKnockOff before the adapters below write them.
                DataSet documents = GetDocuments(aPayment, dbSettingTrans);

                UpdateKnockOff(ds, documents, userID, isEditing, dbSettingTrans);
                CheckToBankRate(ds);
                EndUpdate(ds, userID, aPayment.DocNoFormat, dbSettingTrans, isEditing);
                CheckIntegrity(ds, documents, dbSettingTrans);
                bool needClearGSTExcludedJE;
                // SetGainLossDate returning false rolls back and ends the save with nothing
                // written; finally still runs, but the transaction count is not increased because
                // the method returns from inside try.
                needClearGSTExcludedJE = !SetGainLossDate(ds, documents, dbSettingTrans);
                if (needClearGSTExcludedJE) {
                    dbSettingTrans.Rollback();
                    return;
                }
                // The posting steps run in this order: GL, audit log, tax, cash book, bank,
                // deposit, withholding tax and the bad-debt check. The deposit step is skipped for
                // a cancelled payment and is given needPostGL. All of them use the copy and the
                // transaction.
                PostGL(ds, documents, userID, dbSettingTrans, true, aPayment);
                PostAuditLog(ds, dbSettingTrans);
                PostTaxTrans(ds, dbSettingTrans);
                PostCashBook(ds, userID, dbSettingTrans);
                PostBankTrans(ds, dbSettingTrans);
                if (!aPayment.Cancelled) {
                    UpdateDeposit(ds, dbSettingTrans, false, needPostGL);
                }
                PostWithholdingTax(ds, dbSettingTrans);
                CheckKnockOffDocBadDebt(ds, dbSettingTrans);

                SqlCommand commandARPayment = dbSettingTrans.CreateCommand(SAVEARPAYMENT_SQL);
					SqlCommand commandARPaymentDTL = dbSettingTrans.CreateCommand(SAVEARPAYMENTDTL_SQL);
                SqlCommand commandWithholdingTaxDocDTL = dbSettingTrans.CreateCommand(SAVEWITHHOLDINGTAXDOCDTL_SQL);
					SqlCommand commandARPaymentKnockOff = dbSettingTrans.CreateCommand(SAVEARPAYMENTKNOCKOFF_SQL);
					SqlCommand commandARPaymentKnockOffDetail = dbSettingTrans.CreateCommand(SAVEARPAYMENTKNOCKOFFDETAIL_SQL);
					SqlCommand commandARInvoice = dbSettingTrans.CreateCommand(SAVEARINVOICE_SQL);
					SqlCommand commandARInvoiceDTL = dbSettingTrans.CreateCommand(SAVEARINVOICEDTL_SQL);
					SqlCommand commandARDN = dbSettingTrans.CreateCommand(SAVEARDN_SQL);
					SqlCommand commandARDNDTL = dbSettingTrans.CreateCommand(SAVEARDNDTL_SQL);
					
					// Create Data Adapter
					SqlDataAdapter DataAdapterARPayment = new SqlDataAdapter(commandARPayment);	
					SqlDataAdapter DataAdapterARPaymentDTL = new SqlDataAdapter(commandARPaymentDTL);
                SqlDataAdapter DataAdapterWithholdingTaxDocDTL = new SqlDataAdapter(commandWithholdingTaxDocDTL);
                SqlDataAdapter DataAdapterARPaymentKnockOff = new SqlDataAdapter(commandARPaymentKnockOff);
                SqlDataAdapter DataAdapterARPaymentKnockOffDetail = new SqlDataAdapter(commandARPaymentKnockOffDetail);
					SqlDataAdapter DataAdapterARInvoice = new SqlDataAdapter(commandARInvoice);
					SqlDataAdapter DataAdapterARInvoiceDTL = new SqlDataAdapter(commandARInvoiceDTL);	
					SqlDataAdapter DataAdapterARDN = new SqlDataAdapter(commandARDN);
					SqlDataAdapter DataAdapterARDNDTL = new SqlDataAdapter(commandARDNDTL);
								
					// Each SqlCommandBuilder derives INSERT, UPDATE and DELETE from its adapter's
					// SELECT *, and Update applies rows by RowState. The payment tables are
					// written header first, then detail, withholding tax, knock-off and knock-off
					// detail, followed by the invoice and ARDN tables from the documents set.
					SqlCommandBuilder arPaymentUpdateCmd = new SqlCommandBuilder(DataAdapterARPayment);
					SqlCommandBuilder arPaymentDTLUpdateCmd = new SqlCommandBuilder(DataAdapterARPaymentDTL);
                SqlCommandBuilder withholdingTaxDocDTLUpdateCmd = new SqlCommandBuilder(DataAdapterWithholdingTaxDocDTL);
                SqlCommandBuilder arPaymentKnockOffUpdateCmd = new SqlCommandBuilder(DataAdapterARPaymentKnockOff);
                SqlCommandBuilder arPaymentKnockOffDetailUpdateCmd = new SqlCommandBuilder(DataAdapterARPaymentKnockOffDetail);
					SqlCommandBuilder arInvoiceUpdateCmd = new SqlCommandBuilder(DataAdapterARInvoice);	
					SqlCommandBuilder arInvoiceDTLUpdateCmd = new SqlCommandBuilder(DataAdapterARInvoiceDTL);	
					SqlCommandBuilder ARDNUpdateCmd = new SqlCommandBuilder(DataAdapterARDN);
					SqlCommandBuilder ARDNDTLUpdateCmd = new SqlCommandBuilder(DataAdapterARDNDTL);
								
					DataAdapterARPayment.Update(ds, ARPAYMENT_TABLE);	
					DataAdapterARPaymentDTL.Update(ds, ARPAYMENTDTL_TABLE);	
                DataAdapterWithholdingTaxDocDTL.Update(ds, WITHHOLDINGTAXDOCDTL_TABLE);
                DataAdapterARPaymentKnockOff.Update(ds, ARPAYMENTKNOCKOFF_TABLE);
                DataAdapterARPaymentKnockOffDetail.Update(ds, ARPAYMENTKNOCKOFFDETAIL_TABLE);
					DataAdapterARInvoice.Update(documents, ARINVOICE_TABLE);	
					DataAdapterARInvoiceDTL.Update(documents, ARINVOICEDTL_TABLE);	
					DataAdapterARDN.Update(documents, ARDN_TABLE);	
					DataAdapterARDNDTL.Update(documents, ARDNDTL_TABLE);

						//Delete Temp Document
					TempDocument tempDocument = TempDocument.Create(dbSettingTrans);
					tempDocument.Delete(aPayment.DocKey);

                // PostCN runs after the payment tables are written and receives the kept detail
                // line key or -1, plus the credit note number format and tax code from the entity.
                PostCN(ds, userID, dbSettingTrans, aPayment.CNDocNoFormat, aPayment.CNTaxCode, cnDtlKey);

                // The credit note reference is written by its own UPDATE, taking whatever
                // ReferCNDocKey and ReferCNDocNo the copied header holds after PostCN, rather than
                // through the adapter update above.
                SqlCommand commandUpdARPayment = dbSettingTrans.CreateCommand("UPDATE ARPayment SET ReferCNDocKey=@ReferCNDocKey, ReferCNDocNo=@ReferCNDocNo WHERE DocKey=@DocKey");
                commandUpdARPayment.Parameters.AddWithValue("@ReferCNDocKey", ds.Tables[ARPAYMENT_TABLE].Rows[0][REFERCNDOCKEY_COL]);
                commandUpdARPayment.Parameters.AddWithValue("@ReferCNDocNo", ds.Tables[ARPAYMENT_TABLE].Rows[0][REFERCNDOCNO_COL]);
                commandUpdARPayment.Parameters.AddWithValue("@DocKey", aPayment.DocKey);
                commandUpdARPayment.ExecuteNonQuery();

					// DoOnSave
				ARPaymentEventArgs e2 = new ARPaymentEventArgs(aPayment, dbSettingTrans);
				// OnSave runs before Commit with the transaction setting, so script work there
				// joins the same transaction.
				aPayment.ScriptObject.RunMethod("OnSave", new Type[] { e2.GetType() }, new object[] { e2 });
                dbSettingTrans.Commit();
                // The entity's knock-off detail rows are removed before merging because Merge adds
                // and updates rows but never removes any; the table then holds the copy's rows
                // only, and AcceptChanges marks everything saved.
                aPayment.ARPaymentKnockOffDetailTable.Rows.Clear();
                aPayment.Data.Merge(ds);
				aPayment.Data.AcceptChanges();
				
				// DoAfterSave			
				ARPaymentEventArgs e3 = new ARPaymentEventArgs(aPayment, myDBSetting);
				// AfterSave runs after Commit with myDBSetting, outside the finished transaction.
				aPayment.ScriptObject.RunMethod("AfterSave", new Type[] { e3.GetType() }, new object[] { e3 });
			}
			catch (SqlException sqle) {
				DataError.HandleSqlException(sqle);
			}
			finally {
				dbSettingTrans.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
            if (!aPayment.IsPastPayment && !aPayment.IsYTDPayment) {
                TransactionControl.IncTransactionCount(myDBSetting);
            }
        }

        /// <summary>
        /// Cancels a payment whose Cancelled flag was just set. Revalued payments are refused.
        /// Otherwise the linked credit note is cancelled, and on a copy every knock-off is deleted
        /// with KnockOffAmt set to 0, so UpdateKnockOff sees them all as removed. The posting steps
        /// then run, and documents, knock-off and header tables are written.
        /// </summary>
        private void DoCancelARPayment(ARPaymentEntity aPayment, string userID) {
            if (aPayment.ARPaymentTable.Rows[0]["RevalueRate"] != DBNull.Value) {
                throw new AppException(Localizer.GetString(ARPaymentString.UnableCancelARPaymentRevalued));
            }

            foreach (DataRow row in aPayment.ARPaymentKnockOffTable.Rows) {
                if (row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row["Revalue"])) {
                    throw new AppException(Localizer.GetString(ARPaymentString.UnableCancelARPaymentRevalued));
                }
            }

            CheckCurrencyRate(aPayment, myDBSetting);

            TaxTransCommand taxTransCmd = TaxTransCommand.Create(myDBSetting);
            TaxTransAudit taxTransAudit = this.GetTaxTrans(aPayment.Data, myDBSetting).GetTaxTransAudit();
            // For cancelling, the credit note side of the audit comes from
            // CheckRemovedCNTaxTransAudit on the reference key, not from the save path's
            // CheckCNTaxTransAudit.
            TaxTransAudit cnTaxTransAudit = this.CheckRemovedCNTaxTransAudit(aPayment.ReferCNDocKey, myDBSetting);
            TaxTransAudit mergedTaxTransAudit = taxTransCmd.MergeTaxTransAudit(taxTransAudit, cnTaxTransAudit);
            DataTable taxTransAuditDtlTable = mergedTaxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = mergedTaxTransAudit.TaxTransSeverity;
            if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0) {
                if (!this.DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, taxTransSeverity)) {
                    throw new TelroNex.ContextException.AbortException();
                }
            }

            TransactionControl.CheckTransactionCount(myDBSetting);
            TransactionControl.DisableTransactionCounter();
        
			DBSetting dbSettingTrans = myDBSetting.StartTransaction();
            try {
                ARPaymentBeforeSaveEventArgs e = new ARPaymentBeforeSaveEventArgs(aPayment, dbSettingTrans);
                // BeforeCancel receives the same before-save event type; an error message or
                // myAbort stops the cancel.
                aPayment.ScriptObject.RunMethod("BeforeCancel", new Type[] { e.GetType() }, new object[] { e });
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0) {
                    throw new TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
                }
                if (e.myAbort) {
                    throw new TelroNex.ContextException.StandardApplicationException("");
                }

                DataSet ds = aPayment.Data.Copy();                

                if (aPayment.ReferCNDocKey != DBNull.Value) {
                    myFiscalYear.DisableTransactionDateChecking();
                    try {
                        try {
                            ARCN.ARCNDataAccess arcn = ARCN.ARCNDataAccess.Create(dbSettingTrans);
                            arcn.AllowByPassTaxTransSeverity = true;
                            arcn.CancelARCN(Convert.ToInt64(aPayment.ReferCNDocKey), null);
                        }
                        catch (ARCN.Exceptions.ARCNRecordNotFoundException) { }
                    }
                    finally {
                        myFiscalYear.EnableTransactionDateChecking();
                    }
                }

                DataSet documents = GetDocuments(aPayment, dbSettingTrans);

                foreach (DataRow row in ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Rows) {
                    row.Delete();
                }
                // The header's KnockOffAmt is reset to 0 to match the deleted knock-off rows.
                ds.Tables[ARPAYMENT_TABLE].Rows[0][KNOCKOFFAMT_COL] = 0;

                // isEditing is false here and in EndUpdate; userID arrives from SaveARPayment,
                // which already replaced a null with LastModifiedUserID.
                UpdateKnockOff(ds, documents, userID, false, dbSettingTrans);
                EndUpdate(ds, userID, aPayment.DocNoFormat, dbSettingTrans, false);
                CheckIntegrity(ds, documents, dbSettingTrans);
                PostAuditLog(ds, dbSettingTrans);

                PostGL(ds, documents, userID, dbSettingTrans, true, aPayment);
                PostTaxTrans(ds, dbSettingTrans);
                PostCashBook(ds, userID, dbSettingTrans);
                PostBankTrans(ds, dbSettingTrans);
                // Only this cancel path passes true as UpdateDeposit's third argument; save and
                // delete pass false.
                UpdateDeposit(ds, dbSettingTrans, true, false);
                PostWithholdingTax(ds, dbSettingTrans);
                CheckKnockOffDocBadDebt(ds, dbSettingTrans);

					// Documents are written first, then knock-off detail, knock-off and header;
					// ARPaymentDTL and withholding tax rows are not written on cancel.
					SqlCommand commandARInvoice = dbSettingTrans.CreateCommand(SAVEARINVOICE_SQL);
					SqlCommand commandARInvoiceDTL = dbSettingTrans.CreateCommand(SAVEARINVOICEDTL_SQL);
					SqlCommand commandARDN = dbSettingTrans.CreateCommand(SAVEARDN_SQL);
					SqlCommand commandARDNDTL = dbSettingTrans.CreateCommand(SAVEARDNDTL_SQL);
					SqlCommand commandARPaymentKnockOffDetail = dbSettingTrans.CreateCommand(SAVEARPAYMENTKNOCKOFFDETAIL_SQL);
					SqlCommand commandARPaymentKnockOff = dbSettingTrans.CreateCommand(SAVEARPAYMENTKNOCKOFF_SQL);
					SqlCommand commandARPayment = dbSettingTrans.CreateCommand(SAVEARPAYMENT_SQL);

					// Create Data Adapter
					SqlDataAdapter DataAdapterARInvoice = new SqlDataAdapter(commandARInvoice);
					SqlDataAdapter DataAdapterARInvoiceDTL = new SqlDataAdapter(commandARInvoiceDTL);	
					SqlDataAdapter DataAdapterARDN = new SqlDataAdapter(commandARDN);
					SqlDataAdapter DataAdapterARDNDTL = new SqlDataAdapter(commandARDNDTL);
					SqlDataAdapter DataAdapterARPaymentKnockOffDetail = new SqlDataAdapter(commandARPaymentKnockOffDetail);
					SqlDataAdapter DataAdapterARPaymentKnockOff = new SqlDataAdapter(commandARPaymentKnockOff);
					SqlDataAdapter DataAdapterARPayment = new SqlDataAdapter(commandARPayment);
							
					SqlCommandBuilder ARInvoiceUpdateCmd = new SqlCommandBuilder(DataAdapterARInvoice);	
					SqlCommandBuilder ARInvoiceDTLUpdateCmd = new SqlCommandBuilder(DataAdapterARInvoiceDTL);	
					SqlCommandBuilder ARDNUpdateCmd = new SqlCommandBuilder(DataAdapterARDN);
					SqlCommandBuilder ARDNDTLUpdateCmd = new SqlCommandBuilder(DataAdapterARDNDTL);
					SqlCommandBuilder arPaymentKnockOffDetailUpdateCmd = new SqlCommandBuilder(DataAdapterARPaymentKnockOffDetail);	
					SqlCommandBuilder arPaymentKnockOffUpdateCmd = new SqlCommandBuilder(DataAdapterARPaymentKnockOff);
					SqlCommandBuilder arPaymentUpdateCmd = new SqlCommandBuilder(DataAdapterARPayment);
							
					DataAdapterARInvoice.Update(documents, ARINVOICE_TABLE);	
					DataAdapterARInvoiceDTL.Update(documents, ARINVOICEDTL_TABLE);	
					DataAdapterARDN.Update(documents, ARDN_TABLE);	
					DataAdapterARDNDTL.Update(documents, ARDNDTL_TABLE);
					DataAdapterARPaymentKnockOffDetail.Update(ds, ARPAYMENTKNOCKOFFDETAIL_TABLE);
					DataAdapterARPaymentKnockOff.Update(ds, ARPAYMENTKNOCKOFF_TABLE);
					DataAdapterARPayment.Update(ds, ARPAYMENT_TABLE);
								
					//Delete Temp Document
					TempDocument tempDocument = TempDocument.Create(dbSettingTrans);
					tempDocument.Delete(aPayment.DocKey);
					

					dbSettingTrans.Commit();
                // After the merge both knock-off tables are emptied on the entity itself, since
                // Merge would leave the rows the entity still holds, and AcceptChanges leaves the
                // cancelled payment with no pending changes.
                aPayment.Data.Merge(ds);
				aPayment.Data.Tables[ARPAYMENTKNOCKOFF_TABLE].Rows.Clear();
				aPayment.Data.Tables[ARPAYMENTKNOCKOFFDETAIL_TABLE].Rows.Clear();
				aPayment.Data.AcceptChanges();
			}
			catch (SqlException sqle) {
				DataError.HandleSqlException(sqle);
			}
			finally {
                dbSettingTrans.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
            if (!aPayment.IsPastPayment && !aPayment.IsYTDPayment) {
                TransactionControl.IncTransactionCount(myDBSetting);
            }
        }
		

        /// <summary>
        /// Deletes a payment by key after reloading it, so a caller's unsaved edits play no part.
        /// It is refused when a date is in a closed period, when the payment or a knock-off is
        /// revalued, when RefundAmt is above zero, or when a non-cancelled GST journal exists.
        /// Inside the transaction the linked credit note is deleted first, then BeforeDelete runs,
        /// rows are marked deleted, the posting steps run and every table is written.
        /// </summary>
        public override void DeleteARPayment(long docKey, string userID) {
            ARPaymentEntity aPayment = GetARPayment(docKey);
            myFiscalYear.CheckTransactionDate(aPayment.DocDate, ARPAYMENT_TABLE, myDBSetting, false);

            foreach (DataRow row in aPayment.ARPaymentDTLTable.Rows) {
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Modified) {
                    object rChqDate = row[RCHQDATE_COL, DataRowVersion.Original];
                    if (rChqDate != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(rChqDate), ARPAYMENT_TABLE, myDBSetting, false);
                }
                if (row.RowState != DataRowState.Deleted) {
                    object rChqDate = row[RCHQDATE_COL];
                    if (rChqDate != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(rChqDate), ARPAYMENT_TABLE, myDBSetting, false);
                }
            }

            if (aPayment.ARPaymentTable.Rows[0]["RevalueRate"] != DBNull.Value) {
                throw new AppException(Localizer.GetString(ARPaymentString.UnableDeleteARPaymentRevalued));
            }

            foreach (DataRow row in aPayment.ARPaymentKnockOffTable.Rows) {
                if (row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row["Revalue"])) {
                    throw new AppException(Localizer.GetString(ARPaymentString.UnableDeleteARPaymentRevalued));
                }
            }

            if (aPayment.RefundAmt > decimal.Zero) {
                throw new AppException(Localizer.GetString(ARPaymentString.UnableDeletePaymentHasRefundAmt));
            }

            if (this.IsGSTOnPayment(docKey)) {
                throw new TelroNex.ARAP.ARPayment.Exceptions.GSTOnPaymentNotAllowToDeleteException();
            }

            TaxTransCommand taxTransCmd = TaxTransCommand.Create(myDBSetting);
            // Here the payment side of the audit is built from the stored payment by key through
            // GetRemovedTaxTrans.
            TaxTransAudit taxTransAudit = this.GetRemovedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            TaxTransAudit cnTaxTransAudit = this.CheckRemovedCNTaxTransAudit(aPayment.ReferCNDocKey, myDBSetting);
            TaxTransAudit mergedTaxTransAudit = taxTransCmd.MergeTaxTransAudit(taxTransAudit, cnTaxTransAudit);
            DataTable taxTransAuditDtlTable = mergedTaxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = mergedTaxTransAudit.TaxTransSeverity;
            if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0) {
                if (!this.DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, taxTransSeverity)) {
                    throw new TelroNex.ContextException.AbortException();
                }
            }

            // Unlike save and cancel, delete works on the entity's data directly; that entity was
            // loaded inside this method.
            DataSet ds = aPayment.Data;
            DBSetting dbSettingTrans = myDBSetting.StartTransaction();
            try {
                // Delete the CN which has been posted if any
                if (aPayment.ReferCNDocKey != DBNull.Value) {
                    myFiscalYear.DisableTransactionDateChecking();
                    try {
                        try {
                            ARCN.ARCNDataAccess arcn = ARCN.ARCNDataAccess.Create(dbSettingTrans);
                            arcn.AllowByPassTaxTransSeverity = true;
                            arcn.YearEndClosing = this.YearEndClosing;
                            arcn.DeleteARCN(Convert.ToInt64(aPayment.ReferCNDocKey), userID, false);
                        }
                        catch (ARCN.Exceptions.ARCNRecordNotFoundException) { }
                    }
                    finally {
                        myFiscalYear.EnableTransactionDateChecking();
                    }
                }
                
                // DoBeforeDelete
                ARPaymentBeforeDeleteEventArgs e = new ARPaymentBeforeDeleteEventArgs(aPayment, dbSettingTrans);
                aPayment.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0) {
                    throw new TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
                }
                if (e.myAbort) {
                    // An abort from BeforeDelete throws AppException without a message.
                    throw new AppException();
                }
                
                // PostGLTrxIDTrash receives the data before any row is marked deleted.
                PostGLTrxIDTrash(ds, dbSettingTrans);
					
				DataSet documents = GetDocuments(aPayment, dbSettingTrans);

					// Mark the record as deleted
				foreach (DataRow row in aPayment.ARPaymentKnockOffTable.Rows) {
					row.Delete();
				}
					
				UpdateKnockOff(ds, documents, userID, false, dbSettingTrans);					

                // Cancelled is read before the header row is deleted, because a deleted row's
                // current values cannot be read; a cancelled payment, or year-end closing, skips
                // UpdateDeposit.
                bool needPost = !aPayment.Cancelled;
                aPayment.ARPaymentTable.Rows[0].Delete();
                foreach (DataRow row in aPayment.ARPaymentDTLTable.Rows) {
                    row.Delete();
                }

                PostAuditLog(ds, dbSettingTrans);
                PostGL(ds, documents, userID, dbSettingTrans, true, aPayment);
                PostTaxTrans(ds, dbSettingTrans);
                PostCashBook(ds, userID, dbSettingTrans);
                PostBankTrans(ds, dbSettingTrans);
                if (needPost && !YearEndClosing) {
                    UpdateDeposit(ds, dbSettingTrans, false, false);
                }
                PostWithholdingTax(ds, dbSettingTrans);
                CheckKnockOffDocBadDebt(ds, dbSettingTrans);

				// The adapters write documents first, then knock-off detail, knock-off,
				// withholding tax and detail, and the header last, after every table keyed to it.
				SqlCommand commandARInvoice = dbSettingTrans.CreateCommand(SAVEARINVOICE_SQL);	
				SqlDataAdapter DataAdapterARInvoice = new SqlDataAdapter(commandARInvoice);
				SqlCommandBuilder ARInvoiceUpdateCmd = new SqlCommandBuilder(DataAdapterARInvoice);
				SqlCommand commandARInvoiceDTL = dbSettingTrans.CreateCommand(SAVEARINVOICEDTL_SQL);	
				SqlDataAdapter DataAdapterARInvoiceDTL = new SqlDataAdapter(commandARInvoiceDTL);
				SqlCommandBuilder ARInvoiceDTLUpdateCmd = new SqlCommandBuilder(DataAdapterARInvoiceDTL);
				SqlCommand commandARDN = dbSettingTrans.CreateCommand(SAVEARDN_SQL);	
				SqlDataAdapter DataAdapterARDN = new SqlDataAdapter(commandARDN);
				SqlCommandBuilder ARDNUpdateCmd = new SqlCommandBuilder(DataAdapterARDN);
				SqlCommand commandARDNDTL = dbSettingTrans.CreateCommand(SAVEARDNDTL_SQL);	
				SqlDataAdapter DataAdapterARDNDTL = new SqlDataAdapter(commandARDNDTL);
				SqlCommandBuilder ARDNDTLUpdateCmd = new SqlCommandBuilder(DataAdapterARDNDTL);
					
				SqlCommand commandARPaymentKnockOffDetail = dbSettingTrans.CreateCommand(SAVEARPAYMENTKNOCKOFFDETAIL_SQL);	
				SqlDataAdapter DataAdapterARPaymentKnockOffDetail = new SqlDataAdapter(commandARPaymentKnockOffDetail);
				SqlCommandBuilder arPaymentKnockOffDetailUpdateCmd = new SqlCommandBuilder(DataAdapterARPaymentKnockOffDetail);
					
				SqlCommand commandARPaymentKnockOff = dbSettingTrans.CreateCommand(SAVEARPAYMENTKNOCKOFF_SQL);	
				SqlDataAdapter DataAdapterARPaymentKnockOff = new SqlDataAdapter(commandARPaymentKnockOff);
				SqlCommandBuilder arPaymentKnockOffUpdateCmd = new SqlCommandBuilder(DataAdapterARPaymentKnockOff);
					
                SqlCommand commandWithholdingTaxDocDTL = dbSettingTrans.CreateCommand(SAVEWITHHOLDINGTAXDOCDTL_SQL);
                SqlDataAdapter DataAdapterWithholdingTaxDocDTL = new SqlDataAdapter(commandWithholdingTaxDocDTL);
                SqlCommandBuilder withholdingTaxDocDTLUpdateCmd = new SqlCommandBuilder(DataAdapterWithholdingTaxDocDTL);

				SqlCommand commandARPaymentDTL = dbSettingTrans.CreateCommand(SAVEARPAYMENTDTL_SQL);	
				SqlDataAdapter DataAdapterARPaymentDTL = new SqlDataAdapter(commandARPaymentDTL);
				SqlCommandBuilder arPaymentDTLUpdateCmd = new SqlCommandBuilder(DataAdapterARPaymentDTL);
					
				SqlCommand commandARPayment = dbSettingTrans.CreateCommand(SAVEARPAYMENT_SQL);	
				SqlDataAdapter DataAdapterARPayment = new SqlDataAdapter(commandARPayment);
				SqlCommandBuilder arPaymentUpdateCmd = new SqlCommandBuilder(DataAdapterARPayment);
					
					//Update DB
				DataAdapterARInvoice.Update(documents, ARINVOICE_TABLE);	
				DataAdapterARInvoiceDTL.Update(documents, ARINVOICEDTL_TABLE);	
				DataAdapterARDN.Update(documents, ARDN_TABLE);	
				DataAdapterARDNDTL.Update(documents, ARDNDTL_TABLE);
				DataAdapterARPaymentKnockOffDetail.Update(ds, ARPAYMENTKNOCKOFFDETAIL_TABLE);
				DataAdapterARPaymentKnockOff.Update(ds, ARPAYMENTKNOCKOFF_TABLE);
                DataAdapterWithholdingTaxDocDTL.Update(ds, WITHHOLDINGTAXDOCDTL_TABLE);
				DataAdapterARPaymentDTL.Update(ds, ARPAYMENTDTL_TABLE);
				DataAdapterARPayment.Update(ds, ARPAYMENT_TABLE);

				//Delete Temp
				TempDocument tempDocument = TempDocument.Create(dbSettingTrans);
				tempDocument.Delete(docKey);
					
                dbSettingTrans.Commit();
					
				ARPaymentEventArgs e2 = new ARPaymentEventArgs(aPayment, myDBSetting);
				// AfterDelete runs after Commit with myDBSetting.
				aPayment.ScriptObject.RunMethod("AfterDelete", new Type[] { e2.GetType() }, new object[] { e2 });
			}
			catch (SqlException sqle) {
				DataError.HandleSqlException(sqle);
			}
			finally {
				dbSettingTrans.EndTransaction();
			}
		}

        /// <summary>
        /// Runs a listing query over payments joined to their debtor, an inner join that drops
        /// payments without a Debtor row, plus project and department descriptions. The caller's
        /// columns are selected from that derived table named ARPayment, the SQLHelper user filter
        /// goes inside it and the search criteria form the outer WHERE. An empty column list
        /// returns null.
        /// </summary>
        public override DataTable LoadARPaymentData(string[] columns, SearchCriteria criteria) {
            if (columns.Length == 0) {
                return null;
            }

            StringBuilder columnString = new StringBuilder();
            for (int i = 0; i < columns.Length; i++) {
                // BankCharge2 is not stored; it becomes a subquery summing the detail lines'
                // BankCharge, 0 when there are none. Example: columns DocNo and BankCharge2 give
                // "DocNo, (SELECT ISNULL(SUM(BankCharge), 0) ...) AS BankCharge2".
                if (columns[i] == "BankCharge2") {
                    columnString.Append(@"(SELECT ISNULL(SUM(BankCharge), 0) FROM ARPaymentDTL WHERE DocKey=ARPayment.DocKey) AS BankCharge2");
                    if (i != columns.Length - 1) {
                        columnString.Append(", ");
                    }
                } else {
                    columnString.Append(columns[i]);
                    if (i != columns.Length - 1) {
                        columnString.Append(", ");
                    }
                }
            }
            string udfFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A", "AND");
            String selectCommand = string.Format(@"SELECT {0} FROM (SELECT A.*,B.CompanyName,B.SalesAgent,C.Description AS ProjDesc,D.Description AS DeptDesc FROM ARPayment A Left Outer Join Project C ON A.ProjNo = C.ProjNo Left Outer Join Dept D ON A.DeptNo = D.DeptNo,Debtor B WHERE A.DebtorCode=B.AccNo {1}) AS ARPayment", columnString.ToString(), udfFilter);

            // A separate SqlConnection from the connection string is used rather than a DBSetting
            // transaction; finally closes it if an exception left it open.
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = myConnection;				

                // BuildSQL receives the command so it can attach its parameters to it; an empty
                // result adds no WHERE.
                if (criteria != null)
                {
                    string whereString = criteria.BuildSQL(myCommand);
                    if (whereString.Length > 0)
                        selectCommand += " WHERE " + whereString;
                }
                
                myCommand.CommandText = selectCommand;

                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                myAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataTable data = new DataTable(ARPAYMENT_TABLE);
                myConnection.Open();
                myAdapter.Fill(data);
                myConnection.Close();

                // The key relies on DocKey being among the requested columns.
                data.PrimaryKey = new DataColumn[] { data.Columns["DocKey"] };

                return data;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open)
                {
                    try { myConnection.Close(); }
                    catch (Exception) { }
                }
            }
            return null;
        }

        /// <summary>
        /// Works like LoadARPaymentData but left-joins the payment detail under detailPrefix. It
        /// returns distinct rows per detail line, and one row for a header with no lines. Columns
        /// are used as given except BankCharge2 and UDF_ columns, and the primary key depends on
        /// which key columns were requested.
        /// </summary>
        public override DataTable LoadARPaymentMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria) {
            if (columns.Length == 0) {
                return null;
            }

            StringBuilder columnString = new StringBuilder();
            bool hasDtlKey = false;
            bool hasDocKey = false;
            string DocKey = masterPrefix + ".DocKey";
            for (int i = 0; i < columns.Length; i++) {
                if (columns[i] == "BankCharge2") {
                    columnString.Append(@"(SELECT ISNULL(SUM(BankCharge), 0) FROM ARPaymentDTL WHERE DocKey=" + masterPrefix + ".DocKey) AS BankCharge2");
                    if (i != columns.Length - 1) {
                        columnString.Append(", ");
                    }
                } else {
                    // UDF_ columns are qualified with the master alias so they come from the
                    // header even when the detail table has a column of the same name.
                    if (columns[i].StartsWith("UDF_")) {
                        columnString.Append(string.Format("{0}.{1}", masterPrefix, columns[i]));
                    } else {
                        columnString.Append(columns[i]);
                    }
                    if (i != columns.Length - 1) {
                        columnString.Append(", ");
                    }
                    // Key detection compares exact text: DtlKey must be requested unqualified, and
                    // DocKey as masterPrefix followed by ".DocKey".
                    if (columns[i] == "DtlKey") {
                        hasDtlKey = true;
                    } else if (columns[i] == DocKey) {
                        hasDocKey = true;
                    }
                }
            }
            string udfFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A", "AND");
            String selectCommand = string.Format(@"SELECT DISTINCT {0} FROM (SELECT A.*,B.CompanyName,B.SalesAgent,C.Description AS ProjDesc,D.Description AS DeptDesc FROM ARPayment A Left Outer Join Project C ON A.ProjNo = C.ProjNo Left Outer Join Dept D ON A.DeptNo = D.DeptNo,Debtor B WHERE A.DebtorCode=B.AccNo {1}) AS " + masterPrefix
                + " LEFT OUTER JOIN ARPaymentDTL " + detailPrefix + " ON " + masterPrefix + ".DocKey = " + detailPrefix + ".DocKey", columnString.ToString(), udfFilter);

            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            try {
                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = myConnection;				

                if (criteria != null) {
                    string whereString = criteria.BuildSQL(myCommand);
                    if (whereString.Length > 0)
                        selectCommand += " WHERE " + whereString;
                }
                
                myCommand.CommandText = selectCommand;

                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);

                DataTable data = new DataTable(ARPAYMENT_TABLE);
                myConnection.Open();
                myAdapter.Fill(data);
                myConnection.Close();

                // With both keys, a header without detail lines has a NULL DtlKey from the left
                // join. It is replaced by the negated DocKey (DocKey 42 gives -42) so DtlKey has
                // no nulls and can be the primary key, and AcceptChanges keeps those values from
                // counting as changes. With DocKey only, DocKey is the key; with neither, no key
                // is set.
                if (hasDtlKey && hasDocKey) {
                    foreach (DataRow row in data.Rows) {
                        if (row["DtlKey"] == DBNull.Value) {
                            row["DtlKey"] = -Convert.ToInt64(row["DocKey"]);
                        }
                    }
                    data.AcceptChanges();
                    data.PrimaryKey = new DataColumn[] { data.Columns["DtlKey"] };
                } else if (hasDocKey) {
                    data.PrimaryKey = new DataColumn[] { data.Columns["DocKey"] };
                }
                return data;
            }
            catch (SqlException e) {
               DataError.HandleSqlException(e);
            }
            finally {
                if (myConnection.State == ConnectionState.Open) {
                    try { myConnection.Close(); }
                    catch (Exception) { }
                }
            }
            return null;
        }

        /// <summary>
        /// Lists the invoices and ARDN documents a stored payment knocks off, with original amount,
        /// outstanding and the amount this payment paid, reading the knock-off rows from the
        /// database rather than from an entity.
        /// </summary>
        public override DataTable LoadPaidDocuments(long docKey) {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try {
                DataTable knockOffData = new DataTable(ARPAYMENTKNOCKOFF_TABLE);
                SqlDataAdapter adapter = new SqlDataAdapter(CreateCommand(dbSetting, LOADARPAYMENTKNOCKOFF_SQL, docKey));
                adapter.Fill(knockOffData);

                DataTable data = new DataTable("PaidDocuments");
                data.Columns.Add("Type", typeof(string));
                data.Columns.Add("DocDate", typeof(DateTime));
                data.Columns.Add("DocNo", typeof(string));
                data.Columns.Add("OrgAmt", typeof(decimal));
                data.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
                data.Columns.Add("PaidAmt", typeof(decimal));
                data.Columns.Add("DocKey", typeof(long));

                ArrayList arInvoiceKnockOffKeys = new ArrayList();
                ArrayList arDNKnockOffKeys = new ArrayList();

                string knockOffDocTypeInv = "RI";
                string knockOffDocTypeCN = "RD";
                // Keys are not deduplicated here; the IN query returns each document once in any
                // case.
                foreach (DataRow row in knockOffData.Rows) {
                    string docType = row[KNOCKOFFDOCTYPE_COL].ToString();
                    if (docType == knockOffDocTypeInv) {
                        arInvoiceKnockOffKeys.Add(row[KNOCKOFFDOCKEY_COL]);
                    } else if (docType == knockOffDocTypeCN) {
                        arDNKnockOffKeys.Add(row[KNOCKOFFDOCKEY_COL]);
                    }
                }

                if (arInvoiceKnockOffKeys.Count > 0) {
                    string sql = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding FROM ARInvoice WHERE DocKey IN (" + ArrayToString(arInvoiceKnockOffKeys) + ")";
                    FillPaidDocumentRecord(data, knockOffData, knockOffDocTypeInv, sql, dbSetting);
                }
                if (arDNKnockOffKeys.Count > 0) {
                    string sql = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding FROM ARDN WHERE DocKey IN (" + ArrayToString(arDNKnockOffKeys) + ")";
                    FillPaidDocumentRecord(data, knockOffData, knockOffDocTypeCN, sql, dbSetting);
                }
                dbSetting.Commit();
                data.AcceptChanges();
                return data;
            }
            catch (SqlException e) {
                DataError.HandleSqlException(e);
            }
            finally {
                dbSetting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Copies each document row into the output by position. The query columns DocKey, DocDate,
        /// DocNo, NetTotal and Outstanding map to DocKey, DocDate, DocNo, OrgAmt and the
        /// outstanding column, and Type comes from docType. PaidAmt is the Amount of the first
        /// knock-off row whose KnockOffDocKey equals the document key.
        /// </summary>
        private void FillPaidDocumentRecord(DataTable output, DataTable knockOff, string docType, string sql, DBSetting dbSetting) {
            DataTable data = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(dbSetting.CreateCommand(sql));
            adapter.Fill(data);
            foreach (DataRow row in data.Rows) {
                DataRow paidDoc = output.NewRow();
                paidDoc[0] = docType;
                paidDoc[1] = row[1];
                paidDoc[2] = row[2];
                paidDoc[3] = row[3];
                paidDoc[4] = row[4];
                DataRow[] knockOffRows = knockOff.Select("KnockOffDocKey=" + row[0]);
                paidDoc[5] = knockOffRows[0]["Amount"];
                paidDoc[6] = row[0];
                output.Rows.Add(paidDoc);
            }
        }

        /// <summary>
        /// True when a non-cancelled JE exists with the given key; the caller passes the JE key
        /// itself, not a payment key.
        /// </summary>
        public override bool HasGSTPayments(long jeDocKey) {
            return System.Convert.ToInt32(myDBSetting.ExecuteScalar("Select Count(*) From JE Where DocKey = ? AND Cancelled = 'F'", jeDocKey)) > 0;
        }

        /// <summary>
        /// Gathers every reverse GST journal linked to the payment into one table. The sources are
        /// return cheques ("RP"), invoice knock-offs ("RI"), ARDN knock-offs ("RD") and refunds
        /// ("RF"), and AppliedDocType records which code each row came from.
        /// </summary>
        public override DataTable LoadReverseGSTPayments(long docKey) {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try {
                DataTable data = new DataTable("AppliedPayments");
                data.Columns.Add("AppliedDocType", typeof(string));
                data.Columns.Add("AppliedDocNo", typeof(string));
                data.Columns.Add("AppliedDocDate", typeof(DateTime));
                data.Columns.Add("PaymentAmt", typeof(decimal));
                data.Columns.Add("Status", typeof(string));
                data.Columns.Add("AppliedDocKey", typeof(long));
                data.Columns.Add("ReverseGSTPaymentDocKey", typeof(long));
                data.Columns.Add("ReverseGSTPaymentDocNo", typeof(string));

                FillReverseGSTPaymentRecord(data, "RP", LOADREVERSEGSTPAYMENTWITHRCHQ_SQL, docKey, dbSetting);
                FillReverseGSTPaymentRecord(data, "RI", LOADREVERSEGSTPAYMENTWITHKOIV_SQL, docKey, dbSetting);
                FillReverseGSTPaymentRecord(data, "RD", LOADREVERSEGSTPAYMENTWITHKODN_SQL, docKey, dbSetting);
                FillReverseGSTPaymentRecord(data, "RF", LOADREVERSEGSTPAYMENTWITHREFUND_SQL, docKey, dbSetting);

                dbSetting.Commit();
                data.AcceptChanges();
                return data;
            } catch (SqlException e) {
                DataError.HandleSqlException(e);
            } finally {
                dbSetting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Output column 0 takes the supplied type code, and the query's seven columns fill output
        /// columns 1 to 7 in order, so each query's column order must match the output table.
        /// </summary>
        private void FillReverseGSTPaymentRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting) {
            DataTable data = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(CreateCommand(dbSetting, sql, docKey));
            adapter.Fill(data);
            foreach (DataRow row in data.Rows) {
                DataRow paidDoc = output.NewRow();
                paidDoc[0] = docType;
                paidDoc[1] = row[0];
                paidDoc[2] = row[1];
                paidDoc[3] = row[2];
                paidDoc[4] = row[3];
                paidDoc[5] = row[4];
                paidDoc[6] = row[5];
                paidDoc[7] = row[6];
                output.Rows.Add(paidDoc);
            }
        }

        /// <summary>
        /// -1 as the key selects the plain invoice and ARDN queries, which list every uncancelled
        /// document of the debtor.
        /// </summary>
        public override ARPaymentDebtorData GetDebtorData(string accNo) {
            return GetDebtorData(accNo, -1);
        }

        /// <summary>
        /// Returns the debtor's company name and currency with a table of its invoices and ARDN
        /// documents. Each row carries a due date, a discount due date and percent from its credit
        /// term, and a bad-debt label. A docKey other than -1 limits the list to documents still
        /// outstanding or already knocked off by that payment. It throws when the debtor has no
        /// row.
        /// </summary>
        public override ARPaymentDebtorData GetDebtorData(string accNo, long docKey) {
            if (accNo == null) {
                throw new ArgumentNullException("accNo");
            }
            if (accNo.Length == 0) {
                throw new ArgumentException("accNo cannot be empty", "accNo");
            }
            
            DataRow record = myDBSetting.GetFirstDataRow(DEBTORDATA_SQL, new SqlParameter("@AccNo", accNo));
            if (record == null) {
                throw new Exceptions.ARPaymentRecordNotFoundException(Localizer.GetString(ARPaymentString.DebtorRecordNotFound, accNo));
            }
            string companyName = record[0].ToString();
            string currCode = record[1].ToString();

            DataTable data = new DataTable();
            data.Columns.Add("Type", typeof(string));
            data.Columns.Add("DocKey", typeof(long));
            data.Columns.Add("DocNo", typeof(string));
            data.Columns.Add("DocDate", typeof(DateTime));
            data.Columns.Add(XNETTOTAL_COL, typeof(decimal));
            data.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
            data.Columns.Add(XDUEDATE_COL, typeof(DateTime));
            data.Columns.Add("DiscountDueDate", typeof(DateTime));
            data.Columns.Add("DiscountPercent", typeof(decimal));
            data.Columns.Add("BadDebtType", typeof(string));  

            if (docKey == -1) {
                FillRecord(data, "RI", string.Format(LOADARINVOICE_SQL, "RI"), accNo);
                FillRecord(data, "RD", string.Format(LOADARDN_SQL, "RD"), accNo);
            } else {
                FillRecord(data, "RI", string.Format(LOADOUTSTANDINGARINVOICEWITHPAYMENTKNOCKOFF_SQL, "RI"), accNo, docKey);
                FillRecord(data, "RD", string.Format(LOADOUTSTANDINGARDNWITHPAYMENTKNOCKOFF_SQL, "RD"), accNo, docKey);
            }
            data.AcceptChanges();            

            return new ARPaymentDebtorData(companyName, currCode, data);
        }

        /// <summary>
        /// Returns the project's description, or an empty string when no project matches.
        /// </summary>
        public override string GetProjDesc(string projNo) {
			string projDesc = string.Empty;
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try {
				object obj = dbSetting.ExecuteScalar("SELECT Description FROM Project WHERE ProjNo=?", projNo);
				if (obj != null) {
					projDesc = obj.ToString();
				}
			}
			catch (SqlException e) {
				DataError.HandleSqlException(e);
			}
			finally {
				dbSetting.EndTransaction();
			}
			return projDesc;
		}

		/// <summary>
		/// Same lookup for departments, returning an empty string when DeptNo is not found.
		/// </summary>
		public override string GetDeptDesc(string deptNo) {
			string deptDesc = string.Empty;
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try {
				object obj = dbSetting.ExecuteScalar("SELECT Description FROM Dept WHERE DeptNo=?", deptNo);
				if (obj != null) {
					deptDesc = obj.ToString();
				}
			}
			catch (SqlException e) {
				DataError.HandleSqlException(e);
			}
			finally {
				dbSetting.EndTransaction();
			}
			return deptDesc;
		}

        private void FillRecord(DataTable output, string docType, string sql, string accNo) {
            FillRecord(output, docType, sql, accNo, -1);
        }

        private void FillRecord(DataTable output, string docType, string sql, string accNo, long docKey) {
            DataTable data = new DataTable();
            if (docKey == -1) {
                data = myDBSetting.GetDataTable(sql, false, new SqlParameter("@AccNo", accNo));
            } else {
                data = myDBSetting.GetDataTable(sql, false, new SqlParameter("@AccNo", accNo), new SqlParameter("@DocKey", docKey));
            }
            DisplayTerm dt = DisplayTerm.Create(myDBSetting);
            string[] baddebtTypeDesc = Localizer.GetEnumStrings(typeof(ARBadDebt.ARBadDebtType));
            // Credit terms are cached per DisplayTerm text for this call, so GetCreditTerm is
            // called once for each distinct term.
            Hashtable creditTermHash = new Hashtable();
            foreach (DataRow row in data.Rows) {
                DataRow dataRow = output.NewRow();
                dataRow[0] = docType;
                dataRow[1] = row[0];
                dataRow[2] = row[1];
                dataRow[3] = row[2];
                dataRow[4] = row[3];
                dataRow[5] = row[4];
                dataRow[6] = row[5];
                string displayTerm = row[6].ToString();
                CreditTerm creditTerm = null;
                if (creditTermHash.ContainsKey(displayTerm)) {
                    creditTerm = (CreditTerm) creditTermHash[displayTerm];
                } else {
                    creditTerm = dt.GetCreditTerm(displayTerm);
                    creditTermHash.Add(displayTerm, creditTerm);
                }
                // The discount due date is DocDate plus DiscountDays and stays null when the term
                // has no discount days, in which case the percent is 0. Example: DiscountDays 7
                // with DiscountPercent 2 gives a date seven days after DocDate and a percent of 2.
                if (creditTerm.DiscountDays > 0) {
                    dataRow[7] = ((DateTime)row[2]).AddDays(creditTerm.DiscountDays);
                }
                dataRow[8] = (creditTerm.DiscountDays > 0) ? creditTerm.DiscountPercent : 0;
                // A NULL BadDebtType, meaning no ARAPBadDebt row, shows the first label of
                // ARBadDebtType; otherwise the stored number indexes the localized label list.
                if (row[7] == DBNull.Value) {
                    dataRow[9] = baddebtTypeDesc[0];
                } else {
                    dataRow[9] = baddebtTypeDesc[(int)row[7]];                    
                }
                output.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// The bank charge is paymentAmt times the method's BankChargePercent divided by 100,
        /// rounded by RoundCurrency; for example 1000 at 1.5 percent gives 15. A zero amount
        /// returns 0 without a query, and a method with no row counts as 0 percent.
        /// </summary>
        internal override decimal CalculateBankCharge(string paymentMethod, decimal paymentAmt) {
            if (paymentMethod == null) {
                throw new ArgumentNullException("paymentMethod");
            }
            if (paymentMethod.Length == 0) {
                throw new ArgumentException("paymentMethod cannot be empty", "paymentMethod");
            }
            if (paymentAmt == decimal.Zero) {
                return decimal.Zero;
            }

            object obj = myDBSetting.ExecuteScalar(BANKCHARGEPERCENT_SQL, new SqlParameter("@PaymentMethod", paymentMethod));
            decimal percent = 0m;
            if (obj != null) {
                percent = Convert.ToDecimal(obj);	
            }
            return ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(paymentAmt * percent/100);
        }

        /// <summary>
        /// True only when the method's SpecialAccType is exactly "SDP"; a method with no row gives
        /// false.
        /// </summary>
        public override bool IsDepositPaymentMethod(string paymentMethod) {
            if (paymentMethod == null) {
                throw new ArgumentNullException("paymentMethod");
            }
            if (paymentMethod.Length == 0) {
                throw new ArgumentException("paymentMethod cannot be empty", "paymentMethod");
            }

            object obj = myDBSetting.ExecuteScalar(PAYMENTMETHODTYPE_SQL, new SqlParameter("@PaymentMethod", paymentMethod));

            string specialAccType = string.Empty;
            if (obj != null) {
                specialAccType = obj.ToString();
            }

            return specialAccType.Equals("SDP");
        }

        /// <summary>
        /// Deposits the debtor could apply: accNo and currencyCode must be non-empty, and
        /// paymentMethod is bound as given.
        /// </summary>
        public override DataTable GetARDeposit(string accNo, string currencyCode, string paymentMethod) {
            if (accNo == null) {
                throw new ArgumentNullException("accNo");
            }
            if (accNo.Length == 0) {
                throw new ArgumentException("accNo cannot be empty", "accNo");
            }
            if (currencyCode == null) {
                throw new ArgumentNullException("currencyCode");
            }
            if (currencyCode.Length == 0) {
                throw new ArgumentException("currencyCode cannot be empty", "currencyCode");
            }            

            DataTable data = new DataTable("ARDeposit");
            myDBSetting.LoadDataTable(data, LOADARDEPOSIT_SQL, false, new SqlParameter("@AccNo", accNo), new SqlParameter("@CurrencyCode", currencyCode), new SqlParameter("@PaymentMethod", paymentMethod));
            return data;
        }

        /// <summary>
        /// Deposits not yet tied to any debtor, in the given currency and payment method.
        /// </summary>
        public override DataTable GetUnassignedARDeposit(string currencyCode, string paymentMethod) {
            if (currencyCode == null) {
                throw new ArgumentNullException("currencyCode");
            }
            if (currencyCode.Length == 0) {
                throw new ArgumentException("currencyCode cannot be empty", "currencyCode");
            }

            DataTable data = new DataTable("ARDeposit");
            myDBSetting.LoadDataTable(data, LOADARDEPOSIT2_SQL, false, new SqlParameter("@CurrencyCode", currencyCode), new SqlParameter("@PaymentMethod", paymentMethod));
            return data;
        }

        /// <summary>
        /// Throws ARPaymentRecordNotFoundException when the debtor has no row, rather than
        /// returning null.
        /// </summary>
        protected override string GetDebtorCurrencyCode(string accNo) {
            if (accNo == null) {
                throw new ArgumentNullException("accNo");
            }
            if (accNo.Length == 0) {
                throw new ArgumentException("accNo cannot be empty", "accNo");
            }
            
            object obj = myDBSetting.ExecuteScalar(DEBTORCURRENCYCODE_SQL, new SqlParameter("@AccNo", accNo));
            if (obj == null) {
                throw new Exceptions.ARPaymentRecordNotFoundException(Localizer.GetString(ARPaymentString.DebtorRecordNotFound, accNo));
            }
            return obj.ToString();
        }

        /// <summary>
        /// Same checks as GetDebtorCurrencyCode, returning CompanyName instead.
        /// </summary>
        protected override string GetDebtorCompanyName(string accNo) {
            if (accNo == null) {
                throw new ArgumentNullException("accNo");
            }
            if (accNo.Length == 0) {
                throw new ArgumentException("accNo cannot be empty", "accNo");
            }
            object obj = myDBSetting.ExecuteScalar(DEBTORNAME_SQL, new SqlParameter("@AccNo", accNo));
            if (obj == null) {
                throw new Exceptions.ARPaymentRecordNotFoundException(Localizer.GetString(ARPaymentString.DebtorRecordNotFound, accNo));
            }
            return obj.ToString();
        }

        /// <summary>
        /// Gathers knock-off detail rows from other documents that touch the invoice and ARDN
        /// detail lines this payment knocks off. These are other payments' knock-off details, with
        /// this payment's current knock-off keys excluded, plus credit note and contra knock-off
        /// details. It returns null when the payment has no remaining knock-off rows.
        /// </summary>
        protected override DataTable GetPartialPaymentKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting) {
            DataTable knockOffTable = ds.Tables[ARPAYMENTKNOCKOFF_TABLE];
            
            ArrayList knockOffKeys = new ArrayList();
            foreach (DataRow row in knockOffTable.Rows) {
                if (row.RowState != DataRowState.Deleted) {
                    knockOffKeys.Add(row["KnockOffKey"]);
                }
            }
            if (knockOffKeys.Count == 0) {
                return null;
            }
            
            DataTable arInvoiceDTL = documents.Tables[ARINVOICEDTL_TABLE];
            ArrayList arInvoiceDTLKeys = new ArrayList();
            // Only detail lines whose knock-off amount is above zero are collected.
            foreach (DataRow row in arInvoiceDTL.Rows) {
                decimal knockOffAmount = Convert.ToDecimal(row[XDTLKNOCKOFFAMOUNT_COL]);
                decimal netAmount = Convert.ToDecimal(row[XDTLNETAMOUNT_COL]);
                if (knockOffAmount > decimal.Zero) {
                    arInvoiceDTLKeys.Add(row["DtlKey"]);
                }
            }

            DataTable arDNDTL = documents.Tables[ARDNDTL_TABLE];
            ArrayList arDNDTLKeys = new ArrayList();
            foreach (DataRow row in arDNDTL.Rows) {
                decimal knockOffAmount = Convert.ToDecimal(row[XDTLKNOCKOFFAMOUNT_COL]);
                decimal netAmount = Convert.ToDecimal(row[XDTLNETAMOUNT_COL]);
                if (knockOffAmount > decimal.Zero) {
                    arDNDTLKeys.Add(row["DtlKey"]);
                }
            }

            // All six queries return KnockOffKey, KnockOffDtlKey, LocalInvoiceAmt and Amount, so
            // they fill one table; key lists go to LIST as one comma-separated quoted string.
            string paymentKOarInvSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARPaymentKnockOffDetail ko, ARInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey AND ko.KnockOffKey NOT IN (SELECT ITEM FROM LIST ('" + ArrayToString(knockOffKeys) + "'))";
            string paymentKOarDNSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARPaymentKnockOffDetail ko, ARDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey AND ko.KnockOffKey NOT IN (SELECT ITEM FROM LIST ('" + ArrayToString(knockOffKeys) + "'))";
            string cnKOarInvSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARCNKnockOffDetail ko, ARInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
            string cnKOarDNSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARCNKnockOffDetail ko, ARDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";
            string contraKOarInvSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARContraKnockOffDetail ko, ARInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
            string contraKOarDNSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARContraKnockOffDetail ko, ARDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";

            // The DtlKey filter is added only when keys exist, and the queries of a document type
            // with no keys are not run below.
            if (arInvoiceDTLKeys.Count > 0) {
                string condition = " AND iv.DtlKey IN (SELECT ITEM FROM LIST ('" + ArrayToString(arInvoiceDTLKeys) + "'))";
                paymentKOarInvSQL += condition;
                cnKOarInvSQL += condition;
                contraKOarInvSQL += condition;
            }

            if (arDNDTLKeys.Count > 0) {
                string condition = " AND dn.DtlKey IN (SELECT ITEM FROM LIST ('" + ArrayToString(arDNDTLKeys) + "'))";
                paymentKOarDNSQL += condition;
                cnKOarDNSQL += condition;
                contraKOarDNSQL += condition;
            }
            
            DataTable knockOffDetailTable = new DataTable(ARPAYMENTKNOCKOFFDETAIL_TABLE);

            DBSetting dbSettingTrans = dbSetting.StartTransaction();
            try {                
                SqlCommand commandPaymentKOarInvSQL = dbSettingTrans.CreateCommand(paymentKOarInvSQL);
                SqlCommand commandPaymentKOarDNSQL = dbSettingTrans.CreateCommand(paymentKOarDNSQL);
                SqlCommand commandCNKOarInvSQL = dbSettingTrans.CreateCommand(cnKOarInvSQL);
                SqlCommand commandCNKOarDNSQL = dbSettingTrans.CreateCommand(cnKOarDNSQL);
                SqlCommand commandContraKOarInvSQL = dbSettingTrans.CreateCommand(contraKOarInvSQL);
                SqlCommand commandContraKOarDNSQL = dbSettingTrans.CreateCommand(contraKOarDNSQL);

                // CommandTimeout is in seconds; all six commands get 1000.
                commandPaymentKOarInvSQL.CommandTimeout = commandPaymentKOarDNSQL.CommandTimeout = commandCNKOarInvSQL.CommandTimeout = commandCNKOarDNSQL.CommandTimeout = commandContraKOarInvSQL.CommandTimeout = commandContraKOarDNSQL.CommandTimeout = 1000;

                SqlDataAdapter dataAdapterPaymentKOarInvSQL = new SqlDataAdapter(commandPaymentKOarInvSQL);
                SqlDataAdapter dataAdapterPaymentKOarDNSQL = new SqlDataAdapter(commandPaymentKOarDNSQL);
                SqlDataAdapter dataAdapterCNKOarInvSQL = new SqlDataAdapter(commandCNKOarInvSQL);
                SqlDataAdapter dataAdapterCNKOarDNSQL = new SqlDataAdapter(commandCNKOarDNSQL);
                SqlDataAdapter dataAdapterContraKOarInvSQL = new SqlDataAdapter(commandContraKOarInvSQL);
                SqlDataAdapter dataAdapterContraKOarDNSQL = new SqlDataAdapter(commandContraKOarDNSQL);

                if (arInvoiceDTLKeys.Count > 0) {
                    dataAdapterPaymentKOarInvSQL.Fill(knockOffDetailTable);
                    dataAdapterCNKOarInvSQL.Fill(knockOffDetailTable);
                    dataAdapterContraKOarInvSQL.Fill(knockOffDetailTable);
                }
                if (arDNDTLKeys.Count > 0) {
                    dataAdapterPaymentKOarDNSQL.Fill(knockOffDetailTable);
                    dataAdapterCNKOarDNSQL.Fill(knockOffDetailTable);
                    dataAdapterContraKOarDNSQL.Fill(knockOffDetailTable);
                }

                dbSettingTrans.Commit();
                return knockOffDetailTable;
            } catch (SqlException e) {
                DataError.HandleSqlException(e);
            } finally {
                dbSettingTrans.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Returns payment methods with bank account, that account's currency, charge account,
        /// journal type, next cheque number and bank-charge tax fields, keyed by PaymentMethod. The
        /// table is named by PAYMENTMETHOD_COL.
        /// </summary>
        public override DataTable GetPaymentMethodData() {
            DataTable data = new DataTable(PAYMENTMETHOD_COL);
            myDBSetting.LoadDataTable(data, PAYMENTMETHODDATA_SQL, false);
            data.PrimaryKey = new DataColumn[] { data.Columns[PAYMENTMETHOD_COL] };
            return data;
        }

        /// <summary>
        /// Returns the gain and loss accounts and journal type of the debtor's currency through the
        /// ref parameters; throws when no debtor-currency row is found.
        /// </summary>
        protected override void GetGainLossAccData(string accNo, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType) {
            DataRow row = myDBSetting.GetFirstDataRow(GAINLOSSACCDATA_SQL, new SqlParameter("@AccNo", accNo));
            if (row == null) {
                throw new Exceptions.ARPaymentRecordNotFoundException(Localizer.GetString(ARPaymentString.DebtorCurrencyRecordNotFound, accNo));
            }
            gainAccount = row["FCGainAccount"].ToString();
            lossAccount = row["FCLossAccount"].ToString();
            gainLossJournalType = row["GainLossJournalType"].ToString();
        }

        /// <summary>
        /// Same result for a bank account, with the currency taken from the GL account's
        /// CurrencyCode.
        /// </summary>
        protected override void GetGainLossAccData2(string bankAccount, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType) {
            DataRow row = myDBSetting.GetFirstDataRow(GAINLOSSACCDATA2_SQL, new SqlParameter("@AccNo", bankAccount));
            if (row == null) {
                throw new Exceptions.ARPaymentRecordNotFoundException(Localizer.GetString(ARPaymentString.BankAccCurrencyRecordNotFound, bankAccount));
            }
            gainAccount = row["FCGainAccount"].ToString();
            lossAccount = row["FCLossAccount"].ToString();
            gainLossJournalType = row["GainLossJournalType"].ToString();
        }

        /// <summary>
        /// Applies transfer amounts to deposits. Each row of data holds a deposit key in column 0
        /// and an amount in column 1, which is added to TransferedAmt and taken from Outstanding.
        /// When a debtor is given, its contact details are read once and copied onto any deposit
        /// still without a debtor. An update affecting any row count other than 1 aborts with
        /// TranferedAmtOverFlowInUpdatingARDeposit.
        /// </summary>
        protected override void UpdateARDeposit(DataTable data, string debtor, DBSetting dbSetting) {
            DBSetting dbSettingTrans = dbSetting.StartTransaction();
            try {
                string companyName = "";
                string address1 = "";
                string address2 = "";
                string address3 = "";
                string address4 = "";
                string phone1 = "";
                string fax1 = "";
                string attention = "";
                // A debtor with no row, or NULL fields, leaves empty strings, which are then
                // written to the deposit.
                if (debtor != null) {
                    SqlCommand commandDebtor = dbSettingTrans.CreateCommand("SELECT CompanyName, Address1, Address2, Address3, Address4, Phone1, Fax1, Attention FROM Debtor WHERE AccNo=@Debtor");
                    commandDebtor.Parameters.AddWithValue("@Debtor", debtor);
                    SqlDataReader reader = commandDebtor.ExecuteReader();
                    if (reader.Read()) {
                        if (!reader.IsDBNull(0)) {
                            companyName = reader.GetString(0);
                        }
                        if (!reader.IsDBNull(1)) {
                            address1 = reader.GetString(1);
                        }
                        if (!reader.IsDBNull(2)) {
                            address2 = reader.GetString(2);
                        }
                        if (!reader.IsDBNull(3)) {
                            address3 = reader.GetString(3);
                        }
                        if (!reader.IsDBNull(4)) {
                            address4 = reader.GetString(4);
                        }
                        if (!reader.IsDBNull(5)) {
                            phone1 = reader.GetString(5);
                        }
                        if (!reader.IsDBNull(6)) {
                            fax1 = reader.GetString(6);
                        }
                        if (!reader.IsDBNull(7)) {
                            attention = reader.GetString(7);
                        }
                    }
                    reader.Close();
                }

                SqlCommand command = dbSettingTrans.CreateCommand(UPDATEARDEPOSIT_SQL);

                // The parameters are created once, and only their values change per row.
                SqlParameter parmDocKey = command.Parameters.AddWithValue("@DocKey", typeof(long));
                SqlParameter parmT = command.Parameters.AddWithValue("@T", typeof(decimal));
                foreach (DataRow row in data.Rows) {
                    parmDocKey.Value = row[0];
                    parmT.Value = row[1];
                    // Zero affected rows means the WHERE guard refused the amount or the key was
                    // not found. Example: PaymentAmt 500, TransferedAmt 100, RefundAmt 50,
                    // ForfeitedAmt 0 and @T 400 give 100 + 400 + 0 + 50 = 550, above 500, so the
                    // row stays and this throws. A negative @T such as -100 moves 100 back to
                    // Outstanding.
                    if (command.ExecuteNonQuery() != 1) {
                        throw new AppException(Localizer.GetString(ARPaymentString.TranferedAmtOverFlowInUpdatingARDeposit, row[0]));
                    }
                    if (debtor != null) {
                        SqlCommand command1 = dbSettingTrans.CreateCommand(UPDATEARDEPOSIT2_SQL);
                        command1.Parameters.AddWithValue("@DebtorCode", debtor);
                        command1.Parameters.AddWithValue("@CompanyName", companyName);
                        command1.Parameters.AddWithValue("@Address1", address1);
                        command1.Parameters.AddWithValue("@Address2", address2);
                        command1.Parameters.AddWithValue("@Address3", address3);
                        command1.Parameters.AddWithValue("@Address4", address4);
                        command1.Parameters.AddWithValue("@Phone1", phone1);
                        command1.Parameters.AddWithValue("@Fax1", fax1);
                        command1.Parameters.AddWithValue("@Attention", attention);
                        command1.Parameters.AddWithValue("@DocKey", row[0]);
                        command1.ExecuteNonQuery();
                    }
                }
                dbSettingTrans.Commit();
            } catch (SqlException e) {
                DataError.HandleSqlException(e);
            } finally {
                dbSettingTrans.EndTransaction();
            }
        }

        /// <summary>
        /// The DocNo overloads resolve the key through GetDocKey, which yields 0 for an unknown
        /// number.
        /// </summary>
        public override ARPaymentEntity GetARPayment(string docNo) {
            return GetARPayment(GetDocKey(docNo));
        }

        public override void DeleteARPayment(string docNo, string userID) {
            DeleteARPayment(GetDocKey(docNo), userID);
        }

        /// <summary>
        /// Builds the GL transactions for the payment as it stands, without saving. PostGL gets the
        /// entity's own data, a null user and false as its fifth argument, where save, cancel and
        /// delete pass true.
        /// </summary>
        public override GLTrans GetGLTrans(ARPaymentEntity payment) {
            DataSet documents = GetDocuments(payment, myDBSetting);
            return PostGL(payment.Data, documents, null, myDBSetting, false, payment);
        }


        /// <summary>
        /// The inactive check runs only for a new header or a changed DebtorCode, so a payment kept
        /// on a debtor that became inactive later still saves. A debtor with no row, or with
        /// IsActive other than "F", passes.
        /// </summary>
        private bool CheckInactiveAccNo(ARPaymentEntity aPayment) {
            if (aPayment.ARPaymentTable != null) {
                if (aPayment.ARPaymentTable.Rows[0].RowState == DataRowState.Added || !aPayment.ARPaymentTable.Rows[0]["DebtorCode", DataRowVersion.Original].Equals(aPayment.ARPaymentTable.Rows[0]["DebtorCode", DataRowVersion.Current])) {
                    object o = myDBSetting.ExecuteScalar("Select IsActive From Debtor Where AccNo=?", aPayment.DebtorCode);
                    if ((o != null) && (o.ToString() == "F")) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Year-end closing always gives false. Otherwise it counts non-cancelled JE rows whose key
        /// equals the payment's GSTJEDocKey, and any match makes DeleteARPayment refuse the delete.
        /// </summary>
        private bool IsGSTOnPayment(long docKey) {
            if (this.YearEndClosing) {
                return false;
            }
            return System.Convert.ToInt32(myDBSetting.ExecuteScalar(@"Select Count(*) From JE Where JE.DocKey=(Select ARPayment.GSTJEDocKey From ARPayment Where ARPayment.DocKey = ?) AND JE.Cancelled = 'F'", docKey)) > 0;
        }
    }
}
