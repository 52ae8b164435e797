/*
 * Builds a modal dialog in code with two orientation radio buttons and two text boxes, prefilled
 * from the given header and footer. The constructor chooses the orientation once:
 * GetVisibleColumnsWidth sums the visible column widths, and the sum is compared with
 * PortraitPrintableWidth. The tree list is read only for that width, and the results are exposed
 * through IsPortrait, PageHeader and PageFooter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// Print options for a tree list: page orientation and the page header and footer texts, as
    /// FormPrintGridOption does for a grid. Landscape is preselected when the tree list's visible
    /// columns are wider than a portrait page.
    /// </summary>
    public class FormPrintTreeListOption : Form
    {
        // A4 portrait width less the 0.8 inch margins used when printing, in pixels at 96 dpi.
        private const int PortraitPrintableWidth = 640;

        private RadioButton myRadioPortrait;
        private RadioButton myRadioLandscape;
        private TextEdit myTextPageHeader;
        private TextEdit myTextPageFooter;

        public FormPrintTreeListOption(TreeList treeList, string pageHeader, string pageFooter)
        {
            // Both radio buttons sit in this one group box, so checking one unchecks the other.
            GroupBox groupOrientation = new GroupBox();
            groupOrientation.Text = "Orientation";
            groupOrientation.SetBounds(12, 12, 336, 50);

            myRadioPortrait = new RadioButton();
            myRadioPortrait.Text = "&Portrait";
            myRadioPortrait.AutoSize = true;
            myRadioPortrait.Location = new Point(16, 20);

            myRadioLandscape = new RadioButton();
            myRadioLandscape.Text = "&Landscape";
            myRadioLandscape.AutoSize = true;
            myRadioLandscape.Location = new Point(160, 20);

            groupOrientation.Controls.Add(myRadioPortrait);
            groupOrientation.Controls.Add(myRadioLandscape);

            Label labelHeader = new Label();
            labelHeader.Text = "Page &header:";
            labelHeader.AutoSize = true;
            labelHeader.Location = new Point(12, 77);
            myTextPageHeader = new TextEdit();
            myTextPageHeader.SetBounds(100, 74, 248, 20);
            // A null header or footer shows as an empty box.
            myTextPageHeader.EditValue = pageHeader ?? "";

            Label labelFooter = new Label();
            labelFooter.Text = "Page &footer:";
            labelFooter.AutoSize = true;
            labelFooter.Location = new Point(12, 103);
            myTextPageFooter = new TextEdit();
            myTextPageFooter.SetBounds(100, 100, 248, 20);
            myTextPageFooter.EditValue = pageFooter ?? "";

            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(192, 134, 75, 23);

            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(273, 134, 75, 23);

            Controls.Add(groupOrientation);
            Controls.Add(labelHeader);
            Controls.Add(myTextPageHeader);
            Controls.Add(labelFooter);
            Controls.Add(myTextPageFooter);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            Text = "Print Tree List";
            ClientSize = new Size(360, 169);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            // Only a strictly greater width picks landscape: visible widths 250+250+200=700 exceed
            // 640, but exactly 640 stays portrait. A null tree list gives 0, which means portrait.
            if (GetVisibleColumnsWidth(treeList) > PortraitPrintableWidth)
                myRadioLandscape.Checked = true;
            else
                myRadioPortrait.Checked = true;
        }

        private static int GetVisibleColumnsWidth(TreeList treeList)
        {
            int width = 0;
            if (treeList != null)
            {
                // Only visible columns count; a hidden column adds nothing, whatever its width.
                foreach (TreeListColumn col in treeList.Columns)
                {
                    if (col.Visible)
                        width += col.Width;
                }
            }
            return width;
        }

        public bool IsPortrait
        {
            // The constructor checks one of the two radio buttons, and clicking cannot clear both,
            // so false means landscape.
            get { return myRadioPortrait.Checked; }
        }

        public string PageHeader
        {
            // Returns the box's current text, which may be empty.
            get { return myTextPageHeader.Text; }
        }

        public string PageFooter
        {
            get { return myTextPageFooter.Text; }
        }
    }
}
