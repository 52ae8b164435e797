using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    [LocalizableString]
    public enum FormInfoStringId
    {
        [DefaultString("Inquiry")]
        Caption
    }

    /// <summary>
    /// The inquiry panels' Info button: the whole inquiry (every page of UCInquiry) for the item,
    /// UOM, account and branch the panel shows, in a window of its own.
    /// </summary>
    public class FormInfo : XtraForm
    {
        private readonly UCInquiry myInquiry = new UCInquiry();

        public FormInfo()
        {
            Text = Localizer.GetString(FormInfoStringId.Caption);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(720, 480);
            myInquiry.Dock = DockStyle.Fill;
            Controls.Add(myInquiry);
        }

        public void Initialize(DBSetting dbSetting, string itemCode, string uom, string accNo, string branchCode)
        {
            myInquiry.Initialize(dbSetting, itemCode, uom, accNo, branchCode, InquiryType.Inquiry);
        }
    }
}
