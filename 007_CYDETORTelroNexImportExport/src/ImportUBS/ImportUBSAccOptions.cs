namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    /// <summary>
    /// Choices for an accounting import from UBS: which parts to import, whether '/' in account
    /// numbers becomes '-', and the control accounts given by hand for debtors and creditors.
    /// </summary>
    public class ImportUBSAccOptions
    {
        public bool ImportCOA;
        public bool ImportDebtor;
        public bool ImportCreditor;
        public bool ImportOpeningBalance;
        public bool UseHyphen;
        public Encoding DataEncoding;
        public bool UseManualControlAccount;
        public string DebtorControlAccount;
        public string CreditorControlAccount;
    }
}
