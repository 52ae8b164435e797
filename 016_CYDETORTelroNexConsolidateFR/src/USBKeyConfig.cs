/*
 * Reads and writes the USB key configuration of type, server name and port through a SQL subclass
 * chosen by Create, which also stores the DBSetting the subclass queries.
 */
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    public class USBKeyConfig
    {
        #region Create

        protected DBSetting myDBSetting;
        public DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }

        internal USBKeyConfig()
        {

        }

        public static USBKeyConfig Create(DBSetting dbSetting)
        {
            USBKeyConfig result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new USBKeyConfigSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            result.myDBSetting = dbSetting;
            return result;
        }

        #endregion

        #region Load

        /// <summary>
        /// When the table has no rows, a default row with ConfigType 0, an empty server name and
        /// port 9560 is added to the returned table only; nothing is written to the database.
        /// </summary>
        public DataTable LoadUSBKeyConfig()
        {
            DataTable dtbl = this.LoadTable();

            if (dtbl.Rows.Count == 0)
            {
                DataRow dr = dtbl.NewRow();
                dr["ConfigType"] = 0;
                dr["ServerName"] = "";
                dr["Port"] = 9560;
                dtbl.Rows.Add(dr);
            }

            return dtbl;
        }

        /// <summary>
        /// The base version returns null, so LoadUSBKeyConfig needs an instance made by Create.
        /// </summary>
        public virtual DataTable LoadTable()
        {
            return null;
        }


        #endregion

        #region Save

        public virtual void SaveData(USBKeyConfigType configType, string serverName, int port)
        {
        }
        #endregion
    }
}
