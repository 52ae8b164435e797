using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        #region Constructor/Destructor

        /// <summary>
        /// Only the ADDUPDATE and EXISTINGCODE cells are restyled; other columns keep the grid's
        /// default appearance.
        /// </summary>
        private void View_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "ADDUPDATE")
            {
                DevExpress.XtraGrid.Views.Grid.GridView g = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                // A null status becomes an empty string, and an unrecognised status keeps the
                // default back colour.
                var text = (g.GetRowCellValue(e.RowHandle, e.Column) ?? "").ToString();
                e.Appearance.ForeColor = Color.Black;
                if (text == "NEW")
                {
                    e.Appearance.BackColor = Color.FromArgb(0xC0, 0xFF, 0xC0); // #C0FFC0
                }
                else if (text == "UPDATE")
                {
                    e.Appearance.BackColor = Color.FromArgb(0xFF, 0xFF, 0xC0); // #FFFFC0
                }
                else if (text == "EXISTED" || text == "SUCCESS")
                {
                    e.Appearance.BackColor = Color.LightSkyBlue;
                }
                else if (text == "ERROR" || text == "MAPPING REQUIRED")
                {
                    e.Appearance.BackColor = Color.FromArgb(0xFF, 0xC0, 0xC0); // #FFC0C0
                }
                // The error icon depends only on ErrorMessage being non-empty, so any status can
                // show one.
                var s = (g.GetRowCellValue(e.RowHandle, "ErrorMessage") ?? "").ToString();
                if (s != "")
                {
                    if (e.Cell is GridCellInfo cellInfo)
                    {
                        cellInfo.ViewInfo.ErrorIconText = s;
                        cellInfo.ViewInfo.ShowErrorIcon = true;
                        // Recalculated after setting the icon flags so the cell layout includes
                        // the icon when drawn.
                        cellInfo.ViewInfo.CalcViewInfo(e.Graphics);
                    }
                }
            }
            else if (e.Column.FieldName == "EXISTINGCODE")
            {
                e.Appearance.ForeColor = Color.Black;
                // Same pale yellow as UPDATE rows.
                e.Appearance.BackColor = Color.FromArgb(0xFF, 0xFF, 0xC0);
            }
        }

#if SECOND_COPY // second copy of Dispose, built from FormMain.Designer.cs
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif

        #endregion
    }
}
