/*
 * Localizable captions for the set attributes window: a prompt to pick a visibility attribute,
 * then one caption for each module or feature offered as such an attribute, such as Project,
 * Multi-Currency or GST.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    [LocalizableString]
    public enum FormSetAttributesStringId
    {
        [DefaultString("Please select a visibility attribute.")]
        SelectVisibilityAttribute,

        [DefaultString("Project")]
        Project,

        [DefaultString("Department")]
        Department,

        [DefaultString("Multi-Currency")]
        MultiCurrency,

        [DefaultString("Advanced Multi-Currency")]
        AdvancedMultiCurrency,

        [DefaultString("Multi-Location")]
        MultiLocation,

        [DefaultString("Multi-UOM")]
        MultiUOM,

        [DefaultString("Item Batch No")]
        ItemBatchNo,

        [DefaultString("Bonus Point")]
        BonusPoint,

        [DefaultString("FOC")]
        FOC,

        [DefaultString("BOM")]
        BOM,

        [DefaultString("Consignment")]
        Consignment,

        [DefaultString("Advanced Financial Report")]
        AdvancedFinancialReport,

        /// <summary>
        /// Its text is the unspaced identifier, unlike the spaced wording of the other captions.
        /// </summary>
        [DefaultString("FilterByAgent")]
        FilterByAgent,

        [DefaultString("Serial No")]
        SerialNo,

        [DefaultString("Landing Cost")]
        LandingCost,

        [DefaultString("Item Package")]
        ItemPackage,

        [DefaultString("Multi-Dimensional Price Book")]
        MultiDimensionalPriceBook,

        [DefaultString("GST")]
        GST,

        [DefaultString("Budget")]
        Budget,

        [DefaultString("Multi-Level Assembly")]
        MultiLevelAssembly,

        /// <summary>
        /// The trailing comma after the last member is allowed in C# and changes nothing.
        /// </summary>
        [DefaultString("Express Edition")]
        ExpressEdition,
    }
}
