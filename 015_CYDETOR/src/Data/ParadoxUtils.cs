/*
 * Builds Paradox connection strings for a folder: one for the Jet OLE DB provider, and one for the
 * Paradox ODBC driver, whose network-file directory comes from NetFileDir.
 */
using System.Data.OleDb;
using System.Data.Odbc;

namespace CYDETOR.Data
{
	public class ParadoxUtils
	{
		public static string CreateParadoxOleDbConnectionString(string Path)
		{
			// Path is wrapped in double quotes, so a folder name with spaces or semicolons stays a
			// single value.
			return "Data Source=\"" + Path + "\";Provider=\"Microsoft.Jet.OLEDB.4.0\";Extended Properties=\"Paradox 7.x\"";
		}

		public static string CreateParadoxOdbcConnectionString(string Path, string NetFileDir)
		{
			return "DriverId=538" +
				";DefaultDir=" + Path +
				";UserCommitSync=Yes" +
				";ParadoxNetPath=" + NetFileDir +
				";ParadoxUserName=admin" +
				";MaxScanRows=8" +
				";MaxBufferSize=2048" +
				";ParadoxNetStyle=4.x" +
				";DBQ=" + Path +
				";Driver={Microsoft Paradox Driver (*.db )}" +
				";FIL=Paradox 5.X" +
				";SafeTransactions=0" +
				";PageTimeout=5" +
				";Threads=3" +
				";CollatingSequence=ASCII" +
				";UID=admin";
		}
	}
}
