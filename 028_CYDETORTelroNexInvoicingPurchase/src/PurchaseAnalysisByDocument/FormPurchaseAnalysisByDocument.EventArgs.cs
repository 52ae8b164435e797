/*
 * Defines nested argument classes that give receiving code access to the form's criteria, grid and
 * button panels, its tab control and its database setting, with an inquiry variant that also
 * carries a result table.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    public partial class FormPurchaseAnalysisByDocument : DevExpress.XtraEditors.XtraForm
    {
        public class FormEventArgs
        {
            /// <summary>
            /// Only a reference to the form is kept, so each property reads the form's control or
            /// setting at the moment it is accessed.
            /// </summary>
            private FormPurchaseAnalysisByDocument myForm;

            public FormEventArgs(FormPurchaseAnalysisByDocument form)
            {
                this.myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteriaBasic { get { return myForm.pnCriteriaBasic; } }
            public DevExpress.XtraEditors.PanelControl PanelCriteriaAdvance { get { return myForm.panelCriteria; } }
            public DevExpress.XtraEditors.PanelControl PanelGrid { get { return myForm.panel1; } }
            public DevExpress.XtraEditors.PanelControl PanelButtons { get { return myForm.panel3; } }
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.xtraTabControl1; } }
            public CYDETOR.Data.DBSetting  DBSetting { get {  return myForm.myDBSetting; } }
        }

        /// <summary>
        /// Adds nothing beyond the base class.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormPurchaseAnalysisByDocument form):
                base(form)
            {
            }
        }

        public class FormInquiryEventArgs : FormEventArgs
        {
            /// <summary>
            /// Kept as passed to the constructor, with no setter, so ResultTable cannot be replaced
            /// afterwards.
            /// </summary>
            private System.Data.DataTable myResultTable;

            public FormInquiryEventArgs(FormPurchaseAnalysisByDocument form, System.Data.DataTable resultTable)
                : base(form)
            {
                this.myResultTable = resultTable;
            }

            public System.Data.DataTable ResultTable { get { return this.myResultTable; } }
        }
    }
}
