/*
 * Supplies a payment-method lookup restricted to active methods whose special account type is
 * 'SDP', joining each method's bank account to the general-ledger table for its currency code; the
 * query is set in the constructor and again after a database setting is applied.
 */
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class DepositPaymentMethodLookupEditBuilder : PaymentMethodLookupEditBuilder
    {
        public DepositPaymentMethodLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"DepositPaymentMethod.Data";
            myCmdString = @"SELECT A.PaymentMethod, A.BankAccount, B.CurrencyCode FROM PaymentMethod A, GLMast B WHERE A.BankAccount=B.AccNo AND A.IsActive='T' AND A.SpecialAccType='SDP' ORDER BY PaymentMethod";
        }

        public override void SetDBSetting(DBSetting dbSetting)
        {
            base.SetDBSetting(dbSetting);
            // Reassigning after the base call guarantees that this 'SDP' filter is the query in
            // force when SetDBSetting returns.
            myCmdString = @"SELECT A.PaymentMethod, A.BankAccount, B.CurrencyCode FROM PaymentMethod A, GLMast B WHERE A.BankAccount=B.AccNo AND A.IsActive='T' AND A.SpecialAccType='SDP' ORDER BY PaymentMethod";
        }

    }
}
