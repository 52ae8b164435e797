/*
 * Builds fixed-layout reports entirely in code. The base class owns one detail band and stacks
 * caption and value label pairs down it, growing the band as lines are added. Each form class adds
 * its title through the base constructor, then its six header fields and its boxes. It keeps the
 * value labels so the window can fill them through the setters. Every value starts as an empty
 * string, so any line not set before the preview prints blank.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Iras
{
    /// <summary>
    /// The GST return forms the IRAS window previews (GST F5, the return, and GST F7, the
    /// disclosure of errors): a plain page of the company header and the form's boxes, each text
    /// set by the window (SetBoxN, SetCompanyName, ...). The forms' own layouts are not part of
    /// the project.
    /// </summary>
    public abstract class XtraReportGSTReturn : XtraReport
    {
        /// <summary>
        /// The only band; every line goes into it.
        /// </summary>
        private readonly DetailBand myDetail = new DetailBand();
        /// <summary>
        /// Top of the next line, starting at 0; each AddLine advances it by 24.
        /// </summary>
        private float myY;

        protected XtraReportGSTReturn(string title)
        {
            Bands.Add(myDetail);
            // The title is a caption-only line. AddLine returns that caption label, so its font
            // can be enlarged here.
            XRLabel header = AddLine(title, null);
            header.Font = new Font("Arial", 14f, FontStyle.Bold);
        }

        /// <summary>Adds a line of caption and value; returns the value's label.</summary>
        protected XRLabel AddLine(string caption, string valueText)
        {
            XRLabel captionLabel = new XRLabel();
            captionLabel.Text = caption;
            captionLabel.LocationF = new PointF(0f, myY);
            // A caption without a value spans the full 650 width. With a value it is cut to 450,
            // and the value label covers 460 to 650, leaving a 10-unit gap.
            captionLabel.SizeF = new SizeF(valueText == null ? 650f : 450f, 22f);
            myDetail.Controls.Add(captionLabel);
            // With no value text the caption label itself is returned, so the caller always gets
            // the label it would change.
            XRLabel valueLabel = captionLabel;
            if (valueText != null)
            {
                valueLabel = new XRLabel();
                valueLabel.Text = valueText;
                valueLabel.LocationF = new PointF(460f, myY);
                valueLabel.SizeF = new SizeF(190f, 22f);
                myDetail.Controls.Add(valueLabel);
            }
            // Lines are 22 high with a 2-unit gap, and the band's height follows the last line.
            // For the F5, the title, six header lines and ten boxes make 17 × 24 = 408.
            myY += 24f;
            myDetail.HeightF = myY;
            return valueLabel;
        }
    }

    /// <summary>GST F5, the GST return.</summary>
    public class XtraReportGSTF5 : XtraReportGSTReturn
    {
        private readonly XRLabel myCompanyName, myTaxReferenceNo, myGSTRegistrationNo, myDueDate, myStartDate, myEndDate;
        /// <summary>
        /// Indexed by box number so that SetBoxN writes myBoxes[N]. Slots 0 and 10 to 12 are never
        /// filled, and 14 slots are needed for Box 13 to fit.
        /// </summary>
        private readonly XRLabel[] myBoxes = new XRLabel[14];

        public XtraReportGSTF5() : base("GST F5 - Goods and Services Tax Return")
        {
            myCompanyName = AddLine("Name", "");
            myTaxReferenceNo = AddLine("Tax Reference No.", "");
            myGSTRegistrationNo = AddLine("GST Registration No.", "");
            myDueDate = AddLine("Due Date", "");
            myStartDate = AddLine("Period From", "");
            myEndDate = AddLine("Period To", "");
            // Boxes are added in number order, which is also their order down the page.
            myBoxes[1] = AddLine("Box 1: Total value of standard-rated supplies", "");
            myBoxes[2] = AddLine("Box 2: Total value of zero-rated supplies", "");
            myBoxes[3] = AddLine("Box 3: Total value of exempt supplies", "");
            myBoxes[4] = AddLine("Box 4: Total value of (1) + (2) + (3)", "");
            myBoxes[5] = AddLine("Box 5: Total value of taxable purchases", "");
            myBoxes[6] = AddLine("Box 6: Output tax due", "");
            myBoxes[7] = AddLine("Box 7: Less: input tax and refunds claimed", "");
            myBoxes[8] = AddLine("Box 8: Equals: net GST to be paid to / claimed from IRAS", "");
            myBoxes[9] = AddLine("Box 9: Total value of goods imported under special schemes", "");
            myBoxes[13] = AddLine("Box 13: Revenue for the accounting period", "");
        }

        /// <summary>
        /// Each setter replaces the text of a value label kept by the constructor. Nothing is
        /// formatted here, so callers pass finished text.
        /// </summary>
        public void SetCompanyName(string text) { myCompanyName.Text = text; }
        public void SetTaxReferenceNo(string text) { myTaxReferenceNo.Text = text; }
        public void SetGSTRegistrationNo(string text) { myGSTRegistrationNo.Text = text; }
        public void SetDueDate(string text) { myDueDate.Text = text; }
        public void SetStartDate(string text) { myStartDate.Text = text; }
        public void SetEndDate(string text) { myEndDate.Text = text; }
        public void SetBox1(string text) { myBoxes[1].Text = text; }
        public void SetBox2(string text) { myBoxes[2].Text = text; }
        public void SetBox3(string text) { myBoxes[3].Text = text; }
        public void SetBox4(string text) { myBoxes[4].Text = text; }
        public void SetBox5(string text) { myBoxes[5].Text = text; }
        public void SetBox6(string text) { myBoxes[6].Text = text; }
        public void SetBox7(string text) { myBoxes[7].Text = text; }
        public void SetBox8(string text) { myBoxes[8].Text = text; }
        public void SetBox9(string text) { myBoxes[9].Text = text; }
        public void SetBox13(string text) { myBoxes[13].Text = text; }
    }

    /// <summary>GST F7, the disclosure of errors on a GST return.</summary>
    public class XtraReportGSTF7 : XtraReportGSTReturn
    {
        private readonly XRLabel myCompanyName, myTaxReferenceNo, myGSTRegistrationNo, myDueDate, myStartDate, myEndDate;
        /// <summary>
        /// Twelve slots so that Box 11 fits; slots 0, 9 and 10 stay empty.
        /// </summary>
        private readonly XRLabel[] myBoxes = new XRLabel[12];

        public XtraReportGSTF7() : base("GST F7 - Disclosure of Errors on GST Return")
        {
            myCompanyName = AddLine("Name", "");
            myTaxReferenceNo = AddLine("Tax Reference No.", "");
            myGSTRegistrationNo = AddLine("GST Registration No.", "");
            myDueDate = AddLine("Due Date", "");
            myStartDate = AddLine("Period From", "");
            myEndDate = AddLine("Period To", "");
            // Boxes 1 to 8 carry the same captions as the F5, and the imports line is Box 11. With
            // the title and six header lines that makes 16 lines, so the band ends at 16 × 24 =
            // 384.
            myBoxes[1] = AddLine("Box 1: Total value of standard-rated supplies", "");
            myBoxes[2] = AddLine("Box 2: Total value of zero-rated supplies", "");
            myBoxes[3] = AddLine("Box 3: Total value of exempt supplies", "");
            myBoxes[4] = AddLine("Box 4: Total value of (1) + (2) + (3)", "");
            myBoxes[5] = AddLine("Box 5: Total value of taxable purchases", "");
            myBoxes[6] = AddLine("Box 6: Output tax due", "");
            myBoxes[7] = AddLine("Box 7: Less: input tax and refunds claimed", "");
            myBoxes[8] = AddLine("Box 8: Equals: net GST to be paid to / claimed from IRAS", "");
            myBoxes[11] = AddLine("Box 11: Total value of goods imported under special schemes", "");
        }

        /// <summary>
        /// Same setters as the F5, except that SetBox11 takes the place of SetBox9 and SetBox13.
        /// </summary>
        public void SetCompanyName(string text) { myCompanyName.Text = text; }
        public void SetTaxReferenceNo(string text) { myTaxReferenceNo.Text = text; }
        public void SetGSTRegistrationNo(string text) { myGSTRegistrationNo.Text = text; }
        public void SetDueDate(string text) { myDueDate.Text = text; }
        public void SetStartDate(string text) { myStartDate.Text = text; }
        public void SetEndDate(string text) { myEndDate.Text = text; }
        public void SetBox1(string text) { myBoxes[1].Text = text; }
        public void SetBox2(string text) { myBoxes[2].Text = text; }
        public void SetBox3(string text) { myBoxes[3].Text = text; }
        public void SetBox4(string text) { myBoxes[4].Text = text; }
        public void SetBox5(string text) { myBoxes[5].Text = text; }
        public void SetBox6(string text) { myBoxes[6].Text = text; }
        public void SetBox7(string text) { myBoxes[7].Text = text; }
        public void SetBox8(string text) { myBoxes[8].Text = text; }
        public void SetBox11(string text) { myBoxes[11].Text = text; }
    }
}
