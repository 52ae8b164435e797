/*
 * Holds the wizard caption, a cancel confirmation and the Question_ texts. The Question_ members
 * have values 1 to 10: yes/no questions about the business come first, then three proposed-account
 * items. Caption comes last at value 11.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType {
    [LocalizableString]
    public enum FormTaxTypeWizardStringId {
        [DefaultString("Do you really want to cancel this wizard?")]
        ConfirmMessage_CancelWizard,
        [DefaultString("Do you sell zero rated goods or services?")]
        Question_SellZeroRated,
        [DefaultString("Do you sell exempt goods or services?")]
        Question_SellExempted,
        [DefaultString("Does partial exemption apply to your business?")]
        Question_ApplyPartialExemption,
        [DefaultString("Do you export goods or services?")]
        Question_Export,
        [DefaultString("Do you give gifts to customers or staff?")]
        Question_GiveGift,
        [DefaultString("Do you import goods?")]
        Question_ImportGoods,
        [DefaultString("Do you import services?")]
        Question_ImportServices,
        /// <summary>
        /// From here the texts are statements rather than questions: creating proposed accounts,
        /// then accounting for GST on delivery orders and on payments.
        /// </summary>
        [DefaultString("Create the proposed GST accounts")]
        Question_ProposedAccount,
        [DefaultString("Account GST on delivery orders")]
        Question_ProposedDO,
        [DefaultString("Account GST on payments")]
        Question_ProposedPayment,
        [DefaultString("GST Tax Code Wizard")]
        Caption
    }
}
