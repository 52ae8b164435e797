/*
 * Serializable holder for two public integer settings, RichTextFont and RichTextSize.
 */
using System;


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APDN
{
    [Serializable]
    public class ImportAPDNSetting
    {
        public Int32 RichTextFont;
        public Int32 RichTextSize;

        /// <summary>
        /// Both fields stay zero until assigned.
        /// </summary>
        public ImportAPDNSetting()
        {
        }
    }
}
