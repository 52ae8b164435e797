/*
 * Sets up the database-neutral entry point for assembly request processing. Create builds the SQL
 * Server subclass and gives it the connection settings and the user authentication for those
 * settings. SaveAsm forwards to the overridable SaveAsmDb. The base virtual methods return null,
 * so real results come only from the subclass.
 */
#region Using Directives

using System.Data.SqlClient;
using System.Drawing.Design;
using System.Xml.Schema;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;



#endregion

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    public class ARProcessingDataAccess
    {
        protected DBSetting myDBSetting;
        protected UserAuthentication myUserAuthentication;

        protected ARProcessingDataAccess() { }

        /// <summary>
        /// For any server type other than SQL, this calls ThrowServerTypeNotSupportedException
        /// instead of creating an instance. The fields are filled here because the constructors
        /// take no arguments.
        /// </summary>
        public static ARProcessingDataAccess Create(DBSetting dbSetting)
        {
            ARProcessingDataAccess aDA = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                aDA = new ARProcessingDataAccessSql();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            aDA.myDBSetting = dbSetting;
            aDA.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return aDA;
        }

        public long[] SaveAsm(AssemblyEntities aEntities) { return SaveAsmDb(aEntities); }


        public virtual AssemblyEntities LoadAsmAsmRProcessingByItemCode(string aItemCode) { return null; }

        public virtual DataSet LoadCmdForm() { return null; }

        protected internal virtual long[] SaveAsmDb(AssemblyEntities aEntities) { return null; }

    }
}
