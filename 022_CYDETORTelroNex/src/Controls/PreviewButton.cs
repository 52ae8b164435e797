using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Controls
{
    /// <summary>
    /// The Preview button of document and listing screens. A click (or PerformClick) raises Preview
    /// with DefaultReport true, so the report type's default report is previewed; its right-button
    /// menu also offers previewing with a report chosen from the report type's list (DefaultReport
    /// false). ReportType and the DBSetting are for the handler's ReportTool call.
    /// </summary>
    public class PreviewButton : DevExpress.XtraEditors.SimpleButton
    {
        private string myReportType = "";
        private DBSetting myDBSetting;
        private readonly ContextMenuStrip myMenu = new ContextMenuStrip();

        public event PrintEventHandler Preview;

        public PreviewButton()
        {
            myMenu.Items.Add(Localizer.GetString(PrintButtonStringId.PreviewWithDefaultReport), null, delegate { OnPreview(new PrintEventArgs(true)); });
            myMenu.Items.Add(Localizer.GetString(PrintButtonStringId.PreviewWithSelectedReport), null, delegate { OnPreview(new PrintEventArgs(false)); });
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
            OnPreview(new PrintEventArgs(true));
        }

        protected virtual void OnPreview(PrintEventArgs e)
        {
            if (!Enabled)
                return;
            if (Preview != null)
                Preview(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                myMenu.Dispose();
            base.Dispose(disposing);
        }
    }
}
