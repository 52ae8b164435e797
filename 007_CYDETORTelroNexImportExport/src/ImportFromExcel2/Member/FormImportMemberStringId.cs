/*
 * Localized texts for the member import form: two gender labels and a prompt to select a member
 * type.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Member
{
    [LocalizableString]
    public enum FormImportMemberStringId
    {
        [DefaultString("Male")]
        Male,
        [DefaultString("Female")]
        Female,
        [DefaultString("Please select member type.")]
        EnterMemberType
    }
}
