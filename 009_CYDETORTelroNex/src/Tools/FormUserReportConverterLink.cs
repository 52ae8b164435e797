/*
 * Shows a notice with a download link for a report conversion setup, opened after report scripts
 * fail to load. Clicking the link swaps the editor's value for a fixed download address, which is
 * what the editor then opens.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Misc;
using System.CodeDom.Compiler;
using CYDETOR.TelroNex;
using CYDETOR.Utils;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.Tools
{
    public partial class FormUserReportConverterLink : XtraForm
    {
        public FormUserReportConverterLink()
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = TelroNex.Application.Icon;
        }

        private void hylinkEditDownloadLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.EditValue = "http://downloads.example/download.aspx?filename=downloads/partner_space/accounting/1.8/User%20Report%20Conversion%20Setup.exe";
        }
    }
}
