/*
 * Copies one legacy purchase invoice detail row into a new purchase invoice detail. It converts
 * text, dates, amounts and flags, and resolves location, project and tax type. The project and the
 * GST rate come from the master row, and the user-defined fields are copied last.
 */
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.DataUpgrade
{
    /// <summary>
    /// Derived class from Upgrader using SQL
    /// </summary>
    public partial class UpgraderSQL : Upgrader
    {
		private void SetCommonPremierPIDetailFields(
			CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceDetail docDetail,
			System.Data.DataRow detailRow,
			System.Data.DataRow masterRow,
			UDF.UDFColumn[] detailUDFColumns,
			string checkDateMsg)
		{
			docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);
			docDetail.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
			docDetail.Location = ConvertToLocation(detailRow["Location"]);
			docDetail.Description = Convert.ToDBString(detailRow["Description"]);
			docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
			// The project is resolved from the detail row's project and job together with the
			// master row's, so the master values are there when the detail has none.
			docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);

			string discount = PreprocessDiscount(detailRow["Discount"].ToString());
			// The discount is set only when preprocessing leaves a non-empty string, so an empty
			// result keeps the detail's existing discount.
			if (discount.Length > 0)
			{
				docDetail.Discount = discount;
			}

			//Convert old GSTOption/TaxType to new tax type
			string taxType = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), false);
			// A tax type converted from the GST option takes priority. The stored TaxType column
			// is used only when conversion returns an empty string.
			if (taxType.Length > 0)
			{
				docDetail.TaxType = taxType;
			}
			else
			{
				docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);
			}
			docDetail.Transferable = Convert.ToBoolean(detailRow["Transferable"]);
			docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
			docDetail.OurPODate = ConvertToValidDBDateTime(checkDateMsg, 
				Localizer.GetString(UpgraderString.OurPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
			// A null delivery date leaves the detail's delivery date unset.
			if (detailRow["DeliveryDate"] != System.DBNull.Value)
			{
				docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);

			}
			docDetail.OurPONo = Convert.ToDBString(detailRow["OurPONo"]);
			docDetail.ForeignCharges = Convert.ToDecimal(detailRow["ForeignCharges"]);
			docDetail.LocalCharges = Convert.ToDecimal(detailRow["LocalCharges"]);
			docDetail.Duty = Convert.ToDecimal(detailRow["Duty"]);

			//Copy UDF
			CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
		}
    }
}
