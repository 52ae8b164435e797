/*
 * Guards closing of the import form, sets its title on load, and reports per-table progress while
 * data is saved. Closing is blocked while myIsImporting is set unless the user confirms, and the
 * header text depends on myXmlCreator.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.ImportExport.Xml;

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// The close is cancelled only when an import is running and the user declines the
        /// confirmation.
        /// </summary>
        private void XtraFormImportGPR_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (myIsImporting)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ImportExportStringId.ConfirmMessage_ImportDataIsProceeding)))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Any myXmlCreator value other than TelroNex or ThirdParty keeps the designer text. The
        /// TelroNex header also inserts the current OEM product name.
        /// </summary>
        private void XtraFormImportGPR_Load(object sender, EventArgs e)
        {
            if (myXmlCreator == XmlCreator.TelroNex)
            {
                string header = Localizer.GetString(ImportExportStringId.Header_ImportACAccountingData, OEM.GetCurrentOEM().ProductName);

                this.Text = header;
                panelHeader1.Header = header;
                panelHeader1.Hint = Localizer.GetString(ImportExportStringId.Hint_ImportACAccountingData);
            }
            else if (myXmlCreator == XmlCreator.ThirdParty)
            {
                string header = Localizer.GetString(ImportExportStringId.Header_ImportACAccountingDataByThirdParty);

                this.Text = header;
                panelHeader1.Header = header;
                panelHeader1.Hint = Localizer.GetString(ImportExportStringId.Hint_ImportACAccountingDataByThirdParty);
            }
        }

        #region Progress Bar

        private void UpdateSaveTableProgressBar(string action, int count)
        {
            lblTableStatus.Text = action;
            progressBarCtlTable.Position += count;
            // Integer division runs before the value becomes a decimal, so the percent is
            // truncated: position 7 of 30 gives 700/30 = 23. A myMaxRc of zero throws
            // DivideByZeroException.
            decimal dPercent = Math.Abs(progressBarCtlTable.Position * 100 / myMaxRc);
            lblTablePercentage.Text = dPercent + " %";
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion
    }
}
