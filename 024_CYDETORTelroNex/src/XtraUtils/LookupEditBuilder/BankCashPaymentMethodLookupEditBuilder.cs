/*
 * Supplies a payment-method lookup restricted to active methods whose special account type is not
 * 'SDP', joining each method's bank account to the general-ledger table to return that account's
 * currency code; the query is set in the constructor and set again after a database setting is
 * applied.
 */
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class BankCashPaymentMethodLookupEditBuilder : PaymentMethodLookupEditBuilder
    {
        public BankCashPaymentMethodLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"BankCashPaymentMethod.Data";
            myCmdString = @"SELECT A.PaymentMethod, A.BankAccount, B.CurrencyCode FROM PaymentMethod A, GLMast B WHERE A.BankAccount=B.AccNo AND A.IsActive='T' AND A.SpecialAccType<>'SDP' ORDER BY PaymentMethod";
        }

        public override void SetDBSetting(DBSetting dbSetting)
        {
            base.SetDBSetting(dbSetting);
            // Reassigning after the base call guarantees that, once SetDBSetting returns, this
            // filtered query is the one in force, whatever the base call leaves in myCmdString.
            myCmdString = @"SELECT A.PaymentMethod, A.BankAccount, B.CurrencyCode FROM PaymentMethod A, GLMast B WHERE A.BankAccount=B.AccNo AND A.IsActive='T' AND A.SpecialAccType<>'SDP' ORDER BY PaymentMethod";
        }

    }
}
