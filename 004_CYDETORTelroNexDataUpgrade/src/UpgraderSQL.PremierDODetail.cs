/*
 * Copies one delivery order detail row from the source data into a DeliveryOrderDetail, reading
 * item, location, description, project, discount, tax, purchase-order, date and user-defined field
 * values from the detail row and some from its master row.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.DataUpgrade
{
    using Data = CYDETOR.Data;
	public partial class UpgraderSQL: Upgrader
	{
		private void SetCommonPremierDODetailFields(DeliveryOrderDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg)
		{
			docDetail.Numbering = Data.Convert.ToDBString(detailRow["Numbering"]);
			docDetail.ItemCode = Data.Convert.ToDBString(detailRow["ItemCode"]);
			docDetail.Location = ConvertToLocation(detailRow["Location"]);
			docDetail.Description = Data.Convert.ToDBString(detailRow["Description"]);
			docDetail.FurtherDescription = Data.Convert.ToDBString(detailRow["LongDescription"]);
			
			// Both the detail row's and the master row's ProjNo and Job values are passed in, so
			// the project can depend on the header as well as the line.
			docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
			
			// The discount is assigned only when the preprocessed text is non-empty; otherwise
			// docDetail keeps whatever discount it already had.
			string discountText = PreprocessDiscount(detailRow["Discount"].ToString());
			if (discountText.Length > 0)
				docDetail.Discount = discountText;
			
			// A tax type derived from GSTOption and the master's GSTRate takes priority; the row's
			// own TaxType column is used only when that lookup returns an empty string.
			string taxTypeCodeFromGSTOption = GetGSTTaxType(detailRow["GSTOption"].ToString(),
							Data.Convert.ToDecimal(masterRow["GSTRate"]), true);
			
			if (taxTypeCodeFromGSTOption.Length > 0)
				docDetail.TaxType = taxTypeCodeFromGSTOption;
			else
				docDetail.TaxType = Data.Convert.ToDBString(detailRow["TaxType"]);
			
			docDetail.Transferable = Data.Convert.ToBoolean(detailRow["Transferable"]);
			docDetail.PrintOut = Data.Convert.ToBoolean(detailRow["PrintOut"]);
			docDetail.YourPONo = Data.Convert.ToDBString(detailRow["YourPONo"]);
			// YourPODate is read from the OrderDate column and checked through
			// ConvertToValidDBDateTime with the caller's checkDateMsg.
			docDetail.YourPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.YourPODate), 
					Data.Convert.ToDBDateTime(detailRow["OrderDate"]));
			docDetail.DeliveryDate = Data.Convert.ToDBDateTime(detailRow["DeliveryDate"]);
					
			// User-defined fields are copied into docDetail.DetailRow after all standard fields
			// are set.
			CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
		}
	}
}
