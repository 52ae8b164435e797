/*
 * Saves an AR debit note. A new note, or one whose edits leave its knock-offs valid, goes straight
 * to the data access save. Otherwise all work runs in one transaction. The payments, credit notes
 * and contras knocked off against the note are loaded, and each one's knock-off table is copied
 * into one of three hashtables. Each is then knocked off for this note with a zero amount and
 * saved. The note's paid and knock-off figures are zeroed in both current and original versions
 * before the note is saved, and then each document's earlier amount is reapplied from its copy.
 */
using System;
using System.Collections;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.Contra;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	public class ARDNDB
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Keyed by payment, credit note or contra DocKey, each holds a copy of that document's
        /// knock-off table taken before it was unknocked, and the matching Knockoff method reads it
        /// back. All three are recreated on every non-normal save.
        /// </summary>
        private Hashtable knockoff1;
        private Hashtable knockoff2;
        private Hashtable knockoff3;
        /// <summary>
        /// Set to the key of the payment, credit note or contra about to be saved in each unknock
        /// and knock loop.
        /// </summary>
        private long myCurrentDocKey;
		private UserAuthentication myUserAuthentication;

        /// <summary>
        /// Copied onto the debit note, payment and credit note data access objects before they
        /// save; the contra data access objects are not given it.
        /// </summary>
        private bool myAllowByPassTaxTransSeverity = false;

        public bool AllowByPassTaxTransSeverity
        {
            set
            {
                this.myAllowByPassTaxTransSeverity = value;
            }
            get
            {
                return this.myAllowByPassTaxTransSeverity;
            }
        }

        
		public ARDNDB(DBSetting dbSetting)
		{
			if (dbSetting == null) throw new ArgumentNullException("setting");
			myDBSetting = dbSetting;
			// Supplies the LoginUserID passed to every SaveARDN call.
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);			
		}
		
		public void Save(ARDNEntity aDN)
		{
			#region Check Argument
			if (aDN == null) throw new ArgumentNullException("aDN");
			#endregion Check Argument

            // See IsNormal for the cases that need the full unknock, save and reknock path.
            if (IsNormal(aDN))
            {
                ARDNDataAccess da = ARDNDataAccess.Create(this.myDBSetting);
                da.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
                da.SaveARDN(aDN,  this.myUserAuthentication.LoginUserID);
            }
            else
            {
                // The count is checked before any work, and the counter stays disabled across all
                // the nested saves until the finally block enables it again, even when a save
                // throws.
                TransactionControl.CheckTransactionCount(myDBSetting);
                TransactionControl.DisableTransactionCounter();

                // Fresh per call, so a copy from an earlier save is never reused.
                knockoff1 = new Hashtable();
                knockoff2 = new Hashtable();
                knockoff3 = new Hashtable();
                Transaction tx = null;
                try
                {
                    tx = Transaction.Create(this.myDBSetting);
                    long docKey = aDN.DocKey;
                    // Every load and save below uses the transaction's setting, so they all share
                    // the one transaction committed at the end.
                    DBSetting dbSetting = tx.DBSetting;

                    ARPaymentEntity[] payments = GetPayments(docKey, dbSetting);
                    ARCNEntity[] creditNotes = GetCreditNotes(docKey, dbSetting);
                    ContraEntity[] contras = GetContras(docKey, dbSetting);

                    // Credit notes whose key appears as ReferCNDocKey on one of the loaded
                    // payments are dropped, so they are not unknocked and reknocked on their own.
                    // Example: credit note 5 with a payment whose ReferCNDocKey is 5 is removed; a
                    // payment with DBNull matches nothing.
                    ArrayList tmpARCN = new ArrayList();
                    for (int i = 0; i < creditNotes.Length; i++)
                    {
                        bool isExists = false;
                        for (int j = 0; j < payments.Length; j++)
                        {
                            if (payments[j].ReferCNDocKey != DBNull.Value &&
                                creditNotes[i].DocKey == (long)payments[j].ReferCNDocKey)
                            {
                                isExists = true;
                                break;
                            }
                        }
                        if (!isExists)
                        {
                            tmpARCN.Add(creditNotes[i]);
                        }
                    }
                    creditNotes = (ARCNEntity[])tmpARCN.ToArray(typeof(ARCNEntity));
                    
                    // Existing knock-offs against this note must be cleared before the note is
                    // saved and restored only after it, in that order.
                    UnknockoffPayments(payments, docKey, dbSetting);
                    UnknockoffCreditNotes(creditNotes, docKey, dbSetting);
                    UnknockoffContras(contras, docKey, dbSetting);

                    #region Set Original Value
                    // SetOriginalValue rewrites the original version as well, so the save sees a
                    // note that had nothing paid. Example: original NetTotal 100 and PaymentAmt 40
                    // become original PaymentAmt 0 and Outstanding 100; the current Outstanding
                    // takes the current NetTotal, say 120.
                    DataRow headerRow = aDN.ARDNTable.Rows[0];
                    SetOriginalValue(headerRow, "PaymentAmt", 0);
                    SetOriginalValue(headerRow, "LocalPaymentAmt", 0);
                    SetOriginalValue(headerRow, "Outstanding", headerRow["NetTotal", DataRowVersion.Original]);
                    headerRow["PaymentAmt"] = 0;
                    headerRow["LocalPaymentAmt"] = 0;
                    headerRow["Outstanding"] = headerRow["NetTotal"];

                    DataTable detailTable = aDN.ARDNDTLTable;
                    detailTable.BeginLoadData();
                    foreach (DataRow row in detailTable.Rows)
                    {
                        // Added rows have no original version to rewrite. A deleted row gets only
                        // its original value changed, because its current value cannot be written.
                        if (row.RowState != DataRowState.Added)
                        {
                            SetOriginalValue(row, "KnockOffAmount", 0);
                            if (row.RowState != DataRowState.Deleted)
                            {
                                row["KnockOffAmount"] = 0;
                            }
                        }
                    }
                    detailTable.EndLoadData();
                    #endregion

                    ARDNDataAccess aRDNDA = ARDNDataAccess.Create(dbSetting);
                    aRDNDA.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;

                    aRDNDA.SaveARDN(aDN, this.myUserAuthentication.LoginUserID);

                    // Each document gets back the amount it had against this note, read from the
                    // copies taken above.
                    KnockoffPayments(payments, docKey, dbSetting);
                    KnockoffCreditNotes(creditNotes, docKey, dbSetting);
                    KnockoffContras(contras, docKey, dbSetting);

                    tx.Commit();
                }
                finally
                {
                    if (tx != null) tx.Dispose();
                    TransactionControl.EnableTransactionCounter();
                }
                // Reached only when the transaction committed without throwing; past and YTD notes
                // are not counted.
                if (!aDN.IsPastDN && !aDN.IsYTDDN)
                {
                    TransactionControl.IncTransactionCount(myDBSetting);
                }
            }
		}

        /// <summary>
        /// Returns true for a new header. Returns false when the currency rate changed, a deleted
        /// line originally had a knock-off above zero, or a remaining line's knock-off exceeds its
        /// net amount. Example: NetAmount 50 with KnockOffAmount 60 gives false. Any other header
        /// state falls through to the line checks and ends true.
        /// </summary>
        private static bool IsNormal(ARDNEntity dn)
        {
            if (dn.ARDNTable.Rows[0].RowState == DataRowState.Added)
            {
                return true;
            }

            if (dn.ARDNTable.Rows[0].RowState == DataRowState.Modified &&
                !dn.ARDNTable.Rows[0]["CurrencyRate", DataRowVersion.Original].Equals(dn.ARDNTable.Rows[0]["CurrencyRate"]))
            {
                return false;
            }

            foreach (DataRow row in dn.ARDNDTLTable.Rows)
            {
                switch (row.RowState)
                {
                    case DataRowState.Deleted:
                        if (Convert.ToDecimal(row["KnockOffAmount", DataRowVersion.Original]) > 0)
                        {
                            return false;
                        }
                        break;
                    default:
                        decimal netAmount = Convert.ToDecimal(row["NetAmount"]);
                        if (Convert.ToDecimal(row["KnockOffAmount"]) > netAmount)
                        {
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// The keys come from the first column of the table ARDataAccess returns for this note, and
        /// each full payment is then loaded by key. GetCreditNotes and GetContras follow the same
        /// two steps. No rows gives an empty array.
        /// </summary>
        private static ARPaymentEntity[] GetPayments(long docKey, DBSetting dbSetting)
        {
            long[] docKeys = GetDocKeys(ARDataAccess.Create(dbSetting).GetPayments(docKey));
            ARPaymentEntity[] payments = new ARPaymentEntity[docKeys.Length];
            ARPaymentDataAccess ad = ARPaymentDataAccess.Create(dbSetting);
            for (int i = 0; i < docKeys.Length; i++)
            {
                payments[i] = ad.GetARPayment(docKeys[i]);
            }
            return payments;
        }

        private static ARCNEntity[] GetCreditNotes(long docKey, DBSetting dbSetting)
        {
            long[] docKeys = GetDocKeys(ARDataAccess.Create(dbSetting).GetCreditNotes(docKey));
            ARCNEntity[] creditNotes = new ARCNEntity[docKeys.Length];
            ARCNDataAccess ad = ARCNDataAccess.Create(dbSetting);
            for (int i = 0; i < docKeys.Length; i++)
            {
                creditNotes[i] = ad.GetARCN(docKeys[i]);
            }
            return creditNotes;
        }

        private static ContraEntity[] GetContras(long docKey, DBSetting dbSetting)
        {
            long[] docKeys = GetDocKeys(ARDataAccess.Create(dbSetting).GetContras(docKey));
            ContraEntity[] contras = new ContraEntity[docKeys.Length];
            ContraDataAccess ad = ContraDataAccess.Create(dbSetting);
            for (int i = 0; i < docKeys.Length; i++)
            {
                contras[i] = ad.GetContra(docKeys[i]);
            }
            return contras;
        }

        /// <summary>
        /// Each first-column value is unboxed as long, so the cast throws if a value is DBNull or
        /// another type.
        /// </summary>
        private static long[] GetDocKeys(DataTable table)
        {
            long[] docKeys = new long[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                docKeys[i] = (long)table.Rows[i][0];
            }
            return docKeys;
        }

        private static void SetOriginalValue(DataRow row, string columnName, object v)
        {
            // Uses reflection on non-public System.Data members to write straight into the row's
            // original record without touching the current value or the row state.
            // GetOriginalRecordNo finds that record, and DataColumn's internal indexer by record
            // number stores the value. If either member is missing, the lookup returns null and
            // the call throws.
            int originalRecordNo = (int)typeof(DataRow).GetMethod("GetOriginalRecordNo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(row, new object[] { });
            DataColumn column = row.Table.Columns[columnName];
            typeof(DataColumn).GetProperty("Item", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, typeof(object), new Type[] { typeof(int) }, null).SetValue(column, v, new object[] { originalRecordNo });
        }

        private void UnknockoffPayments(ARPaymentEntity[] payments, long docKey, DBSetting dbSetting)
        {
            ARPaymentDataAccess ad = ARPaymentDataAccess.Create(dbSetting);
            ad.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
            ad.CheckKnockOffBadDebt = false;
            for (int i = 0; i < payments.Length; i++)
            {
                // The copy is taken before KnockOff changes the table, so the prior amount can be
                // restored later. Hashtable.Add throws if the same DocKey appears twice.
                knockoff1.Add(payments[i].DocKey, payments[i].ARPaymentKnockOffTable.Copy());
                // A zero amount removes this document's applied value against the note before the
                // note is saved.
                payments[i].KnockOff("RD", docKey, 0);
                this.myCurrentDocKey = payments[i].DocKey;
                ad.SaveARPayment(payments[i], null);
            }
            
        }

        private void UnknockoffCreditNotes(ARCNEntity[] creditNotes, long docKey, DBSetting dbSetting)
        {
            ARCNDataAccess ad = ARCNDataAccess.Create(dbSetting);
            ad.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
            ad.CheckKnockOffBadDebt = false;

            for (int i = 0; i < creditNotes.Length; i++)
            {
                knockoff2.Add(creditNotes[i].DocKey, creditNotes[i].ARCNKnockOffTable.Copy());
                creditNotes[i].KnockOff("RD", docKey, 0);
                this.myCurrentDocKey = creditNotes[i].DocKey;
                ad.SaveARCN(creditNotes[i], null);
            }
        }

        private void UnknockoffContras(ContraEntity[] contras, long docKey, DBSetting dbSetting)
        {
            ContraDataAccess ad = ContraDataAccess.Create(dbSetting);
            // Unlike payments and credit notes, the bypass flag is not set here.
            ad.CheckKnockOffBadDebt = false;
            for (int i = 0; i < contras.Length; i++)
            {
                knockoff3.Add(contras[i].DocKey, contras[i].ARContraKnockOffTable.Copy());
                contras[i].KnockOff("RD", docKey, 0);
                this.myCurrentDocKey = contras[i].DocKey;
                ad.SaveContra(contras[i], null);
            }
        }

        private void KnockoffPayments(ARPaymentEntity[] payments, long docKey, DBSetting dbSetting)
        {
            ARPaymentDataAccess ad = ARPaymentDataAccess.Create(dbSetting);
            ad.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
            ad.CheckKnockOffBadDebt = false;
            for (int i = 0; i < payments.Length; i++)
            {
                // Only the first copied row whose KnockOffDocKey equals this note's key is used.
                // If none match, the payment stays unknocked and is not saved again. Payments also
                // restore DiscountAmt; credit notes and contras restore only the amount and
                // gain/loss date.
                DataRow[] rows = ((DataTable)knockoff1[payments[i].DocKey]).Select("KnockOffDocKey=" + docKey);
                if (rows.Length > 0)
                {
                    payments[i].KnockOff("RD", docKey, Convert.ToDecimal(rows[0]["Amount"]),
                        Convert.ToDecimal(rows[0]["DiscountAmt"]), Convert.ToDBDateTime(rows[0]["GainLossDate"]));
                    this.myCurrentDocKey = payments[i].DocKey;
                    ad.SaveARPayment(payments[i], null);
                }
            }
        }

        private void KnockoffCreditNotes(ARCNEntity[] creditNotes, long docKey, DBSetting dbSetting)
        {
            ARCNDataAccess ad = ARCNDataAccess.Create(dbSetting);
            ad.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
            ad.CheckKnockOffBadDebt = false;

            for (int i = 0; i < creditNotes.Length; i++)
            {
                DataRow[] rows = ((DataTable)knockoff2[creditNotes[i].DocKey]).Select("KnockOffDocKey=" + docKey);
                if (rows.Length > 0)
                {
                    creditNotes[i].KnockOff("RD", docKey, Convert.ToDecimal(rows[0]["Amount"]),
                        Convert.ToDBDateTime(rows[0]["GainLossDate"]));
                    this.myCurrentDocKey = creditNotes[i].DocKey;
                    ad.SaveARCN(creditNotes[i], null);
                }
            }
        }

        private void KnockoffContras(ContraEntity[] contras, long docKey, DBSetting dbSetting)
        {
            ContraDataAccess ad = ContraDataAccess.Create(dbSetting);
            ad.CheckKnockOffBadDebt = false;
            for (int i = 0; i < contras.Length; i++)
            {
                DataRow[] rows = ((DataTable)knockoff3[contras[i].DocKey]).Select("KnockOffDocKey=" + docKey);
                if (rows.Length > 0)
                {
                    contras[i].KnockOff("RD", docKey, Convert.ToDecimal(rows[0]["Amount"]),
                        Convert.ToDBDateTime(rows[0]["GainLossDate"]));
                    this.myCurrentDocKey = contras[i].DocKey;
                    ad.SaveContra(contras[i], null);
                }
            }
        }


	}
}
