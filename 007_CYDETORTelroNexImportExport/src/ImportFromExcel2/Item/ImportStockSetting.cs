/*
 * Holds two boolean flags and two integer settings, defaulting to false and zero, in a
 * serializable class.
 */
using System;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Item
{
    [Serializable]
    public class ImportStockSetting
    {
        public bool AutoCreateItemGroup = false;
        public bool AutoCreateItemType = false;
        public int RichTextFont = 0;
        public int RichTextSize = 0;
    }
}
