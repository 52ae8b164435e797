// Stand-in for DevExpress DefaultLookAndFeel: component exposing the application-wide UserLookAndFeel.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }

        public DefaultLookAndFeel(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        /// <summary>Every instance edits the same application-wide settings.</summary>
        public UserLookAndFeel LookAndFeel
        {
            get { return UserLookAndFeel.Default; }
        }
    }
}
