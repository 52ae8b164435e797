/*
 * Lists the supported languages, each with a default display string, plus alias names that share
 * the same underlying values.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.Application
{
    [LocalizableString()]
    public enum SupportedLanguage
    {
        [DefaultString("Default")]
        Default = 0,
        [DefaultString("English")]
        English,
        [DefaultString("Malay")]
        Malay,
        [DefaultString("Simplified Chinese")]
        SimplifiedChinese,
        [DefaultString("Traditional Chinese")]
        TraditionalChinese,
        [DefaultString("Indonesian")]
        Indonesian,
        [DefaultString("Thai")]
        Thai,
        /// <summary>
        /// FR has value 7, the last index in SupportedLanguageHelper's identifier table.
        /// </summary>
        [DefaultString("French")]
        FR,
        // The names the login options window uses for the same languages.
        SystemDefault = Default,
        ZHCN = SimplifiedChinese,
        ZHTW = TraditionalChinese,
        ID = Indonesian
    }
}
