/*
 * Plain serializable settings object holding two boolean auto-create flags and two integer rich
 * text values, with no logic.
 */
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Item
{
    [Serializable]
    public class ImportStockSetting
    {
        public Boolean AutoCreateItemGroup;
        public Boolean AutoCreateItemType;
        public int RichTextFont;
        public int RichTextSize;
    }
}
