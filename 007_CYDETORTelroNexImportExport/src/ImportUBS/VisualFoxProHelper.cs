using System.Data.Common;

namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    /// <summary>
    /// The UBS imports read UBS's Visual FoxPro free tables (arcust.dbf, apvend.dbf, gldata.dbf,
    /// icitem.dbf, ...) through the Visual FoxPro OLE DB provider, VFPOLEDB.1 (the provider whose
    /// absence they report).
    /// </summary>
    public static class VisualFoxProHelper
    {
        /// <summary>The OLE DB connection string over the folder holding the tables.</summary>
        public static string CreateVisualFoxProOleDbConnectionString(string dataFolder)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Provider"] = "VFPOLEDB.1";
            builder["Data Source"] = dataFolder;
            return builder.ConnectionString;
        }
    }
}
