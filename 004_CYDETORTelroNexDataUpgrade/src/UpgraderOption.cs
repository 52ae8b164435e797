/*
 * Plain public switches and values that Upgrader reads to decide which steps it lists and how it
 * imports. The constructor turns on all eight Upgrade... areas and both footer imports, and leaves
 * the stricter or extra behaviours off. Callers change these fields before building the
 * progression table.
 */
namespace CYDETOR.TelroNex.DataUpgrade
{
	public class UpgraderOption
	{
		public bool IsNewUpgrade;
		public bool UpgradeGLDocuments;
		public bool UpgradeARDocuments;
		public bool UpgradeAPDocuments;
		public bool UpgradeSalesDocuments;
		public bool UpgradePurchaseDocuments;
		public bool UpgradeStockDocuments;
		public bool UpgradeBankReconStatus;
		public bool UpgradeOpeningBalance;
		public bool StopWhenDocumentError;
		public bool ImportAsNormalItemWhenFullTransferFails;
		public bool ImportWriteOffAsStockAdjustment;
		public bool AlwaysUseOldSubTotal;
		public bool CopyReferenceCostToMinSalePrice;
		public bool ImportSalesFooter;
		public bool ImportPurchaseFooter;
		public bool LogDocumentNo;
		public ImportARAPOption ARAPOption;
		public int YearsOfPastYearPriceHistory;
		public bool ShowStackTrace;
		/// <summary>
		/// With these defaults a document error does not stop the run, and A/R and A/P data are
		/// always imported.
		/// </summary>
		public UpgraderOption()
		{
			IsNewUpgrade = true;
			UpgradeGLDocuments = true;
			UpgradeARDocuments = true;
			UpgradeAPDocuments = true;
			UpgradeSalesDocuments = true;
			UpgradePurchaseDocuments = true;
			UpgradeStockDocuments = true;
			UpgradeBankReconStatus = true;
			UpgradeOpeningBalance = true;
			StopWhenDocumentError = false;
			ImportAsNormalItemWhenFullTransferFails = true;
			ImportWriteOffAsStockAdjustment = false;
			ARAPOption = ImportARAPOption.AlwaysImportARAP;
			AlwaysUseOldSubTotal = false;
			CopyReferenceCostToMinSalePrice = false;
			ImportSalesFooter = true;
			ImportPurchaseFooter = true;
			LogDocumentNo = false;
			YearsOfPastYearPriceHistory = -1;
			ShowStackTrace = false;
		}
	}
}
