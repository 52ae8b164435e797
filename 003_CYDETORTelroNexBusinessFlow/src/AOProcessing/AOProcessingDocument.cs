/*
 * Declares the assembly processing status values, a selector for the kind of update, and the
 * localizable message key logged when the Assembly Order Processing List window opens.
 */
#region Using Directives

using System.Collections.Generic;
using System.Data.SqlClient;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Document;

#endregion

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
    public enum AOPStatus
    {
        NotYetProcess,
        AssemblyProcessingRequested,
        FinishAssemblyProcessing
    }

    /// <summary>
    /// This type is separate from the UpdateType in the SOProcessing namespace. PRProcessing is 1
    /// here but 0 there, so a value cast by number between the two lands on a different member.
    /// </summary>
    public enum UpdateType
    {
        ARProcessing,
        PRProcessing,
        AORProcessing
    }

    [CYDETOR.Localization.LocalizableString]
    public enum AOProcessingString
    {
        [CYDETOR.Localization.DefaultString("{0} opened Assembly Order Processing List window.")]
        OpenedAOProcessingListWindow
    }
}
