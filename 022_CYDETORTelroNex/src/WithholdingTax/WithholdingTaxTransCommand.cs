/*
 * Factory and template for saving withholding tax lines. Create picks the SQL Server subclass, and
 * AddReplace swaps a document's stored lines for a new set.
 */
using System;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.WithholdingTax
{
	/// <exclude/>
	public class WithholdingTaxTransCommand
	{
		protected CYDETOR.Data.DBSetting myDBSetting;

		protected const string LoadTaxTransSQL = "SELECT * FROM WithholdingTaxTrans";
		protected const string DeleteTaxTransSQL = "DELETE FROM WithholdingTaxTrans WHERE SourceType=@SourceType AND SourceKey=@SourceKey";

		internal WithholdingTaxTransCommand()
		{
		}

		public static WithholdingTaxTransCommand Create (CYDETOR.Data.DBSetting dbSetting)
		{
			WithholdingTaxTransCommand result;
			if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
			{
				result = new WithholdingTaxTransCommandSQL();
			}
			else
			{
				// Any other server type fails here, before a command is built.
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
			}
			result.myDBSetting = dbSetting;
			return result;
		}
		
		protected virtual void Add(WithholdingTaxTrans taxTrans)
		{

		}

		public void AddReplace (WithholdingTaxTrans taxTrans)
		{
			// The delete must come first: the new rows carry the same source type and key, so
			// deleting afterwards would remove them too.
			Remove (taxTrans.SourceType, taxTrans.SourceKey);
			Add (taxTrans);
		}

		public virtual void Remove(string sourceType, long sourceKey)
		{
		}
	}

}
