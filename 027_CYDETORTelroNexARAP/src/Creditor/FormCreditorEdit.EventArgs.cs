/*
 * Bundles a creditor entity, a header panel, a tab control and a form action into argument objects
 * for the creditor edit form, with one base class and two derived types named for initialization
 * and closing. The constructor stores the four values as given, and the properties hand them back
 * read-only. The database setting and master table are not stored but fetched from the creditor on
 * each read, and the action is turned into an edit window mode.
 */
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraEditors;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    public partial class FormCreditorEdit : DevExpress.XtraEditors.XtraForm
    {
        public class FormEventArgs
        {
            private CreditorEntity myCreditor;
            private PanelControl myHeaderPanel;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private CreditorFormAction myAction;
            /// <summary>
            /// Arguments are stored without checks, so a null creditor fails only later, when
            /// DBSetting or MasterTable is read.
            /// </summary>
            public FormEventArgs(CreditorEntity doc, PanelControl headerPanel, DevExpress.XtraTab.XtraTabControl tabControl, CreditorFormAction action)
            {
                myCreditor = doc;
                myHeaderPanel = headerPanel;
                myTabControl = tabControl;
                myAction = action;
            }

            /// <summary>
            /// Read through the creditor each time, so it reflects whatever setting the entity
            /// holds at that moment.
            /// </summary>
            public CYDETOR.Data.DBSetting DBSetting
            {
                get
                {
                    return myCreditor.DBSetting;
                }
            }
            public PanelControl HeaderPanel
            {
                get
                {
                    return myHeaderPanel;
                }
            }
            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get
                {
                    return myTabControl;
                }
            }
            public DataTable MasterTable
            {
                get
                {
                    return myCreditor.CreditorTable;
                }
            }
            public EditWindowMode EditWindowMode
            {
                get
                {
                    // Only New and Edit are matched; every other action value reports View.
                    if (myAction == CreditorFormAction.New)
                        return EditWindowMode.New;
                    else if (myAction == CreditorFormAction.Edit)
                        return EditWindowMode.Edit;
                    else
                        return EditWindowMode.View;

                }
            }
        }

        /// <summary>
        /// Adds no members and only forwards to the base constructor, so it carries exactly the
        /// base data.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(CreditorEntity doc, PanelControl headerPanel, DevExpress.XtraTab.XtraTabControl tabControl, CreditorFormAction action)
                : base(doc, headerPanel, tabControl, action)
            {
            }
        }

        /// <summary>
        /// Same as the initialize variant: a distinct type carrying the same four values.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(CreditorEntity doc, PanelControl headerPanel, DevExpress.XtraTab.XtraTabControl tabControl, CreditorFormAction action)
                : base(doc, headerPanel, tabControl, action)
            {
            }
        }
    }
}
