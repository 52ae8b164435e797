/*
 * Adds extra commands to the column header context menu of one DevExpress GridView: a column
 * auto-width toggle, exports to XLS, XLSX, RTF, PDF, HTML, text and XML, and a printed preview.
 * The constructor subscribes to PopupMenuShowing, and each time a column menu is about to show,
 * new items are built and appended with click handlers bound to this instance. Each export handler
 * opens a SaveFileDialog and passes the chosen path to the view's export call; cancelling writes
 * nothing. PageHeader and PageFooter are write-only and are handed to the print options dialog as
 * its starting text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraExport;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;

namespace CYDETOR.XtraUtils
{
    public class XtraGridMenu
    {
        /// <summary>
        /// The view whose menu is extended and on which every handler acts; when it is null no
        /// event is attached and the object does nothing.
        /// </summary>
        private GridView myGridView;
        /// <summary>
        /// Both texts start empty and only change through the PageHeader and PageFooter setters.
        /// </summary>
        private string myPageHeader;
        private string myPageFooter;

        public XtraGridMenu(GridView gridView)
        {
            Initialize(gridView);
        }

        private void Initialize(GridView gridView)
        {
            this.myPageHeader = "";
            this.myPageFooter = "";

            myGridView = gridView;
            if (myGridView != null)
            {
                myGridView.PopupMenuShowing += new PopupMenuShowingEventHandler(myGridView_PopupMenuShowing);
            }
        }

        private void myGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only column header menus with a column get the items; other menu kinds fail the cast
            // or have no column and are left unchanged.
            GridViewColumnMenu menu = e.Menu as GridViewColumnMenu;
            if (menu != null && menu.Column != null)
            {
                // Items are created anew on every showing of a column menu, so their labels come
                // from the Localizer at that moment.
                DXMenuCheckItem autoWidth = new DXMenuCheckItem(Localization.Localizer.GetString(Localization.CYDETORStringId.XtraGridMenuColumnAutoWidth));
                autoWidth.Click += new EventHandler(AutoWidth_Click);
                // BeginGroup puts a separator before the item, splitting the additions into three
                // groups: auto width, exports and print.
                autoWidth.BeginGroup = true;
                // The check mark shows the option's state when the menu opens; the click handler
                // then flips that option.
                autoWidth.Checked = myGridView.OptionsView.ColumnAutoWidth;

                DXMenuItem exportToXls = new DXMenuItem(Localization.Localizer.GetString(Localization.CYDETORStringId.XtraGridMenuExportToXls), new EventHandler(ExportToXls_Click));
                exportToXls.BeginGroup = true;

                DXMenuItem exportToXlsx = new DXMenuItem(Localization.Localizer.GetString(Localization.CYDETORStringId.XtraGridMenuExportToXlsx), new EventHandler(ExportToXlsx_Click));
                DXMenuItem exportToRtf = new DXMenuItem(Localization.Localizer.GetString(Localization.CYDETORStringId.XtraGridMenuExportToRtf), new EventHandler(ExportToRtf_Click));
                DXMenuItem exportToPdf = new DXMenuItem(Localization.Localizer.GetString(Localization.CYDETORStringId.XtraGridMenuExportToPdf), new EventHandler(ExportToPdf_Click));
                DXMenuItem exportToHTML = new DXMenuItem(Localization.Localizer.GetString(Localization.CYDETORStringId.XtraGridMenuExportToHTML), new EventHandler(ExportToHTML_Click));
                DXMenuItem exportToTxt = new DXMenuItem(Localization.Localizer.GetString(Localization.CYDETORStringId.XtraGridMenuExportToTxt), new EventHandler(ExportToTxt_Click));
                DXMenuItem exportToXml = new DXMenuItem(Localization.Localizer.GetString(Localization.CYDETORStringId.XtraGridMenuExportToXml), new EventHandler(ExportToXml_Click));
                DXMenuItem printGrid = new DXMenuItem(Localization.Localizer.GetString(Localization.CYDETORStringId.XtraGridMenuPrintGrid), new EventHandler(PrintGrid_Click));
                printGrid.BeginGroup = true;

                autoWidth.Tag = e.Menu;
                exportToXls.Tag = e.Menu;
                exportToXlsx.Tag = e.Menu;
                exportToRtf.Tag = e.Menu;
                exportToPdf.Tag = e.Menu;
                exportToHTML.Tag = e.Menu;
                exportToTxt.Tag = e.Menu;
                exportToXml.Tag = e.Menu;
                printGrid.Tag = e.Menu;

                // Items are appended after the menu's built-in entries, in this order.
                menu.Items.Add(autoWidth);
                menu.Items.Add(exportToXls);
                menu.Items.Add(exportToXlsx);
                menu.Items.Add(exportToRtf);
                menu.Items.Add(exportToPdf);
                menu.Items.Add(exportToHTML);
                menu.Items.Add(exportToTxt);
                menu.Items.Add(exportToXml);
                menu.Items.Add(printGrid);
            }
        }

        /// <summary>
        /// Write-only; the value is read only when PrintGrid_Click opens the options dialog.
        /// </summary>
        public string PageHeader
        {
            set { myPageHeader = value; }
        }

        public string PageFooter
        {
            set { myPageFooter = value; }
        }

        private void AutoWidth_Click(object sender, EventArgs e)
        {
            // Flips the view option directly, whatever the check mark showed.
            myGridView.OptionsView.ColumnAutoWidth = !myGridView.OptionsView.ColumnAutoWidth;
        }

        private void ExportToHTML_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once the export call returns.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // The dialog starts at C:\ each time, and RestoreDirectory puts the process's
                // current directory back after it closes.
                dialog.InitialDirectory = @"C:\";
                dialog.Filter = string.Concat(Localization.Localizer.GetString(Localization.CYDETORStringId.TextHTML), " (*.htm)|*.htm");
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;

                // Any result other than OK, such as Cancel, skips the export.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.myGridView.ExportToHtml(dialog.FileName);
                }
            }
        }

        private void ExportToXls_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = @"C:\";
                dialog.Filter = string.Concat(Localization.Localizer.GetString(Localization.CYDETORStringId.TextMicrosoftWorksheet), " (*.xls)|*.xls");
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.myGridView.ExportToXls(dialog.FileName);
                }
            }
        }

        private void ExportToXlsx_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = @"C:\";
                dialog.Filter = string.Concat(Localization.Localizer.GetString(Localization.CYDETORStringId.TextMicrosoftWorksheet), " (*.xlsx)|*.xlsx");
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.myGridView.ExportToXlsx(dialog.FileName);
                }
            }
        }

        private void ExportToRtf_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = @"C:\";
                dialog.Filter = string.Concat(Localization.Localizer.GetString(Localization.CYDETORStringId.TextMicrosoftWorksheet), " (*.rtf)|*.rtf");
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.myGridView.ExportToRtf(dialog.FileName);
                }
            }
        }

        private void ExportToPdf_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = @"C:\";
                dialog.Filter = string.Concat(Localization.Localizer.GetString(Localization.CYDETORStringId.TextMicrosoftWorksheet), " (*.pdf)|*.pdf");
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.myGridView.ExportToPdf(dialog.FileName);
                }
            }
        }

        private void ExportToTxt_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = @"C:\";
                dialog.Filter = string.Concat(Localization.Localizer.GetString(Localization.CYDETORStringId.TextPlainText), " (*.txt)|*.txt");
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.myGridView.ExportToText(dialog.FileName);
                }
            }
        }

        private void ExportToXml_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = @"C:\";
                dialog.Filter = string.Concat(Localization.Localizer.GetString(Localization.CYDETORStringId.TextXml), " (*.xml)|*.xml");
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // XML goes through an export provider and an export link instead of a direct
                    // export call on the view.
                    ExportXmlProvider Xml = new ExportXmlProvider(dialog.FileName);
                    this.myGridView.CreateExportLink(Xml).ExportTo(true);
                }
            }
        }

        private void PrintGrid_Click(object sender, EventArgs e)
        {
            // The dialog receives the view and the stored header and footer, and returns the
            // orientation and the final texts the user chose.
            using (FormPrintGridOption dialog = new FormPrintGridOption(this.myGridView, myPageHeader, myPageFooter))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A new printing system is built for every print; the link renders the whole
                    // GridControl that hosts the view.
                    PrintingSystem printingSys = new PrintingSystem();
                    PrintableComponentLink link = new PrintableComponentLink(printingSys);
                    printingSys.Links.AddRange(new object[] { link });
                    link.Component = this.myGridView.GridControl;
                    // Landscape is the inverse of the dialog's portrait choice.
                    link.Landscape = !dialog.IsPortrait;
                    // System.Drawing.Printing.Margins are in hundredths of an inch, so this gives
                    // 0.8 inch on each side.
                    link.Margins = new System.Drawing.Printing.Margins(80, 80, 80, 80);
                    // Header and footer text fill the middle of three slots, centred, with the
                    // left and right slots empty.
                    link.PageHeaderFooter = new PageHeaderFooter(new PageHeaderArea(new string[] { "", dialog.PageHeader, "" }, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), DevExpress.XtraPrinting.BrickAlignment.Center), new PageFooterArea(new string[] { "", dialog.PageFooter, "" }, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), DevExpress.XtraPrinting.BrickAlignment.Center));
                    // CreateDocument builds the pages before the preview form is shown.
                    link.CreateDocument();
 
                    // The preview opens modeless; the using block disposes only the options
                    // dialog, not the printing system.
                    printingSys.PreviewFormEx.Show();
                }
            }
        }

    }
}
