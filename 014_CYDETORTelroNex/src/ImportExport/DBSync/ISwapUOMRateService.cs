/*
 * Defines two database operations on an item's units of measure: reading its UOM rows as a
 * DataTable and applying a swap table. Both take the server, login, encrypted password,
 * default-password flag, database name and item code, and both report failure through the out
 * errorMessage.
 */
using System.Data;

namespace CYDETOR.TelroNex.ImportExport.DBSync
{
    public interface ISwapUOMRateService
    {
        DataTable GetItemUOMTable(
           string ServerName,
           string LoginUser,
           string LoginEncryptPassword,
           bool UseDefaultPwd,
           string DBName,
           string itemCode,
           out string errorMessage);

        void StartSwapUOMRate(
          string ServerName,
          string LoginUser,
          string LoginEncryptPassword,
          bool UseDefaultPwd,
          string DBName,
          DataTable swapTable,
          string itemCode,
          out string errorMessage);
    }
}
