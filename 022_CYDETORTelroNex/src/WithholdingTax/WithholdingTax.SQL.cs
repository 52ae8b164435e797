/*
 * SQL Server form of WithholdingTax. It loads every withholding tax code into the shared table and
 * answers default-code queries directly against the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.WithholdingTax
{
	public partial class WithholdingTax
	{
		internal class WithholdingTaxSQL : WithholdingTax
		{
			internal WithholdingTaxSQL ()
			{
			}

			protected override void Load ()
			{
				myWithholdingTaxTable.Clear();
				try
				{
					// The LEFT join adds the currency of each code's GL account and keeps codes
					// whose account has no GLMAST row, with a null currency.
					myDBSetting.LoadDataTable(myWithholdingTaxTable, "SELECT A.WithholdingTaxCode, A.WithholdingTaxRate, A.WithholdingTaxAccNo, B.CurrencyCode AS WithholdingTaxAccCurrencyCode FROM WithholdingTax A LEFT OUTER JOIN GLMAST B ON (A.WithholdingTaxAccNo=B.AccNo)", false);
				}
				catch
				{
					// If the joined query fails, the table is loaded without the currency column.
					myDBSetting.LoadDataTable(myWithholdingTaxTable, "SELECT WithholdingTaxCode, WithholdingTaxRate, WithholdingTaxAccNo FROM WithholdingTax", false);
				}
				// Base lookups use Rows.Find, which needs a primary key. Clear keeps the key, so
				// on later Refresh calls it is already set.
				if (myWithholdingTaxTable.PrimaryKey.Length == 0)
				{
					myWithholdingTaxTable.PrimaryKey = new DataColumn[1] {myWithholdingTaxTable.Columns["WithholdingTaxCode"]};
				}
			}

			public override string GetDefaultWithholdingTaxCode (WithholdingTaxReceiptPayment taxRP)
			{
				object result;
				
				if (taxRP == WithholdingTaxReceiptPayment.Receipt)
				{
					result = myDBSetting.ExecuteScalar(
						@"SELECT WithholdingTaxCode
FROM WithholdingTax
WHERE ReceiptPayment='R' AND IsDefault='T'");

				}
				else
				{
					result = myDBSetting.ExecuteScalar(
						@"SELECT WithholdingTaxCode
FROM WithholdingTax
WHERE ReceiptPayment='P' AND IsDefault='T'");
				}

				String defaultCode;
				// When no default row exists the result is null, which is returned as an empty
				// string.
				if (result == null)
					defaultCode = "";
				else
					defaultCode = result.ToString();

			return defaultCode;

			}
		}
	}
}
