// Stand-in for DevExpress RepositoryItemCheckEdit: settings of a check editor: caption and the values stored for checked, unchecked and grayed.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string myCaption = "Check";
        private object myValueChecked = true;
        private object myValueUnchecked = false;
        private object myValueGrayed;
        private bool myAllowGrayed;

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public string Caption
        {
            get { return myCaption; }
            set { value = value ?? string.Empty; if (myCaption != value) { myCaption = value; OnPropertiesChanged(); } }
        }

        /// <summary>Edit value stored when checked (true by default).</summary>
        public object ValueChecked
        {
            get { return myValueChecked; }
            set { myValueChecked = value; OnPropertiesChanged(); }
        }

        /// <summary>Edit value stored when unchecked (false by default).</summary>
        public object ValueUnchecked
        {
            get { return myValueUnchecked; }
            set { myValueUnchecked = value; OnPropertiesChanged(); }
        }

        /// <summary>Edit value stored in the third state (null by default).</summary>
        public object ValueGrayed
        {
            get { return myValueGrayed; }
            set { myValueGrayed = value; OnPropertiesChanged(); }
        }

        public bool AllowGrayed
        {
            get { return myAllowGrayed; }
            set { if (myAllowGrayed != value) { myAllowGrayed = value; OnPropertiesChanged(); } }
        }

        /// <summary>How a value matching neither ValueChecked nor ValueUnchecked is shown.</summary>
        public StyleIndeterminate NullStyle { get; set; } = StyleIndeterminate.Grayed;
        /// <summary>The check glyph: a box or a radio button (drawn plain here).</summary>
        public DevExpress.XtraEditors.Controls.CheckStyles CheckStyle { get; set; }

        public HorzAlignment GlyphAlignment { get; set; } = HorzAlignment.Default;

        private static bool Same(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull;
            if (b == null || b is DBNull) return false;
            if (a.Equals(b)) return true;
            return string.Equals(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(b, System.Globalization.CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The check state an edit value stands for.</summary>
        public CheckState GetCheckState(object editValue)
        {
            if (Same(editValue, myValueChecked)) return CheckState.Checked;
            if (Same(editValue, myValueUnchecked)) return CheckState.Unchecked;
            if (myAllowGrayed && Same(editValue, myValueGrayed)) return CheckState.Indeterminate;
            if (editValue is bool) return (bool)editValue ? CheckState.Checked : CheckState.Unchecked;
            return NullStyle == StyleIndeterminate.Unchecked || NullStyle == StyleIndeterminate.Inactive && !myAllowGrayed
                ? CheckState.Unchecked
                : CheckState.Indeterminate;
        }

        /// <summary>The edit value stored for a check state.</summary>
        public object GetValueByState(CheckState state)
        {
            switch (state)
            {
                case CheckState.Checked: return myValueChecked;
                case CheckState.Unchecked: return myValueUnchecked;
                default: return myValueGrayed;
            }
        }

        protected override string GetDisplayTextCore(object value)
        {
            switch (GetCheckState(value))
            {
                case CheckState.Checked: return DisplayValueChecked ?? "Checked";
                case CheckState.Unchecked: return DisplayValueUnchecked ?? "Unchecked";
                default: return DisplayValueGrayed ?? "Grayed";
            }
        }

        protected internal void RaiseCheckedChanged(object sender)
        {
            if (CheckedChanged != null) CheckedChanged(sender, EventArgs.Empty);
            if (CheckStateChanged != null) CheckStateChanged(sender, EventArgs.Empty);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemCheckEdit source = item as RepositoryItemCheckEdit;
            if (source == null) return;
            myCaption = source.myCaption;
            myValueChecked = source.myValueChecked;
            myValueUnchecked = source.myValueUnchecked;
            myValueGrayed = source.myValueGrayed;
            myAllowGrayed = source.myAllowGrayed;
            NullStyle = source.NullStyle;
            DisplayValueChecked = source.DisplayValueChecked;
            DisplayValueUnchecked = source.DisplayValueUnchecked;
            DisplayValueGrayed = source.DisplayValueGrayed;
            RadioGroupIndex = source.RadioGroupIndex;
        }

        /// <summary>Text shown (e.g. in a grid cell's display text) for a checked value; null shows "Checked".</summary>
        public string DisplayValueChecked { get; set; }

        /// <summary>Text for a null value in a grid cell.</summary>
        public string NullText { get; set; }

        /// <summary>Text shown for an unchecked value; null shows "Unchecked".</summary>
        public string DisplayValueUnchecked { get; set; }

        /// <summary>Text shown for a grayed value; null shows "Grayed".</summary>
        public string DisplayValueGrayed { get; set; }

        /// <summary>Check editors with the same index (0 or more) in one container act as radio buttons: checking one unchecks the others. -1: none.</summary>
        public int RadioGroupIndex { get; set; } = -1;

        public override BaseEdit CreateEditor()
        {
            CheckEdit edit = new CheckEdit();
            edit.Properties.Assign(this);
            return edit;
        }
    }
}
