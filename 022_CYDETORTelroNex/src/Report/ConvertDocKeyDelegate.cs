/*
 * Maps one document key to another long key.
 */
namespace CYDETOR.TelroNex.Report
{
    public delegate long ConvertDocKeyDelegate(long docKey);
}
