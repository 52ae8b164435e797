/*
 * Lists localizable messages for IRAS file generation and tax code settings, each with its English
 * default text in a DefaultStringAttribute. They cover date and input errors, option toggle
 * captions, save confirmations and registration-number reminders.
 */
namespace CYDETOR.TelroNex.Iras
{
    [CYDETOR.Localization.LocalizableString]
    public enum IrasString
    {
        /// <summary>
        /// Uses \n alone for its line break, unlike the \r\n in the gift rule texts.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("The date range is set incorrectly, 'From' date is larger then 'To' date.\nPlease set it again.")]
        DateRangeIncorrectly,

        [CYDETOR.Localization.DefaultStringAttribute("System has detected some of IrasTaxCode has not been assigned to TaxType table.")]
        DetectedUnassignIrasTaxCode,

        [CYDETOR.Localization.DefaultStringAttribute("Hide &Options")]
        HideOptions,

        [CYDETOR.Localization.DefaultStringAttribute("Show &Options")]
        ShowOptions,

        [CYDETOR.Localization.DefaultStringAttribute("Please select which type of file you want to generate.")]
        SelectFileTypeToGenerate,

        [CYDETOR.Localization.DefaultStringAttribute("IRAS file has saved successfully.\nDo you want to open it?")]
        IrasFileSaveSuccessfully,

        [CYDETOR.Localization.DefaultStringAttribute("Do you really want to save the changes?")]
        SaveChanges,

        [CYDETOR.Localization.DefaultStringAttribute("Invalid file")]
        InvalidFile,

        [CYDETOR.Localization.DefaultStringAttribute("Please assign Iras Tax Code first.")]
        AssignIrasTaxCode,

        [CYDETOR.Localization.DefaultStringAttribute("Saved successfully at {0} Iras tax code setting")]
        SavedSuccessfully,

        /// <summary>
        /// In a regular C# literal \\ is one backslash, so the shown text reads C:\ followed by a
        /// period.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Cannot save as directory C:\\. Please specific folder to save.")]
        CannotSave,

        [CYDETOR.Localization.DefaultStringAttribute("Please maintain Registration No. at Company Profile first.")]
        MaintainRegistrationNo,

        [CYDETOR.Localization.DefaultStringAttribute("Please maintain GST Registration No. at Company Profile first.")]
        MaintainGSTRegistrationNo,

        /// <summary>
        /// The blank line made by \n\n separates the instruction from the {0} value appended at the
        /// end.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please maintain Supplier Registration No. at creditor maintenance first.\n\n{0}")]
        MaintainSupplierRegistrationNo,

        /// <summary>
        /// The text names Yes and No as the choices, so it reads correctly only in a prompt
        /// offering those two buttons.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Please maintain Customer Registration No. at debtor maintenance first.\nPress Yes to ignore, No to cancel.\n\n{0}")]
        MaintainCustomerRegistrationNo,
    }
}
