/*
 * Each test fills a fresh criteria object, calls BuildSQL with an empty parameter list, and checks
 * both the returned condition text and the parameters it added. The theory runs the DocNo field
 * over eight criteria types. The two facts cover two fields together and no field set.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing.Purchase.CancelPO;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.Purchase
{
	/// <summary>
	/// The quick search of each purchase document's find window: what is typed goes into a
	/// parameter, matched with LIKE on the document's own table, the fields joined with AND unless the window asks for any.
	/// </summary>
	public class PurchaseFindCriteriaTests
	{
		[Theory]
		[InlineData(typeof(RequestQuotationCriteria), "RQ")]
		[InlineData(typeof(PurchaseOrderCriteria), "PO")]
		[InlineData(typeof(PurchaseInvoiceCriteria), "PI")]
		[InlineData(typeof(CashPurchaseCriteria), "CP")]
		[InlineData(typeof(PurchaseReturnCriteria), "PR")]
		[InlineData(typeof(GoodsReturnCriteria), "GT")]
		[InlineData(typeof(CancelPOCriteria), "XP")]
		[InlineData(typeof(SupplierConsignmentCriteria), "A")]
		public void DocumentNoSearchReadsTheDocumentsTable(Type criteriaType, string table)
		{
			// Created by reflection, so each criteria type needs a public parameterless
			// constructor. The cast to SearchCriteria reaches BuildSQL.
			SearchCriteria criteria = (SearchCriteria)Activator.CreateInstance(criteriaType);
			// DocNo is looked up by name on the concrete type.
			criteriaType.GetProperty("DocNo").SetValue(criteria, "0012", null);

			List<SqlParameter> parameters = new List<SqlParameter>();
			// Traced for "PO": "((PO.DocNo LIKE '%' + @PODocNo + '%'))". The typed value never
			// appears in the SQL, only the parameter name does.
			Assert.Equal(string.Format("(({0}.DocNo LIKE '%' + @{0}DocNo + '%'))", table), criteria.BuildSQL(parameters));
			// Assert.Single proves one field adds exactly one parameter, holding the typed text
			// without the % wildcards.
			Assert.Equal("0012", Assert.Single(parameters).Value);
		}

		[Fact]
		public void PurchaseOrderSearchJoinsItsFieldsAndMatchesDatesInTheTypedStyle()
		{
			PurchaseOrderCriteria criteria = new PurchaseOrderCriteria();
			// The flag starts true, yet the expected SQL has no condition for it, so BuildSQL
			// leaves it out of this text.
			Assert.True(criteria.ShowOnlyOutstanding);
			criteria.CreditorCode = "400-A001";
			// The date is typed as dd.mm.yyyy, which matches CONVERT style 104 in the expected
			// SQL, so LIKE compares text in the same form.
			criteria.DocDate = "13.12.2026";

			List<SqlParameter> parameters = new List<SqlParameter>();
			Assert.Equal("((PO.CreditorCode LIKE '%' + @POCreditorCode + '%') AND (CONVERT(CHAR(10), PO.DocDate, 104) LIKE '%' + @PODocDate + '%'))",
				criteria.BuildSQL(parameters));
			Assert.Equal(2, parameters.Count);
		}

		[Fact]
		public void NothingTypedBuildsNoCondition()
		{
			List<SqlParameter> parameters = new List<SqlParameter>();
			// With nothing set, BuildSQL returns an empty string, not "()".
			Assert.Equal("", new PurchaseInvoiceCriteria().BuildSQL(parameters));
			Assert.Empty(parameters);
		}
	}
}
