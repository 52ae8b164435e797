// Stand-in for DevExpress HyperLinkEdit: text editor showing its value as a link in Properties.LinkColor; clicking opens it (OpenLink handlers may take over).
using System;
using System.Diagnostics;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            OnPropertiesChanged();
            MaskBox.Click += delegate { if (!string.IsNullOrEmpty(Text)) ShowBrowser(); };
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemHyperLinkEdit();
        }

        public new RepositoryItemHyperLinkEdit Properties
        {
            get { return (RepositoryItemHyperLinkEdit)base.Properties; }
        }

        /// <summary>Raised before the link is opened; Handled stops the default.</summary>
        public event OpenLinkEventHandler OpenLink;

        /// <summary>Opens the link: OpenLink handlers first, then (unless handled) EditValue is started as a process.</summary>
        public void ShowBrowser()
        {
            OpenLinkEventArgs e = new OpenLinkEventArgs(EditValue);
            if (OpenLink != null) OpenLink(this, e);
            if (!Properties.RaiseOpenLink(this, e) || e.Handled) return;
            string target = Convert.ToString(e.EditValue);
            if (string.IsNullOrEmpty(target)) return;
            try
            {
                Process.Start(target);
            }
            catch (Exception)
            {
                // Nothing can open the link on this machine.
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RepositoryItemHyperLinkEdit p = base.Properties as RepositoryItemHyperLinkEdit;
            if (p != null && MaskBox != null) MaskBox.ForeColor = p.LinkColor;
        }
    }
}
