/*
 * Supplies nested event-argument types for FormMain and a private delegate signature for an
 * upgrade prompt. FormEventArgs keeps the FormMain given to its constructor and exposes it
 * read-only as Form. The initialize and shown subclasses add nothing of their own, so handlers can
 * tell them apart only by type.
 */
using System.Windows.Forms;
using System.Web;
using System.Runtime.Remoting;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraWaitForm;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm
    {
        public class FormEventArgs
        {
            protected FormMain myForm;
            public FormEventArgs(FormMain form)
            {
                this.myForm = form;
            }
            public FormMain Form { get { return myForm; } }
        }
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormMain form)
                : base(form)
            {
            }
        }
        public class FormShownEventArgs : FormEventArgs
        {
            public FormShownEventArgs(FormMain form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Being private, only FormMain code can create this delegate; it takes a setup file path
        /// and a version string.
        /// </summary>
        private delegate void PromptUpgradeDelegate(string setupFilePath, string setupFileversion);

    }
}
