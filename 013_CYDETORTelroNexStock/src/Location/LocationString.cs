/*
 * Declares the localizable texts for stock location maintenance: field captions, audit-trail
 * entries, a validation message and activity-log lines. Each has default English text given by its
 * DefaultString attribute. Being internal, the enum can be named only from inside its own
 * assembly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Stock.Location
{
    /// <summary>
    /// Member names do not always match their text: AreaCode shows as Area and IsActive as Active.
    /// Search by member name, not by caption.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    internal enum LocationString
    {
        [CYDETOR.Localization.DefaultString("Area")]
        AreaCode,
        [CYDETOR.Localization.DefaultString("Active")]
        IsActive,
        [CYDETOR.Localization.DefaultString("Contact Person")]
        ContactPerson,
        [CYDETOR.Localization.DefaultString("Fax 1")]
        Fax1,
        [CYDETOR.Localization.DefaultString("Fax 2")]
        Fax2,
        [CYDETOR.Localization.DefaultString("Phone 1")]
        Phone1,
        [CYDETOR.Localization.DefaultString("Phone 2")]
        Phone2,
        [CYDETOR.Localization.DefaultString("Post Code")]
        PostCode,
        [CYDETOR.Localization.DefaultString("Address 1")]
        Address1,
        [CYDETOR.Localization.DefaultString("Address 2")]
        Address2,
        [CYDETOR.Localization.DefaultString("Address 3")]
        Address3,
        [CYDETOR.Localization.DefaultString("Address 4")]
        Address4,
        [CYDETOR.Localization.DefaultString("Note")]
        Note,
        [CYDETOR.Localization.DefaultString("Desc2")]
        Desc2,
        [CYDETOR.Localization.DefaultString("Description")]
        Description,
        [CYDETOR.Localization.DefaultString("Location")]
        Location,
        [CYDETOR.Localization.DefaultString("to")]
        To,
        /// <summary>
        /// Each of the three audit-trail texts takes one argument, placed after the colon.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Delete Stock Location: {0}")]
        DeleteStockLocationAuditTrail,
        [CYDETOR.Localization.DefaultString("Edit Stock Location: {0}")]
        EditStockLocationAuditTrail,
        [CYDETOR.Localization.DefaultString("New Stock Location: {0}")]
        NewStockLocationAuditTrail,
        [CYDETOR.Localization.DefaultString("Empty Location is not allowed.")]
        NotAllowedEmptyLocation,

        /// <summary>
        /// In these activity-log texts, {0} fills the subject of each sentence. The updated and
        /// deleted entries also take the location as {1}.
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} opened Stock Lcoation Maintenance window.")]
        OpenedStockLcoationMaintenanceWindow,
        [CYDETOR.Localization.DefaultString("{0} created new Stock Lcoation.")]
        CreatedStockLcoation,
        [CYDETOR.Localization.DefaultString("{0} updated Stock Lcoation {1}.")]
        UpdatedStockLcoation,
        [CYDETOR.Localization.DefaultString("{0} deleted Stock Lcoation {1}.")]
        DeletedStockLcoation,
        [CYDETOR.Localization.DefaultString("{0} opened Print Stock Lcoation Listing.")]
        OpenedPrintStockLcoationListing,
        [CYDETOR.Localization.DefaultString("{0} inquired on Print Stock Lcoation Listing.")]
        InquiredPrintStockLcoationListing,
        /// <summary>
        /// This is the only text in this group with no placeholder. The trailing comma after it is
        /// allowed by C# and changes nothing.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Stock Lcoation Report.")]
        StockLcoationReport,
    }

}
