using System.Data.OleDb;
using System.Data.Odbc;

namespace CYDETOR.Data
{
	public class DbaseUtils
	{
		public static string CreateDbaseOdbcConnectionString(string Path, string NetFileDir) {
			// Several keys appear twice (Driver, FIL, MaxBufferSize); both occurrences carry the same
			// value, so the ODBC driver's own parsing rules do not change the result.
			return "DriverId=533" +
				";DefaultDir=" + Path +
				";UserCommitSync=Yes" +
				";MaxScanRows=8" +
				";MaxBufferSize=2048" +
				";ParadoxNetStyle=4.x" +
				";DBQ=" + Path +
				";Driver={Driver do Microsoft dBase (*.dbf)}" +
				";FIL=dBase 5.0" +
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
