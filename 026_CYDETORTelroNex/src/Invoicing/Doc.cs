/*
 * Pairs a document key, -1 until set, with a document type string.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public class Doc
    {
        public long docKey = -1;

        public string docType = "";   
    }
}
