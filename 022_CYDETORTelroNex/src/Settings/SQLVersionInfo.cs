using System;
using System.Data;

namespace CYDETOR.Data
{
    /// <summary>
    /// Version, service pack and edition of the SQL Server a DBSetting connects to, read once
    /// from the server's properties when the object is made. VersionNumber holds the parts of
    /// the product version ("9.00.3042.00" gives 9, 0, 3042, 0); MainVersion is the product's
    /// year name ("2000" for 8, "2005" for 9, "2008R2" for 10.50, ...), which backup file names
    /// carry as ".SQL" + MainVersion.
    /// </summary>
    public class SQLVersionInfo
    {
        private string myProductVersion = "";
        private string myProductLevel = "";
        private string myEdition = "";
        private string myFullVersion = "";
        private int[] myVersionNumber;

        public SQLVersionInfo(DBSetting dbSetting)
        {
            DataRow row = dbSetting.GetFirstDataRow(
                "SELECT CAST(SERVERPROPERTY('ProductVersion') AS NVARCHAR(128)) AS ProductVersion, " +
                "CAST(SERVERPROPERTY('ProductLevel') AS NVARCHAR(128)) AS ProductLevel, " +
                "CAST(SERVERPROPERTY('Edition') AS NVARCHAR(128)) AS Edition, @@VERSION AS FullVersion");
            if (row != null)
            {
                myProductVersion = ToText(row["ProductVersion"]);
                myProductLevel = ToText(row["ProductLevel"]);
                myEdition = ToText(row["Edition"]);
                myFullVersion = ToText(row["FullVersion"]);
            }
            myVersionNumber = ParseVersion(myProductVersion);
        }

        private static string ToText(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString().Trim();
        }

        /// <summary>
        /// The dot-separated parts of the version, at least four of them (missing or unreadable
        /// parts are 0), so callers may read VersionNumber[2] of any version.
        /// </summary>
        private static int[] ParseVersion(string version)
        {
            string[] parts = version.Split('.');
            int[] numbers = new int[Math.Max(4, parts.Length)];
            for (int i = 0; i < parts.Length; i++)
            {
                int n;
                if (int.TryParse(parts[i], out n))
                    numbers[i] = n;
            }
            return numbers;
        }

        /// <summary>The product version as the server gives it, e.g. "9.00.3042.00".</summary>
        public string ProductVersion
        {
            get { return myProductVersion; }
        }

        /// <summary>The parts of the product version as numbers (at least four).</summary>
        public int[] VersionNumber
        {
            get { return myVersionNumber; }
        }

        /// <summary>"RTM", "SP1", "SP2", ...</summary>
        public string ServicePack
        {
            get { return myProductLevel; }
        }

        /// <summary>The edition as the server names it, e.g. "Express Edition".</summary>
        public string Edition
        {
            get { return myEdition; }
        }

        /// <summary>The server's own full version text (@@VERSION).</summary>
        public string FullVersion
        {
            get { return myFullVersion; }
        }

        /// <summary>
        /// The product's year name: "2000" (8.x), "2005" (9.x), "2008" (10.0), "2008R2" (10.50),
        /// "2012" (11), "2014" (12), "2016" (13), "2017" (14), "2019" (15), "2022" (16); for
        /// any other major version the number itself.
        /// </summary>
        public string MainVersion
        {
            get
            {
                switch (myVersionNumber[0])
                {
                    case 8: return "2000";
                    case 9: return "2005";
                    case 10: return myVersionNumber[1] >= 50 ? "2008R2" : "2008";
                    case 11: return "2012";
                    case 12: return "2014";
                    case 13: return "2016";
                    case 14: return "2017";
                    case 15: return "2019";
                    case 16: return "2022";
                    default: return myVersionNumber[0].ToString();
                }
            }
        }

        /// <summary>E.g. "SQL Server 2005 SP2 (9.00.3042.00)".</summary>
        public string VersionWithServicePack
        {
            get { return string.Format("SQL Server {0} {1} ({2})", MainVersion, myProductLevel, myProductVersion); }
        }

        /// <summary>E.g. "SQL Server 2005 Express Edition SP2 (9.00.3042.00)".</summary>
        public string VersionWithEditionAndServicePack
        {
            get { return string.Format("SQL Server {0} {1} {2} ({3})", MainVersion, myEdition, myProductLevel, myProductVersion); }
        }
    }
}
