// Stand-in for DevExpress TextBrick: a brick showing one text in a font and alignment.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class TextBrick : VisualBrick
    {
        private string myText = string.Empty;

        public TextBrick()
        {
            ForeColor = Color.Black;
            TextAlignment = TextAlignment.TopLeft;
        }

        public override string Text
        {
            get { return myText; }
            set { myText = value ?? string.Empty; }
        }

        /// <summary>Null means the document default (Tahoma 9).</summary>
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public PaddingInfo Padding { get; set; }
    }
}
