using System;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Detail Listing Sort By Option
    /// </summary>
    [Localization.LocalizableString]
    public enum DetailListingSortByOption
        {
        /// <summary>
        /// Document No
        /// </summary>
        [Localization.DefaultString("Document No")]
        DocumentNo,
        /// <summary>
        /// Date
        /// </summary>
        [Localization.DefaultString("Date")]
        Date,
        /// <summary>
        /// Debtor Code
        /// </summary>
        [Localization.DefaultString("Debtor Code")]
        DebtorCode,
        /// <summary>
        /// Debtor Name
        /// </summary>
        [Localization.DefaultString("Debtor Name")]
        DebtorName,
        /// <summary>
        /// Debtor Type
        /// </summary>
        [Localization.DefaultString("Debtor Type")]
        DebtorType,
        /// <summary>
        /// Agent
        /// </summary>
        [Localization.DefaultString("Agent")]
        Agent,
        /// <summary>
        /// Area
        /// </summary>
        [Localization.DefaultString("Area")]
        Area,
        /// <summary>
        /// Item Code
        /// </summary>
        [Localization.DefaultString("Item Code")]
        ItemCode,
        /// <summary>
        /// Item Group
        /// </summary>
        [Localization.DefaultString("Item Group")]
        ItemGroup,
        /// <summary>
        /// Item Type
        /// </summary>
        [Localization.DefaultString("Item Type")]
        ItemType,
        /// <summary>
        /// Location
        /// </summary>
        [Localization.DefaultString("Location")]
        Location,
        /// <summary>
        /// Project No
        /// </summary>
        [Localization.DefaultString("Project No")]
        ProjectNo,
        /// <summary>
        /// Department No
        /// </summary>
        [Localization.DefaultString("Department No")]
        DepartmentNo,
        // Names the detail listings read for sorting by document number (the same SortID).
        DocNo = DocumentNo, Number = DocumentNo, None = DocumentNo, NoSort = DocumentNo, DocNo_QuoteRef = DocumentNo
    }
}
