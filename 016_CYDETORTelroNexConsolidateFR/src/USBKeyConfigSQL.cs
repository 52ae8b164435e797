/*
 * SQL Server storage for the USB key configuration kept in the USBKeyConfig table.
 */
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    public class USBKeyConfigSQL : USBKeyConfig
    {
        #region Load

        public override DataTable LoadTable()
        {
            return this.myDBSetting.GetDataTable("SELECT * FROM USBKeyConfig", true);
        }

        #endregion

        #region Save

        public override void SaveData(USBKeyConfigType configType, string serverName, int port)
        {
            try
            {
                // The update has no WHERE clause, so it overwrites every row and inserts none; an
                // empty table stays empty. The values fill the ? placeholders in order.
                myDBSetting.ExecuteNonQuery("Update USBKeyConfig Set ConfigType=?, ServerName=?, Port=?",
                    configType, serverName, port);
            }
            catch (DBConcurrencyException ex)
            {
                throw new DataAccessException(Localizer.GetString(BaseStringId.Fail_to_save_Fiscal_year), ex);
            }
        }
        #endregion
    }
}
