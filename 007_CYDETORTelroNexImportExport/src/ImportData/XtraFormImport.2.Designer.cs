namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    [global::CYDETOR.Application.SingleInstanceThreadForm]
    public partial class XtraFormImport : global::DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponentPart2()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(XtraFormImport));
            global::DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new global::DevExpress.XtraGrid.GridLevelNode();
            global::DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new global::DevExpress.XtraGrid.GridLevelNode();
            global::DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new global::DevExpress.XtraGrid.GridLevelNode();
            global::DevExpress.XtraGrid.GridLevelNode gridLevelNode4 = new global::DevExpress.XtraGrid.GridLevelNode();
            global::DevExpress.XtraGrid.GridLevelNode gridLevelNode5 = new global::DevExpress.XtraGrid.GridLevelNode();
            global::DevExpress.XtraGrid.GridLevelNode gridLevelNode6 = new global::DevExpress.XtraGrid.GridLevelNode();
            global::DevExpress.XtraGrid.GridLevelNode gridLevelNode7 = new global::DevExpress.XtraGrid.GridLevelNode();
            global::DevExpress.XtraGrid.GridLevelNode gridLevelNode8 = new global::DevExpress.XtraGrid.GridLevelNode();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterDebtor)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailContactCreditor)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasCreditor)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailBranchCreditor)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterCreditor)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailStockAdjustment)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlStockAdjustment)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailSASerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterStockAdjustment)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailStockIssue)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlStockIssue)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailSISerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterStockIssue)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailStockReceive)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlStockReceive)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailSRSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterStockReceive)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView28)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailStockWriteOff)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlStockWriteOff)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailWOFFSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterStockWriteOff)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView29)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailStockUOMConversion)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlStockUOMConversion)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterStockUOMConversion)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView30)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailStockUpdateCost)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlStockUpdateCost)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterStockUpdateCost)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView31)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailStockTransfer)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlStockTransfer)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailTFSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterStockTransfer)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView32)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailBOMOptional)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlStockBOMOptional)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailLinkBOMOptional)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterBOMOptional)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView39)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailStockAssemblyOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlStockAssemblyOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailAssemblyOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterStockAssemblyOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView40)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailStockAssembly)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlStockAssembly)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailAssembly)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailASMSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterStockAssembly)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView41)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailSalesQuotation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlSalesQuotation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailQTPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterSalesQuotation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailSalesOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlSalesOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailSOPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterSalesOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailDeliveryOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlDeliveryOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailDOPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailDOSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlDOSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterDeliveryOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailSalesInvoice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlSalesInvoice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailIVPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailIVSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlIVSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterSalesInvoice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailCashSale)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlCashSale)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailCSPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailCSSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlCSSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterCashSale)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailCreditNote)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlCreditNote)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailCNPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailCNSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlCNSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterCreditNote)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailDebitNote)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlDebitNote)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailDNPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailDNSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlDNSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterDebitNote)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailCancelSalesOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlCancelSalesOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailXSPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterCancelSalesOrder)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailDeliveryReturn)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlDeliveryReturn)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailDRPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailDRSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlDRSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterDeliveryReturn)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailBonusPointRedemption)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlBonusPointRedemption)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterBonusPointRedemption)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView26)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailRQ)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlRQ)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailRQPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterRQ)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailPO)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPO)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailPOPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterPO)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailGR)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlGR)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailGRPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailGRSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlGRSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterGR)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailPI)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPI)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailPIPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailPISerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlPISerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterPI)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailCP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlCP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailCPPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailCPSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlCPSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterCP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailPR)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPR)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailPRPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailPRSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlPRSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterPR)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailXP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlXP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailXPPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterXP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailGT)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlGT)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailGTPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailGTSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPackageDtlGTSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterGT)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterPackage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView37)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailUOM)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailBatch)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailReplacement)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailBOM)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailPrice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailOpening)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailItemSubCode)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailCurrencyPrice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailLocationPrice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailPosSalesTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosSalesTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPayment)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailDelivery)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailPromotion)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterPosSalesTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView25)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView33)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailItemRate)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosCommission)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailItemTypeRate)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailItemGroupRate)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosCommission)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView48)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailUsersGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasUsers)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailUserSalesAgent)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailUserPurchaseAgent)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterUsers)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView21)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailSerialNo)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasItemSerialNo)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterItemSerialNo)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView45)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailCsgn)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlCsgn)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailCsgnSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterCsgn)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView60)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView61)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvDetailSupplierCsgn)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlSupplierCsgn)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvSubDetailSupplierCsgnSerialNoTrans)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterSupplierCsgn)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView64)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView65)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView66)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPromotionDtl)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gctrPosPromotion)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPromotionItemGroupDtl)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPromotionItemTypeDtl)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPromotionMixMatch)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPromotionMixMatchDtl)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPromotionPWP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPromotionPWPDtl)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPromotion)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView62)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvVoucherDetail)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosVoucher)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvVoucherLocation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosVoucher)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView70)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvAutoPromptDetail)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosAutoPrompt)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosAutoPrompt)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView72)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosSubMenu)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosFastSelectionMenu)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosSubMenuItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosMenu)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView74)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasSalesAgent)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterSalesAgent)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.panBrowse)).BeginInit();
            this.panBrowse.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtFilename.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.panData)).BeginInit();
            this.panData.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.xtraTabCtlMain)).BeginInit();
            this.xtraTabCtlMain.SuspendLayout();
            this.xtraTabPgXMLInfo.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtCompletedVersion.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlSummary)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtActualDataStartDate.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtFiscalYearStartDate.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtCreatedApplication.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtProduct.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtCreatedBy.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtVersion.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtCreatedDateTime.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtRemark.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.txtedtCompany.Properties)).BeginInit();
            this.xtraTabPgGL.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.xtraTabCtlGL)).BeginInit();
            this.xtraTabCtlGL.SuspendLayout();
            this.xtraTabPgDocGLCashBook.SuspendLayout();
            this.xtraTabPgDocGLJE.SuspendLayout();
            this.xtraTabPgAR.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.xtraTabCtlAR)).BeginInit();
            this.xtraTabCtlAR.SuspendLayout();
            this.xtraTabPgDocARInvoice.SuspendLayout();
            this.xtraTabPgDocARPayment.SuspendLayout();
            this.xtraTabPgDocARDN.SuspendLayout();
            this.xtraTabPgDocARCN.SuspendLayout();
            this.xtraTabPgDocARRefund.SuspendLayout();
            this.xtraTabPgDocARDeposit.SuspendLayout();
            this.xtraTabPgDocARAPContra.SuspendLayout();
            this.xtraTabPgAP.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.xtraTabCtlAP)).BeginInit();
            this.xtraTabCtlAP.SuspendLayout();
            this.xtraTabPgDocAPInvoice.SuspendLayout();
            this.xtraTabPgDocAPPayment.SuspendLayout();
            this.xtraTabPgDocAPDN.SuspendLayout();
            this.xtraTabPgDocAPCN.SuspendLayout();
            this.xtraTabPgDocAPRefund.SuspendLayout();
            this.xtraTabPgDocAPDeposit.SuspendLayout();
            this.xtraTabPgStock.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.xtraTabCtlStock)).BeginInit();
            this.xtraTabCtlStock.SuspendLayout();
            this.xtraTabPgDocStockAdjustment.SuspendLayout();
            this.xtraTabPgDocStockIssue.SuspendLayout();
            this.xtraTabPgDocStockReceive.SuspendLayout();
            this.xtraTabPgDocStockWriteOff.SuspendLayout();
            this.xtraTabPgDocStockUOMConversion.SuspendLayout();
            this.xtraTabPgDocStockUpdateCost.SuspendLayout();
            this.xtraTabPgDocStockTransfer.SuspendLayout();
            this.xtraTabPgDocStockBOMOptional.SuspendLayout();
            this.xtraTabPgDocStockAssemblyOrder.SuspendLayout();
            this.xtraTabPgDocStockAssembly.SuspendLayout();
            this.xtraTabPgSales.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.xtraTabCtlSales)).BeginInit();
            this.xtraTabCtlSales.SuspendLayout();
            this.xtraTabPgDocSalesQuotation.SuspendLayout();
            this.xtraTabPgDocSalesOrder.SuspendLayout();
            this.xtraTabPgDocDeliveryOrder.SuspendLayout();
            this.xtraTabPgDocSalesInvoice.SuspendLayout();
            this.xtraTabPgDocCashSale.SuspendLayout();
            this.xtraTabPgDocCreditNote.SuspendLayout();
            this.xtraTabPgDocDebitNote.SuspendLayout();
            this.xtraTabPgDocCancelSalesOrder.SuspendLayout();
            this.xtraTabPgDocDeliveryReturn.SuspendLayout();
            this.xtraTabPgDocBonusPointRedemption.SuspendLayout();
            this.xtraTabPgDocCsgn.SuspendLayout();
            this.xtraTabPgPurchase.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.xtraTabCtlPurchase)).BeginInit();
            this.xtraTabCtlPurchase.SuspendLayout();
            this.xtraTabPgDocRequestQuotation.SuspendLayout();
            this.xtraTabPgDocPurchaseOrder.SuspendLayout();
            this.xtraTabPgDocGoodsReceivedNote.SuspendLayout();
            this.xtraTabPgDocPurchaseInvoice.SuspendLayout();
            this.xtraTabPgDocCashPurchase.SuspendLayout();
            this.xtraTabPgDocPurchaseReturn.SuspendLayout();
            this.xtraTabPgDocCancelPO.SuspendLayout();
            this.xtraTabPgDocGoodsReturn.SuspendLayout();
            this.xtraTabPageDocSupplierCsgn.SuspendLayout();
            this.xtraTabPgDocumentMaster.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.xtraTabCtlMasterDoc)).BeginInit();
            this.xtraTabCtlMasterDoc.SuspendLayout();
            this.xtraTabPgMasSalesAgent.SuspendLayout();
            this.xtraTabPgMasAccount.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasAccount)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterAccount)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.xtraTabPgMasAssetLink.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasAssetLink)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterAssetLink)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView23)).BeginInit();
            this.xtraTabPgMasAccType.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasAccType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterAccType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.xtraTabPgMasArea.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasArea)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterArea)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            this.xtraTabPgMasCNType.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasCNType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterCNType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.xtraTabPgMasCreditor.SuspendLayout();
            this.xtraTabPgMasCreditorType.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasCreditorType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterCreditorType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView12)).BeginInit();
            this.xtraTabPgMasCurrency.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasCurrency)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterCurrency)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            this.xtraTabPgMasDebtor.SuspendLayout();
            this.xtraTabPgMasDebtorType.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasDebtorType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterDebtorType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
            this.xtraTabPgMasDept.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasDept)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterDepartment)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView15)).BeginInit();
            this.xtraTabPgMasDisplayTerm.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasDisplayTerm)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterDisplayTerm)).BeginInit();
            this.xtraTabPgMasDNType.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasDNType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterDNType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView16)).BeginInit();
            this.xtraTabPgMasDocNoFormat.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasDocNoFormat)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterDocNoFormat)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView18)).BeginInit();
            this.xtraTabPgMasFontStyle.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasFontStyle)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterFontStyle)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView35)).BeginInit();
            this.xtraTabPgMasFooter.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasFooter)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterFooter)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView47)).BeginInit();
            this.xtraTabPgMasItem.SuspendLayout();
            this.xtraTabPgMasItemBrand.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasItemBrand)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterItemBrand)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView42)).BeginInit();
            this.xtraTabPgMasItemCurrencyPrice.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasItemCurrencyPrice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterItemCurrencyPrice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView57)).BeginInit();
            this.xtraTabPgMasItemGroup.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasItemGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterItemGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView43)).BeginInit();
            this.xtraTabPgMasItemLocationPrice.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasItemLocationPrice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterItemLocationPrice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView56)).BeginInit();
            this.xtraTabPgMasItemModel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasItemModel)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterItemModel)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView44)).BeginInit();
            this.xtraTabPgMasItemSerialNumber.SuspendLayout();
            this.xtraTabPgMasItemType.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasItemType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterItemType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView46)).BeginInit();
            this.xtraTabPgMasJournalType.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasJournalType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterJournalType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
            this.xtraTabPgMasLocation.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasLocation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterLocation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView17)).BeginInit();
            this.xtraTabPgMasPackage.SuspendLayout();
            this.xtraTabPgMasPaymentMethod.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasPaymentMethod)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterPaymentMethod)).BeginInit();
            this.xtraTabPgMasPostingAccGroup.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasPostAccGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterPostAccGroup)).BeginInit();
            this.xtraTabPgMasPriceCategory.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasPriceCateg)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterPriceCateg)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView20)).BeginInit();
            this.xtraTabPgMasProject.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasProject)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterProject)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView22)).BeginInit();
            this.xtraTabPgMasPurchaseAgent.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasPurchaseAgent)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterPurchaseAgent)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView19)).BeginInit();
            this.xtraTabPgMasStockSet.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasStockSet)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterStockSet)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView24)).BeginInit();
            this.xtraTabPgMasShippingMethod.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasShippingMethod)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterShippingMethod)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView38)).BeginInit();
            this.xtraTabPgMasTaxType.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasTaxType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterTaxType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView14)).BeginInit();
            this.xtraTabPgMasUsers.SuspendLayout();
            this.xtraTabPgMasUserAccessRight.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasAccessRight)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterAccessRight)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView59)).BeginInit();
            this.xtraTabPgMasUserGroup.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasUserGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterUserGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView58)).BeginInit();
            this.xtraTabPgMasMember.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasMember)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterMember)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView68)).BeginInit();
            this.xtraTabPgMasMemberType.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasMemberType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterMemberType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView67)).BeginInit();
            this.xtraTabPgMasRace.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasRace)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterRace)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView63)).BeginInit();
            this.xtraTabPgMasWithholdingTax.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlMasWithholdingTax)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvMasterWithholdingTax)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView75)).BeginInit();
            this.xtraTabPgPos.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.xtraTabCtlPos)).BeginInit();
            this.xtraTabCtlPos.SuspendLayout();
            this.xtraTabPgPosSalesTrans.SuspendLayout();
            this.xtraTabPgPosCashInOutTrans.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosCashInOut)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosCashInOut)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView27)).BeginInit();
            this.xtraTabPgPosCloseCashTrans.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosCloseCounter)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosCloseCounter)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView34)).BeginInit();
            this.xtraTabPgPosCommission.SuspendLayout();
            this.xtraTabPgPosCreditCard.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosCreditCard)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosCreditCard)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView49)).BeginInit();
            this.xtraTabPgPosDebitCard.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosDebitCard)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosDebitCard)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView69)).BeginInit();
            this.xtraTabPgPosVoucher.SuspendLayout();
            this.xtraTabPgPosPromoter.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosPromoter)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosPromoter)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView50)).BeginInit();
            this.xtraTabPgPosTable.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosTable)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosTable)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView51)).BeginInit();
            this.xtraTabPgPosTerminal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosTerminal)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosTerminal)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView52)).BeginInit();
            this.xtraTabPgPosTerminalProfile.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosTerminalProfile)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosTerminalProfile)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView53)).BeginInit();
            this.xtraTabPgPosUser.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosUser)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosUser)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView54)).BeginInit();
            this.xtraTabPgPosUserGroup.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosUserGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosUserGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView55)).BeginInit();
            this.xtraTabPgPosPromotion.SuspendLayout();
            this.xtraTabPgPosPricePlan.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosPricePlan)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosPricePlan)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView71)).BeginInit();
            this.xtraTabPgPosAutoPrompt.SuspendLayout();
            this.xtraTabPgPosMemberPrice.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosMemberPrice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosMemberPrice)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView73)).BeginInit();
            this.xtraTabPgPosFastSelectionMenu.SuspendLayout();
            this.xtraTabPgPosStaffAttendance.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gCtlPosStaffAttendance)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvPosStaffAttendance)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.panImport)).BeginInit();
            this.panImport.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.progressBarCtlTable.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvWithholdingTaxGLCashBook)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetailARInvoice
            //
            this.gvDetailARInvoice.GridControl = this.gCtlARInvoice;
            this.gvDetailARInvoice.Name = "gvDetailARInvoice";
            this.gvDetailARInvoice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailARInvoice.OptionsBehavior.Editable = false;
            // 
            // gCtlARInvoice
            // 
            resources.ApplyResources(this.gCtlARInvoice, "gCtlARInvoice");
            this.gCtlARInvoice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlARInvoice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlARInvoice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlARInvoice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlARInvoice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvDetailARInvoice;
            gridLevelNode1.RelationName = "Detail";
            this.gCtlARInvoice.LevelTree.Nodes.AddRange(new global::DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gCtlARInvoice.MainView = this.gvMasterARInvoice;
            this.gCtlARInvoice.Name = "gCtlARInvoice";
            this.gCtlARInvoice.UseEmbeddedNavigator = true;
            this.gCtlARInvoice.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterARInvoice,
            this.gvDetailARInvoice});
            //
            // gvMasterARInvoice
            //
            this.gvMasterARInvoice.GridControl = this.gCtlARInvoice;
            this.gvMasterARInvoice.Name = "gvMasterARInvoice";
            this.gvMasterARInvoice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterARInvoice.OptionsBehavior.Editable = false;
            this.gvMasterARInvoice.OptionsView.ShowFooter = true;

            this.gvDetailGLCashBook.GridControl = this.gCtlGLCashBook;
            this.gvDetailGLCashBook.Name = "gvDetailGLCashBook";
            this.gvDetailGLCashBook.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailGLCashBook.OptionsBehavior.Editable = false;
            // 
            // gCtlGLCashBook
            // 
            resources.ApplyResources(this.gCtlGLCashBook, "gCtlGLCashBook");
            this.gCtlGLCashBook.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlGLCashBook.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlGLCashBook.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlGLCashBook.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlGLCashBook.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode2.LevelTemplate = this.gvDetailGLCashBook;
            gridLevelNode2.RelationName = "Detail";
            gridLevelNode3.LevelTemplate = this.gvPaymentDetailGLCashBook;
            gridLevelNode4.LevelTemplate = this.gvWithholdingTaxGLCashBook;
            gridLevelNode4.RelationName = "Withholding Tax Detail";
            gridLevelNode3.Nodes.AddRange(new global::DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode4});
            gridLevelNode3.RelationName = "Payment Detail";
            this.gCtlGLCashBook.LevelTree.Nodes.AddRange(new global::DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2,
            gridLevelNode3});
            this.gCtlGLCashBook.MainView = this.gvMasterGLCashBook;
            this.gCtlGLCashBook.Name = "gCtlGLCashBook";
            this.gCtlGLCashBook.UseEmbeddedNavigator = true;
            this.gCtlGLCashBook.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPaymentDetailGLCashBook,
            this.gvMasterGLCashBook,
            this.gvDetailGLCashBook,
            this.gvWithholdingTaxGLCashBook});
            //
            // gvPaymentDetailGLCashBook
            //
            this.gvPaymentDetailGLCashBook.GridControl = this.gCtlGLCashBook;
            this.gvPaymentDetailGLCashBook.Name = "gvPaymentDetailGLCashBook";
            this.gvPaymentDetailGLCashBook.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPaymentDetailGLCashBook.OptionsBehavior.Editable = false;
            //
            // gvMasterGLCashBook
            //
            this.gvMasterGLCashBook.GridControl = this.gCtlGLCashBook;
            this.gvMasterGLCashBook.Name = "gvMasterGLCashBook";
            this.gvMasterGLCashBook.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterGLCashBook.OptionsBehavior.Editable = false;
            this.gvMasterGLCashBook.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvMasterGLCashBook.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterGLCashBook.OptionsView.ShowFooter = true;

            this.gvDetailGLJE.GridControl = this.gCtlGLJE;
            this.gvDetailGLJE.Name = "gvDetailGLJE";
            this.gvDetailGLJE.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailGLJE.OptionsBehavior.Editable = false;
            // 
            // gCtlGLJE
            // 
            resources.ApplyResources(this.gCtlGLJE, "gCtlGLJE");
            this.gCtlGLJE.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlGLJE.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlGLJE.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlGLJE.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlGLJE.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode5.LevelTemplate = this.gvDetailGLJE;
            gridLevelNode5.RelationName = "Detail";
            this.gCtlGLJE.LevelTree.Nodes.AddRange(new global::DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode5});
            this.gCtlGLJE.MainView = this.gvMasterGLJE;
            this.gCtlGLJE.Name = "gCtlGLJE";
            this.gCtlGLJE.UseEmbeddedNavigator = true;
            this.gCtlGLJE.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterGLJE,
            this.gridView10,
            this.gvDetailGLJE});
            //
            // gvMasterGLJE
            //
            this.gvMasterGLJE.GridControl = this.gCtlGLJE;
            this.gvMasterGLJE.Name = "gvMasterGLJE";
            this.gvMasterGLJE.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterGLJE.OptionsBehavior.Editable = false;
            this.gvMasterGLJE.OptionsView.ShowFooter = true;
            //
            // gridView10
            //
            this.gridView10.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9});
            this.gridView10.GridControl = this.gCtlGLJE;
            this.gridView10.Name = "gridView10";
            // 
            // gridColumn9
            // 
            resources.ApplyResources(this.gridColumn9, "gridColumn9");
            this.gridColumn9.Name = "gridColumn9";

            this.gvDetailARPayment.GridControl = this.gCtlARPayment;
            this.gvDetailARPayment.Name = "gvDetailARPayment";
            this.gvDetailARPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailARPayment.OptionsBehavior.Editable = false;
            // 
            // gCtlARPayment
            // 
            resources.ApplyResources(this.gCtlARPayment, "gCtlARPayment");
            this.gCtlARPayment.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlARPayment.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlARPayment.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlARPayment.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlARPayment.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode6.LevelTemplate = this.gvDetailARPayment;
            gridLevelNode7.LevelTemplate = this.gvWithholdingTaxARPayment;
            gridLevelNode7.RelationName = "Withholding Tax Detail";
            gridLevelNode6.Nodes.AddRange(new global::DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode7});
            gridLevelNode6.RelationName = "Detail";
            gridLevelNode8.LevelTemplate = this.gvKnockOffARPayment;
            gridLevelNode8.RelationName = "Knock Off Detail";
            this.gCtlARPayment.LevelTree.Nodes.AddRange(new global::DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode6,
            gridLevelNode8});
            this.gCtlARPayment.MainView = this.gvMasterARPayment;
            this.gCtlARPayment.Name = "gCtlARPayment";
            this.gCtlARPayment.UseEmbeddedNavigator = true;
            this.gCtlARPayment.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKnockOffARPayment,
            this.gvMasterARPayment,
            this.gvWithholdingTaxARPayment,
            this.gvDetailARPayment});
            //
            // gvKnockOffARPayment
            //
            this.gvKnockOffARPayment.GridControl = this.gCtlARPayment;
        }
    }
}
