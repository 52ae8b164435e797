/*
 * Holds localizable text for the capital goods adjustment schedule: audit-trail lines for new,
 * edit and delete, calculation step captions, period descriptions and missing-account errors. A
 * second enum names the schedule and detail row kinds, and its members are numbered implicitly in
 * declaration order from 0.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum GSTCapitalGoodsScheduleStringId
    {
        [DefaultString("New GST CGA Schedule: {0}")]
        NewGSTCapitalGoodsScheduleAuditTrail,

        [DefaultString("Edit GST CGA Schedule: {0}")]
        EditGSTCapitalGoodsScheduleAuditTrail,

        [DefaultString("Delete GST CGA Schedule: {0}")]
        DeleteGSTCapitalGoodsScheduleAuditTrail,

        [DefaultString("Base Percentage Calculation")]
        Code_BasePercentageCalc,

        [DefaultString("Residual Input Tax Recovery Rate Calculation")]
        Code_IRRateCalc,

        [DefaultString("Capital Goods Adjustment Rate Calculation")]
        Code_CGARateCalc,

        [DefaultString("Capital Goods Adjustment Amount Calculation")]
        Code_CGAAmountCalc,

        /// <summary>
        /// {0} and {1} are the period start and end; ResidualInputTaxDesc uses the same shape.
        /// </summary>
        [DefaultString("Capital Goods Adjustment From {0} To {1}")]
        GSTCapitalGoodsDesc,

        [DefaultString("Adjustment For Residual Input Tax From {0} To {1}")]
        ResidualInputTaxDesc,

        [DefaultString("Error on  GST Capital Goods Adjustment Schedule: {0}")]
        ErrorMessage_GSTCapitalGoodsSchedule,

        /// <summary>
        /// Each of the three account errors names the settings path the user must follow. \r\n
        /// separates the missing-account statement from that instruction.
        /// </summary>
        [DefaultString("Capital Goods Adjustment GST Expenses AccNo is empty or invalid.\r\nPlease maintain Capital Goods Adjustment GST Expenses account no at GST Settings -> Capital Goods Adjustment -> GST Expenses Account No.")]
        ErrorMessage_MaintainCapitalGoodsAdjGSTExpensesAccNo,

        [DefaultString("Capital Goods Adjustment GST Income AccNo is empty or invalid.\r\nPlease maintain Capital Goods Adjustment GST Income account no at GST Settings -> Capital Goods Adjustment -> GST Income Account No.")]
        ErrorMessage_MaintainCapitalGoodsAdjGSTIncomeAccNo,

        [DefaultString("Capital Goods Adjustment Sales AccNo is empty or invalid.\r\nPlease maintain Capital Goods Adjustment Sales account no at GST Settings -> Capital Goods Adjustment -> Credit Account No. (AJS).")]
        ErrorMessage_MaintainCapitalGoodsAdjSalesAccNo,
    }
    /// <summary>
    /// Values follow declaration order: Incurred is 0 and Lost is 3. Inserting a member earlier
    /// would shift every later number.
    /// </summary>
    [LocalizableString]
    public enum GSTCapitalGoodsScheduleType
    {
        [DefaultString("Incurred")]
        Incurred,
        
        [DefaultString("Continuous")]
        Continuous,
        
        [DefaultString("Disposal")]
        Disposal,
        
        [DefaultString("Lost")]
        Lost,

        // Kinds of schedule detail row (TypeValue) the schedule entity works a new recovery rate
        // for. Their stored numbers come from the database, whose schema is not in the tree; they
        // follow the four kinds above.
        [DefaultString("Annual")]
        Annual,

        /// <summary>
        /// Implicitly 5, one after Annual's 4, because no explicit values are assigned.
        /// </summary>
        [DefaultString("On Disposal")]
        OnDisposal,

        /// <summary>
        /// Implicitly 6, the last value. Kinds added after it leave existing numbers unchanged.
        /// </summary>
        [DefaultString("Before Disposal and Interval")]
        BeforeDisposalAndInterval
    }
}
