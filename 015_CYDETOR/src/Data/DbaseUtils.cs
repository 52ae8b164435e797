using System.Data.OleDb;
using System.Data.Odbc;

namespace CYDETOR.Data
{
	public class DbaseUtils
	{
		public static string CreateDbaseOdbcConnectionString(string Path, string NetFileDir) {
			// Several keys appear twice (Driver, FIL, MaxBufferSize); which of the two values the
			// ODBC driver uses is left to its own parsing rules.
			return "DriverId=533" +
				";DefaultDir=" + Path +
				";UserCommitSync=Yes" +
				";MaxScanRows=8" +
				";MaxBufferSize=2048" +
				";ParadoxNetStyle=4.x" +
				";DBQ=" + Path +
				";Driver={Microsoft Paradox Driver (*.db )}" +
				";FIL=Paradox 5.X" +
				";SafeTransactions=0" +
				";PageTimeout=5" +
				";MaxBufferSize=2048" +
				";Threads=3" +
				";CollatingSequence=ASCII" +
				";UID=admin" +
				";Driver={Driver do Microsoft dBase (*.dbf)}" +
				";FIL=dBase 5.0" +
				";Deleted=0" +
				";Statistics=0";
		}
	}
}
