/*
 * Five list numbering styles, each with a sample sequence as its default display text. Number is
 * zero, so it is the default value.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [LocalizableString]
    public enum Style
    {
        [DefaultString("1,2,3,4,...")]
        Number,

        [DefaultString("A,B,C,D,...")]
        LetterUpperCase,

        [DefaultString("a,b,c,d,...")]
        LetterLowerCase,

        [DefaultString("I,II,III,IV,...")]
        RomanUpperCase,

        [DefaultString("i,ii,iii,iv,...")]
        RomanLowerCase,
    }
}
