/*
 * Holds two integer rich-text settings, font and size, both starting at zero, in a serializable
 * class.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARInvoice
{
    [Serializable]    
    public class ImportARInvoiceSetting
    {
        /// <summary>
        /// Zero stays the value until a caller assigns one.
        /// </summary>
        public int RichTextFont = 0;
        public int RichTextSize = 0;

        public ImportARInvoiceSetting()
        {
        }
    }
}
