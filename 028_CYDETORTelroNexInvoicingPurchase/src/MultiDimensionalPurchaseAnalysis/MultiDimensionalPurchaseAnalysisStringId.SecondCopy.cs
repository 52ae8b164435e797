/*
 * Declares one localizable enum with the messages and captions of the multi-dimensional purchase
 * analysis screen. Each member's default text is set by its DefaultString attribute, and members
 * are numbered from 0 in declaration order, so inserting one shifts those after it.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MultiDimensionalPurchaseAnalysis
{
    #region MultiDimensionalPurchaseAnalysisStringEnum

    [LocalizableString]
    public enum MultiDimensionalPurchaseAnalysisStringId
    {
        [
        DefaultString("You must choose at least one of the Document options.")]ErrorMessage_SelectDocOptions,
        [
        DefaultString("You must choose at least one of the Data Area options.")]ErrorMessage_SelectDataAreaOptions,
        /// <summary>
        /// The figure 10,000 is plain wording in this text. The enum holds no value that a check
        /// could compare against.
        /// </summary>
        [
        DefaultString("Total Cells is more than 10,000, the system may take longer to process, do you still want to continue?")]ErrorMessage_TotalCellsMoreThan10000,
        /// <summary>
        /// Takes one argument placed inside the question. For example, "report.xlsx" gives "Do you
        /// want to open report.xlsx?".
        /// </summary>
        [
        DefaultString("Do you want to open {0}?")]ConfirmMessage_OpenFile,
        [
        DefaultString("Do you want export to excel by using native format?")]Confirm_ExcelNativeFormat,
        //=================Button/Label Caption=================
        [
        DefaultString("Hide &Options")]Code_HideOptions,
        /// <summary>
        /// The &amp; marks the access-key letter in the caption and pairs with Code_HideOptions as
        /// the text for the opposite state.
        /// </summary>
        [
        DefaultString("Show &Options")]Code_ShowOptions,
        [
        DefaultString("Multi-Dimensional Purchase Analysis Details")]Code_MultiDimensional,
        [
        DefaultString("Creditor Code")]Code_CreditorCode,
        [
        DefaultString("Creditor Type")]Code_CreditorType,
        [
        DefaultString("Purchase Agent")]Code_PurchaseAgent,
        [
        DefaultString("Area Code")]Code_AreaCode,
        [
        DefaultString("Purchase Location")]Code_PurchaseLocation,
        [
        DefaultString("Currency Code")]Code_CurrencyCode,
        [
        DefaultString("Item Code")]Code_ItemCode,
        [
        DefaultString("Item Group")]Code_ItemGroup,
        [
        DefaultString("Item Type")]Code_ItemType,
        [
        DefaultString("Location")]Code_Location,
        [
        DefaultString("Project")]Code_Project,
        [
        DefaultString("Department")]Code_Department
    }
    #endregion

}
