// Stand-in for DevExpress PopupListBoxForm: the drop-down of a combo box (and of a grid lookup): a list of the editor's entries; a click, or Enter on the highlighted one, chooses it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupListBoxForm : PopupBaseForm
    {
        private readonly ListBox myList;
        private readonly IList<object> myValues;
        private readonly int myRows;
        private int mySelected;

        /// <summary>The entries' values, the text shown for each, the one the editor holds (-1 for none) and the rows shown at most.</summary>
        public PopupListBoxForm(PopupBaseEdit ownerEdit, IList<object> values, IList<string> texts, int selectedIndex, int rows) : base(ownerEdit)
        {
            myValues = values;
            myRows = Math.Max(1, rows);
            mySelected = selectedIndex;
            myList = new ListBox();
            myList.Dock = DockStyle.Fill;
            myList.IntegralHeight = false;
            myList.TabStop = false;
            myList.Font = ownerEdit.Font;
            foreach (string text in texts) myList.Items.Add(text);
            if (selectedIndex >= 0 && selectedIndex < myList.Items.Count) myList.SelectedIndex = selectedIndex;
            myList.SelectedIndexChanged += delegate { mySelected = myList.SelectedIndex; };
            myList.MouseUp += delegate (object s, MouseEventArgs e)
            {
                int index = myList.IndexFromPoint(e.Location);
                if (e.Button != MouseButtons.Left || index < 0) return;
                mySelected = index;
                ClosePopup(true);
            };
            Controls.Add(myList);
        }

        public override object ResultValue
        {
            get { return mySelected >= 0 && mySelected < myValues.Count ? myValues[mySelected] : base.ResultValue; }
            set { base.ResultValue = value; }
        }

        protected override int PreferredPopupWidth
        {
            get
            {
                int w = 0;
                foreach (object text in myList.Items) w = Math.Max(w, TextRenderer.MeasureText((string)text, myList.Font).Width);
                return w + SystemInformation.VerticalScrollBarWidth + 8;
            }
        }

        protected override int PreferredPopupHeight
        {
            get { return Math.Max(1, Math.Min(myRows, myList.Items.Count)) * myList.ItemHeight + 4; }
        }

        /// <summary>Up and Down move the highlight.</summary>
        protected internal override void ProcessPopupKey(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down || myList.Items.Count == 0) return;
            mySelected = Math.Max(0, Math.Min(myList.Items.Count - 1, mySelected + (e.KeyCode == Keys.Down ? 1 : -1)));
            myList.SelectedIndex = mySelected;
            e.Handled = true;
        }
    }
}
