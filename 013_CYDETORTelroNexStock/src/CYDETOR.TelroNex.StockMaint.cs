/*
 * Declares the keys for the old stock item maintenance screen's messages and captions, and pairs
 * each key with its default English text through an attribute. One enum member serves as the key,
 * and the text travels with it in the same declaration. Member prefixes sort the keys into groups:
 * error texts, yes/no questions, plain notices, short captions, and two unprefixed labels at the
 * end. Many texts contain composite-format placeholders such as {0} or {0}..{3}. Whoever formats
 * such a text must supply that many arguments, in index order.
 */
namespace CYDETOR.TelroNex.Stock
{
    [CYDETOR.Localization.LocalizableStringAttribute]
    public enum OldItemStringId
    {
        /// <summary>
        /// The single {0} argument lands after the dash at the end of the sentence, so the value
        /// passed in is the period the document date is checked against.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please enter Document Date before Actual Data Start Period - {0}.")]
        ErrorMessage_EnterDocDateBeforeStartPeriod,
        [CYDETOR.Localization.DefaultStringAttribute("Cannot find Item, the Item might be deleted.")]
        ErrorMessage_ItemNotFound,
        [CYDETOR.Localization.DefaultStringAttribute("Please select a B.O.M. Itemcode first.")]
        ErrorMessage_SelectBOMItemCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please select a From UOM first.")]
        ErrorMessage_SelectFromUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Please select a To UOM first.")]
        ErrorMessage_SelectToUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Please enter ItemCode name.")]
        ErrorMessage_ItemCodeName,
        /// <summary>
        /// The \n escape splits the text into two lines: the cause with the file name in {0}, then
        /// the consequence. The next member uses the same layout for a bad image format.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Image file ({0}) can not found.\nThe image will not loaded.")]
        ErrorMessage_ImageFileNotFound,
        [CYDETOR.Localization.DefaultStringAttribute("The image format ({0}) is incorect.\nThe image will not loaded.")]
        ErrorMessage_ImageFormatIncorect,
        /// <summary>
        /// The text both starts and ends with \n, so it stands on its own lines when joined with
        /// other text. It has no placeholder, so the file name never appears in it.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("\nError while loading Image file. Image file will not loaded.\n")]
        ErrorMessage_ErrorLoadingImageFile,
        /// <summary>
        /// {0} takes the name of whatever already uses the UOM, completing "has been used in ...".
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Change or delete UOM is not allow. The reason is the UOM has been used in {0}.")]
        ErrorMessage_NotAllowChangeOrDelete,
        [CYDETOR.Localization.DefaultStringAttribute("Serial No error.")]
        ErrorMessage_SerialNoError,
        /// <summary>
        /// This key and ErrorMessage_ItemCodeAlreadyExist further down both report a duplicate item
        /// code, with different wording. They stay separate keys with separate values.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("This ItemCode has just been used, please use another name.")]
        ErrorMessage_ItemCodeExist,
        /// <summary>
        /// Raised when the serial numbers do not add up to the opening quantity. For example, an
        /// opening balance of 10 with 9 serial numbers gives totals that differ.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Total Serial Number Qty is not same with total Opening Balance Qty.")]
        ErrorMessage_SerialNumberQtyNotSameOpeningBalanceQty,
        [CYDETOR.Localization.DefaultStringAttribute("Failed to recalculate stock costing. Please recalculate again at Tools menu.")]
        ErrorMessage_FailedToRecalculate,
        [CYDETOR.Localization.DefaultStringAttribute("These columns don't currently have unique values.")]
        ErrorMessage_UniqueValues,
        /// <summary>
        /// Same rule as ErrorMessage_InvalidDutyRate below: a duty rate of 0 passes and anything
        /// below 0 does not.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Negative Duty Rate is not allowed.")]
        ErrorMessage_NotAllowNegativeDutyRate,
        /// <summary>
        /// Together with the next two keys this spells out the UOM rate rule. Exactly one UOM has
        /// rate 1, and it must be the base UOM. For example, PCS 1, BOX 12 and CTN 144 pass. Having
        /// no rate of 1 raises this key, and PCS 1 with EA 1 raises the next one.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("UOM must have at least one Rate equal 1. Please re-enter your UOM rate.")]
        ErrorMessage_NoUomRateOne,
        [CYDETOR.Localization.DefaultStringAttribute("Basic UOM rate 1 allow to have one only. Please re-enter your UOM rate.")]
        ErrorMessage_MultipleUOMRateOne,
        [CYDETOR.Localization.DefaultStringAttribute("Base UOM '{0}' rate is not equal 1.")]
        ErrorMessage_BaseUomRateNotEqualOne,
        /// <summary>
        /// Names and rates must each be unique across an item's UOMs. Keys
        /// ErrorMessage_NotAllowSameUOM and ErrorMessage_NotAllowSameRate below give the same rules
        /// with the value in {0} and the item in {1}.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same UOM name.")]
        ErrorMessage_NotAllowSameUOMName,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same UOM Rate.")]
        ErrorMessage_NotAllowSameUOMRate,
        /// <summary>
        /// This key and the next three cover the four UOM roles named in the texts: base, sales,
        /// purchase and report. None takes an argument.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Invalid Base UOM")]
        ErrorMessage_InvalidBaseUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Invalid Sales UOM")]
        ErrorMessage_InvalidSalesUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Invalid Purchase UOM")]
        ErrorMessage_InvalidPurchaseUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Invalid Report UOM")]
        ErrorMessage_InvalidReportUOM,
        /// <summary>
        /// This starts the "Negative X is not allowed" family, which runs through Volume. A
        /// parallel "Please don't enter X less than zero" family later repeats most of the same
        /// fields. Both wordings reject only values below zero, so 0 itself passes.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Negative Standard Cost is not allowed.")]
        ErrorMessage_NotAllowNegativeStandardCost,
        [CYDETOR.Localization.DefaultStringAttribute("Negative Min. Quantity is not allowed.")]
        ErrorMessage_NotAllowNegativeMinQuantity,
        [CYDETOR.Localization.DefaultStringAttribute("Negative Max. Quantity is not allowed.")]
        ErrorMessage_NotAllowNegativeMaxQuantity,
        [CYDETOR.Localization.DefaultStringAttribute("Negative Normal Level is not allowed.")]
        ErrorMessage_NotAllowNegativeNormalLevel,
        [CYDETOR.Localization.DefaultStringAttribute("Negative Re-order Level is not allowed.")]
        ErrorMessage_NotAllowNegativeReorderLevel,
        [CYDETOR.Localization.DefaultStringAttribute("Negative Re-order Quantity is not allowed.")]
        ErrorMessage_NotAllowNegativeReorderQuantity,
        [CYDETOR.Localization.DefaultStringAttribute("Negative F.O.C. Level is not allowed.")]
        ErrorMessage_NotAllowNegativeFOCLevel,
        [CYDETOR.Localization.DefaultStringAttribute("Negative F.O.C. Quantity is not allowed.")]
        ErrorMessage_NotAllowNegativeFOCQuantity,
        [CYDETOR.Localization.DefaultStringAttribute("Negative Bonus Point Quantity is not allowed.")]
        ErrorMessage_NotAllowNegativeBonusPointQuantity,
        [CYDETOR.Localization.DefaultStringAttribute("Negative Bonus Point is not allowed.")]
        ErrorMessage_NotAllowNegativeBonusPoint,
        [CYDETOR.Localization.DefaultStringAttribute("Negative Weight is not allowed.")]
        ErrorMessage_NotAllowNegativeWeight,
        [CYDETOR.Localization.DefaultStringAttribute("Negative Volume is not allowed.")]
        ErrorMessage_NotAllowNegativeVolume,
        /// <summary>
        /// Equality passes. With a standard cost of 5.00, a selling price of 5.00 is accepted and
        /// 4.99 triggers this key. The next key applies the same test to the second selling price.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Standard Selling Price should be larger than or equal to Standard Cost.")]
        ErrorMessage_SellingPriceLargerOrEqualThanCost,
        [CYDETOR.Localization.DefaultStringAttribute("Standard Selling Price2 should be larger than or equal to Standard Cost.")]
        ErrorMessage_SellingPriceLargerOrEqualThanCost2,
        /// <summary>
        /// The text tells the user that -1 turns this check off. Any change to that rule makes this
        /// wording wrong.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Max. Selling Price should be larger than or equal to Standard Cost.\nPlease enter -1 if you do not want to check on the Max. Selling Price.")]
        ErrorMessage_MaxSellingPriceLargerOrEqualThanCost,
        /// <summary>
        /// The text begins with a period and a question, so on its own it is only a sentence tail.
        /// It names the options path where the invalid stock level reminder can be switched off.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute(". Do you want correct it?\nNote:\nIf you don't want this message to show again, you can disable this warning at\nTools->Options->General->Miscellaneous->Remind Invalid Stock Level.")]
        ErrorMessage_ShareMessage,
        /// <summary>
        /// This key and the next three form one ordering chain per UOM, with the UOM name in {0}:
        /// Max &gt; Normal &gt; Reorder &gt; Min &gt; 0. For example, 100, 50, 20, 5 satisfies
        /// every link. Setting Reorder to 5 breaks the Reorder &gt; Min link. The comparisons are
        /// strict, so equal neighbours fail.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Max Qty should be larger than Normal Level in UOM '{0}'")]
        ErrorMessage_MaxQtyLargerThanNormalLevel,
        [CYDETOR.Localization.DefaultStringAttribute("Normal Level should be larger than Reorder Level in UOM '{0}'")]
        ErrorMessage_NormalLevelLargerThanReorderLevel,
        [CYDETOR.Localization.DefaultStringAttribute("Reorder Level should be larger than Min Qty in UOM '{0}'")]
        ErrorMessage_ReorderLevelLargerThanMinQty,
        [CYDETOR.Localization.DefaultStringAttribute("Min Qty should be larger than 0 in UOM '{0}'")]
        ErrorMessage_MinQtyLargerThan0,
        /// <summary>
        /// Three prompts, one for each price tab named in the texts: Price Book needs a
        /// PriceCategory, Supplier needs a Supplier Code, and Customer needs a Customer Code.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please select a PriceCategory at PriceBook.")]
        ErrorMessage_SelectPriceCategory,
        [CYDETOR.Localization.DefaultStringAttribute("Please select a Supplier Code at Supplier.")]
        ErrorMessage_SelectSupplierCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please select a Customer Code at Customer.")]
        ErrorMessage_SelectCustomerCode,
        /// <summary>
        /// The three keys starting here carry the same quantity-order rule for the price book,
        /// supplier price book and customer price book. Each text says that zero leaves a tier
        /// undefined.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please make sure Price by Quantity in Price Book is in correct order. Enter zero if you don't want define it.")]
        ErrorMessage_MakeSureCorrectOrderInPriceBook,
        [CYDETOR.Localization.DefaultStringAttribute("Please make sure Price by Quantity in Supplier Price Book is in correct order. Enter zero if you don't want define it.")]
        ErrorMessage_MakeSureCorrectOrderInSupplierPriceBook,
        [CYDETOR.Localization.DefaultStringAttribute("Please make sure Price by Quantity in Customer Price Book is in correct order. Enter zero if you don't want define it.")]
        ErrorMessage_MakeSureCorrectOrderInCustomerPriceBook,
        /// <summary>
        /// Duplicate keys within each price grid: PriceCategory for the price book, and AccNo for
        /// the supplier and customer price tables.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same PriceCategory name for Price Book.")]
        ErrorMessage_NotAllowSamePriceCategoryName,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same AccNo name for Supplier Item Price.")]
        ErrorMessage_NotAllowSameAccNoNameForSupplier,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same AccNo name for Customer Item Price.")]
        ErrorMessage_NotAllowSameAccNoNameForCustomer,
        /// <summary>
        /// From here to ErrorMessage_BonusPointLessThan0, every text ends with "for {0}" and takes
        /// exactly one argument naming what is being checked. This covers the fixed and four
        /// numbered discounts, and the Qty1..Qty4 and Price1..Price4 tiers.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please enter correct Fixed Discount for {0}.")]
        ErrorMessage_EnterCorrectFixedDiscount,
        [CYDETOR.Localization.DefaultStringAttribute("Please enter correct Discount 1 for {0}.")]
        ErrorMessage_EnterCorrectDiscount1,
        [CYDETOR.Localization.DefaultStringAttribute("Please enter correct Discount 2 for {0}.")]
        ErrorMessage_EnterCorrectDiscount2,
        [CYDETOR.Localization.DefaultStringAttribute("Please enter correct Discount 3 for {0}.")]
        ErrorMessage_EnterCorrectDiscount3,
        [CYDETOR.Localization.DefaultStringAttribute("Please enter correct Discount 4 for {0}.")]
        ErrorMessage_EnterCorrectDiscount4,
        /// <summary>
        /// Like the other "less than zero" texts, this lets zero through and rejects only negative
        /// values.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Fixed Price less than zero for {0}.")]
        ErrorMessage_FixedPriceLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Qty1 less than zero for {0}.")]
        ErrorMessage_Qty1LessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Qty2 less than zero for {0}.")]
        ErrorMessage_Qty2LessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Qty3 less than zero for {0}.")]
        ErrorMessage_Qty3LessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Qty4 less than zero for {0}.")]
        ErrorMessage_Qty4LessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Price1 less than zero for {0}.")]
        ErrorMessage_Price1LessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Price2 less than zero for {0}.")]
        ErrorMessage_Price2LessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Price3 less than zero for {0}.")]
        ErrorMessage_Price3LessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Price4 less than zero for {0}.")]
        ErrorMessage_Price4LessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter FOC Level less than zero for {0}.")]
        ErrorMessage_FOCLevelLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter FOC Qty less than zero for {0}.")]
        ErrorMessage_FOCQtyLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Bonus Point Qty less than zero for {0}.")]
        ErrorMessage_BonusPointQtyLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Bonus Point less than zero for {0}.")]
        ErrorMessage_BonusPointLessThan0,
        /// <summary>
        /// Batch checks come in steps. Every row needs a Batch No, and an invalid number in {0} is
        /// emptied, as the text itself announces. The next key rejects duplicates.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please fill in all Batch No in Item Batch tab.")]
        ErrorMessage_FillBatchNo,
        [CYDETOR.Localization.DefaultStringAttribute("Invalid Batch No. ({0}) in Opening Balance. The Batch No. will be set to empty.")]
        ErrorMessage_InvalidBatchNo,
        [CYDETOR.Localization.DefaultStringAttribute("Same Batch No. is not allow. Please correct it.")]
        ErrorMessage_NotAllowSameBatchNo,
        /// <summary>
        /// In member names, "SubCode" matches the words "Alternative Item Code" in the texts. The
        /// keys that follow pair the Replacement checks with the Alternative Item Code checks:
        /// blank entry, duplicate entry, and an entry pointing at the item itself.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please fill in Replacement Item Code at Replacement Item tab.")]
        ErrorMessage_FillReplacementItemCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please fill in Alternative Item Code at Alternative Item Code tab.")]
        ErrorMessage_FillSubCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same Replacement Item Code")]
        ErrorMessage_NotAllowSameReplacementItemCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same Alternative Item Code.")]
        ErrorMessage_NotAllowSameSubCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't replace ItemCode with itself.")]
        ErrorMessage_NotAllowReplacementItemCodeItself,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't use same Alternative Item Code with itself.")]
        ErrorMessage_NotAllowSubCodeItself,
        /// <summary>
        /// Takes two arguments, the positions of the two records that hold the same SubItemCode.
        /// ErrorMessage_CannotHaveSameSubItemCode below reports the duplicated code itself in {0}.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same SubItemCode. Same SubItemCode exist in record {0} and record {1}.")]
        ErrorMessage_NotAllowSameSubItemCode,
        /// <summary>
        /// Batch control and stock control can't be turned off once a document uses a Batch No.
        /// This key, the next, ErrorMessage_CannotDisableStockControl and
        /// ErrorMessage_CannotDisableBatchNo2 word that rule for each switch or pair of switches.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Cannot disable Controlled by Batch No because already have Batch No use by document.")]
        ErrorMessage_CannotDisableBatchNo,
        [CYDETOR.Localization.DefaultStringAttribute("Cannot disable Controlled by Batch No and Stock Control because already have Batch No use by document.")]
        ErrorMessage_CannotDisableBatchNoAndStockControl,
        /// <summary>
        /// The text sets the limit at 120 characters inclusive, so a 120-character name is allowed
        /// and a 121-character name triggers this key.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("The file name character is larger than 120. Please select a file name less or equal to 120 character.")]
        ErrorMessage_FileNameCharacterLargerThan120,
        [CYDETOR.Localization.DefaultStringAttribute("This item code already exist.")]
        ErrorMessage_ItemCodeAlreadyExist,
        [CYDETOR.Localization.DefaultStringAttribute("Cannot disable Stock Control because already have Batch No use by document.")]
        ErrorMessage_CannotDisableStockControl,
        /// <summary>
        /// The range is 0 to 100 with both ends allowed, so 0 and 100 pass while -1 and 101 fail.
        /// ErrorMessage_ReplacementDegreeRange states the same rule in other words.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Cannot have Replacement Degree large than 100 or less than zero.")]
        ErrorMessage_CannotReplacementDegreeLargeThan100,
        [CYDETOR.Localization.DefaultStringAttribute("Sorry! This Batch No already have transaction. Therefore, is not allow to delete.")]
        ErrorMessage_BatchNoHaveTransaction,
        [CYDETOR.Localization.DefaultStringAttribute("Please fill in ItemCode first.")]
        ErrorMessage_FillItemCode,
        /// <summary>
        /// Unlike the "less than zero" texts, this one rejects zero too: a BOM quantity must be
        /// strictly positive, and {0} names the component.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("B.O.M. quantity for {0} must larger than zero.")]
        ErrorMessage_BOMQtyLargerThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Cannot have same SubItemCode. Duplicate \"{0}\" found.")]
        ErrorMessage_CannotHaveSameSubItemCode,
        /// <summary>
        /// Two arguments in order. The text reads "{0} cannot less than or equal to {1}", so the
        /// rule requires {0} to be strictly greater than {1}.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("{0} cannot less than or equal to {1}. Please insert again.")]
        ErrorMessage_Qty1CannotLessThanQty2,
        /// <summary>
        /// UOM keys from here to ErrorMessage_UOMRateHaveTransaction lock a UOM once it is in use
        /// by transactions, item price, customer item price or supplier item price. {0} names the
        /// UOM. Several of these texts end by asking the user to press Enter.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Sorry! Current UOM {0} already have transactions. Therefore, is not allow to delete.")]
        ErrorMessage_UOMHaveTransaction,
        [CYDETOR.Localization.DefaultStringAttribute("Must have at least one UOM.")]
        ErrorMessage_AtLeast1UOM,
        [CYDETOR.Localization.DefaultStringAttribute("Sorry! Current UOM {0} already have transactions. Therefore, UOM name is not allow to change. Press Enter key to continue.")]
        ErrorMessage_UOMNameHaveTransaction,
        [CYDETOR.Localization.DefaultStringAttribute("Sorry! Current UOM {0} already have Item Price, so not allow to change. Please use Change UOM at Tools. Press Enter key to continue.")]
        ErrorMessage_UOMHaveItemPrice,
        [CYDETOR.Localization.DefaultStringAttribute("Sorry! Current UOM {0} already have Customer Item Price, so not allow to change. Please use Change UOM at Tools. Press Enter key to continue.")]
        ErrorMessage_UOMHaveCustomerItemPrice,
        [CYDETOR.Localization.DefaultStringAttribute("Sorry! Current UOM {0} already have Supplier Item Price, so not allow to change. Please use Change UOM at Tools. Press Enter key to continue.")]
        ErrorMessage_UOMHaveSupplierItemPrice,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't change UOM name to BLANK.")]
        ErrorMessage_CannotChangeUOMname,
        [CYDETOR.Localization.DefaultStringAttribute("Sorry! Current UOM {0} already have transactions. Therefore, UOM rate is not allow to change.")]
        ErrorMessage_UOMRateHaveTransaction,
        [CYDETOR.Localization.DefaultStringAttribute("Sorry! This Batch No already have transaction. You are not allow to change here.\n Use Change ItemBatch function instead. Press Enter key to continue.")]
        ErrorMessage_BatchNoHaveTransaction2,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same Batch No. It will reset to original value. Press Enter key to continue.")]
        ErrorMessage_CannotSameBatchNo,
        [CYDETOR.Localization.DefaultStringAttribute("Cannot disable Has Batch No because already have Batch No use by document.")]
        ErrorMessage_CannotDisableBatchNo2,
        /// <summary>
        /// This key and the next three cover the item record's structure: a selected opening
        /// balance row, exactly one master item row (missing or extra), and at least one detail UOM
        /// row for both new and existing items.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please select an Opening Balance record.")]
        ErrorMessage_SelectOpeningBalance,
        [CYDETOR.Localization.DefaultStringAttribute("Missing Master Item row.")]
        ErrorMessage_MissingMasterItemRow,
        [CYDETOR.Localization.DefaultStringAttribute("Extra Master Item row found.")]
        ErrorMessage_ExtraMasterItemRow,
        [CYDETOR.Localization.DefaultStringAttribute("Missing Detail Item UOM for this new Item.")]
        ErrorMessage_MissingDetailItemUOMForNewItem,
        [CYDETOR.Localization.DefaultStringAttribute("Missing Detail Item UOM for this existing Item.")]
        ErrorMessage_MissingDetailItemUOMForExistingItem,
        /// <summary>
        /// These four keys follow one rule for UOM, Replacement ItemCode, Alternative Item Code and
        /// Batch No: an empty row must be filled before another is added.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please fill in empty UOM first before you add new UOM.")]
        ErrorMessage_PleaseFillUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Sorry! This UOM already have transaction. Therefore is not allow to change name.")]
        ErrorMessage_UOMHaveTransactionNotAllowChangeName,
        [CYDETOR.Localization.DefaultStringAttribute("Please fill in empty Replacement ItemCode first before you add new.")]
        ErrorMessage_PleaseFillReplacementItemCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please fill in empty Alternative Item Code first before you add new.")]
        ErrorMessage_PleaseFillSubCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please fill in empty Batch No first before you add new Batch No.")]
        ErrorMessage_PleaseFillBatchNo,
        [CYDETOR.Localization.DefaultStringAttribute("Invalid Duty Rate. Duty Rate must be greater than or equal to 0.")]
        ErrorMessage_InvalidDutyRate,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Standard Cost less than zero.")]
        ErrorMessage_StandardCostCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter MinQty less than zero.")]
        ErrorMessage_MinQtyCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter MaxQty less than zero.")]
        ErrorMessage_MaxQtyCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Normal Level less than zero.")]
        ErrorMessage_NormalLevelCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Re-order Level less than zero.")]
        ErrorMessage_ReorderLevelCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Re-order Qty less than zero.")]
        ErrorMessage_ReorderQtyCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter FOC Level less than zero.")]
        ErrorMessage_FOCLevelCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter FOC Qty less than zero.")]
        ErrorMessage_FOCQtyCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Bonus Point Qty less than zero.")]
        ErrorMessage_BonusPointQtyCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Bonus Point less than zero.")]
        ErrorMessage_BonusPointCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Weight less than zero.")]
        ErrorMessage_WeightCannotLessThan0,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter Volume less than zero.")]
        ErrorMessage_VolumeCannotLessThan0,
        /// <summary>
        /// The keys from here to ErrorMessage_SameBarCode check codes against each other, because
        /// an ItemCode, an Alternative Item Code and a UOM Barcode must not collide. The
        /// placeholders differ: this one needs three (code, other item, UOM), and
        /// ErrorMessage_BarCodeAlreadyUsedInUOM2 needs four.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("The Item Code {0} is duplicated in the Barcode field of Item Code {1}, UOM {2}.")]
        ErrorMessage_ItemCodeBarCodeDuplicated,
        [CYDETOR.Localization.DefaultStringAttribute("The Item Code {0} is duplicated in the Alternative Item Code field of Item Code {1}.")]
        ErrorMessage_ItemCodeSubCodeDuplicated,
        [CYDETOR.Localization.DefaultStringAttribute("The Alternative Item Code {0} is duplicated in the Barcode field of Item Code {1}, UOM {2}.")]
        ErrorMessage_SubCodeBarCodeDuplicated,
        [CYDETOR.Localization.DefaultStringAttribute("The Alternative Item Code {0} is duplicated for Item Code {1}.")]
        ErrorMessage_SubCodeItemCodeDuplicated,
        /// <summary>
        /// Its default text is exactly the same as the previous member's, but it is a separate key
        /// with its own enum value.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("The Alternative Item Code {0} is duplicated for Item Code {1}.")]
        ErrorMessage_SubCodeDuplicated,
        [CYDETOR.Localization.DefaultStringAttribute("The Barcode {0} in UOM {1} is already used as Alternative Item Code for Item Code {2}.")]
        ErrorMessage_BarCodeAlreadyUsedInSubCode,
        [CYDETOR.Localization.DefaultStringAttribute("The Barcode {0} in UOM {1} is already used as Item Code.")]
        ErrorMessage_BarCodeAlreadyUsedInUOM,
        [CYDETOR.Localization.DefaultStringAttribute("The Barcode {0} in UOM {1} is already used in the Barcode field of Item Code {2}, UOM {3}.")]
        ErrorMessage_BarCodeAlreadyUsedInUOM2,
        /// <summary>
        /// {0} is the shared Barcode or Alternate Code and {1} is the ItemCode whose UOMs share it.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("There are more than one UOM use the same Barcode or Alternate Code {0} at ItemCode {1}.")]
        ErrorMessage_SameBarCode,
        /// <summary>
        /// Three keys that block actions on records in the wrong state: activation outside View
        /// Item, and deleting a read-only item or item UOM.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Only View Item can activate / inactivate Item.")]
        ErrorMessage_OnlyViewItem,
        [CYDETOR.Localization.DefaultStringAttribute("Cannot delete read-only Stock Item UOM.")]
        ErrorMessage_CannotDeleteStockItemUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Cannot delete read-only Stock Item.")]
        ErrorMessage_CannotDeleteStockItem,
        [CYDETOR.Localization.DefaultStringAttribute("Sorry! Item Batch for this Item already have transaction. You are not allow to disable it.")]
        ErrorMessage_ItemBatchHaveTransaction,
        /// <summary>
        /// Two arguments: the UOM in {0} and the item in {1}. The next key points to the menu path
        /// where UOMs can be changed instead.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("UOM {0} for {1} already have transactions, so UOM Rate is not allow to change.")]
        ErrorMessage_UOMRateHaveTransactionNotAllowChange,
        [CYDETOR.Localization.DefaultStringAttribute("Please change UOM at Tools -> Change Code -> Change Item UOM.")]
        ErrorMessage_ChangeUomAtToolsChangeCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same UOM ({0}) for '{1}'.")]
        ErrorMessage_NotAllowSameUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same UOM Rate ({0}) for '{1}'.")]
        ErrorMessage_NotAllowSameRate,
        [CYDETOR.Localization.DefaultStringAttribute("Replacement Degree must between 0 to 100.")]
        ErrorMessage_ReplacementDegreeRange,
        [CYDETOR.Localization.DefaultStringAttribute("Please don't enter same Replacement ItemCode.")]
        ErrorMessage_NotAllowSameReplacementItemCodeName,
        /// <summary>
        /// The one argument is placed between the question and the "Note:", so whatever the caller
        /// passes in appears mid-text.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("This account book have user script for Item Maintenance. Using this old item maintenance may cause data inconsistent. Are you sure you want to continue? {0} Note: New Item Maintenance can enable at Tools -> Options -> Stock -> General Stock Setting -> Use New Item Maintenance")]
        ConfirmMessage_UsingOldItemMaint,
        /// <summary>
        /// {0} appears twice, so a single argument fills both spots. Passing item "A001" produces
        /// "delete A001 as A001 has a record".
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete {0} as {0} has a record in Item Opening?")]
        ConfirmMessage_DeleteItemCodeWithItemOpening,
        /// <summary>
        /// The ConfirmMessage keys run to ConfirmMessage_EmptyUOMName and are worded as yes/no
        /// questions. The "2" variants of the delete prompts differ from the plain ones by naming
        /// the record in {0}.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("You are now copy from same UOM. Are you sure you want to continue?")]
        ConfirmMessage_CopySameUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Do you want copy Item Opening Balance record(s)?")]
        ConfirmMessage_CopyItemOpeningBalance,
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete {0} ?")]
        ConfirmMessage_DeleteItemCode,
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete this Item Replacement record?")]
        ConfirmMessage_DeleteItemReplacement,
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete this Alternative Item Code record?")]
        ConfirmMessage_DeleteItemSubCode,
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete this Item Batch record?")]
        ConfirmMessage_DeleteItemBatch,
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete this BOM record?")]
        ConfirmMessage_DeleteBOM,
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete this Opening Balance record?")]
        ConfirmMessage_DeleteOpeningBalance,
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete this Price Book record?")]
        ConfirmMessage_DeletePriceBook,
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete this Supplier Item Price record?")]
        ConfirmMessage_DeleteSupplierItemPrice,
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete this Customer Item Price record?")]
        ConfirmMessage_DeleteCustomerItemPrice,
        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to delete this UOM record?")]
        ConfirmMessage_DeleteUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Are you sure you want to delete this UOM ({0})?")]
        ConfirmMessage_DeleteUOM2,
        [CYDETOR.Localization.DefaultStringAttribute("Are you sure you want to delete this Replacement ItemCode ({0})?")]
        ConfirmMessage_DeleteItemReplacement2,
        [CYDETOR.Localization.DefaultStringAttribute("Are you sure you want to delete this Alternative Item Code ({0})?")]
        ConfirmMessage_DeleteItemSubCode2,
        [CYDETOR.Localization.DefaultStringAttribute("Are you sure you want to delete this Batch No ({0})?")]
        ConfirmMessage_DeleteBatchNo,
        [CYDETOR.Localization.DefaultStringAttribute("UOM is empty, are you sure you want to save?")]
        ConfirmMessage_EmptyUOMName,
        /// <summary>
        /// The ShowMessage keys run to ShowMessage_AvailableBlankUOM and carry no placeholders. The
        /// "AvailableBlank" ones ask the user to fill an existing blank row before another is
        /// created.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please fill in an UOM name")]
        ShowMessage_FillUOMName,
        [CYDETOR.Localization.DefaultStringAttribute("Please enter an UOM rate larger than zero.")]
        ShowMessage_FillUOMRate,
        [CYDETOR.Localization.DefaultStringAttribute("Please fill in a SubItemCode")]
        ShowMessage_FillSubItemCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please enter Quantity larger than zero.")]
        ShowMessage_QuantityLargerThan0,
        [CYDETOR.Localization.DefaultStringAttribute("ItemCode can't have SubItemCode with itself. Please correct it.")]
        ShowMessage_ItemCodeCannotHaveSubItemCode,
        [CYDETOR.Localization.DefaultStringAttribute("Cannot found record, the record might be deleted.")]
        ShowMessage_RecordDoesNotExist,
        [CYDETOR.Localization.DefaultStringAttribute("Please select an UOM first.")]
        ShowMessage_SelectUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Please use the available blank Item Replacement first.")]
        ShowMessage_AvailableBlankItemReplacement,
        [CYDETOR.Localization.DefaultStringAttribute("Please use the available blank Alternative Item Code first.")]
        ShowMessage_AvailableBlankItemSubCode,
        [CYDETOR.Localization.DefaultStringAttribute("Please use the available blank Item Batch first.")]
        ShowMessage_AvailableBlankItemBatch,
        [CYDETOR.Localization.DefaultStringAttribute("Please use the available blank UOM first.")]
        ShowMessage_AvailableBlankUOM,
        /// <summary>
        /// The Code keys that follow are short captions rather than sentences.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Close")]
        Code_Close,
        [CYDETOR.Localization.DefaultStringAttribute("Cancel")]
        Code_Cancel,
        /// <summary>
        /// The '&amp;' follows the Windows access-key caption convention. It marks the A here and
        /// the first 'a' in the next member.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("&Activate")]
        Code_Activate,
        [CYDETOR.Localization.DefaultStringAttribute("In&activate")]
        Code_Inactivate,
        [CYDETOR.Localization.DefaultStringAttribute("New Stock Item")]
        Code_NewStockItem,
        [CYDETOR.Localization.DefaultStringAttribute("Stock Item")]
        Code_StockItem,
        [CYDETOR.Localization.DefaultStringAttribute("Edit")]
        Code_Edit,
        [CYDETOR.Localization.DefaultStringAttribute("No UOM")]
        Code_NoUOM,
        [CYDETOR.Localization.DefaultStringAttribute("Open Image File")]
        Code_OpenImageFile,
        /// <summary>
        /// The last two members have no prefix and hold single-word labels.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("UOM")]
        UOM,
        [CYDETOR.Localization.DefaultStringAttribute("Rate")]
        Rate
    }
}
