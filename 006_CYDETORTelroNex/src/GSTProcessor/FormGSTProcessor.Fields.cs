// Field half of FormGSTProcessor (not in the tree): the state its other halves read and write,
// typed from their use. The export options start as the attachment options form shows them:
// company info included, blocked input tax (BL, TX-NC) left out until chosen.
namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class FormGSTProcessor
    {
        /// <summary>
        /// The amounts start at 0 and the doc keys at 0 until another half of the form sets them.
        /// </summary>
        private decimal myAJP_ARBDTaxableAmountWithTax;
        private decimal myAJS_ARBDTaxableAmountWithTax;
        private decimal myCapitalGoodsTaxableAmount;
        private bool myCarryForwardRefundGST;
        private decimal myCustomSumGAFLedger;
        private CYDETOR.Data.DBSetting myDBSetting;
        private System.Data.DataSet myDataSet;
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        private decimal myESTaxableAmount;
        private GSTProcessorEntity myEntity;
        private decimal myExportTaxableAmount;
        private decimal myGSTRate;
        private int myGSTVersion;
        private decimal myISSuspendTaxableAmount;
        private decimal myISTaxableAmount;
        /// <summary>
        /// Left false so blocked input tax stays out of the export until the user chooses it.
        /// </summary>
        private bool myIncludeBLTax;
        /// <summary>
        /// True from the start, so company info is exported unless it is turned off.
        /// </summary>
        private bool myIncludeCompanyInfo = true;
        private bool myIsAmendment;
        private bool myIsCapitalGoodsAdj;
        private bool myIsDeminimis;
        private bool myIsPartialExemption;
        private long myJEAnnualAdjDocKey;
        private long myJEDeminimisDocKey;
        private long myJEPeriodAdjDocKey;
        private long myJEPeriodDocKey;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        private decimal myOtherSuppliesTaxableAmount;
        private decimal myPurchaseTax;
        private decimal myPurchaseTaxableAmount;
        private decimal myReliefTaxableAmount;
        private GSTProcessorReport myReport;
        private string myReportName;
        private CYDETOR.TelroNex.BasicReportOption myReportOption;
        private decimal mySupplyTax;
        private decimal mySupplyTaxableAmount;
        private decimal myTotalCGAAmount;
        private decimal myTotalESTax;
        private decimal myTotalESTax2;
        private decimal myTotalESTax3;
        private decimal myTotalESTaxClaim;
        private decimal myTotalESTaxClaim2;
        private decimal myTotalESTaxClaim3;
        private decimal myTotalETaxableAmt;
        private decimal myTotalETaxableAmt2;
        private decimal myTotalETaxableAmt3;
        private decimal myTotalO1TaxableAmt;
        private decimal myTotalO1TaxableAmt2;
        private decimal myTotalO2TaxableAmt;
        private decimal myTotalO2TaxableAmt2;
        private decimal myTotalR4TaxableAmt3;
        private decimal myTotalRETax;
        private decimal myTotalRETax2;
        private decimal myTotalRETax3;
        private decimal myTotalRETaxClaim;
        private decimal myTotalRETaxClaim2;
        private decimal myTotalRETaxClaim3;
        private decimal myTotalTTaxableAmt;
        private decimal myTotalTTaxableAmt2;
        private decimal myTotalTTaxableAmt3;
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private decimal myZeroRatedTaxableAmount;
    }
}
