/*
 * Declares one localizable enum of goods return detail column texts, with one member per column
 * and its default text set by its DefaultString attribute. The members have no explicit values, so
 * they run from Detail as 0 to SerialNoList as 21 in declaration order, and inserting a column
 * member shifts the numbers of those after it.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{ 
    #region GoodsReturnStringEnum

    [LocalizableString]
    public enum GoodsReturnDetailColumnStringId
    {
        [
        DefaultString("Detail")] Detail,
        [
        DefaultString("Item Code")]ItemCode,
        [
        DefaultString("UOM")]UOM,
        [
        DefaultString("Description")]Description,
        [
        DefaultString("Location")]Location,
        [
        DefaultString("Batch No.")]BatchNo,
        [
        DefaultString("Project No.")]ProjectNo,
        [
        DefaultString("Department No.")]DepartmentNo,
        [
        DefaultString("Our P/O No.")]OurPONo,
        [
        DefaultString("Our P/O Date")]OurPODate,
        [
        DefaultString("Post To Stock Date")]PostToStockDate,
        [
        DefaultString("Quantity")]Quantity,
        [
        DefaultString("Unit Cost")]UnitCost,
        [
        DefaultString("Discount")]Discount,
        /// <summary>
        /// TaxType displays "Tax Code", so the member name and its text differ.
        /// </summary>
        [
        DefaultString("Tax Code")]TaxType,
        [
        DefaultString("Tax Rate")]TaxRate,
        [
        DefaultString("Sub Total")]SubTotal,
        [
        DefaultString("Print?")]Print,
        [
        DefaultString("From Doc. Type")]FromDocType,
        [
        DefaultString("From Doc. No.")]FromDocNo,
        [
        DefaultString("User UOM")]UserUOM,
        [
        DefaultString("Serial No List")]SerialNoList
    }
    #endregion

}
