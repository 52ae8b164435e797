using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.Help
{
    /// <summary>
    /// Joins a screen to its topic in the help file (PanelHeader.HelpFile): a screen with a
    /// PanelHeader shows the topic through the header's Help link; a dialog passes a WinForms
    /// HelpProvider and itself, and F1 then opens the topic. A topic may carry an anchor
    /// ("Page.htm#gm027"). Nothing opens while no help file is set.
    /// </summary>
    public static class HelpProvider
    {
        public static void SetHelpTopic(PanelHeader panelHeader, string topic)
        {
            if (panelHeader == null)
                return;
            panelHeader.HelpNavigator = HelpNavigator.Topic;
            panelHeader.HelpTopicId = topic;
        }

        public static void SetHelpTopic(System.Windows.Forms.HelpProvider helpProvider, Control control, string topic)
        {
            if (helpProvider == null || control == null)
                return;
            string helpFile = PanelHeader.HelpFile;
            helpProvider.HelpNamespace = helpFile.Length > 0 ? helpFile : null;
            helpProvider.SetHelpNavigator(control, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(control, topic);
            helpProvider.SetShowHelp(control, helpFile.Length > 0 && !string.IsNullOrEmpty(topic));
        }

        /// <summary>
        /// The help file the main window's Help menu opens (its contents, index and search).
        /// </summary>
        public static string HelpFileNamespace
        {
            get { return PanelHeader.HelpFile; }
        }

        /// <summary>
        /// Opens topic in the help file over parent.
        /// </summary>
        public static void ShowHelp(Control parent, string topic)
        {
            if (PanelHeader.HelpFile.Length > 0)
                System.Windows.Forms.Help.ShowHelp(parent, PanelHeader.HelpFile, HelpNavigator.Topic, topic);
        }
    }
}
