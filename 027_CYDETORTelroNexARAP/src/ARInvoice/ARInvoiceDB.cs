/*
 * Saves an AR invoice either directly or by rebuilding the knock-offs recorded against it. Save
 * asks IsNormal whether the edit can go straight to the data access layer. If not, one transaction
 * does the rebuild. It loads the payments, credit notes and contras linked to the invoice. The
 * Unknockoff methods copy each document's knock-off table into knockoff1, knockoff2 or knockoff3
 * and set its knock-off against the invoice to zero. The invoice is then saved with its paid
 * amounts cleared, and the Knockoff methods reapply the copied amounts. The snapshot tables are
 * recreated on each rebuild, so the Knockoff methods depend on the Unknockoff methods having run
 * first in the same call.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
	public class ARInvoiceDB
	{
		DBSetting myDBSetting;
		/// <summary>
		/// Per-rebuild snapshots of knock-off tables, keyed by document key: knockoff1 holds
		/// payments, knockoff2 credit notes and knockoff3 contras. The Unknockoff methods fill them
		/// and the Knockoff methods read them.
		/// </summary>
		Hashtable knockoff1;
		Hashtable knockoff2;
		Hashtable knockoff3;
		long myCurrentDocKey = 0;
        /// <summary>
        /// Copied onto the invoice, payment and credit-note data access objects before their saves;
        /// the contra data access object is not given it.
        /// </summary>
        bool myAllowByPassTaxTransSeverity = false;
        public ARInvoiceDB(DBSetting dbSetting)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("setting");			
			this.myDBSetting = dbSetting;
		}
        public bool AllowByPassTaxTransSeverity
        {
            get { return this.myAllowByPassTaxTransSeverity; }
            set { this.myAllowByPassTaxTransSeverity = value; }
        }

		public void Save(ARInvoiceEntity aInvoice)
		{
			if (aInvoice == null)
				throw new ArgumentNullException("aInvoice");

			// In the direct path no transaction is opened here, and the licence transaction count
			// is neither checked nor incremented.
			if (IsNormal(aInvoice))
			{
                ARInvoiceDataAccess aInvoiceDB = ARInvoiceDataAccess.Create(myDBSetting);
                aInvoiceDB.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
                aInvoiceDB.SaveARInvoice(aInvoice, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
			}
			else 
			{
                // The count is checked before any work starts. The counter stays disabled for the
                // whole rebuild, and the finally block re-enables it even when a step throws.
                CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myDBSetting);
                CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();

                // Fresh tables for this rebuild are needed because Hashtable.Add throws on a
                // duplicate key, so keys left over from an earlier call would break the Unknockoff
                // methods.
                knockoff1 = new Hashtable();
				knockoff2 = new Hashtable();
				knockoff3 = new Hashtable();

				Transaction transaction = null;
				try 
				{
					// All loads and saves below use transaction.DBSetting, so they run inside this
					// transaction; only the login user lookup uses myDBSetting.
					transaction = Transaction.Create(myDBSetting);
										
					long docKey = aInvoice.DocKey;
					DBSetting dbSetting = transaction.DBSetting;
					CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity[] payments = GetPayments(docKey, dbSetting);
					CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity[] creditNotes = GetCreditNotes(docKey, dbSetting);
					CYDETOR.TelroNex.ARAP.Contra.ContraEntity[] contras = GetContras(docKey, dbSetting);
                    
                    // Drops every credit note whose DocKey some payment names in ReferCNDocKey.
                    // Example: if a payment has ReferCNDocKey 42, credit note 42 is neither
                    // unknocked nor reknocked, and the other notes are kept. toAdd is set on the
                    // first matching payment.
                    System.Collections.ArrayList creditNoteArray = new System.Collections.ArrayList();
                    for (int i = 0; i < creditNotes.Length; i++)
                    {
                        bool toAdd = false;
                        for (int j = 0; j < payments.Length; j++)
                            if (payments[j].ReferCNDocKey != DBNull.Value && creditNotes[i].DocKey == (long)payments[j].ReferCNDocKey)
                            {
                                toAdd = true;
                                break;
                            }
                        if (!toAdd)
                            creditNoteArray.Add(creditNotes[i]);
                    }
                    creditNotes = (CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity[])creditNoteArray.ToArray(typeof(CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity));


					// Each call first stores a copy of a document's knock-off table, then sets its
					// knock-off against this invoice to zero and saves it. Any exception skips the
					// Commit below.
					UnknockoffPayments(payments, docKey, dbSetting);
					UnknockoffCreditNotes(creditNotes, docKey, dbSetting);
					UnknockoffContras(contras, docKey, dbSetting);

					// Rows[0] is the invoice header. Its paid columns are cleared in both the
					// original and the current version, so the two versions agree. Example: with
					// NetTotal 500 and 200 paid, both versions become PaymentAmt 0 and Outstanding
					// 500. The header cannot be Added here, because IsNormal returns true for
					// Added rows, so it has an original version to write.
					DataRow row = aInvoice.ARInvoiceTable.Rows[0];
				
					SetOriginalValue(row, "PaymentAmt", 0);
					SetOriginalValue(row, "LocalPaymentAmt", 0);
					SetOriginalValue(row, "Outstanding", row["NetTotal", DataRowVersion.Original]);

					row["PaymentAmt"] = 0;
					row["LocalPaymentAmt"] = 0;
					row["Outstanding"] = row["NetTotal"];

					// Detail knock-offs are zeroed the same way. Added rows have no original
					// version and are skipped. Deleted rows have no current version, so only their
					// original value is written. BeginLoadData suspends notifications, index
					// maintenance and constraints while the rows are edited.
					DataTable detail = aInvoice.ARInvoiceDTLTable;
					detail.BeginLoadData();

					foreach (DataRow item in detail.Rows)
					{
						if (item.RowState != DataRowState.Added)
						{
							SetOriginalValue(item, "KnockOffAmount", 0);
							
							if (item.RowState != DataRowState.Deleted)
							{
								item["KnockOffAmount"] = 0;
							}
						}
					}

					detail.EndLoadData();

                    // The invoice is saved while no knock-off against it exists; the knock-offs
                    // are restored only after this save succeeds.
                    ARInvoiceDataAccess aInvoiceDB = ARInvoiceDataAccess.Create(dbSetting);
                    aInvoiceDB.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
                    aInvoiceDB.SaveARInvoice(aInvoice, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
					
					// Reapplies the amounts captured by the matching Unknockoff calls, in the same
					// payment, credit-note and contra order.
					KnockoffPayments(payments, docKey, dbSetting);
					KnockoffCreditNotes(creditNotes, docKey, dbSetting);
					KnockoffContras(contras, docKey, dbSetting);

					//Save all
					transaction.Commit();
				} 
				finally 
				{
					// Runs on success and on failure alike; after a failure Commit was never
					// called.
					if (transaction != null)
						transaction.Dispose();
                    CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
				}

                // Counted only after a successful rebuild, and never for past or YTD invoices.
                if (!aInvoice.IsPastInvoice && !aInvoice.IsYTDInvoice)
                    CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
			}
		}

		/// <summary>
		/// Returns true when Save may skip the knock-off rebuild. An Added header always qualifies.
		/// A Modified header whose CurrencyRate differs from its original value fails. Otherwise
		/// each detail row is checked. A deleted row fails if its original KnockOffAmount is above
		/// zero, and any other row fails if KnockOffAmount exceeds NetAmount. Example: NetAmount
		/// 100 with KnockOffAmount 120 returns false.
		/// </summary>
		private static bool IsNormal(ARInvoiceEntity invoice)
		{
			//When ADD, allow save
			if (invoice.ARInvoiceTable.Rows[0].RowState == DataRowState.Added)
			{
				return true;
			}
			else if (invoice.ARInvoiceTable.Rows[0].RowState == DataRowState.Modified)
			{
				if (!invoice.ARInvoiceTable.Rows[0]["CurrencyRate", DataRowVersion.Original].Equals(invoice.ARInvoiceTable.Rows[0]["CurrencyRate"]))
					return false;
			}
			//When EDIT, JUST ROW IS MODIFIED, allow save

			foreach (DataRow row in invoice.ARInvoiceDTLTable.Rows)
			{
				// Deleted rows are read through their Original version because their current
				// values cannot be accessed.
				if (row.RowState == DataRowState.Deleted)
				{
					if (CYDETOR.Data.Convert.ToDecimal(row["KnockOffAmount", DataRowVersion.Original]) <= 0)
						continue;
					else
						return false;
				}

				decimal netAmt = CYDETOR.Data.Convert.ToDecimal(row["NetAmount"]);

				if (CYDETOR.Data.Convert.ToDecimal(row["KnockOffAmount"]) > netAmt)
					return false;
			}

			return true;
		}				

		/// <summary>
		/// Makes one GetARPayment call for each key that ARDataAccess returns for this invoice. An
		/// empty result gives an empty array, and the credit-note and contra loaders below follow
		/// the same pattern.
		/// </summary>
		private static CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity[] GetPayments(long docKey, DBSetting dbSetting)
		{ 
			long[] docKeys = GetDocKeys(ARDataAccess.Create(dbSetting).GetPayments(docKey));

			CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity[] payments = new CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity[docKeys.Length];

			CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess paymentDB = CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess.Create(dbSetting);
			
			for (int i = 0; i < docKeys.Length; i++)
				payments[i] = paymentDB.GetARPayment(docKeys[i]);

			return payments;
		}

		private static CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity[] GetCreditNotes(long docKey, DBSetting dbSetting)
		{
			long[] docKeys = GetDocKeys(ARDataAccess.Create(dbSetting).GetCreditNotes(docKey));

			CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity[] creditNotes = new CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity[docKeys.Length];
			
			CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess cnDB = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting);
			
			for (int i = 0; i < docKeys.Length; i++)
				creditNotes[i] = cnDB.GetARCN(docKeys[i]);

			return creditNotes;
		}

		private static CYDETOR.TelroNex.ARAP.Contra.ContraEntity[] GetContras(long docKey, DBSetting dbSetting)
		{
			long[] docKeys = GetDocKeys(ARDataAccess.Create(dbSetting).GetContras(docKey));

			CYDETOR.TelroNex.ARAP.Contra.ContraEntity[] contras = new CYDETOR.TelroNex.ARAP.Contra.ContraEntity[docKeys.Length];

			CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess contraDB = CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess.Create(dbSetting);

			for (int i = 0; i < docKeys.Length; i++)
				contras[i] = contraDB.GetContra(docKeys[i]);
			
			return contras;
		}

		/// <summary>
		/// Reads column 0 of each row as a boxed long; a value of another type, or DBNull, makes
		/// the cast throw.
		/// </summary>
		private static long[] GetDocKeys(DataTable table)
		{
			long[] docKeys = new long[table.Rows.Count];

			for (int i = 0; i < table.Rows.Count; i++)
				docKeys[i] = (long)table.Rows[i][0];

			return docKeys;
		}

		/// <summary>
		/// Writes v into the row's Original version, which the public DataRow API cannot change. It
		/// calls DataRow's non-public GetOriginalRecordNo to get the record index, then sets the
		/// column's non-public int indexer at that index. The row must have an original version.
		/// The call also depends on those internal members existing in the System.Data in use: if
		/// GetMethod or GetProperty finds none, a NullReferenceException follows.
		/// </summary>
		private static void SetOriginalValue(DataRow row, string columnName, object v)
		{
			int recordNo = (int)typeof(DataRow).GetMethod("GetOriginalRecordNo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(row, new object[0]);
			DataColumn column = (DataColumn)row.Table.Columns[columnName];
			typeof(DataColumn).GetProperty("Item", BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(object), new Type[] { typeof(int) }, null).SetValue(column, v, new object[] { recordNo });
		}

		private void UnknockoffPayments(CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity[] payments, long docKey, DBSetting dbSetting)
		{
            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess paymentDB = CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess.Create(dbSetting);
            paymentDB.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
            paymentDB.CheckKnockOffBadDebt = false;

			for (int i = 0; i < payments.Length; i++)
			{
				// The copy is taken before KnockOff("RI", docKey, 0), so the old Amount,
				// DiscountAmt and GainLossDate stay available to KnockoffPayments. A payment
				// listed twice would make Hashtable.Add throw.
				knockoff1.Add(payments[i].DocKey, payments[i].ARPaymentKnockOffTable.Copy());

				payments[i].KnockOff("RI", docKey,  0);
				myCurrentDocKey = payments[i].DocKey;
				paymentDB.SaveARPayment(payments[i], null);
			}
		}		

		private void UnknockoffCreditNotes(CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity[] creditNotes, long docKey, DBSetting dbSetting)
		{
            CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess cnDB = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting);
            cnDB.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
            cnDB.CheckKnockOffBadDebt = false;

			for (int i = 0; i < creditNotes.Length; i++)
			{
				knockoff2.Add(creditNotes[i].DocKey, creditNotes[i].ARCNKnockOffTable.Copy());

				creditNotes[i].KnockOff("RI", docKey, 0);
				myCurrentDocKey = creditNotes[i].DocKey;
				cnDB.SaveARCN(creditNotes[i], null);
			}
		}

		private void UnknockoffContras(CYDETOR.TelroNex.ARAP.Contra.ContraEntity[] contras, long docKey, DBSetting dbSetting)
		{
			CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess contraDB = CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess.Create(dbSetting);
            contraDB.CheckKnockOffBadDebt = false;

			for (int i = 0; i < contras.Length; i++)
			{
				knockoff3.Add(contras[i].DocKey, contras[i].ARContraKnockOffTable.Copy());

				contras[i].KnockOff("RI", docKey, 0);
				myCurrentDocKey = contras[i].DocKey;
				contraDB.SaveContra(contras[i], null);
			}
		}	
		
		private void KnockoffPayments(CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity[] payments, long docKey, DBSetting dbSetting)
		{
			CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess paymentDB = CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess.Create(dbSetting);
            paymentDB.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
            paymentDB.CheckKnockOffBadDebt = false;

			for (int i = 0; i < payments.Length; i++)
			{
				// Finds the snapshot row for this invoice. A payment without such a row is
				// skipped, and when several rows match only the first is used. Example: a row with
				// Amount 300 and DiscountAmt 10 is reapplied as 300 with discount 10 and its
				// stored GainLossDate.
				DataRow[] rows = ((DataTable)knockoff1[payments[i].DocKey]).Select("KnockOffDocKey=" + docKey);

				if (rows.Length == 0)
					continue;

				payments[i].KnockOff("RI", docKey, CYDETOR.Data.Convert.ToDecimal(rows[0]["Amount"]), CYDETOR.Data.Convert.ToDecimal(rows[0]["DiscountAmt"]), CYDETOR.Data.Convert.ToDBDateTime(rows[0]["GainLossDate"]));
				myCurrentDocKey = payments[i].DocKey;
				paymentDB.SaveARPayment(payments[i], null);
			}
		}		

		private void KnockoffCreditNotes(CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity[] creditNotes, long docKey, DBSetting dbSetting)
		{
            CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess cnDB = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting);
            cnDB.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
            cnDB.CheckKnockOffBadDebt = false;

			for (int i = 0; i < creditNotes.Length; i++)
			{
				DataRow[] rows = ((DataTable)knockoff2[creditNotes[i].DocKey]).Select("KnockOffDocKey=" + docKey);

				if (rows.Length == 0)
					continue;

				// Credit notes and contras are reapplied with Amount and GainLossDate only, since
				// their KnockOff call takes no DiscountAmt.
				creditNotes[i].KnockOff("RI", docKey, CYDETOR.Data.Convert.ToDecimal(rows[0]["Amount"]), CYDETOR.Data.Convert.ToDBDateTime(rows[0]["GainLossDate"]));
				myCurrentDocKey = creditNotes[i].DocKey;
				cnDB.SaveARCN(creditNotes[i], null);
			}
		}

		private void KnockoffContras(CYDETOR.TelroNex.ARAP.Contra.ContraEntity[] contras, long docKey, DBSetting dbSetting)
		{
			CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess contraDB = CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess.Create(dbSetting);
            contraDB.CheckKnockOffBadDebt = false;

			for (int i = 0; i < contras.Length; i++)
			{
				DataRow[] rows = ((DataTable)knockoff3[contras[i].DocKey]).Select("KnockOffDocKey=" + docKey);			

				if (rows.Length == 0)
					continue;

				contras[i].KnockOff("RI", docKey, CYDETOR.Data.Convert.ToDecimal(rows[0]["Amount"]), CYDETOR.Data.Convert.ToDBDateTime(rows[0]["GainLossDate"]));
				myCurrentDocKey = contras[i].DocKey;
				contraDB.SaveContra(contras[i], null);
			}
		}				
	}
}
