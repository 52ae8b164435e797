/*
 * Lays out a one-band printable form in code, with each field as a caption label and a value label
 * on one row. The public setters fill the value labels after construction and before the report is
 * previewed. Rows are placed by a running top offset that only AddField advances, and the band's
 * height is taken from that offset once all rows exist.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.MainEntry
{
    /// <summary>
    /// The printed request a company sends its dealer to have the ADMIN password reset: the
    /// product and dealer, the company's name, address, phone and fax, and the request code
    /// shown in the reset window. FormResetADMINPassword fills it and previews it.
    /// </summary>
    public class XtraReportRequestResetADMINPasswordForm : XtraReport
    {
        /// <summary>
        /// The only band; every label goes into its controls, so its height must cover the last
        /// row.
        /// </summary>
        private readonly DetailBand myDetail = new DetailBand();
        /// <summary>
        /// Top of the next row; it grows by 22 per field, a 20-high label plus 2 of spacing.
        /// </summary>
        private float myNextTop;

        private readonly XRLabel lblProductID;
        private readonly XRLabel lblDealerCode;
        private readonly XRLabel lblDealerName;
        private readonly XRLabel lblDealerPhone;
        private readonly XRLabel lblDealerFax;
        private readonly XRLabel lblCompanyName;
        private readonly XRLabel lblAddress1;
        private readonly XRLabel lblAddress2;
        private readonly XRLabel lblAddress3;
        private readonly XRLabel lblAddress4;
        private readonly XRLabel lblUserPhone;
        private readonly XRLabel lblUserFax;
        private readonly XRLabel lblRandomNumber;

        public XtraReportRequestResetADMINPasswordForm()
        {
            Bands.Add(myDetail);
            // AddLabel leaves myNextTop unchanged, so this heading is placed at the same top
            // offset, 0, as the first field's row.
            AddLabel("Request to Reset ADMIN Password");
            lblProductID = AddField("Product ID");
            lblDealerCode = AddField("Dealer Code");
            lblDealerName = AddField("Dealer Name");
            lblDealerPhone = AddField("Dealer Phone");
            lblDealerFax = AddField("Dealer Fax");
            lblCompanyName = AddField("Company Name");
            lblAddress1 = AddField("Address");
            // The three further address lines get empty captions, so only the first address row
            // shows a caption.
            lblAddress2 = AddField("");
            lblAddress3 = AddField("");
            lblAddress4 = AddField("");
            lblUserPhone = AddField("Phone");
            lblUserFax = AddField("Fax");
            lblRandomNumber = AddField("Request Code");
            // Thirteen AddField calls leave myNextTop at 13 × 22 = 286, which becomes the band
            // height. It is set only after every row exists, so the last row fits.
            myDetail.Height = (int)myNextTop;
        }

        private XRLabel AddLabel(string text)
        {
            XRLabel label = new XRLabel();
            label.Text = text;
            label.BoundsF = new RectangleF(0, myNextTop, 150, 20);
            myDetail.Controls.Add(label);
            return label;
        }

        private XRLabel AddField(string caption)
        {
            AddLabel(caption);
            XRLabel value = new XRLabel();
            // The value starts at x 160, 10 units right of the 150-wide caption. It is placed
            // before myNextTop moves, so the caption and value share one row.
            value.BoundsF = new RectangleF(160, myNextTop, 480, 20);
            myDetail.Controls.Add(value);
            myNextTop += 22;
            return value;
        }

        public void SetProductID(string value) { lblProductID.Text = value; }
        public void SetDealerCode(string value) { lblDealerCode.Text = value; }
        public void SetDealerName(string value) { lblDealerName.Text = value; }
        public void SetDealerPhone(string value) { lblDealerPhone.Text = value; }
        public void SetDealerFax(string value) { lblDealerFax.Text = value; }
        public void SetCompanyName(string value) { lblCompanyName.Text = value; }
        public void SetAddress1(string value) { lblAddress1.Text = value; }
        public void SetAddress2(string value) { lblAddress2.Text = value; }
        public void SetAddress3(string value) { lblAddress3.Text = value; }
        public void SetAddress4(string value) { lblAddress4.Text = value; }
        public void SetUserPhone(string value) { lblUserPhone.Text = value; }
        public void SetUserFax(string value) { lblUserFax.Text = value; }
        public void SetRandomNumber(string value) { lblRandomNumber.Text = value; }
    }
}
