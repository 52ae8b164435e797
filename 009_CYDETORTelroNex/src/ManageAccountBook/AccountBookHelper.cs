using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ManageAccountBook
{
    /// <summary>
    /// Fills a new account book with a sample chart of accounts, its local currency, or master data
    /// copied from another account book. Create returns the class for the server type
    /// (AccountBookHelperSQL for SQL Server), which does the work. Written from AccountBookHelperSQL.
    /// </summary>
    public abstract class AccountBookHelper
    {
        protected DBSetting myDBSetting;

        public static AccountBookHelper Create(DBSetting dbSetting)
        {
            AccountBookHelper helper = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                helper = new AccountBookHelperSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            helper.myDBSetting = dbSetting;
            return helper;
        }

        public abstract void InstallSampleChartOfAccounts(string fileName, string newLocalCurrencyCode, string newAccountCodeFormat);

        public abstract void InstallLocalCurrency(string localCurrencyCode, string localCurrencySymbol, string localCurrencyWord, string localCurrencyWord2);

        public abstract void CopyFromOtherAccountBook(DBSetting fromDBSetting, bool copyCOA, bool copyDebtor, bool copyCreditor, bool copyStockItem, bool copyReportLayout, string localCurrencyCode);
    }
}
