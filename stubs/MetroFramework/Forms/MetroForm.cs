// Stand-in for MetroFramework.Forms.MetroForm: a plain System.Windows.Forms.Form with the one
// member the POS account link's form sets (Resizable). Painting and styles are the plain form's.
namespace MetroFramework.Forms
{
    public class MetroForm : System.Windows.Forms.Form
    {
        private bool resizable = true;

        public MetroForm()
        {
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        }

        /// <summary>Whether the user can resize the window by its border.</summary>
        public bool Resizable
        {
            get { return resizable; }
            set
            {
                resizable = value;
                FormBorderStyle = value ? System.Windows.Forms.FormBorderStyle.Sizable
                                        : System.Windows.Forms.FormBorderStyle.FixedSingle;
            }
        }
    }
}
