using System;
using System.Data;
using System.Reflection;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.Fixes;
using Xunit;

namespace Tests.ManagementStudio
{
	/// <summary>
	/// The G/L transaction ID trash recompress: a row kept uncompressed, in either form the A/R and
	/// A/P classes wrote (XML in ARCNDataAccess, a binary-formatted data set in ARPaymentDataAccess),
	/// is compressed by their own serializer into what PostGLTrxIDTrash stores and reads back whole.
	/// The other two windows of the kind (bank transactions, GL/AR/AP repost) only load and save
	/// documents through a server, so they have no test here.
	/// </summary>
	public class RecompressGLTrxIDTrashTests
	{
		private static DBSetting OfflineSql()
		{
			return new DBSetting(DBServerType.SQL, "Data Source=offline;Initial Catalog=r14gl;User ID=sa;Password=;Connect Timeout=1");
		}

		private static DataSet Document()
		{
			DataSet ds = new DataSet("ARCN");
			DataTable head = ds.Tables.Add("ARCN");
			head.Columns.Add("DocKey", typeof(long));
			head.Columns.Add("DocNo", typeof(string));
			head.Columns.Add("NetTotal", typeof(decimal));
			head.Rows.Add(7L, "CN-0007", 123.45m);
			return ds;
		}

		private static byte[] OldForm(object dataAccess, DataSet ds)
		{
			MethodInfo serialize = dataAccess.GetType().BaseType.GetMethod("SerializeGLTrxIDTrashData", BindingFlags.NonPublic | BindingFlags.Instance);
			return (byte[])serialize.Invoke(dataAccess, new object[] { ds });
		}

		[Fact]
		public void RowsKeptUncompressedInEitherFormAreCompressedAsPostGLTrxIDTrashStoresThem()
		{
			ARCNDataAccess xmlForm = new SqlARCNDataAccess(OfflineSql());
			ARPaymentDataAccess binaryForm = new SqlARPaymentDataAccess(OfflineSql());
			foreach (byte[] old in new[] { OldForm(xmlForm, Document()), OldForm(binaryForm, Document()) })
			{
				byte[] compressed = FormRecompressGLTransactionIDTrash.RecompressSourceData(xmlForm, binaryForm, old);
				Assert.Equal((byte)'P', compressed[0]);
				Assert.Equal((byte)'K', compressed[1]);
				DataTable back = xmlForm.ReadCompressedGLTrxIDTrashData(compressed).Tables["ARCN"];
				Assert.Equal(1, back.Rows.Count);
				Assert.Equal("CN-0007", back.Rows[0]["DocNo"]);
				Assert.Equal(123.45m, back.Rows[0]["NetTotal"]);
			}
		}

		[Fact]
		public void DataInNeitherFormIsRefusedSoItsRowStaysAsItIs()
		{
			ARCNDataAccess xmlForm = new SqlARCNDataAccess(OfflineSql());
			ARPaymentDataAccess binaryForm = new SqlARPaymentDataAccess(OfflineSql());
			Assert.ThrowsAny<Exception>(() => FormRecompressGLTransactionIDTrash.RecompressSourceData(xmlForm, binaryForm, new byte[] { 1, 2, 3, 4 }));
			Assert.ThrowsAny<Exception>(() => FormRecompressGLTransactionIDTrash.RecompressSourceData(xmlForm, binaryForm, new byte[] { (byte)'<', (byte)'x' }));
		}
	}
}
