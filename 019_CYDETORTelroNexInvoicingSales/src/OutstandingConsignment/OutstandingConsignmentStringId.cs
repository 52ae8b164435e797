/*
 * Internal default texts for the outstanding consignment screen, usable only inside its own
 * assembly: show and hide captions, two activity messages whose {0} takes a caller-supplied value,
 * and report and detail titles.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.OutstandingConsignment
{
    [LocalizableString]
    internal enum OutstandingConsignmentStringId
    {
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("{0} opened Outstanding Consignment window.")]
        OpenedOutstandingConsignmentWindow,
        [DefaultString("{0} inquired on Outstanding Consignment.")]
        InquiredOutstandingConsignment,
        [DefaultString("Outstanding Consignment Report")]
        OutstandingConsignmentReport,
        [DefaultString("Outstanding Consignment Details")]
        OutstandingConsignmentDetails
    }
}
