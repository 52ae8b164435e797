/*
 * Writes a WithholdingTaxTrans buffer into the WithholdingTaxTrans table on SQL Server, and
 * deletes all rows of a source document.
 */
using System.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.WithholdingTax
{
	/// <exclude/>
	public class WithholdingTaxTransCommandSQL : WithholdingTaxTransCommand
	{
		protected override void Add(WithholdingTaxTrans taxTrans)
		{
			// Takes the table shape from the same query that is later used to save, so the column
			// names and types match the database.
			DataTable holdingTaxTable = myDBSetting.GetSchema(LoadTaxTransSQL);

			foreach (DataRow detailTaxRow in taxTrans.TaxTransTable.Rows)
			{
				DataRow newTaxTransRow = holdingTaxTable.NewRow();
				// Source type and key are not in the buffered rows; they come from the
				// WithholdingTaxTrans object and are stamped onto every row.
				newTaxTransRow["SourceType"] = taxTrans.SourceType;
				newTaxTransRow["SourceKey"] = taxTrans.SourceKey;

				newTaxTransRow["SourceDtlKey"] = detailTaxRow["SourceDtlKey"];
				newTaxTransRow["Seq"] = detailTaxRow["Seq"];
				newTaxTransRow["DocNo"] = detailTaxRow["DocNo"];
				newTaxTransRow["DocDate"] = detailTaxRow["DocDate"];
				newTaxTransRow["TaxableAccNo"] = detailTaxRow["TaxableAccNo"];
				newTaxTransRow["TaxableAmt"] = detailTaxRow["TaxableAmt"];
				newTaxTransRow["LocalTaxableAmt"] = detailTaxRow["LocalTaxableAmt"];
				newTaxTransRow["Tax"] = detailTaxRow["Tax"];
				newTaxTransRow["LocalTax"] = detailTaxRow["LocalTax"];
				newTaxTransRow["ReceiptPayment"] = detailTaxRow["ReceiptPayment"];
				newTaxTransRow["TaxableName"] = detailTaxRow["TaxableName"];
				newTaxTransRow["WithholdingTaxCode"] = detailTaxRow["WithholdingTaxCode"];
				newTaxTransRow["WithholdingTaxRate"] = detailTaxRow["WithholdingTaxRate"];
				newTaxTransRow["CurrencyCode"] = detailTaxRow["CurrencyCode"];
				newTaxTransRow["CurrencyRate"] = detailTaxRow["CurrencyRate"];

				holdingTaxTable.Rows.Add(newTaxTransRow);
			}

			// Saves the added rows, with LoadTaxTransSQL as the select the save is based on.
			myDBSetting.SimpleSaveDataTable(holdingTaxTable, LoadTaxTransSQL);
		}

		public override void Remove(string sourceType, long sourceKey)
		{
			// Parameters keep the source values out of the SQL text, and every row of that source
			// document is removed.
			myDBSetting.ExecuteNonQuery(DeleteTaxTransSQL, new SqlParameter[] {
				new SqlParameter ("@SourceType", sourceType),
				new SqlParameter ("@SourceKey", sourceKey)
				});
		}

	}

}
