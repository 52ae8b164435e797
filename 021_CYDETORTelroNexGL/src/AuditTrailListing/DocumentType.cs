/*
 * Holds the document type code used for cash book entries.
 */
namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public class DocumentType
    {
        public const string CashBookEntry = "CB"; 
    }
}
