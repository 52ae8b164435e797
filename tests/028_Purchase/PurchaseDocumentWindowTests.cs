using System;
using System.Data;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using Tests.Core;
using Xunit;

namespace Tests.Purchase
{
	/// <summary>
	/// The purchase documents' list windows: the Find window's Edit Data button and the command
	/// window's Post to GL button.
	/// </summary>
	public class PurchaseDocumentWindowTests
	{
		/// <summary>
		/// The Find window starts its Edit Data window through ThreadForm by type name, with the
		/// runtime type of its command (the SQL command) and the info table as constructor types.
		/// </summary>
		[Theory]
		[InlineData(typeof(FormEditPurchaseOrderData), typeof(PurchaseOrderCommandSQL))]
		[InlineData(typeof(FormEditGoodsReceivedNoteData), typeof(GoodsReceivedNoteCommandSQL))]
		[InlineData(typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.FormEditPurchaseInvoiceData), typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceCommandSQL))]
		[InlineData(typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.FormEditPurchaseReturnData), typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.PurchaseReturnCommandSQL))]
		[InlineData(typeof(CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation.FormEditRequestQuotationData), typeof(CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation.RequestQuotationCommandSQL))]
		[InlineData(typeof(CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormEditCancelPOData), typeof(CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.CancelPOCommandSQL))]
		public void FindWindowReachesItsEditDataWindowByTypeName(Type window, Type sqlCommand)
		{
			Type found = Type.GetType(window.AssemblyQualifiedName);
			Assert.NotNull(found.GetConstructor(new[] { sqlCommand, typeof(DataTable) }));
		}

		[Fact]
		public void EditDataWindowKeepsTheDocumentKeyAndNumber()
		{
			DataTable info = new DataTable("Master");
			info.Columns.Add("DocKey", typeof(long));
			info.Columns.Add("DocNo", typeof(string));
			info.Columns.Add("Description", typeof(string));
			info.Rows.Add(1L, "PO-0001", "Office chairs");
			PurchaseOrderCommand command = (PurchaseOrderCommand)FormatterServices.GetUninitializedObject(typeof(PurchaseOrderCommandSQL));

			using (FormEditPurchaseOrderData form = new FormEditPurchaseOrderData(command, info))
			{
				Assert.Same(info, form.Table);
				Assert.Equal("Edit Purchase Order Data", form.Text);
				Assert.True(info.Columns["DocKey"].ReadOnly);
				Assert.True(info.Columns["DocNo"].ReadOnly);
				Assert.False(info.Columns["Description"].ReadOnly);
			}
		}

		[Fact]
		public void PostToGLIsOnlyForPurchaseInvoicesAndReturns()
		{
			ArgumentException refused = Assert.Throws<ArgumentException>(() => new FormPurchasePostToGL(OfflineBook.Create("Purchase028Post"), "GR"));
			Assert.Equal("docType", refused.ParamName);
		}
	}
}
