using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    /// <summary>
    /// Search bar for the access right tree. FormAccessRights creates it once and moves its
    /// pnlSearchPanel into its own search area; StartForm names the tree to search. Find Next
    /// focuses the next node after the focused one (wrapping round to the top) whose description
    /// contains the typed text, ignoring case, and expands the nodes above it.
    /// </summary>
    public class FormFindAccessRights : XtraForm
    {
        public PanelControl pnlSearchPanel;
        private TextEdit txtFind;
        private SimpleButton btnFindNext;
        private TreeList myTreeList;

        public FormFindAccessRights()
        {
            pnlSearchPanel = new PanelControl();
            txtFind = new TextEdit();
            btnFindNext = new SimpleButton();

            txtFind.Dock = DockStyle.Fill;
            txtFind.KeyDown += new KeyEventHandler(txtFind_KeyDown);
            btnFindNext.Text = "Find Next";
            btnFindNext.Dock = DockStyle.Right;
            btnFindNext.Width = 80;
            btnFindNext.Click += new EventHandler(btnFindNext_Click);

            pnlSearchPanel.Dock = DockStyle.Fill;
            pnlSearchPanel.Height = 28;
            pnlSearchPanel.Controls.Add(txtFind);
            pnlSearchPanel.Controls.Add(btnFindNext);
            Controls.Add(pnlSearchPanel);
        }

        internal void StartForm(TreeList tl)
        {
            myTreeList = tl;
        }

        private void txtFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                FindNext();
                e.Handled = true;
            }
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            FindNext();
        }

        /// <summary>Focuses the next node whose Description contains the text; false when none does.</summary>
        public bool FindNext()
        {
            string text = txtFind.Text == null ? "" : txtFind.Text.Trim();
            if (myTreeList == null || text.Length == 0)
                return false;

            List<TreeListNode> nodes = new List<TreeListNode>();
            AddNodes(myTreeList.Nodes, nodes);
            int start = nodes.IndexOf(myTreeList.FocusedNode);
            for (int i = 1; i <= nodes.Count; i++)
            {
                TreeListNode node = nodes[(start + i + nodes.Count) % nodes.Count];
                object description = node.GetValue("Description");
                if (description != null && description.ToString().IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                        parent.Expanded = true;
                    myTreeList.FocusedNode = node;
                    return true;
                }
            }
            return false;
        }

        private static void AddNodes(TreeListNodes from, List<TreeListNode> to)
        {
            foreach (TreeListNode node in from)
            {
                to.Add(node);
                AddNodes(node.Nodes, to);
            }
        }
    }
}
