using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.APDeposit;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APRefund;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// The A/P document entry windows as their command windows open them, and the exchange
	/// gain/loss rows a knock-off hands to the user before posting.
	/// </summary>
	public class APEditWindowTests
	{
		/// <summary>
		/// The command and list windows open each entry window through ThreadForm, which looks up
		/// the constructor from the runtime types of (action, document, book) and fails without one.
		/// </summary>
		[Theory]
		[InlineData(typeof(FormAPInvoiceEdit), typeof(APInvoiceFormAction), typeof(APInvoiceEntity))]
		[InlineData(typeof(FormAPPaymentEdit), typeof(APPaymentFormAction), typeof(APPaymentEntity))]
		[InlineData(typeof(FormAPCNEdit), typeof(APCNFormAction), typeof(APCNEntity))]
		[InlineData(typeof(FormAPDNEdit), typeof(APDNFormAction), typeof(APDNEntity))]
		[InlineData(typeof(FormAPRefundEdit), typeof(APRefundFormAction), typeof(APRefundEntity))]
		[InlineData(typeof(FormAPDepositEntry), null, typeof(APDeposit))]
		public void EachAPEntryWindowOpensFromTheArgumentsItsCommandWindowPasses(Type window, Type action, Type document)
		{
			Type[] arguments = action == null
				? new[] { document, typeof(DBSetting) }
				: new[] { action, document, typeof(DBSetting) };
			Assert.NotNull(window.GetConstructor(arguments));
		}

		[Fact]
		public void AKnockOffsGainLossRowUsesItsProjectAndDepartmentOnlyWhenOneIsGiven()
		{
			DataTable gainLoss = new DataTable();
			gainLoss.Columns.Add("DocNo", typeof(string));
			gainLoss.Columns.Add("GainLossAmt", typeof(decimal));
			gainLoss.Columns.Add("ProjNo", typeof(string));
			gainLoss.Columns.Add("DeptNo", typeof(string));
			gainLoss.Columns.Add("UseProjDept", typeof(string));
			gainLoss.Rows.Add("PB-0001", 12.50m, DBNull.Value, DBNull.Value, "F");
			gainLoss.Rows.Add("PB-0002", -3m, "P1", DBNull.Value, "T");
			gainLoss.Rows.Add("PD-0001", 1m, DBNull.Value, DBNull.Value, "F");
			gainLoss.AcceptChanges();

			gainLoss.Rows[0]["DeptNo"] = "D1";
			gainLoss.Rows[1]["ProjNo"] = DBNull.Value;
			APGainLossProjDeptForm.NormalizeUseProjDept(gainLoss);

			Assert.Equal("T", gainLoss.Rows[0]["UseProjDept"]);
			Assert.Equal("F", gainLoss.Rows[1]["UseProjDept"]);
			Assert.Equal(DataRowState.Unchanged, gainLoss.Rows[2].RowState);
			Assert.True(APGainLossProjDeptForm.IsEditableColumn("ProjNo"));
			Assert.False(APGainLossProjDeptForm.IsEditableColumn("GainLossAmt"));
		}
	}
}
