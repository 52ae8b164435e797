/*
 * Declares ActionType, a plain two-value enum with no display text, and a localizable sort option
 * whose members carry default labels.
 */
using System.Resources;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution {
    public enum ActionType {
        MainControl,
        All
    }

    [LocalizableString]
    public enum SalesAgentContributionSortByOption {
        [DefaultStringAttribute("Document No")]
        DocumentNo,

        [DefaultStringAttribute("Document Date")]
        DocumentDate,

    }

}
