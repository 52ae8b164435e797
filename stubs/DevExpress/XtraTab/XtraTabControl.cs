// Stand-in for DevExpress XtraTabControl: a tab control (System.Windows.Forms.TabControl) of XtraTabPages.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public event TabPageChangedEventHandler SelectedPageChanged;

        private XtraTabPage myPrevPage;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage prev = myPrevPage;
            myPrevPage = SelectedTabPage;
            if (SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(prev, myPrevPage));
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Holds the layout while pages are shown or hidden together.</summary>
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(true); }

        /// <summary>
        /// These appearance and border settings are only stored here and never change how this stub
        /// draws, unlike DevExpress, which paints tab headers and page borders with them.
        /// </summary>
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStylePage { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        /// <summary>The control's own appearance (colours, gradient, image); it hides TabControl's tab style.</summary>
        public new DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
