// Stand-in for DevExpress Spreadsheet StyleCollection: a workbook's styles by name (a name asked
// for the first time is made, so "Normal" is always there).
using System;
using System.Collections.Generic;

namespace DevExpress.Spreadsheet
{
    public class StyleCollection
    {
        private readonly Dictionary<string, Style> myStyles = new Dictionary<string, Style>(StringComparer.OrdinalIgnoreCase);

        public Style this[string name]
        {
            get
            {
                Style style;
                if (!myStyles.TryGetValue(name, out style))
                {
                    style = new Style(name);
                    myStyles[name] = style;
                }
                return style;
            }
        }
    }
}
