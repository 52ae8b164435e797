using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// The transaction counter of an account book without a licence: documents posted are counted
    /// in the registry (RegistryID.AccountBookControl.TransactionCount), and a book
    /// that is not registered may post only UnregisteredTransactionLimit of them.
    /// Saves check the count first (CheckTransactionCount) and switch the counter off while they
    /// write (DisableTransactionCounter ... EnableTransactionCounter in finally), so the journals
    /// and cancellations a save makes are not counted on their own.
    /// </summary>
    public static class TransactionControl
    {
        /// <summary>
        /// Transactions an unregistered book may post. The product's own figure is not in the
        /// project's files; this one stands for it (see README).
        /// </summary>
        public const long UnregisteredTransactionLimit = 100;

        [ThreadStatic]
        private static int myDisableCount;

        public static void DisableTransactionCounter()
        {
            myDisableCount++;
        }

        public static void EnableTransactionCounter()
        {
            if (myDisableCount > 0)
                myDisableCount--;
        }

        /// <summary>
        /// True while a save on this thread has switched the counter off.
        /// </summary>
        public static bool IsCounterDisabled
        {
            get { return myDisableCount > 0; }
        }

        /// <summary>
        /// Counts one posted document, after its save has ended; a save inside a section that
        /// switched the counter off is part of another document's and is not counted.
        /// </summary>
        public static void IncTransactionCount(DBSetting dbSetting)
        {
            if (!IsCounterDisabled)
                DBRegistry.Create(dbSetting).IncOne(new RegistryID.AccountBookControl.TransactionCount());
        }

        /// <summary>
        /// Throws TransactionLimitReachedException when the book is not registered and its
        /// count has reached UnregisteredTransactionLimit. Inside a section that switched the
        /// counter off the check has already been made.
        /// </summary>
        public static void CheckTransactionCount(DBSetting dbSetting)
        {
            if (IsCounterDisabled)
                return;
            if (ModuleControl.GetOrCreate(dbSetting).ModuleController.IsRegistered)
                return;
            long count = DBRegistry.Create(dbSetting).GetInt64(new RegistryID.AccountBookControl.TransactionCount());
            if (count >= UnregisteredTransactionLimit)
                throw new TransactionLimitReachedException(UnregisteredTransactionLimit);
        }

        /// <summary>
        /// The documents the book actually holds, counted in the master tables of the documents
        /// whose saves are counted (sales, purchase, stock, manufacturing and AR/AP documents). A
        /// table the book does not have counts nothing. The main window raises the registry count
        /// to this figure when it is lower.
        /// </summary>
        public static long GetActualTransactionCountFromDatabase(DBSetting dbSetting)
        {
            long count = 0;
            foreach (string table in CountedDocumentTables)
            {
                try
                {
                    count += System.Convert.ToInt64(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM " + table));
                }
                catch (DataAccessException)
                {
                }
            }
            return count;
        }

        private static readonly string[] CountedDocumentTables = {
            "QT", "SO", "DO", "IV", "CS", "CN", "DN", "XS", "DR", "BonusPointADJ",
            "RQ", "PO", "GR", "PI", "CP", "PR", "XP", "GT",
            "ADJ", "ISS", "RCV", "WOFF", "XFER", "UpdateCost", "UOMConv", "ASM", "ASMORDER",
            "ARInvoice", "ARDN", "ARCN", "ARPayment", "ARRefund", "ARDeposit",
            "APInvoice", "APDN", "APCN", "APPayment", "APRefund", "APDeposit" };

        /// <summary>
        /// When the main window opens an unregistered book, tells how many of its
        /// UnregisteredTransactionLimit transactions have been posted; a registered book shows nothing.
        /// </summary>
        public static void ShowTransactionCountNotifier(DBSetting dbSetting)
        {
            if (ModuleControl.GetOrCreate(dbSetting).ModuleController.IsRegistered)
                return;
            long count = DBRegistry.Create(dbSetting).GetInt64(new RegistryID.AccountBookControl.TransactionCount());
            CYDETOR.TelroNex.Controls.TaskbarNotifier.ShowStatic(string.Format(
                "This account book is not registered: {0} of its {1} transactions have been posted.",
                Math.Min(count, UnregisteredTransactionLimit), UnregisteredTransactionLimit));
        }
    }

    /// <summary>
    /// An unregistered account book has posted as many transactions as it may.
    /// </summary>
    [Serializable]
    public class TransactionLimitReachedException : ContextException.StandardApplicationException
    {
        public TransactionLimitReachedException(long limit)
            : base(string.Format("This account book is not registered and has reached its limit of {0} transactions. Register it to post more.", limit))
        {
        }

        protected TransactionLimitReachedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }
    }
}
