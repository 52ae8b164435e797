using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Controls
{
    /// <summary>
    /// The band at the top of a screen: the screen's title (Header) in large bold type, a hint line
    /// below it (Hint), and a Help link when the screen names a help topic (HelpTopicId, opened
    /// with HelpNavigator in the help file set once in HelpFile). Docked at the top by default.
    /// </summary>
    public class PanelHeader : PanelControl
    {
        /// <summary>The hint line; its Hint is the text shown (callers may append to it).</summary>
        public class HintLabel : Label
        {
            public string Hint
            {
                get { return Text; }
                set { Text = value; }
            }
        }

        private static string myHelpFile = "";

        private Label myHeaderLabel;
        private HintLabel myHintLabel;
        private LinkLabel myHelpLink;
        private string myHelpTopicId = "";
        private HelpNavigator myHelpNavigator = HelpNavigator.Topic;

        public PanelHeader()
        {
            myHeaderLabel = new Label();
            myHeaderLabel.AutoSize = true;
            myHeaderLabel.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            myHeaderLabel.Location = new Point(8, 6);

            myHintLabel = new HintLabel();
            myHintLabel.AutoSize = true;
            myHintLabel.Location = new Point(10, 36);

            myHelpLink = new LinkLabel();
            myHelpLink.Text = "Help";
            myHelpLink.AutoSize = true;
            myHelpLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            myHelpLink.Visible = false;
            myHelpLink.LinkClicked += delegate { ShowHelp(); };

            Controls.Add(myHeaderLabel);
            Controls.Add(myHintLabel);
            Controls.Add(myHelpLink);
            Dock = DockStyle.Top;
            Height = 60;
            PlaceHelpLink();
        }

        /// <summary>
        /// Builds a header with the given title and hint and puts it at the top of the form (added
        /// last, so it docks before the form's other docked controls and takes the full width).
        /// </summary>
        public PanelHeader(Control form, string header, string hint) : this()
        {
            Header = header;
            Hint = hint;
            if (form != null)
                form.Controls.Add(this);
        }

        /// <summary>The help file opened by every PanelHeader's Help link; empty opens nothing.</summary>
        public static string HelpFile
        {
            get { return myHelpFile; }
            set { myHelpFile = value ?? ""; }
        }

        public string Header
        {
            get { return myHeaderLabel.Text; }
            set { myHeaderLabel.Text = value; }
        }

        public string Hint
        {
            get { return myHintLabel.Hint; }
            set { myHintLabel.Hint = value; }
        }

        public HintLabel HintCtrl
        {
            get { return myHintLabel; }
        }

        public string HelpTopicId
        {
            get { return myHelpTopicId; }
            set
            {
                myHelpTopicId = value ?? "";
                myHelpLink.Visible = myHelpTopicId.Length > 0;
            }
        }

        public HelpNavigator HelpNavigator
        {
            get { return myHelpNavigator; }
            set { myHelpNavigator = value; }
        }

        /// <summary>Opens the help topic; nothing without a topic or a help file.</summary>
        public void ShowHelp()
        {
            if (myHelpTopicId.Length == 0 || myHelpFile.Length == 0)
                return;
            System.Windows.Forms.Help.ShowHelp(this, myHelpFile, myHelpNavigator, myHelpTopicId);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PlaceHelpLink();
        }

        private void PlaceHelpLink()
        {
            if (myHelpLink != null)
                myHelpLink.Location = new Point(Math.Max(0, ClientSize.Width - myHelpLink.Width - 8), 8);
        }
    }
}
