namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    /// <summary>
    /// The journal type's entry kinds as the Journal table stores them (Journal.EntryType 0 to 3,
    /// the codes JournalTypeLookupEditBuilder filters on), under the names the journal type import
    /// reads.
    /// </summary>
    public static class JournalModel
    {
        public enum Enum_EntryType
        {
            PaymentMethod = 0,
            JournalEntryOnly = 1,
            SalesEntry = 2,
            PurchaseEntry = 3
        }
    }
}
