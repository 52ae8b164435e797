/*
 * Document-type codes valued from 0 upward, ending with None as 5.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    public enum DocumentType
    {
        IV,
        CS,
        DN,
        CN,
        OS,
        None 
    }
}
