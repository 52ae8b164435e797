/*
 * Saves a payables invoice by one of two paths. When IsNormal finds the header new, or the
 * currency rate unchanged and no detail knock-off lost or above its net amount, the invoice is
 * saved directly. Otherwise, inside one database transaction, every payment, credit note and
 * contra knocked off against the invoice is loaded, its knock-off table is copied into a
 * hashtable, and its amount for this invoice is set to zero and saved. The invoice is then saved
 * with its paid amounts cleared, and each document is knocked off again from its saved copy. The
 * three hashtables are instance state filled by the Unknockoff methods and read by the Knockoff
 * methods, so that order of calls is required.
 */
using System;

using CYDETOR.Application;
using CYDETOR.Localization;

using System.Collections;
using System.Data;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.Contra;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
	public class APInvoiceDB
	{
		CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Each table maps a document's DocKey to a copy of its knock-off table taken before
        /// unknocking. Save replaces all three with empty tables on the rebuild path.
        /// </summary>
        private Hashtable knockoff1;   // APPayment, key = APPayment.DocKey, value = APPaymentKnockOffTable
        private Hashtable knockoff2;  // APCN
        private Hashtable knockoff3;  // Contra

        /// <summary>
        /// Set to the DocKey of each payment, credit note or contra just before it is saved, so
        /// after a failed save it holds the last one attempted.
        /// </summary>
        private long myCurrentDocKey;

        /// <summary>
        /// Copied onto the invoice, payment and credit note data access objects before they save;
        /// the contra data access objects do not receive it.
        /// </summary>
        private bool myAllowByPassTaxTransSeverity;
        public bool AllowByPassTaxTransSeverity { get { return myAllowByPassTaxTransSeverity; } set { myAllowByPassTaxTransSeverity = value; } }

        /// <summary>
        /// Throws when no setting is given, so later methods use myDBSetting without checking it
        /// for null.
        /// </summary>
        public APInvoiceDB(CYDETOR.Data.DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("setting");
            
            this.myDBSetting = dbSetting;
        }

		/// <summary>
		/// Uses the direct save when IsNormal holds; otherwise it rebuilds every knock-off against
		/// this invoice around the save. An exception on the rebuild path leaves the transaction
		/// uncommitted and skips the count increment, while the finally block still re-enables the
		/// counter.
		/// </summary>
		public void Save(APInvoiceEntity aInvoice)
		{
            if (aInvoice == null)
                throw new ArgumentNullException("aInvoice");

            #region 修改支付或核销金额，且没有超出订单金额，并且不是 rate 被修改
            // This path returns early, so neither the transaction count check nor the increment at
            // the end runs for it.
            if (IsNormal(aInvoice))
            {
                APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(this.myDBSetting);
                dataAccess.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
                dataAccess.SaveAPInvoice(aInvoice, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                return;
            }
            #endregion

            // 修改rate 或超出订单金额 

            //防止修改setting中transaction数
            LicenseControl.TransactionControl.CheckTransactionCount(this.myDBSetting); 
            // Stays disabled until the finally block re-enables it, whether the transaction
            // succeeds or throws.
            LicenseControl.TransactionControl.DisableTransactionCounter();

            // Fresh tables on every call keep copies from an earlier Save on this instance out.
            // Hashtable.Add in the Unknockoff methods throws if one DocKey appears twice.
            knockoff1 = new Hashtable(); knockoff2 = new Hashtable(); knockoff3 = new Hashtable(); //save current knockoff state

            try
            {
                using (CYDETOR.Data.Transaction transaction = CYDETOR.Data.Transaction.Create(this.myDBSetting))
                {
                    // The key is unboxed as long, so DocKey must hold a long value.
                    long docKey = (long)aInvoice.DocKey;
                    // Every load and save below uses the transaction's own setting; only the login
                    // user lookup still uses myDBSetting.
                    CYDETOR.Data.DBSetting dbSetting = transaction.DBSetting;

                    APPaymentEntity[] payments = GetPayments(docKey, dbSetting);
                    APCNEntity[] creditNotes = GetCreditNotes(docKey, dbSetting);
                    ContraEntity[] contras = GetContras(docKey, dbSetting);

                    #region 释放错误的CN(如果CN用AP Payment支付，删除支付时会把cn也还原，而此处unknock时会把他当作直接unknock invoice)
                    // Keeps only credit notes whose DocKey matches no payment's ReferCNDocKey, and
                    // a DBNull reference matches nothing. Example: payments referring to CN 7,
                    // with CNs 7 and 9 loaded, leave only CN 9.
                    ArrayList filterCN = new ArrayList();
                    for (int i = 0; i < creditNotes.Length; i++)
                    {
                        bool containFlag = false;
                        for (int p = 0; p < payments.Length; p++)
                        {
                            if (payments[p].ReferCNDocKey != DBNull.Value && creditNotes[i].DocKey == ((long)payments[p].ReferCNDocKey))
                            {
                                containFlag = true;
                                break;
                            }
                        }
                        if (!containFlag)
                        {
                            filterCN.Add(creditNotes[i]);
                        }
                    }
                    creditNotes = (APCNEntity[])filterCN.ToArray(typeof(APCNEntity));
                    #endregion


                    // All three kinds are unknocked and saved, each storing its prior knock-off
                    // table, before the invoice itself is saved.
                    UnknockoffPayments(payments, docKey, dbSetting);
                    UnknockoffCreditNotes(creditNotes, docKey, dbSetting);
                    UnknockoffContras(contras, docKey, dbSetting);

                    // Header amounts are written to both row versions, the original one through
                    // reflection. The row then carries PaymentAmt 0 and Outstanding equal to
                    // NetTotal in both versions. Example: an original NetTotal of 500 sets
                    // original Outstanding to 500.
                    DataRow view = aInvoice.APInvoiceTable.Rows[0];
                    SetOriginalValue(view, "PaymentAmt", 0);
                    SetOriginalValue(view, "LocalPaymentAmt", 0);
                    SetOriginalValue(view, "Outstanding", view["NetTotal", DataRowVersion.Original]);

                    view["PaymentAmt"] = 0;
                    view["LocalPaymentAmt"] = 0;
                    view["Outstanding"] = view["NetTotal"];

                    // reset detail
                    DataTable table = aInvoice.APInvoiceDTLTable;
                    // BeginLoadData suspends notifications, index upkeep and constraints while
                    // KnockOffAmount values are rewritten.
                    table.BeginLoadData();
                    foreach (DataRow detail in table.Rows)
                    {
                        // Added rows have no original version to set and are skipped. Deleted rows
                        // get only their original value, because a deleted row's current values
                        // cannot be written.
                        if (detail.RowState != DataRowState.Added)    // setOriginal，防止更新
                        {
                            SetOriginalValue(detail, "KnockOffAmount", 0);
                            if (detail.RowState != DataRowState.Deleted)    // update new value
                                detail["KnockOffAmount"] = 0;
                        }
                    }
                    table.EndLoadData();

                    //save
                    APInvoiceDataAccess aInvoiceAccess = APInvoiceDataAccess.Create(dbSetting);
                    aInvoiceAccess.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
                    aInvoiceAccess.SaveAPInvoice(aInvoice, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);

                    // Knock-offs are reapplied only after the invoice has been saved with zero
                    // knock-offs, using the amounts kept in the hashtables by the unknock step.
                    KnockoffPayments(payments, docKey, dbSetting);
                    KnockoffCreditNotes(creditNotes, docKey, dbSetting);
                    KnockoffContras(contras, docKey, dbSetting);


                    // Reached only after every re-knock save succeeds; an exception before this
                    // leaves the transaction uncommitted when the using block disposes it.
                    transaction.Commit();
                }
            }
            finally
            {
                LicenseControl.TransactionControl.EnableTransactionCounter();
            }
            
            // Reached only when no exception escaped the transaction; past and year-to-date
            // invoices are not counted.
            if (!aInvoice.IsPastInvoice && !aInvoice.IsYTDInvoice)
                LicenseControl.TransactionControl.IncTransactionCount(this.myDBSetting);
		}

        /// <summary>
        /// A new header returns true at once, and a header that is not Modified skips the rate
        /// check. It returns false, which sends Save down the rebuild path, when a modified
        /// header's CurrencyRate changed, when a deleted detail had a positive original
        /// KnockOffAmount, or when a remaining detail's KnockOffAmount exceeds its NetAmount.
        /// Example: a detail with NetAmount 100 and KnockOffAmount 120 returns false.
        /// </summary>
        private static bool IsNormal(APInvoiceEntity invoice)
        {
            if (invoice.APInvoiceTable.Rows[0].RowState == DataRowState.Added) 
                return true;

            if (invoice.APInvoiceTable.Rows[0].RowState == DataRowState.Modified && !invoice.APInvoiceTable.Rows[0]["CurrencyRate", DataRowVersion.Original].Equals(invoice.APInvoiceTable.Rows[0]["CurrencyRate"]))
                return false;

            foreach (DataRow detail in invoice.APInvoiceDTLTable.Rows)
            {
                if (detail.RowState == DataRowState.Deleted)
                    if (CYDETOR.Data.Convert.ToDecimal(detail["KnockOffAmount", DataRowVersion.Original]) > 0)
                        return false;
                if (detail.RowState != DataRowState.Deleted)
                {
                    decimal netAmt = CYDETOR.Data.Convert.ToDecimal(detail["NetAmount"]);
                    if (CYDETOR.Data.Convert.ToDecimal(detail["KnockOffAmount"]) > netAmt)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the full payment entity for each key returned by the lookup against the invoice;
        /// an empty lookup gives an empty array. GetCreditNotes and GetContras follow the same
        /// pattern.
        /// </summary>
        private static APPaymentEntity[] GetPayments(long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            long[] keys = GetDocKeys(APDataAccess.Create(dbSetting).GetPayments(docKey));
            APPaymentEntity[] entity = new APPaymentEntity[keys.Length];
            APPaymentDataAccess paymentDataAccess = APPaymentDataAccess.Create(dbSetting);
            for (int i = 0; i < keys.Length; i++)
                entity[i] = paymentDataAccess.GetAPPayment(keys[i]);
            return entity;
        }

        private static APCNEntity[] GetCreditNotes(long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            long[] keys = GetDocKeys(APDataAccess.Create(dbSetting).GetCreditNotes(docKey));
            APCNEntity[] entity = new APCNEntity[keys.Length];
            APCNDataAccess cnDataAccess = APCNDataAccess.Create(dbSetting);
            for (int i = 0; i < keys.Length; i++)
                entity[i] = cnDataAccess.GetAPCN(keys[i]);
            return entity;
        }

        private static ContraEntity[] GetContras(long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            long[] keys = GetDocKeys(APDataAccess.Create(dbSetting).GetContras(docKey));
            ContraEntity[] entity = new ContraEntity[keys.Length];
            ContraDataAccess contraDataAccess = ContraDataAccess.Create(dbSetting);
            for (int i = 0; i < keys.Length; i++)
                entity[i] = contraDataAccess.GetContra(keys[i]);
            return entity;
        }

        /// <summary>
        /// Reads column 0 of every row as a key. The unboxing cast requires each value to be a
        /// long, so DBNull or another numeric type throws InvalidCastException.
        /// </summary>
        private static long[] GetDocKeys(DataTable table)
        {
            long[] keys = new long[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++)
                keys[i] = (long)table.Rows[i][0];
            return keys;
        }

        /// <summary>
        /// Writes a value into the row's original version. It calls DataRow's non-public
        /// GetOriginalRecordNo, then sets the column's non-public int-indexed Item property at that
        /// record. This goes round the public API, which only lets current values be set, and
        /// depends on those internal members existing in the System.Data in use.
        /// </summary>
        private static void SetOriginalValue(DataRow row, string columnName, object v)
        {
            int index = (int)typeof(DataRow).GetMethod("GetOriginalRecordNo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(row, new object[] { });
            DataColumn column = row.Table.Columns[columnName];
            typeof(DataColumn).GetProperty("Item", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, typeof(object), new Type[] { typeof(int) }, null).SetValue(column, v, new object[] { index });
        }

        /// <summary>
        /// For each payment, copies its knock-off table into knockoff1, sets its knock-off against
        /// this invoice to 0, and saves it with bad-debt checking turned off. The credit note and
        /// contra versions below do the same with knockoff2 and knockoff3.
        /// </summary>
        private void UnknockoffPayments(APPaymentEntity[] payments, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            APPaymentDataAccess paymentDataAccess = APPaymentDataAccess.Create(dbSetting);
            paymentDataAccess.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
            paymentDataAccess.CheckKnockOffBadDebt = false;

            //set current knockoffsetting
            for (int i = 0; i < payments.Length; i++)
            {
                // The copy is taken before KnockOff changes the table, so it keeps the amounts to
                // restore later.
                knockoff1.Add(payments[i].DocKey, payments[i].APPaymentKnockOffTable.Copy());
                payments[i].KnockOff("PB", docKey, 0);
                myCurrentDocKey = payments[i].DocKey;
                paymentDataAccess.SaveAPPayment(payments[i], null);
            }
        }

        private void UnknockoffCreditNotes(APCNEntity[] creditNotes, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            APCNDataAccess cnDataAccess = APCNDataAccess.Create(dbSetting);
            cnDataAccess.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
            cnDataAccess.CheckKnockOffBadDebt = false;

            //set current knockoffsetting
            for (int i = 0; i < creditNotes.Length; i++)
            {
                knockoff2.Add(creditNotes[i].DocKey, creditNotes[i].APCNKnockOffTable.Copy());
                creditNotes[i].KnockOff("PB", docKey, 0);
                myCurrentDocKey = creditNotes[i].DocKey;
                cnDataAccess.SaveAPCN(creditNotes[i], null);
            }
        }

        private void UnknockoffContras(ContraEntity[] contras, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            ContraDataAccess AccessDataAccess = ContraDataAccess.Create(dbSetting);
            AccessDataAccess.CheckKnockOffBadDebt = false;

            //set current knockoffsetting
            for (int i = 0; i < contras.Length; i++)
            {
                knockoff3.Add(contras[i].DocKey, contras[i].APContraKnockOffTable.Copy());
                contras[i].KnockOff("PB", docKey, 0);
                myCurrentDocKey = contras[i].DocKey;
                AccessDataAccess.SaveContra(contras[i], null);
            }
        }

        /// <summary>
        /// Finds, in each payment's saved table, the row whose KnockOffDocKey equals this invoice,
        /// and reapplies its Amount, DiscountAmt and GainLossDate. Only the first matching row is
        /// used; a payment with no such row is not knocked off or saved again.
        /// </summary>
        private void KnockoffPayments(APPaymentEntity[] payments, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            APPaymentDataAccess paymentDataAccess = APPaymentDataAccess.Create(dbSetting);
            paymentDataAccess.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
            paymentDataAccess.CheckKnockOffBadDebt = false;

            //knockoff payments as current
            for (int i = 0; i < payments.Length; i++)
            {
                // The filter is built from the numeric key, for example KnockOffDocKey=1024.
                DataRow[] knockoffRows = ((DataTable)knockoff1[payments[i].DocKey]).Select("KnockOffDocKey=" + docKey);
                if (knockoffRows.Length != 0)
                {
                    payments[i].KnockOff("PB", docKey, CYDETOR.Data.Convert.ToDecimal(knockoffRows[0]["Amount"]), CYDETOR.Data.Convert.ToDecimal(knockoffRows[0]["DiscountAmt"]), CYDETOR.Data.Convert.ToDBDateTime(knockoffRows[0]["GainLossDate"]));
                    myCurrentDocKey = payments[i].DocKey;
                    paymentDataAccess.SaveAPPayment(payments[i], null);
                }
            }
        }
        /// <summary>
        /// Works like KnockoffPayments, except that credit notes pass no discount amount.
        /// </summary>
        private void KnockoffCreditNotes(APCNEntity[] creditNotes, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            APCNDataAccess cnDataAccess = APCNDataAccess.Create(dbSetting);
            cnDataAccess.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
            cnDataAccess.CheckKnockOffBadDebt = false;

            //knockoff cn as current
            for (int i = 0; i < creditNotes.Length; i++)
            {
                DataRow[] knockoffRows = ((DataTable)knockoff2[creditNotes[i].DocKey]).Select("KnockOffDocKey=" + docKey);
                if (knockoffRows.Length != 0)
                {
                    creditNotes[i].KnockOff("PB", docKey, CYDETOR.Data.Convert.ToDecimal(knockoffRows[0]["Amount"]), CYDETOR.Data.Convert.ToDBDateTime(knockoffRows[0]["GainLossDate"]));
                    myCurrentDocKey = creditNotes[i].DocKey;
                    cnDataAccess.SaveAPCN(creditNotes[i], null);
                }
            }
        }

        private void KnockoffContras(ContraEntity[] contras, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            ContraDataAccess AccessDataAccess = ContraDataAccess.Create(dbSetting);
            AccessDataAccess.CheckKnockOffBadDebt = false;

            //knockoff Contra as current
            for (int i = 0; i < contras.Length; i++)
            {
                DataRow[] knockoffRows = ((DataTable)knockoff3[contras[i].DocKey]).Select("KnockOffDocKey=" + docKey);
                if (knockoffRows.Length != 0)
                {
                    contras[i].KnockOff("PB", docKey, CYDETOR.Data.Convert.ToDecimal(knockoffRows[0]["Amount"]), CYDETOR.Data.Convert.ToDBDateTime(knockoffRows[0]["GainLossDate"]));
                    myCurrentDocKey = contras[i].DocKey;
                    
                    // A PaymentOverflowException from this save is replaced by a new one built
                    // only from its DocNo, so the caller gets the contra's document number without
                    // the original exception attached.
                    try
                    {
                        AccessDataAccess.SaveContra(contras[i], null);
                    }
                    catch (CYDETOR.TelroNex.ARAP.Exceptions.PaymentOverflowException ex)
                    {
                        throw new CYDETOR.TelroNex.ARAP.Exceptions.PaymentOverflowException(ex.DocNo);
                    }
                }
            }
        }
	}
}
