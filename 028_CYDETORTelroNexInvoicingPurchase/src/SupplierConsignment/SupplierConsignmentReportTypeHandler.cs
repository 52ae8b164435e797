#pragma warning disable 1591

using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
	/// <summary>
	/// The supplier consignment's report types, as the other purchase documents' handlers
	/// (GoodsReturnReportTypeHandler): the designer's sample data comes from
	/// SupplierConsignmentListingReport. The detail listing reports the same documents with their
	/// lines, so its sample is the document sample (the first documents with their lines).
	/// </summary>
	public class SupplierConsignmentReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return SupplierConsignmentListingReport.Create(dbSetting).GetReportDesignerDataSource();
		}
	}

	public class SupplierConsignmentListingReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return SupplierConsignmentListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
		}
	}

	public class SupplierConsignmentDetailListingReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return SupplierConsignmentListingReport.Create(dbSetting).GetReportDesignerDataSource();
		}
	}
}

#pragma warning restore 1591
