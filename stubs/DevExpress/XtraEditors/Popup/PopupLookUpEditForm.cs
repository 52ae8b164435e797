// Stand-in for DevExpress PopupLookUpEditForm: a LookUpEdit's drop-down: the data-source rows in the editor's columns (a click on one chooses it), a close button, incremental search and header-click sorting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupLookUpEditForm : PopupBaseForm
    {
        private readonly ListView myList;
        private readonly SimpleButton myCloseButton;
        // Where the mouse was pressed (callers read it by this name through reflection).
        private LookUpPopupHitTest _pressInfo = new LookUpPopupHitTest();
        private readonly List<int> myRowOrder = new List<int>();
        private string mySearchText = string.Empty;
        private int mySelectedRow = -1;

        public PopupLookUpEditForm(LookUpEdit ownerEdit) : base(ownerEdit)
        {
            myList = new ListView();
            myList.View = View.Details;
            myList.FullRowSelect = true;
            myList.HideSelection = false;
            myList.MultiSelect = false;
            myList.Dock = DockStyle.Fill;
            myList.ColumnClick += delegate (object s, ColumnClickEventArgs e) { ViewInfo.SortHeaderIndex = ColumnIndexOfListColumn(e.Column); };
            myList.ItemActivate += delegate { SelectListRow(); ClosePopup(true); };
            myList.MouseDown += delegate (object s, MouseEventArgs e) { _pressInfo = HitTest(e.Location); OnMouseDown(e); };
            myList.MouseUp += delegate (object s, MouseEventArgs e)
            {
                OnMouseUp(e);
                // A click on a row chooses it.
                LookUpPopupHitTest hit = HitTest(e.Location);
                if (e.Button != MouseButtons.Left || hit.HitType != LookUpPopupHitType.Row || hit.Index != _pressInfo.Index) return;
                mySelectedRow = hit.Index;
                ClosePopup(true);
            };
            myCloseButton = new SimpleButton();
            myCloseButton.Text = "x";
            myCloseButton.Size = new Size(20, 18);
            myCloseButton.TabStop = false;
            myCloseButton.Click += delegate { ClosePopup(false); };
            // The close button sits directly on the form, in a strip kept free below the list.
            Padding = new Padding(0, 0, 0, 20);
            Controls.Add(myList);
            Controls.Add(myCloseButton);
            myCloseButton.Location = new Point(1, ClientSize.Height - 19);
            myCloseButton.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            myCloseButton.BringToFront();
            RepositoryItemLookUpEdit p = Properties;
            if (p != null)
            {
                ViewInfo.AutoSearchHeaderIndex = p.AutoSearchColumnIndex;
                ViewInfo.SortHeaderIndex = p.SortColumnIndex;
            }
        }

        public new LookUpEdit OwnerEdit
        {
            get { return (LookUpEdit)base.OwnerEdit; }
        }

        private RepositoryItemLookUpEdit Properties
        {
            get { return OwnerEdit == null ? null : OwnerEdit.Properties; }
        }

        public PopupLookUpEditFormViewInfo ViewInfo
        {
            get { return (PopupLookUpEditFormViewInfo)ViewInfoCore; }
        }

        protected override object CreateViewInfo()
        {
            return new PopupLookUpEditFormViewInfo(this);
        }

        /// <summary>The button that closes the drop-down without choosing.</summary>
        public SimpleButton CloseButton
        {
            get { return myCloseButton; }
        }

        /// <summary>Index in the data source of the highlighted row, or -1.</summary>
        public int SelectedDataSourceRow
        {
            get { return mySelectedRow; }
        }

        public override object ResultValue
        {
            get
            {
                if (mySelectedRow < 0 || Properties == null) return base.ResultValue;
                return Properties.GetKeyValue(mySelectedRow);
            }
            set { base.ResultValue = value; }
        }

        protected override int PreferredPopupWidth
        {
            get
            {
                int w = 0;
                foreach (LookUpColumnInfo c in VisibleColumns()) w += c.Width;
                return Math.Max(120, w + 24);
            }
        }

        protected override int PreferredPopupHeight
        {
            get { return (Properties == null ? 7 : Properties.DropDownRows) * 18 + 48; }
        }

        private List<LookUpColumnInfo> VisibleColumns()
        {
            List<LookUpColumnInfo> result = new List<LookUpColumnInfo>();
            RepositoryItemLookUpEdit p = Properties;
            if (p == null) return result;
            // With no columns set, this stub shows a single column for the display field (or the
            // value field when there is none); DevExpress instead creates a column for each
            // data-source field.
            if (p.Columns.Count == 0)
            {
                result.Add(new LookUpColumnInfo(string.IsNullOrEmpty(p.DisplayMember) ? p.ValueMember : p.DisplayMember));
                return result;
            }
            foreach (LookUpColumnInfo c in p.Columns) if (c.Visible) result.Add(c);
            return result;
        }

        private int ColumnIndexOfListColumn(int listColumn)
        {
            List<LookUpColumnInfo> cols = VisibleColumns();
            if (listColumn < 0 || listColumn >= cols.Count) return -1;
            return Properties.Columns.Count == 0 ? -1 : Properties.Columns.IndexOf(cols[listColumn]);
        }

        protected override void FillContent()
        {
            RepositoryItemLookUpEdit p = Properties;
            myList.BeginUpdate();
            try
            {
                myList.Columns.Clear();
                myList.Items.Clear();
                if (p == null) return;
                List<LookUpColumnInfo> cols = VisibleColumns();
                myList.HeaderStyle = p.ShowHeader ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None;
                foreach (LookUpColumnInfo c in cols) myList.Columns.Add(c.Caption, c.Width);
                IList list = p.GetList();
                mySelectedRow = OwnerEdit == null ? -1 : p.GetDataSourceRowIndexByKeyValue(OwnerEdit.EditValue);
                BuildOrder(list);
                foreach (int row in myRowOrder)
                {
                    string[] cells = new string[cols.Count];
                    for (int i = 0; i < cols.Count; i++) cells[i] = cols[i].GetDisplayText(p.GetDataSourceValue(cols[i].FieldName, row));
                    ListViewItem item = new ListViewItem(cells);
                    item.Tag = row;
                    if (row == mySelectedRow) item.Selected = true;
                    myList.Items.Add(item);
                }
            }
            finally
            {
                myList.EndUpdate();
            }
        }

        private void BuildOrder(IList list)
        {
            myRowOrder.Clear();
            if (list == null) return;
            for (int i = 0; i < list.Count; i++) myRowOrder.Add(i);
            RepositoryItemLookUpEdit p = Properties;
            int sortIndex = ViewInfo == null ? -1 : ViewInfo.SortHeaderIndex;
            if (p == null || sortIndex < 0 || sortIndex >= p.Columns.Count) return;
            string field = p.Columns[sortIndex].FieldName;
            bool descending = p.Columns[sortIndex].SortOrder == ColumnSortOrder.Descending;
            myRowOrder.Sort(delegate (int a, int b)
            {
                int c = Comparer.Default.Compare(Normalize(p.GetDataSourceValue(field, a)), Normalize(p.GetDataSourceValue(field, b)));
                if (c == 0) c = a.CompareTo(b);
                return descending ? -c : c;
            });
        }

        private static object Normalize(object v)
        {
            return v is DBNull ? null : v;
        }

        /// <summary>Re-sorts the rows by ViewInfo.SortHeaderIndex.</summary>
        internal void ApplySort()
        {
            if (Properties != null && myList != null) FillContent();
        }

        /// <summary>What lies under a point: a column header, a row, or nothing.</summary>
        internal LookUpPopupHitTest HitTest(Point point)
        {
            if (myList == null) return new LookUpPopupHitTest(LookUpPopupHitType.None, -1, point);
            Point p = point;
            // SizeGrip is never reported: this drop-down cannot be resized by dragging, unlike the
            // DevExpress one, whose footer has a size grip.
            if (myCloseButton.Bounds.Contains(p)) return new LookUpPopupHitTest(LookUpPopupHitType.CloseButton, -1, point);
            ListViewItem item = myList.GetItemAt(p.X, p.Y);
            if (item != null) return new LookUpPopupHitTest(LookUpPopupHitType.Row, (int)item.Tag, point);
            if (myList.HeaderStyle != ColumnHeaderStyle.None && p.Y >= 0 && p.Y < 20)
            {
                int x = 0;
                for (int i = 0; i < myList.Columns.Count; i++)
                {
                    x += myList.Columns[i].Width;
                    if (p.X < x) return new LookUpPopupHitTest(LookUpPopupHitType.Column, ColumnIndexOfListColumn(i), point);
                }
            }
            return new LookUpPopupHitTest(LookUpPopupHitType.None, -1, point);
        }

        private void SelectListRow()
        {
            if (myList.SelectedItems.Count > 0) mySelectedRow = (int)myList.SelectedItems[0].Tag;
        }

        /// <summary>Keeps the chosen sort and search columns in the editor's settings.</summary>
        protected void SavePopupParams()
        {
            RepositoryItemLookUpEdit p = Properties;
            if (p == null) return;
            p.SortColumnIndex = ViewInfo.SortHeaderIndex;
            p.AutoSearchColumnIndex = ViewInfo.AutoSearchHeaderIndex;
        }

        /// <summary>Incremental search: typed characters build a prefix matched against the search column; Backspace shortens it.</summary>
        public override void ProcessKeyPress(KeyPressEventArgs e)
        {
            RepositoryItemLookUpEdit p = Properties;
            if (p == null) return;
            if (e.KeyChar == '\b')
            {
                if (mySearchText.Length > 0) mySearchText = mySearchText.Substring(0, mySearchText.Length - 1);
            }
            else if (!char.IsControl(e.KeyChar))
            {
                mySearchText += e.KeyChar;
            }
            else return;
            int saved = p.AutoSearchColumnIndex;
            p.AutoSearchColumnIndex = ViewInfo.AutoSearchHeaderIndex;
            int row;
            p.FindKeyByPrefix(mySearchText, out row);
            p.AutoSearchColumnIndex = saved;
            if (row >= 0) SelectRow(row);
            e.Handled = true;
        }

        protected internal override void ProcessPopupKey(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down) return;
            int pos = myRowOrder.IndexOf(mySelectedRow);
            pos += e.KeyCode == Keys.Down ? 1 : -1;
            if (pos >= 0 && pos < myRowOrder.Count) SelectRow(myRowOrder[pos]);
            e.Handled = true;
        }

        private void SelectRow(int row)
        {
            mySelectedRow = row;
            foreach (ListViewItem item in myList.Items)
            {
                bool sel = (int)item.Tag == row;
                item.Selected = sel;
                if (sel) item.EnsureVisible();
            }
        }
    }
}
