// Stand-in for DevExpress ButtonEdit: text editor with editor buttons, shown as small push buttons at its right edge.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> myButtonControls = new List<Button>();

        public ButtonEdit()
        {
            RebuildButtons();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        /// <summary>Raised when one of the editor buttons is clicked (also through Properties.ButtonClick).</summary>
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Clicks an editor button as the user would.</summary>
        public void PerformClick(EditorButton button)
        {
            if (button == null || !button.Enabled || !Enabled) return;
            OnClickButton(button);
        }

        protected virtual void OnClickButton(EditorButton button)
        {
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            if (ButtonPressed != null) ButtonPressed(this, e);
            if (ButtonClick != null) ButtonClick(this, e);
            Properties.RaiseButtonClick(this, button);
        }

        private static string GlyphText(EditorButton b)
        {
            if (!string.IsNullOrEmpty(b.Caption)) return b.Caption;
            switch (b.Kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.Down: return "\u25BC";
                case ButtonPredefines.Up: return "\u25B2";
                case ButtonPredefines.Left: return "<";
                case ButtonPredefines.Right: return ">";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Delete:
                case ButtonPredefines.Close:
                case ButtonPredefines.Clear: return "x";
                case ButtonPredefines.OK: return "OK";
                default: return "...";
            }
        }

        /// <summary>Recreates the visible push buttons from Properties.Buttons.</summary>
        private void RebuildButtons()
        {
            RepositoryItemButtonEdit p = base.Properties as RepositoryItemButtonEdit;
            if (p == null) return;
            foreach (Button old in myButtonControls)
            {
                Controls.Remove(old);
                old.Dispose();
            }
            myButtonControls.Clear();
            if (p.TextEditStyle == TextEditStyles.HideTextEditor) return;
            foreach (EditorButton b in p.Buttons)
            {
                if (!b.Visible) continue;
                Button btn = new Button();
                btn.Text = GlyphText(b);
                btn.Dock = DockStyle.Right;
                btn.Width = Math.Max(18, TextRenderer.MeasureText(btn.Text, Font).Width + 8);
                btn.TabStop = false;
                btn.FlatStyle = FlatStyle.Flat;
                btn.Enabled = b.Enabled;
                EditorButton captured = b;
                btn.Click += delegate { PerformClick(captured); };
                myButtonControls.Add(btn);
                Controls.Add(btn);
                btn.SendToBack();
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RepositoryItemButtonEdit p = base.Properties as RepositoryItemButtonEdit;
            if (p == null || MaskBox == null) return;
            if (p.TextEditStyle != TextEditStyles.Standard) MaskBox.ReadOnly = true;
            MaskBox.Visible = p.TextEditStyle != TextEditStyles.HideTextEditor;
            if (myButtonControls != null) RebuildButtons();
        }
    }
}
