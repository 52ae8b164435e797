using CYDETOR.Data;
using CYDETOR.TelroNex.GL.Ledger;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>
    /// The ledger's account filter (see UCLookupSelector). Which accounts the lookups offer follows
    /// the ledger type the form sets: debtors' or creditors' accounts for those ledgers, the
    /// normal (general) accounts for Assets, every leaf account otherwise. The filter itself is
    /// kept when the type changes. Written from FormLedger's calls.
    /// </summary>
    public class UCLedgerAccountSelector : UCLookupSelector
    {
        private LedgerType myLedgerType = LedgerType.LedgerAccounts;

        public LedgerType LedgerType
        {
            get { return myLedgerType; }
            set
            {
                if (myLedgerType == value)
                    return;
                myLedgerType = value;
                if (myDBSetting == null)
                    return;
                if (myLookupEditBuilder != null)
                {
                    myLookupEditBuilder.UnlinkEventHandlers(lookUpEditFrom.Properties);
                    myLookupEditBuilder.UnlinkEventHandlers(lookUpEditTo.Properties);
                }
                myLookupEditBuilder = CreateLookupEditBuilder(myDBSetting);
                myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
                myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);
            }
        }

        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            XtraUtils.DefaultLookupEditBuilder builders = XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting);
            switch (myLedgerType)
            {
                case LedgerType.Debtors: return builders.DebtorLookupEditBuilder;
                case LedgerType.Creditors: return builders.CreditorLookupEditBuilder;
                case LedgerType.Assets: return builders.NormalAccountLookupEditBuilder;
                default: return builders.LedgerAccountLookupEditBuilder;
            }
        }
    }

    /// <summary>
    /// The ledger's control account filter: debtor and creditor control accounts (see
    /// UCLookupSelector). Written from FormLedger's calls.
    /// </summary>
    public class UCControlAccountSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).AllControlAccountLookupEditBuilder;
        }
    }
}
