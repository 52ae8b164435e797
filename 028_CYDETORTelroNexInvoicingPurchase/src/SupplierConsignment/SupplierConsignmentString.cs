using System.Collections.Generic;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    #region SupplierConsignmentString

    // [user]: {0}
    // [SupplierConsignmentDocumentNo]: {1}
    [LocalizableString]
    public enum SupplierConsignmentString
    {
        /// <summary>
        /// Log texts. {0} is the user and {1} the document number, as the header notes.
        /// </summary>
        [DefaultString("{0} opened Supplier Consignment List window.")]
        OpenedSupplierConsignmentListWindow, 				// "{0} opened Supplier Consignment List window."

        /// <summary>
        /// Only {0} appears, and it is the document number, not the user.
        /// </summary>
        [DefaultString("Supplier Consignment {0}")]
        SupplierConsignment, 							// "Supplier Consignment {0}"

        [DefaultString("{0} viewed Supplier Consignment {1} in edit mode.")]
        ViewSupplierConsignmentInEditMode, 				// "{0} viewed Supplier Consignment {1} in edit mode."

        [DefaultString("{0} viewed Supplier Consignment {1}.")]
        ViewSupplierConsignment, 						// "{0} viewed Supplier Consignment {1}."

        /// <summary>
        /// Present tense, unlike the other log entries; change the translations along with the
        /// text.
        /// </summary>
        [DefaultString("{0} cancels Supplier Consignment {1}.")]
        CancelSupplierConsignment, 						// "{0} cancels Supplier Consignment {1}."

        [DefaultString("{0} un-cancels Supplier Consignment {1}.")]
        UncancelSupplierConsignment, 					// "{0} un-cancels Supplier Consignment {1}."

        [DefaultString("{0} edited Supplier Consignment {1}.")]
        EditedSupplierConsignment, 						// "{0} edited Supplier Consignment {1}."

        [DefaultString("{0} opened Print Supplier Consignment Detail Listing window.")]
        OpenedPrintSupplierConsignmentDetailListingWindow, 	// "{0} opened Print Supplier Consignment Detail Listing window."

        [DefaultString("{0} inquired on Print Supplier Consignment Detail Listing.")]
        InquiredPrintSupplierConsignmentDetailListing, 	// "{0} inquired on Print Supplier Consignment Detail Listing."

        /// <summary>
        /// Plain title with no placeholder.
        /// </summary>
        [DefaultString("Supplier Consignment Detail Listing")]
        SupplierConsignmentDetailListing, 				// "Supplier Consignment Detail Listing"

        [DefaultString("{0} opened Print Supplier Consignment Listing window.")]
        OpenedPrintSupplierConsignmentListingWindow,    // ("{0} opened Print Supplier Consignment Listing window."
        
        [DefaultString("{0} inquired on Print Supplier Consignment Listing.")]
        InquiredPrintSupplierConsignmentListing,       //("{0} inquired on Print Supplier Consignment Listing."
        
        /// <summary>
        /// Report title text; it drops "Print", unlike the member name.
        /// </summary>
        [DefaultString("Batch Supplier Consignment")]
        BatchPrintSupplierConsignment, 					// "Batch Supplier Consignment"
        
        [DefaultString("Supplier Consignment Listing")]
        PrintSupplierConsignmentListing,                   //("Supplier Consignment Listing"

        /// <summary>
        /// These entries need both the user {0} and the document number {1}.
        /// </summary>
        [DefaultString("{0} created new Supplier Consignment {1}.")]
        CreateNewSupplierConsignment, 					// "{0} created new Supplier Consignment {1}."

        [DefaultString("{0} updated Supplier Consignment {1}.")]
        UpdatedSupplierConsignment,	  					// "{0} updated Supplier Consignment {1}."

        [DefaultString("{0} deleted Supplier Consignment {1}.")]
        DeletedSupplierConsignment, 						// "{0} deleted Supplier Consignment {1}."

    }

    #endregion
}
