// Stand-in for DevExpress ButtonEdit: text editor with editor buttons, shown as small push buttons at its right edge drawing their glyph (arrow, image or text).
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
            // ButtonPressed is raised here on the click, just before ButtonClick, while DevExpress
            // raises it when the button is pressed down, before it is released.
            if (ButtonPressed != null) ButtonPressed(this, e);
            if (ButtonClick != null) ButtonClick(this, e);
            Properties.RaiseButtonClick(this, button);
        }

        private static string GlyphText(EditorButton b)
        {
            if (!string.IsNullOrEmpty(b.Caption)) return b.Caption;
            switch (b.Kind)
            {
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Delete:
                case ButtonPredefines.Close:
                case ButtonPredefines.Clear: return "x";
                case ButtonPredefines.OK: return "OK";
                // Search also falls back to the "..." text here, while DevExpress draws a
                // magnifying glass for it.
                default: return "...";
            }
        }

        /// <summary>The arrow of an arrow button (centred at c), or null for a button showing text.</summary>
        private static Point[] GlyphArrow(EditorButton b, Point c)
        {
            if (!string.IsNullOrEmpty(b.Caption)) return null;
            switch (b.Kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.Down: return new[] { new Point(c.X - 4, c.Y - 2), new Point(c.X + 4, c.Y - 2), new Point(c.X, c.Y + 2) };
                case ButtonPredefines.Up: return new[] { new Point(c.X - 4, c.Y + 2), new Point(c.X + 4, c.Y + 2), new Point(c.X, c.Y - 2) };
                case ButtonPredefines.Left: return new[] { new Point(c.X + 2, c.Y - 4), new Point(c.X + 2, c.Y + 4), new Point(c.X - 2, c.Y) };
                case ButtonPredefines.Right: return new[] { new Point(c.X - 2, c.Y - 4), new Point(c.X - 2, c.Y + 4), new Point(c.X + 2, c.Y) };
                default: return null;
            }
        }

        /// <summary>Draws a button's glyph: its image, arrow or text, centred and not clipped to the text line.</summary>
        private void PaintGlyph(Graphics g, Rectangle r, EditorButton b)
        {
            Color color = b.Enabled && Enabled ? ForeColor : SystemColors.GrayText;
            Point c = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
            Point[] arrow = GlyphArrow(b, c);
            if (b.Image != null && string.IsNullOrEmpty(b.Caption))
                g.DrawImage(b.Image, c.X - b.Image.Width / 2, c.Y - b.Image.Height / 2);
            else if (arrow != null)
                using (SolidBrush brush = new SolidBrush(color)) g.FillPolygon(brush, arrow);
            else
                using (SolidBrush brush = new SolidBrush(color))
                using (StringFormat f = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip))
                {
                    f.Alignment = StringAlignment.Center;
                    f.LineAlignment = StringAlignment.Center;
                    g.DrawString(GlyphText(b), Font, brush, r, f);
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
            // With HideTextEditor this stub shows no buttons at all, while DevExpress hides only
            // the text box and still shows the buttons.
            if (p.TextEditStyle == TextEditStyles.HideTextEditor) return;
            foreach (EditorButton b in p.Buttons)
            {
                if (!b.Visible) continue;
                // Each visible editor button becomes a child WinForms Button docked at the right
                // edge and added to Controls, while DevExpress draws its editor buttons inside the
                // editor itself, not as child controls.
                Button btn = new Button();
                btn.AccessibleName = GlyphText(b);
                btn.Dock = DockStyle.Right;
                btn.Width = GlyphArrow(b, Point.Empty) != null ? 18 : Math.Max(18, TextRenderer.MeasureText(GlyphText(b), Font).Width + 8);
                btn.TabStop = false;
                btn.FlatStyle = FlatStyle.Flat;
                btn.Enabled = b.Enabled;
                EditorButton captured = b;
                btn.Paint += delegate (object s, PaintEventArgs e) { PaintGlyph(e.Graphics, ((Control)s).ClientRectangle, captured); };
                btn.Click += delegate
                {
                    // The keys stay with the text box (F4, Alt+Down and the open list's keys).
                    if (MaskBox.Visible && MaskBox.CanFocus) MaskBox.Focus();
                    PerformClick(captured);
                };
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
