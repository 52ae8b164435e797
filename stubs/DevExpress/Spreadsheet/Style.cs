// Stand-in for DevExpress Spreadsheet Style: a named cell style; only its font is kept.
namespace DevExpress.Spreadsheet
{
    public class Style
    {
        private readonly Font myFont = new Font();

        public Style(string name) { Name = name; }

        public string Name { get; private set; }
        public Font Font { get { return myFont; } }
    }
}
