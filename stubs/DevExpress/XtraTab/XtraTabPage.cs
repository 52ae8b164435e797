// Stand-in for DevExpress XtraTabPage: a tab page (System.Windows.Forms.TabPage) that can be hidden (PageVisible) or disabled (PageEnabled).
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        private bool myPageVisible = true;
        private TabControl myHiddenFrom;
        private int myHiddenIndex;

        public XtraTabPage() { }

        public XtraTabPage(string text) : base(text) { }

        public PageAppearance Appearance { get; } = new PageAppearance();

        public bool PageEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        /// <summary>Hiding takes the page off its tab control; showing puts it back at its old position.</summary>
        public bool PageVisible
        {
            get { return myPageVisible; }
            set
            {
                if (myPageVisible == value) return;
                myPageVisible = value;
                if (!value)
                {
                    TabControl owner = Parent as TabControl;
                    if (owner != null)
                    {
                        myHiddenFrom = owner;
                        myHiddenIndex = owner.TabPages.IndexOf(this);
                        owner.TabPages.Remove(this);
                    }
                }
                else if (myHiddenFrom != null)
                {
                    TabControl owner = myHiddenFrom;
                    myHiddenFrom = null;
                    owner.TabPages.Insert(System.Math.Min(myHiddenIndex, owner.TabPages.Count), this);
                }
            }
        }

        /// <summary>The tab control showing this page, or the one it was hidden from.</summary>
        public XtraTabControl TabControl
        {
            get { return (Parent ?? myHiddenFrom) as XtraTabControl; }
        }

    }
}
