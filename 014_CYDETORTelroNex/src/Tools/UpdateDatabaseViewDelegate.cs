/*
 * Declares a void callback type that receives an UpdateDatabaseView instance.
 */
namespace CYDETOR.TelroNex.Tools
{
    public delegate void UpdateDatabaseViewDelegate(UpdateDatabaseView updateDBView);
}
