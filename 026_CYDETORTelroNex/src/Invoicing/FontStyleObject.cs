/*
 * Reads one data row of font settings and turns it into System.Drawing values. Size, colour and
 * style are each read from their own columns, and Font combines the name, size and style into one
 * object.
 */
using System;
using System.Data;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public class FontStyleObject
    {
        private DataRow myRow;

        public FontStyleObject(DataRow r)
        {
            myRow=r;
        }

        public float FontSize
        {
            get
            {
                // A null FontSize column falls back to 9.75 points. Any other value goes through
                // Convert.ToSingle.
                if (myRow["FontSize"]==System.DBNull.Value)
                    return 9.75f;
                else
                    return System.Convert.ToSingle(myRow["FontSize"]);
            }
        }

        public System.Drawing.Color ForeColor
        {
            get
            {
                // FontColor is read as one packed 32-bit ARGB integer and unpacked by
                // Color.FromArgb.
                return System.Drawing.Color.FromArgb(CYDETOR.Data.Convert.ToInt32(myRow["FontColor"]));
            }
        }

        public System.Drawing.FontStyle FontStyle
        {
            get
            {
                // Starts from Regular and ORs in one flag for each true column, so if Bold and
                // Italic are both true the result is Bold|Italic.
                System.Drawing.FontStyle aFontStyle=System.Drawing.FontStyle.Regular;
                if (CYDETOR.Data.Convert.TextToBoolean(myRow["Bold"]))
                    aFontStyle|=System.Drawing.FontStyle.Bold;
                if (CYDETOR.Data.Convert.TextToBoolean(myRow["Italic"]))
                    aFontStyle|=System.Drawing.FontStyle.Italic;
                if (CYDETOR.Data.Convert.TextToBoolean(myRow["Underline"]))
                    aFontStyle|=System.Drawing.FontStyle.Underline;
                return aFontStyle;
            }
        }

        public System.Drawing.Font Font
        {
            get
            {
                // Each read builds a new Font from FontName plus the FontSize and FontStyle
                // getters above.
                return new System.Drawing.Font(myRow["FontName"].ToString(),this.FontSize,this.FontStyle);
            }
        }
    }
}
