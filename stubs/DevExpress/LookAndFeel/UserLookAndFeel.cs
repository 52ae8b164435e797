// Stand-in for DevExpress UserLookAndFeel: style, skin name and XP-theme settings; stored only, painting stays plain.
using System;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel myDefault = new UserLookAndFeel();

        private LookAndFeelStyle myStyle = LookAndFeelStyle.Skin;
        private bool myUseWindowsXPTheme;
        private string mySkinName = "DevExpress Style";

        /// <summary>The application-wide look and feel.</summary>
        public static UserLookAndFeel Default
        {
            get { return myDefault; }
        }

        public event EventHandler StyleChanged;

        public LookAndFeelStyle Style
        {
            get { return myStyle; }
            set { if (myStyle != value) { myStyle = value; OnStyleChanged(); } }
        }

        public bool UseWindowsXPTheme
        {
            get { return myUseWindowsXPTheme; }
            set { if (myUseWindowsXPTheme != value) { myUseWindowsXPTheme = value; OnStyleChanged(); } }
        }

        public string SkinName
        {
            get { return mySkinName; }
            set { if (mySkinName != value) { mySkinName = value; OnStyleChanged(); } }
        }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
            Style = LookAndFeelStyle.Skin;
        }

        protected virtual void OnStyleChanged()
        {
            if (StyleChanged != null) StyleChanged(this, EventArgs.Empty);
        }
    }
}
