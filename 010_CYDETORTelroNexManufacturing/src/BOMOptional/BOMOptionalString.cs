/*
 * Labels and audit-log templates for BOM optional code maintenance, listing and its report. In the
 * templates {0} fills the sentence subject and, where present, {1} the BOM optional code, so
 * callers must pass the arguments in that order.
 */
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
    [LocalizableString]
    public enum BOMOptionalString
    {
        /// <summary>
        /// Description is 0 and the default value; members are numbered by position, so inserting
        /// one shifts every later value by one.
        /// </summary>
        [DefaultString("Description")]
        Description,
        [DefaultString("{0} opened BOM Optional Maintenance List window.")]
        OpenBOMOptionalMaintenance,
        [DefaultString("{0} viewed BOM Optional Code {1} in edit mode.")]
        ViewBOMOptionalCodeInEditMode,
        [DefaultString("{0} created new BOM Optional Code {1}.")]
        CreatedBOMOptionalCode,
        [DefaultString("{0} updated new BOM Optional Code {1}.")]
        UpdatedBOMOptionalCode,
        [DefaultString("{0} deleted BOM Optional Code {1}.")]
        DeletedBOMOptionalCode,
        [DefaultString("{0} opened BOM Optional Listing window.")]
        OpenedBOMOptionalListing,
        [DefaultString("{0} inquired on BOM Optional Listing.")]
        InquiredBOMOptionalListing,
        [DefaultString("BOM Optional Listing Report")]
        BOMOptionalListingReport,
        [DefaultString("BOM Optional Code")]
        BOMOptionalCode,
        [DefaultString("Print Active BOM Optional")]
        PrintActiveBOMOptional,
        [DefaultString("Print Inactive BOM Optional")]
        PrintInactiveBOMOptional
    }
}
