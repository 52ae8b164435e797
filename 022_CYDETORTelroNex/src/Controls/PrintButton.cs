using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Controls
{
    /// <summary>
    /// The Print button of document and listing screens. A click (or PerformClick) raises Print
    /// with DefaultReport true, so the report type's default report is printed; its right-button
    /// menu also offers printing with a report chosen from the report type's list (DefaultReport
    /// false). ReportType and the DBSetting are for the handler's ReportTool call.
    /// </summary>
    public class PrintButton : DevExpress.XtraEditors.SimpleButton
    {
        private string myReportType = "";
        private DBSetting myDBSetting;
        private readonly ContextMenuStrip myMenu = new ContextMenuStrip();

        public event PrintEventHandler Print;

        public PrintButton()
        {
            myMenu.Items.Add(Localizer.GetString(PrintButtonStringId.PrintWithDefaultReport), null, delegate { OnPrint(new PrintEventArgs(true)); });
            myMenu.Items.Add(Localizer.GetString(PrintButtonStringId.PrintWithSelectedReport), null, delegate { OnPrint(new PrintEventArgs(false)); });
            ContextMenuStrip = myMenu;
        }

        [DefaultValue("")]
        public string ReportType
        {
            get { return myReportType; }
            set { myReportType = value ?? ""; }
        }

        [Browsable(false)]
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public void SetDBSetting(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            OnPrint(new PrintEventArgs(true));
        }

        protected virtual void OnPrint(PrintEventArgs e)
        {
            if (!Enabled)
                return;
            if (Print != null)
                Print(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                myMenu.Dispose();
            base.Dispose(disposing);
        }
    }
}
