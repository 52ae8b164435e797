// Stand-in for DevExpress VisualBrick: a drawn brick; carries the value and owner (report control) it was printed from.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class VisualBrick : Brick
    {
        public VisualBrick()
        {
            BackColor = Color.Transparent;
            BorderColor = Color.Black;
        }

        /// <summary>The text shown by the brick (empty for bricks without text).</summary>
        public virtual string Text
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>The object (a report control) that printed this brick.</summary>
        public object BrickOwner { get; set; }

        public BorderSide Sides { get; set; }
        public Color BorderColor { get; set; }
        public Color BackColor { get; set; }
    }
}
