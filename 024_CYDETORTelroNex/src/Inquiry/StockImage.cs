/*
 * Holds the image details of one stock item in a DataTable that callers read through ImageTable.
 * Create is the only way to get an instance. It picks the SQL subclass for a SQL server and
 * otherwise asks the setting to throw. It then attaches the setting and a script object named
 * StockImage, which subclasses call after loading.
 */
#region "Using Namespaces"

using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

#endregion

namespace CYDETOR.TelroNex.Inquiry
{
    public class StockImage
    {
        #region Protected Variables

        protected DBSetting myDBSetting;
        protected DataTable myImageTable;
        protected ScriptObject myScriptObject;

        #endregion

        #region Constructors

        /// <summary>
        /// The table is made once here and kept for the object's whole life; QueryStockImage
        /// refills it rather than replacing it.
        /// </summary>
        protected StockImage()
        { 
            myImageTable = new DataTable("StockImage");  
        }

        #endregion

        #region Properties

        public DataTable ImageTable
        {
            get { return myImageTable; }
        }

        #endregion
        
        #region Static Functions

        public static StockImage Create(DBSetting aDBSetting)
        {
            StockImage aStockImage = null;

            if (aDBSetting.ServerType == DBServerType.SQL)
            {
                aStockImage = new StockImageSql();
            }
            else
            {
                aDBSetting.ThrowServerTypeNotSupportedException();
            }

            aStockImage.myDBSetting = aDBSetting;
            aStockImage.myScriptObject = ScriptManager.CreateObject(aDBSetting, "StockImage");

            return aStockImage;
        }

        #endregion

        #region Virtual Functions

        public virtual void QueryStockImage(string itemcode)
        {
        }

        #endregion
    }
}
