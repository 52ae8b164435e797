using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ImportExport.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
	public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm
    {
        DBSetting myDBSetting;
        /// <summary>
        /// This is the total row count read from the loaded file, used as the progress bar maximum
        /// when importing. It is zero until the first successful load.
        /// </summary>
        int myMaxRc;
        XMLConverter myXmlConverter;
        /// <summary>
        /// This is true only while an import is running. It blocks form closing and grid
        /// double-clicks.
        /// </summary>
        bool myIsImporting;
        XmlCreator myXmlCreator;
        /// <summary>
        /// This is set once in the constructor from the existence of the SalesTrans table. All POS
        /// tagging, importing and double-click wiring depends on it.
        /// </summary>
        bool myIsPosTableInstalled = false;
        /// <summary>
        /// This is decided from the file's exporter group on each load. It must pass the category
        /// check before any grid is tagged.
        /// </summary>
        ImportCriteria myImportCriteria;
        /// <summary>
        /// This is the fiscal year read on form load. Its begin date fills the fiscal year start
        /// field.
        /// </summary>
        FiscalYear myFiscalYear;

        System.ComponentModel.IContainer components = null;
        DevExpress.XtraTab.XtraTabPage xtraTabPgDocumentMaster;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterARPayment;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterARDN;
        DevExpress.XtraTab.XtraTabControl xtraTabCtlMasterDoc;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasSalesAgent;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasDebtor;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterARInvoice;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailARInvoice;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailGLCashBook;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterGLCashBook;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterGLJE;
        DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailGLJE;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailARPayment;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailARDN;
        DevExpress.XtraGrid.Views.Grid.GridView gvKnockOffARPayment;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailARCN;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterARCN;
        DevExpress.XtraGrid.Views.Grid.GridView gvKnockOffARCN;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailARRefund;
        DevExpress.XtraGrid.Views.Grid.GridView gvKnockOffARRefund;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterARRefund;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailARDeposit;
        DevExpress.XtraGrid.Views.Grid.GridView gvRefundARDeposit;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterARDeposit;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailAPInvoice;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterAPInvoice;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailAPPayment;
        DevExpress.XtraGrid.Views.Grid.GridView gvKnockOffAPPayment;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterAPPayment;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailAPCN;
        DevExpress.XtraGrid.Views.Grid.GridView gvKnockOffAPCN;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterAPCN;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailAPRefund;
        DevExpress.XtraGrid.Views.Grid.GridView gvKnockOffAPRefund;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterAPRefund;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailAPDeposit;
        DevExpress.XtraGrid.Views.Grid.GridView gvRefundAPDeposit;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterAPDeposit;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterAPDN;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailAPDN;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasAccount;
        DevExpress.XtraGrid.GridControl gCtlMasAccount;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterAccount;
        DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasAccType;
        DevExpress.XtraGrid.GridControl gCtlMasAccType;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterAccType;
        DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasArea;
        DevExpress.XtraGrid.GridControl gCtlMasArea;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterArea;
        DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasCNType;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasCreditor;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasCreditorType;
        DevExpress.XtraGrid.GridControl gCtlMasCNType;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterCNType;
        DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        DevExpress.XtraGrid.GridControl gCtlMasCreditorType;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterCreditorType;
        DevExpress.XtraGrid.Views.Grid.GridView gridView12;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasCurrency;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasDebtorType;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasDept;
        DevExpress.XtraGrid.GridControl gCtlMasCurrency;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterCurrency;
        DevExpress.XtraGrid.Views.Grid.GridView gridView8;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        DevExpress.XtraGrid.GridControl gCtlMasDebtorType;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterDebtorType;
        DevExpress.XtraGrid.Views.Grid.GridView gridView13;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        DevExpress.XtraGrid.GridControl gCtlMasDept;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterDepartment;
        DevExpress.XtraGrid.Views.Grid.GridView gridView15;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasDisplayTerm;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasDNType;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasDocNoFormat;
        DevExpress.XtraGrid.GridControl gCtlMasDisplayTerm;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterDisplayTerm;
        DevExpress.XtraGrid.GridControl gCtlMasDNType;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterDNType;
        DevExpress.XtraGrid.Views.Grid.GridView gridView16;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        DevExpress.XtraGrid.GridControl gCtlMasDocNoFormat;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterDocNoFormat;
        DevExpress.XtraGrid.Views.Grid.GridView gridView18;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasJournalType;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasPostingAccGroup;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasPriceCategory;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasProject;
        DevExpress.XtraGrid.GridControl gCtlMasJournalType;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterJournalType;
        DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        DevExpress.XtraGrid.GridControl gCtlMasPostAccGroup;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterPostAccGroup;
        DevExpress.XtraGrid.GridControl gCtlMasPriceCateg;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterPriceCateg;
        DevExpress.XtraGrid.Views.Grid.GridView gridView20;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        DevExpress.XtraGrid.GridControl gCtlMasProject;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterProject;
        DevExpress.XtraGrid.Views.Grid.GridView gridView22;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasPaymentMethod;
        DevExpress.XtraGrid.GridControl gCtlMasPaymentMethod;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterPaymentMethod;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasPurchaseAgent;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasTaxType;
        DevExpress.XtraGrid.GridControl gCtlMasPurchaseAgent;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterPurchaseAgent;
        DevExpress.XtraGrid.Views.Grid.GridView gridView19;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        DevExpress.XtraGrid.GridControl gCtlMasTaxType;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterTaxType;
        DevExpress.XtraGrid.Views.Grid.GridView gridView14;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailARKnockOff;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailAPKnockOff;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterARAPContra;
        DevExpress.XtraGrid.Views.Grid.GridView gvPaymentDetailGLCashBook;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasLocation;
        DevExpress.XtraGrid.GridControl gCtlMasLocation;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterLocation;
        DevExpress.XtraGrid.Views.Grid.GridView gridView17;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasUsers;
        DevExpress.XtraGrid.GridControl gCtlMasUsers;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterUsers;
        DevExpress.XtraGrid.Views.Grid.GridView gridView21;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasAssetLink;
        DevExpress.XtraGrid.GridControl gCtlMasAssetLink;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterAssetLink;
        DevExpress.XtraGrid.Views.Grid.GridView gridView23;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn26;
        DevExpress.XtraEditors.PanelControl panImport;
        DevExpress.XtraEditors.ProgressBarControl progressBarCtlTable;
        DevExpress.XtraEditors.SimpleButton sBtnImportData;
        DevExpress.XtraEditors.LabelControl labelControl12;
        DevExpress.XtraEditors.LabelControl lblTablePercentage;
        DevExpress.XtraEditors.LabelControl lblTableStatus;
        DevExpress.XtraGrid.GridControl gCtlMasDebtor;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailContact;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailBranch;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterDebtor;
        DevExpress.XtraGrid.GridControl gCtlMasCreditor;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailContactCreditor;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailBranchCreditor;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterCreditor;
        DevExpress.XtraBars.BarManager barManager1;
        DevExpress.XtraBars.Bar bar1;
        DevExpress.XtraBars.BarSubItem barSubItem1;
        DevExpress.XtraBars.BarDockControl barDockControlTop;
        DevExpress.XtraBars.BarDockControl barDockControlBottom;
        DevExpress.XtraBars.BarDockControl barDockControlLeft;
        DevExpress.XtraBars.BarDockControl barDockControlRight;
        DevExpress.XtraBars.BarCheckItem barChkShowStackTrack;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailStockAdjustment;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailSASerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterStockAdjustment;
        DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailStockIssue;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailSISerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterStockIssue;
        DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailStockReceive;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailSRSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterStockReceive;
        DevExpress.XtraGrid.Views.Grid.GridView gridView28;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailStockWriteOff;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailWOFFSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterStockWriteOff;
        DevExpress.XtraGrid.Views.Grid.GridView gridView29;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailStockUOMConversion;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterStockUOMConversion;
        DevExpress.XtraGrid.Views.Grid.GridView gridView30;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailStockUpdateCost;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterStockUpdateCost;
        DevExpress.XtraGrid.Views.Grid.GridView gridView31;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailStockTransfer;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailTFSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterStockTransfer;
        DevExpress.XtraGrid.Views.Grid.GridView gridView32;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailBOMOptional;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailLinkBOMOptional;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterBOMOptional;
        DevExpress.XtraGrid.Views.Grid.GridView gridView39;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailStockAssemblyOrder;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailAssemblyOrder;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterStockAssemblyOrder;
        DevExpress.XtraGrid.Views.Grid.GridView gridView40;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailStockAssembly;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailAssembly;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailASMSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterStockAssembly;
        DevExpress.XtraGrid.Views.Grid.GridView gridView41;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailSalesQuotation;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailQTPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterSalesQuotation;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailSalesOrder;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailSOPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterSalesOrder;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailDeliveryOrder;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailDOPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailDOSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlDOSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterDeliveryOrder;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailSalesInvoice;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailIVPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailIVSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlIVSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterSalesInvoice;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailCashSale;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailCSPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailCSSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlCSSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterCashSale;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailCreditNote;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailCNPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailCNSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlCNSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterCreditNote;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailDebitNote;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailDNPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailDNSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlDNSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterDebitNote;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailCancelSalesOrder;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailXSPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterCancelSalesOrder;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailDeliveryReturn;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailDRPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailDRSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlDRSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterDeliveryReturn;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailBonusPointRedemption;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterBonusPointRedemption;
        DevExpress.XtraGrid.Views.Grid.GridView gridView26;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailRQ;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailRQPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterRQ;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailPO;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailPOPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterPO;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailGR;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailGRPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailGRSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlGRSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterGR;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailPI;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailPIPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailPISerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlPISerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterPI;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailCP;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailCPPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailCPSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlCPSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterCP;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailPR;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailPRPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailPRSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlPRSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterPR;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailXP;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailXPPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterXP;
        DevExpress.XtraTab.XtraTabPage xtraTabPgDocGoodsReturn;
        DevExpress.XtraGrid.GridControl gCtlGT;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailGT;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailGTPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailGTSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvPackageDtlGTSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterGT;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasFontStyle;
        DevExpress.XtraGrid.GridControl gCtlMasFontStyle;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterFontStyle;
        DevExpress.XtraGrid.Views.Grid.GridView gridView35;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn29;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasPackage;
        DevExpress.XtraGrid.GridControl gCtlMasPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterPackage;
        DevExpress.XtraGrid.Views.Grid.GridView gridView37;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn30;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasShippingMethod;
        DevExpress.XtraGrid.GridControl gCtlMasShippingMethod;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterShippingMethod;
        DevExpress.XtraGrid.Views.Grid.GridView gridView38;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn31;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasFooter;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasItem;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasItemBrand;
        DevExpress.XtraGrid.GridControl gCtlMasItem;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailUOM;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailBatch;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailReplacement;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailBOM;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailPrice;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailOpening;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailCurrencyPrice;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailSerialNoTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterItem;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasItemGroup;
        DevExpress.XtraGrid.GridControl gCtlMasItemBrand;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterItemBrand;
        DevExpress.XtraGrid.Views.Grid.GridView gridView42;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        DevExpress.XtraGrid.GridControl gCtlMasItemGroup;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterItemGroup;
        DevExpress.XtraGrid.Views.Grid.GridView gridView43;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasItemModel;
        DevExpress.XtraGrid.GridControl gCtlMasItemModel;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterItemModel;
        DevExpress.XtraGrid.Views.Grid.GridView gridView44;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn27;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasItemSerialNumber;
        DevExpress.XtraGrid.GridControl gCtlMasItemSerialNo;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterItemSerialNo;
        DevExpress.XtraGrid.Views.Grid.GridView gridView45;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn32;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasItemType;
        DevExpress.XtraGrid.GridControl gCtlMasItemType;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterItemType;
        DevExpress.XtraGrid.Views.Grid.GridView gridView46;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn33;
        DevExpress.XtraGrid.GridControl gCtlMasFooter;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterFooter;
        DevExpress.XtraGrid.Views.Grid.GridView gridView47;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn34;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailLocationPrice;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasStockSet;
        DevExpress.XtraGrid.GridControl gCtlMasStockSet;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterStockSet;
        DevExpress.XtraGrid.Views.Grid.GridView gridView24;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn35;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPos;
        DevExpress.XtraTab.XtraTabControl xtraTabCtlPos;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosSalesTrans;
        DevExpress.XtraGrid.GridControl gCtlPosSalesTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailPosSalesTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterPosSalesTrans;
        DevExpress.XtraGrid.Views.Grid.GridView gridView25;
        DevExpress.XtraGrid.Views.Grid.GridView gridView33;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosCashInOutTrans;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosCloseCashTrans;
        DevExpress.XtraGrid.GridControl gCtlPosCashInOut;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosCashInOut;
        DevExpress.XtraGrid.Views.Grid.GridView gridView27;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn36;
        DevExpress.XtraGrid.GridControl gCtlPosCloseCounter;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosCloseCounter;
        DevExpress.XtraGrid.Views.Grid.GridView gridView34;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn37;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosCommission;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosCreditCard;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosPromoter;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosTable;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosTerminal;
        DevExpress.XtraGrid.GridControl gCtlPosCommission;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosCommission;
        DevExpress.XtraGrid.Views.Grid.GridView gridView48;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn38;
        DevExpress.XtraGrid.GridControl gCtlPosCreditCard;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosCreditCard;
        DevExpress.XtraGrid.Views.Grid.GridView gridView49;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn39;
        DevExpress.XtraGrid.GridControl gCtlPosPromoter;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosPromoter;
        DevExpress.XtraGrid.Views.Grid.GridView gridView50;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn40;
        DevExpress.XtraGrid.GridControl gCtlPosTable;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosTable;
        DevExpress.XtraGrid.Views.Grid.GridView gridView51;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn41;
        DevExpress.XtraGrid.GridControl gCtlPosTerminal;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosTerminal;
        DevExpress.XtraGrid.Views.Grid.GridView gridView52;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn42;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosTerminalProfile;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosUser;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosUserGroup;
        DevExpress.XtraGrid.GridControl gCtlPosTerminalProfile;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosTerminalProfile;
        DevExpress.XtraGrid.Views.Grid.GridView gridView53;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn43;
        DevExpress.XtraGrid.GridControl gCtlPosUser;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosUser;
        DevExpress.XtraGrid.Views.Grid.GridView gridView54;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn44;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailItemRate;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailItemTypeRate;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailItemGroupRate;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasItemLocationPrice;
        DevExpress.XtraGrid.GridControl gCtlMasItemLocationPrice;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterItemLocationPrice;
        DevExpress.XtraGrid.Views.Grid.GridView gridView56;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn46;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasItemCurrencyPrice;
        DevExpress.XtraGrid.GridControl gCtlMasItemCurrencyPrice;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterItemCurrencyPrice;
        DevExpress.XtraGrid.Views.Grid.GridView gridView57;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn47;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailUsersGroup;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasUserGroup;
        DevExpress.XtraGrid.GridControl gCtlMasUserGroup;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterUserGroup;
        DevExpress.XtraGrid.Views.Grid.GridView gridView58;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn48;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasUserAccessRight;
        DevExpress.XtraGrid.GridControl gCtlMasAccessRight;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterAccessRight;
        DevExpress.XtraGrid.Views.Grid.GridView gridView59;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn49;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailUserSalesAgent;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailUserPurchaseAgent;
        CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailSerialNo;
        DevExpress.XtraBars.BarButtonItem barButtonItem2;
        DevExpress.XtraBars.BarButtonItem barButtonItem1;
        DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        DevExpress.XtraGrid.Views.Grid.GridView gridView60;
        DevExpress.XtraGrid.Views.Grid.GridView gridView61;
        DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailCsgnSerialNoTrans;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasRace;
        DevExpress.XtraGrid.GridControl gCtlMasRace;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterRace;
        DevExpress.XtraGrid.Views.Grid.GridView gridView63;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn50;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasMember;
        DevExpress.XtraGrid.GridControl gCtlMasMember;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterMember;
        DevExpress.XtraGrid.Views.Grid.GridView gridView68;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn52;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasMemberType;
        DevExpress.XtraGrid.GridControl gCtlMasMemberType;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterMemberType;
        DevExpress.XtraGrid.Views.Grid.GridView gridView67;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn51;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosPromotion;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailItemSubCode;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosDebitCard;
        DevExpress.XtraGrid.GridControl gCtlPosDebitCard;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosDebitCard;
        DevExpress.XtraGrid.Views.Grid.GridView gridView69;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn53;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosVoucher;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosPricePlan;
        DevExpress.XtraGrid.GridControl gCtlPosPricePlan;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosPricePlan;
        DevExpress.XtraGrid.Views.Grid.GridView gridView71;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn55;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosAutoPrompt;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosMemberPrice;
        DevExpress.XtraGrid.GridControl gCtlPosMemberPrice;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosMemberPrice;
        DevExpress.XtraGrid.Views.Grid.GridView gridView73;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn57;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosFastSelectionMenu;
        DevExpress.XtraGrid.GridControl gCtlPosUserGroup;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosUserGroup;
        DevExpress.XtraGrid.Views.Grid.GridView gridView55;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn45;
        DevExpress.XtraTab.XtraTabPage xtraTabPgPosStaffAttendance;
        DevExpress.XtraGrid.GridControl gCtlPosStaffAttendance;
        DevExpress.XtraGrid.Views.Grid.GridView gvPosStaffAttendance;
        DevExpress.XtraGrid.Views.Grid.GridView gvPayment;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailDelivery;
        DevExpress.XtraGrid.Views.Grid.GridView gvDetailPromotion;
        DevExpress.XtraTab.XtraTabPage xtraTabPgMasWithholdingTax;
        DevExpress.XtraGrid.GridControl gCtlMasWithholdingTax;
        DevExpress.XtraGrid.Views.Grid.GridView gvMasterWithholdingTax;
        DevExpress.XtraGrid.Views.Grid.GridView gridView75;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn59;
        DevExpress.XtraGrid.Views.Grid.GridView gvWithholdingTaxARPayment;
        DevExpress.XtraGrid.Views.Grid.GridView gvWithholdingTaxARRefund;
        DevExpress.XtraGrid.Views.Grid.GridView gvWithholdingTaxAPPayment;
        DevExpress.XtraGrid.Views.Grid.GridView gvWithholdingTaxAPRefund;
        DevExpress.XtraGrid.Views.Grid.GridView gvWithholdingTaxGLCashBook;
#if false // Second copy: the older one-piece form's constructor, load, import and grid handlers on the former XML converter API; the form is built from the other XtraFormImport pieces.

		public XtraFormImport()
		{
            InitializeComponent();

            // The form uses the module-wide database setting, so the converter, the creator and
            // every query here work against the same open database.
            myDBSetting = ImportExportModule.myDBSetting;
            myXmlConverter = new XMLConverter(myDBSetting);
            // These two handlers set the row count tags and drive the progress display. The
            // subscriptions must be in place before any file is read, or the counts for that read
            // are lost.
            myXmlConverter.OnTableInfoChanged += new RecordChanged(myXmlConverter_OnTableInfoChanged);
            myXmlConverter.OnTableRecordInfoChanged += new RecordChanged(myXmlConverter_OnTableRecordInfoChanged);

            myXmlCreator = new XmlCreator(myDBSetting);
            // The POS check runs once per form instance. If the SalesTrans table is created later,
            // that does not count until a new form is opened.
            myIsPosTableInstalled = myDBSetting.TableExist("SalesTrans");
        }

        private void XtraForm1_Load(object sender, EventArgs e)
        {
            // The fiscal year is read from the open database when the form loads. Its begin date
            // is compared with a fixed cutoff.
            myFiscalYear = new FiscalYear(myDBSetting);
            // If the stored begin date is earlier than the cutoff, a new fiscal year is saved. It
            // begins today and ends one month later, with the first month set to 1 and 12 months.
            if (myFiscalYear.BeginDate < new DateTime(1957, 8, 31))
            {
                // A separate FiscalYear object is built for the save, so the one held in
                // myFiscalYear keeps the begin date that was read before the save.
                FiscalYear fiscalYear = new FiscalYear(myDBSetting);
                fiscalYear.BeginDate = DateTime.Today;
                fiscalYear.EndDate = DateTime.Today.AddMonths(1);
                fiscalYear.FirstMonth = 1;
                // Logging is switched off on this fiscal year object before it is saved.
                fiscalYear.Logging = false;
                fiscalYear.NoOfMonth = 12;
                fiscalYear.Save();
            }
            // The product text is built from the running application's strings at form load. After
            // a successful load it is replaced by the file's exporting product.
            txtedtProduct.Text = Strings.Company + " " + Strings.Version + " " + Strings.VersionNo;
            txtedtVersion.Text = myDBSetting.Version;
            txtedtCompletedVersion.Text = myDBSetting.CompletedVersion;

            // If the company query returns no value, an empty string is used instead, so the text
            // box is never given null.
            txtedtCompany.Text = myDBSetting.ExecuteScalarDefaultValue("SELECT CompanyName FROM Company", string.Empty).ToString();
            txtedtCreatedBy.Text = "-";
            txtedtCreatedApplication.Text = "-";
            // Until a file is loaded, the created date shows today's date in short format. After
            // loading, it shows the file's creation date and time.
            txtedtCreatedDateTime.Text = System.DateTime.Now.ToShortDateString();
            txtedtRemark.Text = "";
            // The file name box starts with the default XML file name, so Load can be clicked
            // without browsing.
            txtedtFilename.Text = Strings.DefaultXmlFile;
            // This displays the begin date read from the database when the form loaded.
            txtedtFiscalYearStartDate.Text = myFiscalYear.BeginDate.ToShortDateString();
            // The wait cursor is restored in finally, so an exception from InitAll still gives the
            // user a normal cursor back.
            myDBSetting.UseHourGlassCursor(this);
            try
            {
                InitAll();
            }
            finally
            {
                myDBSetting.ResetWaitCursor(this);
            }
        }

        /// <summary>
        /// Only a footer caption that exactly equals "TOTAL", with case and spacing matching, is
        /// swapped for the localized total text. Other captions are drawn unchanged.
        /// </summary>
        private void bandedGridView1_CustomDrawFooterCell(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e)
        {
            if (e.Info.Caption.Equals("TOTAL"))
            {
                e.Info.Caption = Strings.Total;
            }
        }

        private void sBtnLoad_Click(object sender, EventArgs e)
        {
            myDBSetting.UseHourGlassCursor(this);
            // The previous file's summary, labels and progress state are cleared before the new
            // file is read. A failed load therefore never shows details from an earlier file.
            InitAll();

            try
            {
                // Checking that the file exists first turns a missing file into the localized
                // "file doesn't exist" message instead of a reader error.
                if (!myXmlConverter.XmlFileExist(txtedtFilename.Text))
                    throw new Exception(String.Format(Strings.FileDoesntExitWarning_STR, txtedtFilename.Text));

                myXmlConverter.ReadXmlFile(txtedtFilename.Text);

                #region Check Import Category
                // The exporter group chooses the import criteria. "AC" means only actual fiscal
                // year data. "MT", "B" and any other value, including an unknown one, all mean all
                // fiscal year data. The criteria are then checked against the file's exporter
                // category, and a mismatch aborts the load before any grid is tagged.
                if (myXmlConverter.ExporterGroup == "AC")
                {
                    myImportCriteria = ImportCriteria.ImportActualFiscalYearData;
                }
                else if (myXmlConverter.ExporterGroup == "MT" || myXmlConverter.ExporterGroup == "B")
                {
                    myImportCriteria = ImportCriteria.ImportAllFiscalYearData;
                }
                else
                {
                    myImportCriteria = ImportCriteria.ImportAllFiscalYearData;
                }
                // This runs before the company check, so a file with the wrong category is
                // rejected without querying the company name.
                if (!ImportCriteriaUtil.CanImport(myXmlConverter.ExporterCategory, myImportCriteria))
                    throw new Exception(Strings.XmlFileIsNotforActualDataOnlyOrAllFiscalYearData_STR);
                #endregion
                #region Check Product and Company
                // The file is rejected unless its exporting company matches the company name in
                // the open database under the shared product and company comparison rule. The
                // message repeats both names so the user can see which file and which database
                // clashed.
                if (!SystemUtils.CompareStringForProductAndCompanyName(myXmlConverter.ExportingCompany, myDBSetting.ExecuteScalar(Consts.SQLGetCompanyName).ToString()))
                    throw new Exception(String.Format(Strings.YouCantImportDataFromOtherCompanyInformation_STR, myXmlConverter.ExportingCompany, myDBSetting.ExecuteScalar(Consts.SQLGetCompanyName).ToString()));
                #endregion
                // The total row count is read once at load time and used as the progress bar
                // maximum when importing.
                myMaxRc = myXmlConverter.GetMaxRC();
                // A version difference only adds a warning to the remark box and does not stop the
                // load. The remark is replaced, not appended to, and starts with a line break.
                if (txtedtVersion.Text != myXmlConverter.ExportingVersion)
                    txtedtRemark.Text = "\r\n" + String.Format(Strings.ExportBackupVersionWarning_STR, myXmlConverter.ExportingVersion, myDBSetting.Version);

                #region Check and Prepare for Tag Info
                // Files created as Release are refused here. Any other creating type goes on to
                // tagging, so this check must stay before the AddTag calls to keep refused files
                // from marking grids for import.
                if (myXmlConverter.CreatingType == CreatingType.Release)
                    throw new Exception(Strings.OnlyBackupTypeXMLCanImport_STR);

                //Master
                ImportExportUtils.AddTag(gvMasterDebtor, myXmlConverter.GetDataTableTag(false, "Debtor"));
                ImportExportUtils.AddTag(gvMasterCreditor, myXmlConverter.GetDataTableTag(false, "Creditor"));
                ImportExportUtils.AddTag(gvMasterDepartment, myXmlConverter.GetDataTableTag(false, "Department"));
                ImportExportUtils.AddTag(gvMasterCurrency, myXmlConverter.GetDataTableTag(false, "Currency"));
                ImportExportUtils.AddTag(gvMasterAccount, myXmlConverter.GetDataTableTag(false, "Account"));
                ImportExportUtils.AddTag(gvMasterAccType, myXmlConverter.GetDataTableTag(false, "AccType"));
                ImportExportUtils.AddTag(gvMasterArea, myXmlConverter.GetDataTableTag(false, "Area"));
                ImportExportUtils.AddTag(gvMasterCNType, myXmlConverter.GetDataTableTag(false, "CNType"));
                ImportExportUtils.AddTag(gvMasterCreditorType, myXmlConverter.GetDataTableTag(false, "CreditorType"));
                ImportExportUtils.AddTag(gvMasterDebtorType, myXmlConverter.GetDataTableTag(false, "DebtorType"));
                ImportExportUtils.AddTag(gvMasterDebtor, myXmlConverter.GetDataTableTag(false, "Debtor"));
                ImportExportUtils.AddTag(gvMasterDisplayTerm, myXmlConverter.GetDataTableTag(false, "DisplayTerm"));
                ImportExportUtils.AddTag(gvMasterDNType, myXmlConverter.GetDataTableTag(false, "DNType"));
                ImportExportUtils.AddTag(gvMasterDocNoFormat, myXmlConverter.GetDataTableTag(false, "DocNoFormat"));
                ImportExportUtils.AddTag(gvMasterJournalType, myXmlConverter.GetDataTableTag(false, "JournalType"));
                ImportExportUtils.AddTag(gvMasterPaymentMethod, myXmlConverter.GetDataTableTag(false, "PaymentMethod"));
                ImportExportUtils.AddTag(gvMasterPostAccGroup, myXmlConverter.GetDataTableTag(false, "PostAccGroup"));
                ImportExportUtils.AddTag(gvMasterPriceCateg, myXmlConverter.GetDataTableTag(false, "PriceClass"));
                ImportExportUtils.AddTag(gvMasterProject, myXmlConverter.GetDataTableTag(false, "Project"));
                ImportExportUtils.AddTag(gvMasterSalesAgent, myXmlConverter.GetDataTableTag(false, "SalesAgent"));
                ImportExportUtils.AddTag(gvMasterPurchaseAgent, myXmlConverter.GetDataTableTag(false, "PurchaseAgent"));
                ImportExportUtils.AddTag(gvMasterTaxType, myXmlConverter.GetDataTableTag(false, "TaxEntity"));
                ImportExportUtils.AddTag(gvMasterLocation, myXmlConverter.GetDataTableTag(false, "Location"));
                ImportExportUtils.AddTag(gvMasterUsers, myXmlConverter.GetDataTableTag(false, "Users"));
                // AssetLink is tagged only when the open database has that table. Without the
                // table this view gets no tag here, and the import loop runs only for views whose
                // Tag is set.
                if (myDBSetting.TableExist("AssetLink"))
                    ImportExportUtils.AddTag(gvMasterAssetLink, myXmlConverter.GetDataTableTag(false, "AssetLink"));

                //Stock
                ImportExportUtils.AddTag(gvMasterBOMOptional, myXmlConverter.GetDataTableTag(false, "BOMOptional"));
                ImportExportUtils.AddTag(gvMasterFontStyle, myXmlConverter.GetDataTableTag(false, "FontStyle"));
                // Package follows the same rule as AssetLink: it is tagged only if the target
                // database has a Package table.
                if (myDBSetting.TableExist("Package"))
                    ImportExportUtils.AddTag(gvMasterPackage, myXmlConverter.GetDataTableTag(false, "Package"));
                ImportExportUtils.AddTag(gvMasterShippingMethod, myXmlConverter.GetDataTableTag(false, "ShippingMethod"));
                ImportExportUtils.AddTag(gvMasterFooter, myXmlConverter.GetDataTableTag(false, "TextInventory"));
                ImportExportUtils.AddTag(gvMasterItem, myXmlConverter.GetDataTableTag(false, "Item"));
                ImportExportUtils.AddTag(gvMasterItemBrand, myXmlConverter.GetDataTableTag(false, "ItemBrand"));
                ImportExportUtils.AddTag(gvMasterItemGroup, myXmlConverter.GetDataTableTag(false, "ItemGroup"));
                ImportExportUtils.AddTag(gvMasterItemModel, myXmlConverter.GetDataTableTag(false, "ItemModel"));
                ImportExportUtils.AddTag(gvMasterItemSerialNo, myXmlConverter.GetDataTableTag(false, "ItemSerialNo"));
                ImportExportUtils.AddTag(gvMasterItemType, myXmlConverter.GetDataTableTag(false, "ItemType"));
                ImportExportUtils.AddTag(gvMasterStockSet, myXmlConverter.GetDataTableTag(false, "StockSet"));
                ImportExportUtils.AddTag(gvMasterItemCurrencyPrice, myXmlConverter.GetDataTableTag(false, "ItemCurrencyPrice"));
                ImportExportUtils.AddTag(gvMasterItemLocationPrice, myXmlConverter.GetDataTableTag(false, "ItemLocPrice"));

                //CN
                ImportExportUtils.AddTag(gvMasterRace, myXmlConverter.GetDataTableTag(false, "Race"));

                //POS
                if (myIsPosTableInstalled)
                {
                    
                    ImportExportUtils.AddTag(gvPosCashInOut, myXmlConverter.GetDataTableTag(false, "CashInOutTrans"));
                    ImportExportUtils.AddTag(gvPosCloseCounter, myXmlConverter.GetDataTableTag(false, "CloseCashTrans"));
                    ImportExportUtils.AddTag(gvPosCommission, myXmlConverter.GetDataTableTag(false, "Commission"));
                    ImportExportUtils.AddTag(gvPosCreditCard, myXmlConverter.GetDataTableTag(false, "CreditCard"));
                    ImportExportUtils.AddTag(gvPosPromoter, myXmlConverter.GetDataTableTag(false, "Promoter"));
                    ImportExportUtils.AddTag(gvPosTable, myXmlConverter.GetDataTableTag(false, "POSTable"));
                    ImportExportUtils.AddTag(gvPosTerminal, myXmlConverter.GetDataTableTag(false, "Terminal"));
                    ImportExportUtils.AddTag(gvPosTerminalProfile, myXmlConverter.GetDataTableTag(false, "TerminalProfile"));
                    ImportExportUtils.AddTag(gvPosUser, myXmlConverter.GetDataTableTag(false, "POSUser"));
                    // POS user groups, promotions, vouchers, price plans, menus and member data
                    // are tagged in this block only, so none of them appear in the import unless
                    // POS tables are installed.
                    ImportExportUtils.AddTag(gvPosUserGroup, myXmlConverter.GetDataTableTag(false, "POSUserGroup"));
                    ImportExportUtils.AddTag(gvPromotion, myXmlConverter.GetDataTableTag(false, "DisPWP"));
                    ImportExportUtils.AddTag(gvPosDebitCard, myXmlConverter.GetDataTableTag(false, "DebitCard"));
                    ImportExportUtils.AddTag(gvPosVoucher, myXmlConverter.GetDataTableTag(false, "Voucher"));
                    ImportExportUtils.AddTag(gvPosPricePlan, myXmlConverter.GetDataTableTag(false, "PricePlan"));
                    ImportExportUtils.AddTag(gvPosAutoPrompt, myXmlConverter.GetDataTableTag(false, "AutoPrompt"));
                    ImportExportUtils.AddTag(gvPosMemberPrice, myXmlConverter.GetDataTableTag(false, "MemberPrice"));                    
                    ImportExportUtils.AddTag(gvPosMenu, myXmlConverter.GetDataTableTag(false, "Menu"));
                    ImportExportUtils.AddTag(gvPosSubMenu, myXmlConverter.GetDataTableTag(false, "SubMenu"));
                    ImportExportUtils.AddTag(gvPosSubMenuItem, myXmlConverter.GetDataTableTag(false, "SubMenuItem"));
                    ImportExportUtils.AddTag(gvPosStaffAttendance, myXmlConverter.GetDataTableTag(false, "StaffAttendance"));
                    ImportExportUtils.AddTag(gvMasterMemberType, myXmlConverter.GetDataTableTag(false, "MemberType"));
                    ImportExportUtils.AddTag(gvMasterMember, myXmlConverter.GetDataTableTag(false, "Member"));
                    
                }
                #endregion

                // The summary grid is filled after tagging, once the file has passed every check.
                // A rejected file leaves the empty summary that was set before the try block.
                FillSummaryGridWithDirectFormatXML();
                // The creating user is shown only for Backup files. For any other type the field
                // shows "-".
                if (myXmlConverter.CreatingType == CreatingType.Backup)
                    txtedtCreatedBy.Text = myXmlConverter.CreatedUserID;
                else
                    txtedtCreatedBy.Text = "-";
                txtedtCreatedApplication.Text = myXmlConverter.CreatedApplication;
                // These fields are overwritten with the file's own values only after every check
                // above has passed. A rejected file therefore leaves the placeholders that were
                // set before the try block.
                txtedtCreatedDateTime.Text = myXmlConverter.CreatedDateTime.ToString();
                txtedtProduct.Text = myXmlConverter.ExportingProduct;
                // From here on the version box holds the file's exporting version instead of the
                // database version set at form load.
                txtedtVersion.Text = myXmlConverter.ExportingVersion;
                sBtnImportData.Enabled = true;
            }
            catch (Exception ex)
            {
                // Every failure in loading is reported only as a message box and is not rethrown.
                // That covers a missing file, the wrong category, another company's data or a
                // Release file, and the form stays open for another attempt.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                myDBSetting.ResetWaitCursor(this);
            }
        }

        private void sBtnImportData_Click(object sender, EventArgs e)
        {
            // The audit log details come from the file before the user is asked for a remark. If
            // the user cancels the remark prompt, the method returns before the cursor, the
            // importing flag or any table is touched.
            myDBSetting.AuditLogInfo = XMLConverter.GetXmlFileInfo(txtedtFilename.Text);
            if (!myDBSetting.AskAuditLogRemark()) return;
            // The log entity is set before importing so that the progress messages written during
            // the import are recorded against data import.
            ProgressMsgDisplay.LogEntity = Entity.ImportData;
            myDBSetting.UseHourGlassCursor(this);
            // While this flag is set, closing the form is cancelled and grid double-clicks are
            // ignored. It is cleared in the finally block, so a failed import does not leave the
            // form locked.
            myIsImporting = true;

            // There is no catch here. An exception from any table stops the tables after it, skips
            // the log writes, and escapes to the caller after the cursor and flag are reset.
            try
            {
                #region Initiation for the progress bar and table status
                // The bar restarts at zero with the maximum taken from the last successful load.
                // The record-changed handler advances it as each table reports rows.
                progressBarCtlTable.Properties.Maximum = myMaxRc;
                // The position is reset to zero, so a second import on the same loaded file starts
                // the bar from the beginning again.
                progressBarCtlTable.Position = 0;
                #endregion

                //Master
                if (gvMasterDebtor.Tag != null)
                    ImportFileXML(gvMasterDebtor, myXmlConverter.GetDataTableInfo(false, "Debtor"));
                if (gvMasterCreditor.Tag != null)
                    ImportFileXML(gvMasterCreditor, myXmlConverter.GetDataTableInfo(false, "Creditor"));
                if (gvMasterDepartment.Tag != null)
                    ImportFileXML(gvMasterDepartment, myXmlConverter.GetDataTableInfo(false, "Department"));
                if (gvMasterCurrency.Tag != null)
                    ImportFileXML(gvMasterCurrency, myXmlConverter.GetDataTableInfo(false, "Currency"));
                if (gvMasterAccount.Tag != null)
                    ImportFileXML(gvMasterAccount, myXmlConverter.GetDataTableInfo(false, "Account"));
                if (gvMasterAccType.Tag != null)
                    ImportFileXML(gvMasterAccType, myXmlConverter.GetDataTableInfo(false, "AccType"));
                if (gvMasterArea.Tag != null)
                    ImportFileXML(gvMasterArea, myXmlConverter.GetDataTableInfo(false, "Area"));
                if (gvMasterCNType.Tag != null)
                    ImportFileXML(gvMasterCNType, myXmlConverter.GetDataTableInfo(false, "CNType"));
                if (gvMasterCreditorType.Tag != null)
                    ImportFileXML(gvMasterCreditorType, myXmlConverter.GetDataTableInfo(false, "CreditorType"));
                if (gvMasterDebtorType.Tag != null)
                    ImportFileXML(gvMasterDebtorType, myXmlConverter.GetDataTableInfo(false, "DebtorType"));
                if (gvMasterDebtor.Tag != null)
                    ImportFileXML(gvMasterDebtor, myXmlConverter.GetDataTableInfo(false, "Debtor"));
                if (gvMasterDisplayTerm.Tag != null)
                    ImportFileXML(gvMasterDisplayTerm, myXmlConverter.GetDataTableInfo(false, "DisplayTerm"));
                if (gvMasterDNType.Tag != null)
                    ImportFileXML(gvMasterDNType, myXmlConverter.GetDataTableInfo(false, "DNType"));
                if (gvMasterDocNoFormat.Tag != null)
                    ImportFileXML(gvMasterDocNoFormat, myXmlConverter.GetDataTableInfo(false, "DocNoFormat"));
                if (gvMasterJournalType.Tag != null)
                    ImportFileXML(gvMasterJournalType, myXmlConverter.GetDataTableInfo(false, "JournalType"));
                if (gvMasterPaymentMethod.Tag != null)
                    ImportFileXML(gvMasterPaymentMethod, myXmlConverter.GetDataTableInfo(false, "PaymentMethod"));
                if (gvMasterPostAccGroup.Tag != null)
                    ImportFileXML(gvMasterPostAccGroup, myXmlConverter.GetDataTableInfo(false, "PostAccGroup"));
                if (gvMasterPriceCateg.Tag != null)
                    ImportFileXML(gvMasterPriceCateg, myXmlConverter.GetDataTableInfo(false, "PriceClass"));
                if (gvMasterProject.Tag != null)
                    ImportFileXML(gvMasterProject, myXmlConverter.GetDataTableInfo(false, "Project"));
                if (gvMasterSalesAgent.Tag != null)
                    ImportFileXML(gvMasterSalesAgent, myXmlConverter.GetDataTableInfo(false, "SalesAgent"));
                if (gvMasterTaxType.Tag != null)
                    ImportFileXML(gvMasterTaxType, myXmlConverter.GetDataTableInfo(false, "TaxEntity"));
                if (gvMasterLocation.Tag != null)
                    ImportFileXML(gvMasterLocation, myXmlConverter.GetDataTableInfo(false, "Location"));
                if (gvMasterUsers.Tag != null)
                    ImportFileXML(gvMasterUsers, myXmlConverter.GetDataTableInfo(false, "Users"));
                if (gvMasterAssetLink.Tag != null)
                    ImportFileXML(gvMasterAssetLink, myXmlConverter.GetDataTableInfo(false, "AssetLink"));
                if (gvMasterPurchaseAgent.Tag != null)
                    ImportFileXML(gvMasterPurchaseAgent, myXmlConverter.GetDataTableInfo(false, "PurchaseAgent"));
                //Stock
                if (gvMasterBOMOptional.Tag != null)
                    ImportFileXML(gvMasterBOMOptional, myXmlConverter.GetDataTableInfo(false, "BOMOptional"));
                if (gvMasterFontStyle.Tag != null)
                    ImportFileXML(gvMasterFontStyle, myXmlConverter.GetDataTableInfo(false, "FontStyle"));
                if (gvMasterPackage.Tag != null)
                    ImportFileXML(gvMasterPackage, myXmlConverter.GetDataTableInfo(false, "Package"));
                if (gvMasterShippingMethod.Tag != null)
                    ImportFileXML(gvMasterShippingMethod, myXmlConverter.GetDataTableInfo(false, "ShippingMethod"));
                if (gvMasterFooter.Tag != null)
                    ImportFileXML(gvMasterFooter, myXmlConverter.GetDataTableInfo(false, "TextInventory"));
                if (gvMasterItem.Tag != null)
                    ImportFileXML(gvMasterItem, myXmlConverter.GetDataTableInfo(false, "Item"));
                if (gvMasterItemBrand.Tag != null)
                    ImportFileXML(gvMasterItemBrand, myXmlConverter.GetDataTableInfo(false, "ItemBrand"));
                if (gvMasterItemGroup.Tag != null)
                    ImportFileXML(gvMasterItemGroup, myXmlConverter.GetDataTableInfo(false, "ItemGroup"));
                if (gvMasterItemModel.Tag != null)
                    ImportFileXML(gvMasterItemModel, myXmlConverter.GetDataTableInfo(false, "ItemModel"));
                if (gvMasterItemSerialNo.Tag != null)
                    ImportFileXML(gvMasterItemSerialNo, myXmlConverter.GetDataTableInfo(false, "ItemSerialNo"));
                if (gvMasterItemType.Tag != null)
                    ImportFileXML(gvMasterItemType, myXmlConverter.GetDataTableInfo(false, "ItemType"));
                if (gvMasterStockSet.Tag != null)
                    ImportFileXML(gvMasterStockSet, myXmlConverter.GetDataTableInfo(false, "StockSet"));
                if (gvMasterItemCurrencyPrice.Tag != null)
                    ImportFileXML(gvMasterItemCurrencyPrice, myXmlConverter.GetDataTableInfo(false, "ItemCurrencyPrice"));
                if (gvMasterItemLocationPrice.Tag != null)
                    ImportFileXML(gvMasterItemLocationPrice, myXmlConverter.GetDataTableInfo(false, "ItemLocPrice"));
                if (gvMasterAccount.Tag != null)
                    ImportFileXML(gvMasterAccount, myXmlConverter.GetDataTableInfo(false, "Account"));
                if (gvMasterRace.Tag != null)
                    ImportFileXML(gvMasterRace, myXmlConverter.GetDataTableInfo(false, "Race"));
      
              
                //POS


                if (myIsPosTableInstalled)
                {
                    
                    // The POS transaction tables for cash in and out and for cash closing come
                    // first in the POS block, before the POS setup tables.
                    if (gvPosCashInOut.Tag != null)
                        ImportFileXML(gvPosCashInOut, myXmlConverter.GetDataTableInfo(false, "CashInOutTrans"));
                    if (gvPosCloseCounter.Tag != null)
                        ImportFileXML(gvPosCloseCounter, myXmlConverter.GetDataTableInfo(false, "CloseCashTrans"));
                    if (gvPosCommission.Tag != null)
                        ImportFileXML(gvPosCommission, myXmlConverter.GetDataTableInfo(false, "Commission"));
                    if (gvPosCreditCard.Tag != null)
                        ImportFileXML(gvPosCreditCard, myXmlConverter.GetDataTableInfo(false, "CreditCard"));
                    if (gvPosPromoter.Tag != null)
                        ImportFileXML(gvPosPromoter, myXmlConverter.GetDataTableInfo(false, "Promoter"));
                    if (gvPosTable.Tag != null)
                        ImportFileXML(gvPosTable, myXmlConverter.GetDataTableInfo(false, "POSTable"));
                    if (gvPosTerminal.Tag != null)
                        ImportFileXML(gvPosTerminal, myXmlConverter.GetDataTableInfo(false, "Terminal"));
                    if (gvPosTerminalProfile.Tag != null)
                        ImportFileXML(gvPosTerminalProfile, myXmlConverter.GetDataTableInfo(false, "TerminalProfile"));
                    if (gvPosUser.Tag != null)
                        ImportFileXML(gvPosUser, myXmlConverter.GetDataTableInfo(false, "POSUser"));
                    if (gvPosUserGroup.Tag != null)
                        ImportFileXML(gvPosUserGroup, myXmlConverter.GetDataTableInfo(false, "POSUserGroup"));
                    if (gvPromotion.Tag != null)
                        ImportFileXML(gvPromotion, myXmlConverter.GetDataTableInfo(false, "DisPWP"));
                    if (gvPosDebitCard.Tag != null)
                        ImportFileXML(gvPosDebitCard, myXmlConverter.GetDataTableInfo(false, "DebitCard"));
                    if (gvPosVoucher.Tag != null)
                        ImportFileXML(gvPosVoucher, myXmlConverter.GetDataTableInfo(false, "Voucher"));
                    if (gvPosPricePlan.Tag != null)
                        ImportFileXML(gvPosPricePlan, myXmlConverter.GetDataTableInfo(false, "PricePlan"));
                    if (gvPosAutoPrompt.Tag != null)
                        ImportFileXML(gvPosAutoPrompt, myXmlConverter.GetDataTableInfo(false, "AutoPrompt"));
                    if (gvPosMemberPrice.Tag != null)
                        ImportFileXML(gvPosMemberPrice, myXmlConverter.GetDataTableInfo(false, "MemberPrice"));                    
                    if (gvPosMenu.Tag != null)
                        ImportFileXML(gvPosMenu, myXmlConverter.GetDataTableInfo(false, "Menu"));
                    if (gvPosSubMenu.Tag != null)
                        ImportFileXML(gvPosSubMenu, myXmlConverter.GetDataTableInfo(false, "SubMenu"));
                    if (gvPosSubMenuItem.Tag != null)
                        ImportFileXML(gvPosSubMenuItem, myXmlConverter.GetDataTableInfo(false, "SubMenuItem"));
                    if (gvPosStaffAttendance.Tag != null)
                        ImportFileXML(gvPosStaffAttendance, myXmlConverter.GetDataTableInfo(false, "StaffAttendance"));
                    // Member types and members are imported inside the POS block, even though
                    // their grids use master naming. They are skipped entirely when POS tables are
                    // absent.
                    if (gvMasterMemberType.Tag != null)
                        ImportFileXML(gvMasterMemberType, myXmlConverter.GetDataTableInfo(false, "MemberType"));
                    if (gvMasterMember.Tag != null)
                        ImportFileXML(gvMasterMember, myXmlConverter.GetDataTableInfo(false, "Member"));

                }

                // The user log and the audit log are written only after every tagged table has
                // been imported without an exception.
                myDBSetting.WriteLogUser(Entity.ImportData);
                // The audit log entry written here uses the file details stored on the database
                // setting before the remark prompt.
                myDBSetting.WriteAuditLog(Entity.ImportData);
            }
            finally
            {
                // The cursor is reset before the flag is cleared, both inside finally, so neither
                // is skipped when a table import throws.
                myDBSetting.ResetWaitCursor(this);
                // The flag is cleared after the cursor reset and in both the success and failure
                // paths. Once it is cleared, the form can close and grids respond to double-clicks
                // again.
                myIsImporting = false;
            }

            // The success message is outside the finally block, so it appears only when the whole
            // import completed. It names the company taken from the file.
            MessageBox.Show(String.Format(Strings.ImportDataSuccessfulInformation_STR, myXmlConverter.ExportingCompany));
        }

        /// <summary>
        /// Double-clicks during an import are ignored so that no grid action can run while tables
        /// are being written.
        /// </summary>
        private void gvExportTrans_DoubleClick(object sender, EventArgs e)
        {
            if (myIsImporting)
                return;

            if (sender == null)
                return;

            // The type test is exact, so subclasses of GridView, including the banded summary
            // view, do not pass. Only plain grid views reach the row action.
            if (sender.GetType() == typeof(DevExpress.XtraGrid.Views.Grid.GridView))
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                // MousePosition is in screen coordinates. It is converted to the grid control's
                // client coordinates because CalcHitInfo expects those.
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo ghi = gridView.CalcHitInfo(gridView.GridControl.PointToClient(MousePosition));
                // Only clicks on a data row or a row cell act. Clicks on headers, the footer or
                // empty space are ignored.
                if (ghi.InDataRow || ghi.InRowCell)
                {
                    // The row action runs only when the hit test found a data row or cell on a
                    // plain GridView, and no import is in progress.
                    gvImportCtl_DoubleClick(sender);
                }
            }
        }

        /// <summary>
        /// A right-click below the last row toggles the check state of every row. Any other click
        /// expands the master row under the pointer.
        /// </summary>
        private void gvMasterARInvoice_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info;
            // The handler must be attached only to GridView instances. For any other sender the
            // `as` cast gives null and CalcHitInfo throws.
            view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            // MouseDown arguments are already relative to the grid control, so no conversion from
            // screen coordinates is needed, unlike the double-click handler.
            info = view.CalcHitInfo(new Point(e.X, e.Y));
            if (info.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow && e.Button == MouseButtons.Right)
            {
                // The sender is cast again here instead of reusing the `view` variable, but it is
                // the same GridView, so the toggle applies to the grid that was clicked.
                this.ReverseCheckAllValue((DevExpress.XtraGrid.Views.Grid.GridView)sender);//Invoice
            }
            else
            {
                // RowHandle comes from the hit test on the clicked point, so a click outside any
                // row gives a handle that matches no index in the loop.
                int nRC = info.RowHandle;
                // Only a row handle from 0 up to RowCount - 1 is expanded. Negative handles, such
                // as group rows or a click outside any row, and out-of-range handles expand
                // nothing. With 10 rows, a click on handle 3 expands row 3 only.
                for (int i = 0; i < view.RowCount; i++)
                {
                    if (nRC == i) view.SetMasterRowExpanded(i, true);
                }
            }
        }

        /// <summary>
        /// This is the static twin of the banded view's footer handler and follows the same
        /// exact-match rule for "TOTAL".
        /// </summary>
        private static void v_CustomDrawFooterCell(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e)
        {
            // The comparison is ordinal and case-sensitive, so a caption in any other case, such
            // as "Total", is left as it is.
            if(e.Info.Caption.Equals("TOTAL"))
            {
                e.Info.Caption = Strings.Total;
            }
        }

        /// <summary>
        /// Closing is refused for as long as an import is running. Otherwise the form could be
        /// disposed while queued progress updates still target its controls.
        /// </summary>
        private void XtraFormImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling here keeps the form open for user closes and for programmatic closes
            // alike, until the importing flag is cleared.
            if (myIsImporting)
                e.Cancel = true;
        }

        /// <summary>
        /// This is the same right-click toggle as the invoice grid's handler, but a left click does
        /// nothing here and no row is expanded.
        /// </summary>
        private void gvMasterDebtor_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info;
            view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            info = view.CalcHitInfo(new Point(e.X, e.Y));
            // Both conditions must hold: the click is in the empty area below the rows, and it is
            // the right button. A right-click on a row does not toggle anything.
            if (info.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow && e.Button == MouseButtons.Right)
            {
                ReverseCheckAllValue((DevExpress.XtraGrid.Views.Grid.GridView)sender);
            }
        }

        /// <summary>
        /// This returns early while the file information tab is selected. On any other tab,
        /// document grids are wired to the export-transaction double-click handler and master grids
        /// to the shared master handler.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EventHandler doubleClickHandler;
            // The selected main tab decides whether any wiring happens at all. Wiring does not
            // depend on which sub-tab is active.
            XtraTabPage pg = xtraTabCtlMain.SelectedTabPage;
            // The file information tab has no grids, so nothing is wired while it is selected.
            if (pg == xtraTabPgXMLInfo) return;
            // The promotion grid control itself is wired here, not a view. Its sender is then a
            // GridControl, which fails the exact GridView type test in the double-click handler,
            // so clicks on it take no row action.
            gctrPosPromotion.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterSalesOrder.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterDeliveryOrder.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterDeliveryReturn.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterSalesInvoice.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterCashSale.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterCreditNote.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterDebitNote.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterCancelSalesOrder.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterDeliveryReturn.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterBonusPointRedemption.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterRQ.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterPO.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterGR.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterPI.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterCP.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterPR.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterXP.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterStockAdjustment.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterStockIssue.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterStockReceive.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterStockWriteOff.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterStockUOMConversion.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterStockUpdateCost.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterStockTransfer.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterBOMOptional.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterStockAssemblyOrder.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);
            this.gvMasterStockAssembly.DoubleClick += new System.EventHandler(this.gvExportTrans_DoubleClick);

            // A single delegate instance is shared by all master grids, so each subscription below
            // refers to the same handler object.
            doubleClickHandler = new EventHandler(gridView_DoubleClick);
            //Master
            this.gvMasterDebtor.DoubleClick += doubleClickHandler;
            this.gvMasterCreditor.DoubleClick += doubleClickHandler;
            this.gvMasterDepartment.DoubleClick += doubleClickHandler;
            this.gvMasterCurrency.DoubleClick += doubleClickHandler;
            this.gvMasterAccount.DoubleClick += doubleClickHandler;
            this.gvMasterAccType.DoubleClick += doubleClickHandler;
            this.gvMasterArea.DoubleClick += doubleClickHandler;
            this.gvMasterCNType.DoubleClick += doubleClickHandler;
            this.gvMasterCreditorType.DoubleClick += doubleClickHandler;
            this.gvMasterDebtorType.DoubleClick += doubleClickHandler;
            this.gvMasterDebtor.DoubleClick += doubleClickHandler;
            this.gvMasterDisplayTerm.DoubleClick += doubleClickHandler;
            this.gvMasterDNType.DoubleClick += doubleClickHandler;
            this.gvMasterDocNoFormat.DoubleClick += doubleClickHandler;
            this.gvMasterJournalType.DoubleClick += doubleClickHandler;
            this.gvMasterPaymentMethod.DoubleClick += doubleClickHandler;
            this.gvMasterPostAccGroup.DoubleClick += doubleClickHandler;
            this.gvMasterPriceCateg.DoubleClick += doubleClickHandler;
            this.gvMasterProject.DoubleClick += doubleClickHandler;
            this.gvMasterSalesAgent.DoubleClick += doubleClickHandler;
            this.gvMasterPurchaseAgent.DoubleClick += doubleClickHandler;
            this.gvMasterTaxType.DoubleClick += doubleClickHandler;
            this.gvMasterLocation.DoubleClick += doubleClickHandler;
            this.gvMasterUsers.DoubleClick += doubleClickHandler;
            this.gvMasterAssetLink.DoubleClick += doubleClickHandler;
            //Stock
            this.gvMasterBOMOptional.DoubleClick += doubleClickHandler;
            this.gvMasterFontStyle.DoubleClick += doubleClickHandler;
            this.gvMasterPackage.DoubleClick += doubleClickHandler;
            this.gvMasterShippingMethod.DoubleClick += doubleClickHandler;
            this.gvMasterFooter.DoubleClick += doubleClickHandler;
            this.gvMasterItem.DoubleClick += doubleClickHandler;
            this.gvMasterItemBrand.DoubleClick += doubleClickHandler;
            this.gvMasterItemModel.DoubleClick += doubleClickHandler;
            this.gvMasterItemGroup.DoubleClick += doubleClickHandler;
            this.gvMasterItemModel.DoubleClick += doubleClickHandler;
            this.gvMasterItemSerialNo.DoubleClick += doubleClickHandler;
            this.gvMasterItemType.DoubleClick += doubleClickHandler;
            this.gvMasterStockSet.DoubleClick += doubleClickHandler;
            this.gvMasterItemCurrencyPrice.DoubleClick += doubleClickHandler;
            this.gvMasterItemLocationPrice.DoubleClick += doubleClickHandler;
            this.gvMasterAccount.DoubleClick += doubleClickHandler;
            this.gvMasterRace.DoubleClick += doubleClickHandler;

            //POS
            if (myIsPosTableInstalled)
            {
                
                this.gvPosCashInOut.DoubleClick += doubleClickHandler;
                this.gvPosCloseCounter.DoubleClick += doubleClickHandler;
                this.gvPosCommission.DoubleClick += doubleClickHandler;
                this.gvPosCreditCard.DoubleClick += doubleClickHandler;
                this.gvPosPromoter.DoubleClick += doubleClickHandler;
                this.gvPosTable.DoubleClick += doubleClickHandler;
                this.gvPosTerminal.DoubleClick += doubleClickHandler;
                this.gvPosTerminalProfile.DoubleClick += doubleClickHandler;
                this.gvPosUser.DoubleClick += doubleClickHandler;
                this.gvPosUserGroup.DoubleClick += doubleClickHandler;
                this.gvPromotion.DoubleClick += doubleClickHandler;
                this.gvPosDebitCard.DoubleClick += doubleClickHandler;
                this.gvPosVoucher.DoubleClick += doubleClickHandler;
                this.gvPosPricePlan.DoubleClick += doubleClickHandler;
                this.gvPosAutoPrompt.DoubleClick += doubleClickHandler;
                this.gvPosMemberPrice.DoubleClick += doubleClickHandler;                
                this.gvPosMenu.DoubleClick += doubleClickHandler;
                this.gvPosSubMenu.DoubleClick += doubleClickHandler;
                this.gvPosSubMenuItem.DoubleClick += doubleClickHandler;
                this.gvPosStaffAttendance.DoubleClick += doubleClickHandler;
                this.gvMasterMemberType.DoubleClick += doubleClickHandler;
                this.gvMasterMember.DoubleClick += doubleClickHandler;

            }
        }

        /// <summary>
        /// InitAll resets the form to its idle state. The summary is emptied, the creator fields
        /// show "-", the remark is cleared, the completed version is refreshed from the database,
        /// and the progress bar is back at zero.
        /// </summary>
        private void InitAll()
        {
            // The summary grid is emptied before anything else so that no counts from a previous
            // file remain visible during the next load.
            FillSummaryGridWithEmptyValue();
            txtedtCreatedBy.Text = "-";
            txtedtCreatedApplication.Text = "-";
            txtedtRemark.Text = "";
            // The completed version is taken again from the database on every reset, so it always
            // reflects the open database and never the file.
            txtedtCompletedVersion.Text = myDBSetting.CompletedVersion;

            #region Initiation for the progress bar and table status
            // With a maximum of zero and nothing loaded, the percentage label shows "100 %" as the
            // idle text instead of a computed value.
            progressBarCtlTable.Properties.Maximum = 0;
            progressBarCtlTable.Position = 0;
            lblTableStatus.Text = "-";
            sBtnImportData.Enabled = false;
            // This label is overwritten by the first record event during an import, which then
            // shows the position, the maximum and the percentage.
            lblTablePercentage.Text = "100 %";
            #endregion

        }

        void myXmlConverter_OnTableInfoChanged(object sender, int recOfRows)
        {
            // This is queued on the form's UI thread for the same reason as the record handler
            // below. The sender must be a BandedGridView, because any other sender makes the cast
            // throw inside the queued delegate rather than in the converter.
            BeginInvoke(new Action(delegate()
            {
                ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)sender).Tag = recOfRows;
            }));
        }

        void myXmlConverter_OnTableRecordInfoChanged(object sender, int recOfRows)
        {
            // BeginInvoke queues the update on the thread that owns the form's handle, so the
            // converter may raise this event from any thread. The queued delegate runs later, so
            // the caller does not wait for the grid tag, bar or labels to change. BeginInvoke
            // needs the form's window handle to exist when the event is raised.
            BeginInvoke(new Action(delegate()
            {
                ((DevExpress.XtraGrid.Views.Grid.GridView)sender).Tag = recOfRows;

                // The position only advances while it stays within the maximum, so it never runs
                // past the bar's range. With a maximum of 500, a position of 480 and 30 new rows,
                // the step is skipped and the position stays at 480. The label then still reports
                // the reported row count for that table.
                if (progressBarCtlTable.Properties.Maximum >= (progressBarCtlTable.Position + recOfRows))
                    progressBarCtlTable.Position += recOfRows;
                // This shows the row count of the latest reported table only, not a running total.
                // The running total is the bar position shown in the percentage label.
                lblTableStatus.Text = recOfRows.ToString() + " row(s) reported.";
                // The percentage uses integer arithmetic. The product is computed before the
                // division and the result is truncated. For example, a position of 250 and a
                // maximum of 500 give 250 * 100 / 500 = 50, shown as "250/500 (50%)". A position
                // of 333 and a maximum of 1000 give 33, not 33.3.
                lblTablePercentage.Text = progressBarCtlTable.Position.ToString() + "/" + progressBarCtlTable.Properties.Maximum.ToString() + " (" + ((int)(progressBarCtlTable.Position * 100 / Math.Max(1, progressBarCtlTable.Properties.Maximum))).ToString() + "%)";
            }));
        }
#endif

    }
}
