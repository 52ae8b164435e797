/*
 * Guards and persists bank transaction records that mirror payment detail rows. Create picks the
 * SQL subclass by server type. The static check methods walk a payment DataTable, ask
 * HasBankTransactionReconciled about each relevant DtlKey, and show a confirmation for each
 * reconciled line, returning false as soon as the user declines. The base virtual members do
 * nothing or report not reconciled, so database work happens only in the subclass, which also uses
 * IsBankTransChanged when Add merges a BankTrans into the stored rows.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL
{
    public class BankTransCommand
    {
        protected DBSetting myDBSetting;

        internal BankTransCommand()
        {
        }

        /// <summary>
        /// Only SQL servers are supported; any other ServerType throws ArgumentException. The
        /// constructor is internal, so instances come from here with myDBSetting already set.
        /// </summary>
        public static BankTransCommand Create(DBSetting dbSetting)
        {
            BankTransCommand command;

            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    command = new BankTransCommandSQL();
                    break;
                default:
                    throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            command.myDBSetting = dbSetting;
            return command;
        }


        /// <summary>
        /// Asks the user to confirm each change that touches an already reconciled bank line,
        /// returning false at the first refusal and true otherwise. With isCancel, every current
        /// row counts, sorted by Seq; otherwise only deleted and modified rows are checked, and
        /// added or unchanged rows pass without a query. The table needs DtlKey, PaymentMethod,
        /// ChequeNo and PaymentAmt columns, plus Seq when isCancel is true.
        /// </summary>
        public static bool CheckPaymentTableReconciliationStatus(DBSetting dbSetting, bool isCancel, DataTable table)
        {
            BankTransCommand command = BankTransCommand.Create(dbSetting);

            if (isCancel)
            {
                foreach (DataRow row in table.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(row["DtlKey"]);
                    if (command.HasBankTransactionReconciled(dtlKey))
                    {
                        if (!AppMessage.ShowConfirmMessage(Localizer.GetString(BankTransCommandStringId.PaymentMethodHasBeenReconciled,
                            row["PaymentMethod"].ToString(), row["ChequeNo"].ToString())))
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        // A deleted row has no current version, so its key and text must be read
                        // from the Original version or the read throws.
                        long dtlKey = Convert.ToInt64(row["DtlKey", DataRowVersion.Original]);
                        if (command.HasBankTransactionReconciled(dtlKey))
                        {
                            string paymentMethod = row["PaymentMethod", DataRowVersion.Original].ToString();
                            string chequeNo = row["ChequeNo", DataRowVersion.Original].ToString();
                            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(BankTransCommandStringId.DeleteOriginalPaymentMethod, paymentMethod, chequeNo)))
                                return false;
                        }
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        long dtlKey = Convert.ToInt64(row["DtlKey"]);
                        if (command.HasBankTransactionReconciled(dtlKey))
                        {
                            string origPaymentMethod = row["PaymentMethod", DataRowVersion.Original].ToString();
                            string newPaymentMethod = row["PaymentMethod"].ToString();
                            // Checks run in the order payment method, amount, cheque number, and
                            // each accepted prompt continues to the next row, so a modified row
                            // raises at most one question. Text compares ignore case, so changing
                            // 'cash' to 'CASH' asks nothing.
                            if (string.Compare(origPaymentMethod, newPaymentMethod, true) != 0)
                            {
                                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(BankTransCommandStringId.ChangeToNewPaymentMethod, 
                                    origPaymentMethod, row["ChequeNo"].ToString(), newPaymentMethod)))
                                    return false;
                                continue;
                            }
                            string newChequeNo = row["ChequeNo"].ToString();

                            // Amounts are compared exactly, so any difference triggers the prompt,
                            // which shows the new amount formatted as currency.
                            decimal origPaymentAmt = Convert.ToDecimal(row["PaymentAmt", DataRowVersion.Original]);
                            decimal newPaymentAmt = Convert.ToDecimal(row["PaymentAmt"]);
                            if (origPaymentAmt != newPaymentAmt)
                            {
                                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(BankTransCommandStringId.ChangePaymentAmount,
                                    newPaymentMethod, newChequeNo, DecimalSetting.GetOrCreate(dbSetting).FormatCurrency(newPaymentAmt))))
                                    return false;
                                continue;
                            }

                            string origChequeNo = row["ChequeNo", DataRowVersion.Original].ToString();
                            if (string.Compare(origChequeNo, newChequeNo, true) != 0)
                            {
                                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(BankTransCommandStringId.ChangeChequeNo, 
                                    newPaymentMethod, origChequeNo, newChequeNo)))
                                    return false;

                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same walk as the cancel branch above, over current rows sorted by Seq, but with the
        /// delete-bank-transaction message.
        /// </summary>
        public static bool CheckDeletePaymentTableReconciliationStatus(DBSetting dbSetting, DataTable table)
        {
            BankTransCommand command = BankTransCommand.Create(dbSetting);

            foreach (DataRow row in table.Select("", "Seq", DataViewRowState.CurrentRows))
            {
                long dtlKey = Convert.ToInt64(row["DtlKey"]);
                if (command.HasBankTransactionReconciled(dtlKey))
                {
                    if (!AppMessage.ShowConfirmMessage(Localizer.GetString(BankTransCommandStringId.DeleteBankTrans,
                        row["PaymentMethod"].ToString(), row["ChequeNo"].ToString())))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The base always answers not reconciled, so without the SQL override the checks above
        /// pass with no prompts.
        /// </summary>
        public virtual bool HasBankTransactionReconciled(long dtlKey)
        {
            return false;
        }

        /// <summary>
        /// Add and both Remove overloads do nothing in the base; BankTransCommandSQL supplies the
        /// database work.
        /// </summary>
        public virtual void Add(BankTrans bankTrans)
        {
        }

        public virtual void Remove(string sourceType, long sourceKey)
        {
        }

        public virtual void Remove(long sourceKey)
        {
        }

        /// <summary>
        /// True when any of the seven data fields differs between the stored row and the incoming
        /// row. Strings compare case-sensitively here, so a cheque number changed only in case
        /// counts as a change, unlike in the confirmation prompts above.
        /// </summary>
        protected bool IsBankTransChanged(DataRow dbRow, DataRow row)
        {
            if (dbRow["DocNo"].ToString() != row["DocNo"].ToString())
                return true;

            // Date, FloatDay and amount are converted before comparing, because != on the boxed
            // column values would compare references rather than values.
            if (Convert.ToDateTime(dbRow["DocDate"]) != Convert.ToDateTime(row["DocDate"]))
                return true;

            if (dbRow["AccNo"].ToString() != row["AccNo"].ToString())
                return true;

            if (dbRow["ChequeNo"].ToString() != row["ChequeNo"].ToString())
                return true;

            if (Convert.ToInt16(dbRow["FloatDay"]) != Convert.ToInt16(row["FloatDay"]))
                return true;

            if (dbRow["Description"].ToString() != row["Description"].ToString())
                return true;

            if (Convert.ToDecimal(dbRow["PaymentAmt"]) != Convert.ToDecimal(row["PaymentAmt"]))
                return true;

            return false;
        }

    }
}
