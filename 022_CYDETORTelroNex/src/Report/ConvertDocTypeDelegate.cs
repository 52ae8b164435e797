/*
 * Maps one document type string to another.
 */
namespace CYDETOR.TelroNex.Report
{
    public delegate string ConvertDocTypeDelegate(string docType);
}
