/*
 * Holds a rich-text font and size as public integers in a class marked serializable.
 */
using CYDETOR.Data;
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APCN
{
    [Serializable]
    public class ImportAPCNSetting
    {
        /// <summary>
        /// Both fields stay 0 until set, since the constructor assigns nothing.
        /// </summary>
        public int RichTextFont;
        public int RichTextSize;

        /// <summary>
        /// Constructs a APCNSetting object
        /// </summary>
        public ImportAPCNSetting()
        {

        }
    }
}
