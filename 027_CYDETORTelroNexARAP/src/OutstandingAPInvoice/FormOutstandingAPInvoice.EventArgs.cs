/*
 * Nested argument classes of the outstanding AP invoice form that carry the form's criteria
 * panels, button panel, tab control, master and master-detail grids, the form itself and its
 * helper object to whatever receives them. FormEventArgs holds these references, which are set
 * once in its constructor and exposed read-only. FormInitializeEventArgs passes them through
 * unchanged, and FormInquiryEventArgs adds a result DataTable. None of the classes creates, copies
 * or disposes the controls, so they hand out the very instances the caller supplied.
 */
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using CYDETOR.TelroNex;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
        public partial class FormOutstandingAPInvoice : DevExpress.XtraEditors.XtraForm
        {
                /// <summary>
                /// Base bundle of form references. The fields are assigned only in the constructor
                /// and no property has a setter, so a receiver can work with the controls but
                /// cannot replace them.
                /// </summary>
                public class FormEventArgs
                {
                        private PanelControl myPanelAdvancedCriteria;
                        private PanelControl myPanelBasicCriteria;
                        private PanelControl myPanelButtons;
                        private XtraTabControl myTabControl;
                        private GridControl myGridControlMaster;
                        private GridControl myGridControlMasterDetail;
                        private FormOutstandingAPInvoice myForm;
                        private OutstandingAPInvoiceHelper myCommand;

                        /// <summary>
                        /// Stores each argument as given, with no null checks. A null here only
                        /// surfaces when the matching property is read, or, for the form, when
                        /// DBSetting is read.
                        /// </summary>
                        public FormEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControlMaster, GridControl gridControlMasterDetail, FormOutstandingAPInvoice form, OutstandingAPInvoiceHelper cmd)
                        {
                                this.myPanelAdvancedCriteria = pnlAdvancedCriteria;
                                this.myPanelBasicCriteria = pnlBasicCriteria;
                                this.myPanelButtons = pnlButtons;
                                this.myTabControl = tabControl;
                                this.myGridControlMaster = gridControlMaster;
                                this.myGridControlMasterDetail = gridControlMasterDetail;
                                this.myForm = form;
                                this.myCommand = cmd;
                        }

                        public OutstandingAPInvoiceHelper Command
                        {
                                get
                                {
                                        return myCommand;
                                }
                        }

                        /// <summary>
                        /// Returns the advanced criteria panel, which is the first constructor
                        /// argument, not the basic one.
                        /// </summary>
                        public PanelControl PanelCriteria
                        {
                                get
                                {
                                        return myPanelAdvancedCriteria;
                                }
                        }

                        public PanelControl PanelButtons
                        {
                                get
                                {
                                        return myPanelButtons;
                                }
                        }

                        public XtraTabControl TabControl
                        {
                                get
                                {
                                        return myTabControl;
                                }
                        }

                        public GridControl GridControlMaster
                        {
                                get
                                {
                                        return myGridControlMaster;
                                }
                        }

                        public GridControl GridControlMasterDetail
                        {
                                get
                                {
                                        return myGridControlMasterDetail;
                                }
                        }

                        public FormOutstandingAPInvoice Form
                        {
                                get
                                {
                                        return myForm;
                                }
                        }

                        /// <summary>
                        /// Read through the form on every access rather than captured at
                        /// construction, so it reflects whatever setting the form holds at read
                        /// time. If the form passed in was null, reading this throws a
                        /// NullReferenceException.
                        /// </summary>
                        public DBSetting DBSetting
                        {
                                get
                                {
                                        return myForm.myDBSetting;
                                }
                        }
                }

                /// <summary>
                /// Adds no members of its own. It is a distinct type carrying the same references
                /// as FormEventArgs, and it forwards every constructor argument unchanged to the
                /// base.
                /// </summary>
                public class FormInitializeEventArgs : FormEventArgs
                {
                        public FormInitializeEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControlMaster, GridControl gridControlMasterDetail, FormOutstandingAPInvoice form, OutstandingAPInvoiceHelper cmd) :
                                base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControlMaster, gridControlMasterDetail, form, cmd)
                        {
                        }
                }

                public class FormInquiryEventArgs : FormEventArgs
                {
                        /// <summary>
                        /// Holds the reference passed in rather than a copy, so changes made to the
                        /// table through this object are visible to the caller that built it.
                        /// </summary>
                        private DataTable myResultTable;

                        /// <summary>
                        /// The result table sits between the form and the helper in this parameter
                        /// list, unlike the base constructor where the helper directly follows the
                        /// form. Callers must supply the arguments in this order.
                        /// </summary>
                        public FormInquiryEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControlMaster, GridControl gridControlMasterDetail, FormOutstandingAPInvoice form, DataTable resultTable, OutstandingAPInvoiceHelper cmd) :
                                base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControlMaster, gridControlMasterDetail, form, cmd)
                        {
                                myResultTable = resultTable;
                        }

                        /// <summary>
                        /// Returns the same DataTable instance given to the constructor, including
                        /// null if that is what was passed.
                        /// </summary>
                        public DataTable ResultTable
                        {
                                get
                                {
                                        return myResultTable;
                                }
                        }
                }
        }
}
