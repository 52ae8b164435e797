/*
 * Maps between SupportedLanguage values and culture identifier strings through one table indexed
 * by the enum's numeric value.
 */
namespace CYDETOR.Application
{
    public class SupportedLanguageHelper
    {
        public static SupportedLanguage GetSupportedLanguage(string id)
        {
            for (int i = 0; i < myLanguageID.Length; i++)
            {
                if (id == myLanguageID[i])
                    return (SupportedLanguage)i;
            }

            return SupportedLanguage.Default;
        }

        public static string GetLanguageID(SupportedLanguage lang)
        {
            // Values outside 0 to 7 throw IndexOutOfRangeException.
            return myLanguageID[(int)lang];
        }

        /// <summary>
        /// The order must match the enum values, since positions are cast directly.
        /// </summary>
        private static string[] myLanguageID = {"", "en", "ms-MY", "zh-CHS", "zh-CHT", "id", "th", "fr"};
    }
}
