namespace CYDETOR.TelroNex.Document
{
    /// <summary>
    /// The ledger side a document belongs to, as the revaluation queries name it in their
    /// Category column: 'AR' for debtors' documents, 'AP' for creditors'.
    /// </summary>
    public static class DocumentCategory
    {
        public const string AR = "AR";
        public const string AP = "AP";
    }
}
