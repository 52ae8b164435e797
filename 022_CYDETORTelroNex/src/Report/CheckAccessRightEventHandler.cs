/*
 * Callback asked about access rights; it answers with true or false.
 */
namespace CYDETOR.TelroNex.Report
{
    public delegate bool CheckAccessRightEventHandler();
}
