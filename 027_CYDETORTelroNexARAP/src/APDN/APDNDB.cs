/*
 * Saves an APDN entity either directly or by rebuilding the knock-offs already applied to it, all
 * inside one database transaction. Save uses IsNormal to choose. The rebuild loads the linked
 * payments, credit notes and contras and zeroes their knock-offs to this document, keeping copies
 * in three hashtables. It then resets the entity's paid and outstanding amounts, saves it and
 * reapplies the copied amounts. The unknock-off helpers must fill those hashtables before the
 * knock-off helpers read them, and the license transaction counter is checked and paused around
 * the rebuild.
 */
using System;
using System.Linq;
using CYDETOR.Localization;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Exceptions;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APDN
{
    public class APDNDB
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Copies of knock-off tables taken before zeroing, keyed by document key: knockoff1 for
        /// payments, knockoff2 for credit notes, knockoff3 for contras. They are replaced at the
        /// start of each rebuild-path Save.
        /// </summary>
        private System.Collections.Hashtable knockoff1;
        private System.Collections.Hashtable knockoff2;
        private System.Collections.Hashtable knockoff3;
        private long myCurrentDocKey;
        private Authentication.UserAuthentication myUserAuthentication;


        /// <summary>
        /// Copied onto the data access objects for this entity, its payments and its credit notes
        /// before they save; the contra data access objects are not given it.
        /// </summary>
        private bool myAllowByPassTaxTransSeverity;
        public bool AllowByPassTaxTransSeverity
        {
            get { return myAllowByPassTaxTransSeverity; }
            set
            {
                myAllowByPassTaxTransSeverity = value;
            }
        }


        public APDNDB(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("setting");

            myDBSetting = dbSetting;

            // The LoginUserID from this authentication is passed to every SaveAPDN call.
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
        }


        public void Save(APDNEntity aDN)
        {
            if (aDN == null)
                throw new ArgumentNullException("aDN");

            // Edits that leave existing knock-offs valid are saved in one call, with no rebuild,
            // no transaction opened here and no change to the license counter.
            if (IsNormal(aDN))
            {
                APDNDataAccess da = APDNDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;

                da.SaveAPDN(aDN, myUserAuthentication.LoginUserID);
                return; 
            }

            // The license count is checked before any work. Counting is turned off for the nested
            // saves below and turned back on in the finally, and the count goes up once, after the
            // whole rebuild has succeeded.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myDBSetting);
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter(); 
            
            
            knockoff1 = new System.Collections.Hashtable();
            knockoff2 = new System.Collections.Hashtable();
            knockoff3 = new System.Collections.Hashtable();

            CYDETOR.Data.Transaction t = null;
            try
            {
                t = CYDETOR.Data.Transaction.Create(myDBSetting);

                // All loads and saves below use the transaction's DBSetting so they run inside it.
                long dnDocKey = aDN.DocKey;
                DBSetting trans = t.DBSetting;
                APPayment.APPaymentEntity[] payments = GetPayments(dnDocKey, trans);
                APCN.APCNEntity[] creditNotes = GetCreditNotes(dnDocKey, trans);
                Contra.ContraEntity[] contras = GetContras(dnDocKey, trans);

                // remove CN which has knock off to payment
                System.Collections.ArrayList tmpApply = new System.Collections.ArrayList();
                // A credit note is kept only if no payment names it in ReferCNDocKey. For example,
                // a payment with ReferCNDocKey 42 drops credit note 42, so that note is neither
                // unknocked nor reknocked. The DBNull test comes first because the cast to long
                // would throw on DBNull.
                for (int counter = 0; counter < creditNotes.Length; counter++)
                {
                    bool knockOff2Payment = false;
                    for (int paymentCounter = 0; paymentCounter < payments.Length; paymentCounter++)
                    {
                        if (payments[paymentCounter].ReferCNDocKey != System.DBNull.Value && creditNotes[counter].DocKey == (long)payments[paymentCounter].ReferCNDocKey)
                        {
                            knockOff2Payment = true;
                            break;
                        }
                    }

                    if (knockOff2Payment == false)
                    {
                        tmpApply.Add(creditNotes[counter]);
                    }
                    
                }
                creditNotes = (APCN.APCNEntity[])tmpApply.ToArray(typeof(APCN.APCNEntity));


                // Each linked document is saved with its knock-off to this entity set to 0, after
                // its knock-off table is copied into the matching hashtable. This must run before
                // the Knockoff helpers, which read those copies.
                UnknockoffPayments(payments, dnDocKey, trans);
                UnknockoffCreditNotes(creditNotes, dnDocKey, trans);
                UnknockoffContras(contras, dnDocKey, trans);

                // With nothing knocked off, the header's paid amounts become 0 and Outstanding
                // becomes NetTotal in both the Original and Current versions. For example,
                // NetTotal 500 gives Outstanding 500 and PaymentAmt 0.
                DataRow r = aDN.APDNTable.Rows[0];
                SetOriginalValue(r, "PaymentAmt", 0);
                SetOriginalValue(r, "LocalPaymentAmt", 0);
                SetOriginalValue(r, "Outstanding", r["NetTotal", DataRowVersion.Original]);

                r["PaymentAmt"] = 0;
                r["LocalPaymentAmt"] = 0;
                r["Outstanding"] = r["NetTotal"];

                DataTable dtl = aDN.APDNDTLTable;
                // Detail rows get the same reset of KnockOffAmount. Added rows are skipped because
                // they have no Original version to overwrite. Deleted rows only get their Original
                // value set, since their Current value cannot be written.
                dtl.BeginLoadData();
                foreach (DataRow row in dtl.Rows)
                {
                    if (row.RowState != DataRowState.Added)
                    {
                        SetOriginalValue(row, "KnockOffAmount", 0);
                        if (row.RowState != DataRowState.Deleted)
                            row["KnockOffAmount"] = 0;
                    }
                }
                dtl.EndLoadData();

                APDNDataAccess da = APDNDataAccess.Create(trans);
                da.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
                da.SaveAPDN(aDN, myUserAuthentication.LoginUserID);

                // Reapplies each document's earlier knock-off to this entity from its copy, after
                // the entity itself is saved. Documents whose copy has no row for this key stay at
                // zero.
                KnockoffPayments(payments, dnDocKey, trans);
                KnockoffCreditNotes(creditNotes, dnDocKey, trans);
                KnockoffContras(contras, dnDocKey, trans);

                // Commit is reached only if every load and save above succeeded. Any exception
                // skips it, the transaction is disposed, the counter is re-enabled in the finally,
                // and the count is not increased.
                t.Commit();
            }
            finally
            { 
                if (t != null) t.Dispose();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter(); 
            }

            // Entities flagged IsPastDN or IsYTDDN do not add to the license count.
            if (!aDN.IsPastDN && !aDN.IsYTDDN) { CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting); }
        }

        /// <summary>
        /// A new header is always saved directly. A changed CurrencyRate forces the rebuild, as
        /// does a deleted detail that had a KnockOffAmount above 0. A live detail whose
        /// KnockOffAmount exceeds its NetAmount, for example 120 against 100, also forces it. Only
        /// Rows[0] of the header table is examined, so that table needs at least one row.
        /// </summary>
        private static bool IsNormal(APDNEntity dn)
        {
            if (dn.APDNTable.Rows[0].RowState == DataRowState.Added)
                return true;
            if (dn.APDNTable.Rows[0].RowState == DataRowState.Modified && !dn.APDNTable.Rows[0]["CurrencyRate", DataRowVersion.Original].Equals(dn.APDNTable.Rows[0]["CurrencyRate"]))
                return false;
            foreach (DataRow row in dn.APDNDTLTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    // Deleted rows are read through their Original version because their Current
                    // values cannot be read.
                    if (Convert.ToDecimal(row["KnockOffAmount", DataRowVersion.Original]) > 0)
                        return false;

                    continue;
                }

                decimal netAmount = Convert.ToDecimal(row["NetAmount"]);
                
                if (Convert.ToDecimal(row["KnockOffAmount"]) > netAmount)
                    return false;
            }

            return true;
        }
      

        /// <summary>
        /// Looks up the key of each payment linked to docKey, then loads each payment in full with
        /// one call per key. An empty lookup gives an empty array.
        /// </summary>
        private static TelroNex.ARAP.APPayment.APPaymentEntity[] GetPayments(long docKey, DBSetting dbSetting)
        {
            long[] keys = GetDocKeys(APDataAccess.Create(dbSetting).GetPayments(docKey));
            APPayment.APPaymentEntity[] payments = new TelroNex.ARAP.APPayment.APPaymentEntity[keys.Length];
            APPayment.APPaymentDataAccess da = APPayment.APPaymentDataAccess.Create(dbSetting);
            for (int i = 0; i < keys.Length; i++)
                payments[i] = da.GetAPPayment(keys[i]);

            return payments;
        }

        /// <summary>
        /// Same pattern as GetPayments, for credit notes.
        /// </summary>
        private static TelroNex.ARAP.APCN.APCNEntity[] GetCreditNotes(long docKey, DBSetting dbSetting)
        {
            long[] keys = GetDocKeys(APDataAccess.Create(dbSetting).GetCreditNotes(docKey));
            APCN.APCNEntity[] cn = new TelroNex.ARAP.APCN.APCNEntity[keys.Length];
            APCN.APCNDataAccess da = APCN.APCNDataAccess.Create(dbSetting);
            for (int i = 0; i < keys.Length; i++)
                cn[i] = da.GetAPCN(keys[i]);

            return cn;
        }

        private static TelroNex.ARAP.Contra.ContraEntity[] GetContras(long docKey, DBSetting dbSetting)
        {
            long[] keys = GetDocKeys(APDataAccess.Create(dbSetting).GetContras(docKey));
            Contra.ContraEntity[] contras = new TelroNex.ARAP.Contra.ContraEntity[keys.Length];
            Contra.ContraDataAccess da = ARAP.Contra.ContraDataAccess.Create(dbSetting);
            for (int i = 0; i < keys.Length; i++)
                contras[i] = da.GetContra(keys[i]);

            return contras;
        }


        /// <summary>
        /// Takes the first column of each row as a document key. The unboxing cast needs a boxed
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
        /// Overwrites the stored Original value of one column without touching the Current value or
        /// the row state, which the public DataRow API does not allow. It reflects on DataRow's
        /// non-public GetOriginalRecordNo to find the record holding the Original version. It then
        /// writes through DataColumn's non-public int-indexed Item property for that record.
        /// </summary>
        private static void SetOriginalValue(DataRow row, string columnName, object v)
        {
            int recordNo = (int)typeof(System.Data.DataRow).GetMethod("GetOriginalRecordNo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(row, new object[] { });
            System.Data.DataColumn column = row.Table.Columns[columnName];

            typeof(System.Data.DataColumn).GetProperty(
                "Item",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null,
                typeof(object),
                new Type[] { typeof(int) },
                null
            ).SetValue(column, v, new object[] { recordNo });
        }


        /// <summary>
        /// Copies each payment's knock-off table into knockoff1 under its DocKey before KnockOff
        /// sets its knock-off to this entity to 0, then saves it. Hashtable.Add throws
        /// ArgumentException if two payments share a DocKey.
        /// </summary>
        private void UnknockoffPayments(TelroNex.ARAP.APPayment.APPaymentEntity[] payments, long docKey, DBSetting dbSetting)
        {
            APPayment.APPaymentDataAccess da = APPayment.APPaymentDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;//when reBuild payment records in APDN
            da.CheckKnockOffBadDebt = false;
            for (int i = 0; i < payments.Length; i++)
            {
                knockoff1.Add(payments[i].DocKey, ((DataTable)payments[i].APPaymentKnockOffTable).Copy());
                payments[i].KnockOff("PD", docKey, 0);
                myCurrentDocKey = payments[i].DocKey;
                da.SaveAPPayment(payments[i], null);
            }
        }

        /// <summary>
        /// Same steps as UnknockoffPayments, with copies going to knockoff2.
        /// </summary>
        private void UnknockoffCreditNotes(TelroNex.ARAP.APCN.APCNEntity[] creditNotes, long docKey, DBSetting dbSetting)
        {
            APCN.APCNDataAccess da = APCN.APCNDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;//when reBuild CN records in APDN
            da.CheckKnockOffBadDebt = false;
            for (int i = 0; i < creditNotes.Length; i++)
            {
                knockoff2.Add(creditNotes[i].DocKey, ((DataTable)creditNotes[i].APCNKnockOffTable).Copy());
                creditNotes[i].KnockOff("PD", docKey, 0);
                myCurrentDocKey = creditNotes[i].DocKey;
                da.SaveAPCN(creditNotes[i], null);
            }
        }

        /// <summary>
        /// Same steps for contras, with copies going to knockoff3; this data access object is not
        /// given the bypass flag.
        /// </summary>
        private void UnknockoffContras(Contra.ContraEntity[] contras, long docKey, DBSetting dbSetting)
        {
            Contra.ContraDataAccess da = Contra.ContraDataAccess.Create(dbSetting);
            da.CheckKnockOffBadDebt = false;
            for (int i = 0; i < contras.Length; i++)
            {
                knockoff3.Add(contras[i].DocKey, contras[i].APContraKnockOffTable.Copy());
                contras[i].KnockOff("PD", docKey, 0);
                myCurrentDocKey = contras[i].DocKey;
                da.SaveContra(contras[i], null);
            }
        }



        /// <summary>
        /// Finds the row for this entity in the payment's copied table, reapplies its Amount,
        /// DiscountAmt and GainLossDate, then saves. Only the first matching row is used. For
        /// example, a copied row with KnockOffDocKey 57, Amount 300 and DiscountAmt 10 is passed
        /// back as KnockOff with 57, 300 and 10.
        /// </summary>
        private void KnockoffPayments(TelroNex.ARAP.APPayment.APPaymentEntity[] payments, long docKey, DBSetting dbSetting)
        {
            APPayment.APPaymentDataAccess da = APPayment.APPaymentDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;//when reBuild payment records in APDN
            da.CheckKnockOffBadDebt = false;
            for (int i = 0; i < payments.Length; i++)
            {

                // UnknockoffPayments stored a copy for every payment in this same array, so the
                // hashtable lookup finds a table.
                DataRow[] rows = ((DataTable)knockoff1[payments[i].DocKey]).Select("KnockOffDocKey=" + docKey);
                if (rows.Length != 0)
                {

                    payments[i].KnockOff("PD", docKey, Convert.ToDecimal(rows[0]["Amount"]), Convert.ToDecimal(rows[0]["DiscountAmt"]), Convert.ToDBDateTime(rows[0]["GainLossDate"]));
                    myCurrentDocKey = payments[i].DocKey;
                    da.SaveAPPayment(payments[i], null);

                }
            }
        }

        /// <summary>
        /// Same as KnockoffPayments but reads knockoff2 and passes no discount amount.
        /// </summary>
        private void KnockoffCreditNotes(TelroNex.ARAP.APCN.APCNEntity[] creditNotes, long docKey, DBSetting dbSetting)
        {
            APCN.APCNDataAccess da = APCN.APCNDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity; //when reBuild CN records in APDN
            da.CheckKnockOffBadDebt = false;
            for (int i = 0; i < creditNotes.Length; i++)
            {
                DataRow[] rows = ((DataTable)knockoff2[creditNotes[i].DocKey]).Select("KnockOffDocKey=" + docKey);
                if (rows.Length != 0)
                {
                    creditNotes[i].KnockOff("PD", docKey, Convert.ToDecimal(rows[0]["Amount"]), Convert.ToDBDateTime(rows[0]["GainLossDate"]));
                    myCurrentDocKey = creditNotes[i].DocKey;
                    da.SaveAPCN(creditNotes[i], null);
                }
            }
        }

        /// <summary>
        /// Same as KnockoffCreditNotes, reading knockoff3.
        /// </summary>
        private void KnockoffContras(Contra.ContraEntity[] contras, long docKey, DBSetting dbSetting)
        {
            Contra.ContraDataAccess da = Contra.ContraDataAccess.Create(dbSetting);
            da.CheckKnockOffBadDebt = false;
            for (int i = 0; i < contras.Length; i++)
            {
                DataRow[] rows = ((DataTable)knockoff3[contras[i].DocKey]).Select("KnockOffDocKey=" + docKey);
                if (rows.Length != 0)
                {
                    contras[i].KnockOff("PD", docKey, Convert.ToDecimal(rows[0]["Amount"]), Convert.ToDBDateTime(rows[0]["GainLossDate"]));
                    myCurrentDocKey = contras[i].DocKey;
                    try
                    {
                        da.SaveContra(contras[i], null);

                    }
                    catch (PaymentOverflowException ex)
                    {
                        // A PaymentOverflowException from the save is replaced by a new one built
                        // only from its DocNo.
                        throw new ARAP.Exceptions.PaymentOverflowException(ex.DocNo);
                    }
                }
            }
        }
    }
}
