/*
 * Supplies the English default text for the multi-dimensional purchase analysis screen as one
 * LocalizableString enum. It holds the messages, prompts and labels for the creditor and item
 * dimensions, numbered from 0 in declaration order.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MultiDimensionalPurchaseAnalysis
{
    [LocalizableString]
    public enum MultiDimensionalPurchaseAnalysisStringId
    {
        [DefaultString("You must choose at least one of the Document options.")]
        ErrorMessage_SelectDocOptions,

        [DefaultString("You must choose at least one of the Data Area options.")]
        ErrorMessage_SelectDataAreaOptions,

        /// <summary>
        /// The 10,000 figure appears only in this text. Despite the ErrorMessage_ prefix, the text
        /// is worded as a yes/no question.
        /// </summary>
        [DefaultString("Total Cells is more than 10,000, the system may take longer to process, do you still want to continue?")]
        ErrorMessage_TotalCellsMoreThan10000,

        /// <summary>
        /// {0} sits inside the question, just before the question mark.
        /// </summary>
        [DefaultString("Do you want to open {0}?")]
        ConfirmMessage_OpenFile,

        [DefaultString("Do you want export to excel by using native format?")]
        Confirm_ExcelNativeFormat,

        [DefaultString("Hide &Options")]
        Code_HideOptions,

        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("Multi-Dimensional Purchase Analysis Details")]
        Code_MultiDimensional,

        [DefaultString("Creditor Code")]
        Code_CreditorCode,

        [DefaultString("Creditor Type")]
        Code_CreditorType,

        [DefaultString("Purchase Agent")]
        Code_PurchaseAgent,

        [DefaultString("Area Code")]
        Code_AreaCode,

        [DefaultString("Purchase Location")]
        Code_PurchaseLocation,

        [DefaultString("Currency Code")]
        Code_CurrencyCode,

        [DefaultString("Item Code")]
        Code_ItemCode,

        [DefaultString("Item Group")]
        Code_ItemGroup,

        [DefaultString("Item Type")]
        Code_ItemType,

        [DefaultString("Location")]
        Code_Location,

        [DefaultString("Project")]
        Code_Project,

        [DefaultString("Department")]
        Code_Department,
    }
}
