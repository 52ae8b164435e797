using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// The font style window of the sales and purchase entry forms: it lists the account book's
    /// font styles (FontStyleHelper), shows a sample of the one picked, and sets the FontStyle of
    /// the selected detail rows of the entry form's grid (or clears it). The entry forms draw a
    /// detail row in its style. ExecuteWithPauseUndoEvent, when set, runs each change so that it
    /// is not recorded by the form's undo.
    /// </summary>
    public class FormFontStylePreview : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly GridView myGridView;
        private FontStyleHelper myFontStyleHelper;
        private readonly ListBox myStyleList = new ListBox();
        private readonly Label mySample = new Label();
        private readonly Button myApplyButton = new Button();
        private readonly Button myClearButton = new Button();

        public ExecuteWithPauseUndoDelegate ExecuteWithPauseUndoEvent;

        public FormFontStylePreview(DBSetting dbSetting, GridView gridView)
        {
            myDBSetting = dbSetting;
            myGridView = gridView;
            Text = "Font Style";
            ClientSize = new Size(320, 260);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            myStyleList.SetBounds(8, 8, 140, 244);
            myStyleList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            myStyleList.SelectedIndexChanged += delegate { ShowSample(); };
            mySample.SetBounds(156, 8, 156, 80);
            mySample.Text = "AaBbCc 123";
            myApplyButton.SetBounds(156, 196, 75, 24);
            myApplyButton.Text = "Apply";
            myApplyButton.Click += delegate { RunChange(ApplySelectedStyle); };
            myClearButton.SetBounds(237, 196, 75, 24);
            myClearButton.Text = "Clear";
            myClearButton.Click += delegate { RunChange(ClearStyle); };
            Controls.AddRange(new Control[] { myStyleList, mySample, myApplyButton, myClearButton });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The styles are read when the window opens, so a style added elsewhere shows the
            // next time it is opened.
            myFontStyleHelper = FontStyleHelper.Create(myDBSetting);
            myStyleList.Items.Clear();
            foreach (DataRow row in myFontStyleHelper.FontStyleTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                    myStyleList.Items.Add(row["FontStyle"].ToString());
            }
        }

        private string SelectedStyle
        {
            get { return myStyleList.SelectedItem == null ? null : myStyleList.SelectedItem.ToString(); }
        }

        private void ShowSample()
        {
            FontStyleObject style = SelectedStyle == null ? null : myFontStyleHelper.GetFontStyleObject(SelectedStyle);
            if (style == null)
                return;
            mySample.Font = style.Font;
            mySample.ForeColor = style.ForeColor;
        }

        private void RunChange(MethodInvoker change)
        {
            if (ExecuteWithPauseUndoEvent != null)
                ExecuteWithPauseUndoEvent(change);
            else
                change();
            myGridView.RefreshData();
        }

        private void ApplySelectedStyle()
        {
            if (SelectedStyle != null)
                SetStyle(SelectedStyle);
        }

        private void ClearStyle()
        {
            SetStyle(null);
        }

        private void SetStyle(string fontStyle)
        {
            // The selected rows, or the focused row when none is selected.
            int[] rowHandles = myGridView.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length == 0)
                rowHandles = new int[] { myGridView.FocusedRowHandle };
            foreach (int rowHandle in rowHandles)
            {
                DataRow row = myGridView.GetDataRow(rowHandle);
                if (row != null && row.Table.Columns.Contains("FontStyle"))
                    row["FontStyle"] = fontStyle == null ? (object)DBNull.Value : fontStyle;
            }
        }
    }
}
