/*
 * Runs the base class's status queries through DBSetting, binding @DocKey, @DtlKey and @DocType as
 * SqlParameter values. The constructors pass their arguments unchanged to the matching base
 * constructors. Value-transfer status is answered from IV detail lines whose ValueXferSODocKey
 * points at the document.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
	public class SalesTransferToStatusSQL : SalesTransferToStatus
	{
		public SalesTransferToStatusSQL(string docType, System.Data.DataSet ds, CYDETOR.Data.DBSetting dbSetting)
			:base(docType, ds, dbSetting)
		{

		}

		public SalesTransferToStatusSQL (string docType, long docKey, CYDETOR.Data.DBSetting dbSetting)
			:base(docType, docKey, dbSetting)
		{
		}

		public SalesTransferToStatusSQL(string docType, long docKey, CYDETOR.Data.DBSetting dbSetting, bool isLoadOutstandingDetail)
			:base(docType, docKey, dbSetting, isLoadOutstandingDetail)
		{
		}

		public SalesTransferToStatusSQL (string docType, string docNo, CYDETOR.Data.DBSetting dbSetting)
			:base(docType, docNo, dbSetting)
		{
		}


		/// <summary>
		/// Sums SubTotal per invoice over the IV lines that reference myDocKey through
		/// ValueXferSODocKey. For example, two lines of 100 and 50 on one invoice give one row with
		/// TransferedAmount 150.
		/// </summary>
		protected override System.Data.DataTable LoadValueTransfer()
		{
			string cmdText = " Select Distinct 'IV' as DocType, A.DocNo, DocDate,  Sum (B.SubTotal) " +
				"as TransferedAmount, B.ValueXferSODocKey from IV A " +
				" Inner Join IVDTL B on (A.DocKey = B.DocKey) " +
				" Where B.ValueXferSODocKey = @DocKey " +
				" Group by A.DocNo, A.DocDate, B.ValueXferSODocKey";

			return this.myDBSetting.GetDataTable(cmdText, false, new SqlParameter("@DocKey", myDocKey));

		}

		/// <summary>
		/// Computes the same totals for several referenced keys. Each comma-separated item is
		/// trimmed of spaces and single quotes and kept only if it parses as a long, so "'12', 15,
		/// x" becomes 12,15 before it goes into the IN list.
		/// </summary>
		protected override System.Data.DataTable LoadValueTransfer(string docKeyList)
		{
			StringBuilder safeKeyList = new StringBuilder();
			if (docKeyList != null)
			{
				foreach (string item in docKeyList.Split(','))
				{
					long key;
					if (long.TryParse(item.Trim().Trim('\''), out key))
					{
						if (safeKeyList.Length > 0)
							safeKeyList.Append(",");
						safeKeyList.Append(key);
					}
				}
			}

			string cmdText = " Select Distinct 'IV' as DocType, A.DocNo, DocDate,  Sum (B.SubTotal) " +
				"as TransferedAmount, B.ValueXferSODocKey from IV A " +
				" Inner Join IVDTL B on (A.DocKey = B.DocKey) " +
				" Where B.ValueXferSODocKey in (" + safeKeyList.ToString() + ") " + 
				"Group by A.DocNo, A.DocDate, B.ValueXferSODocKey";

			return this.myDBSetting.GetDataTable(cmdText, false, new SqlParameter("@DocKey", myDocKey)); }


		protected override void LoadPartial(string cmdText, System.Data.DataTable table, long dtlKey, string docType)
		{
			myDBSetting.LoadDataTable(table, cmdText, false, 
				new SqlParameter("@DocType", docType), new SqlParameter("@DtlKey", dtlKey));

		}

		protected override System.Data.DataTable LoadFull(string cmdText, long docKey)
		{
			return myDBSetting.GetDataTable(cmdText, false, new SqlParameter("@DocKey", docKey));

		}
	}
}
