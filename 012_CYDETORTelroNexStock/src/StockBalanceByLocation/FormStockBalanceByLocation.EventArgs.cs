/*
 * Nested event-argument classes give form event handlers the command helper, the database setting
 * and some of the form's UI containers, without handing out the form itself. FormEventArgs keeps
 * the form and the helper and reads the form's fields on each property access, so handlers always
 * see the form's current panels and tab control. FormInitializeEventArgs adds nothing to the base
 * class. FormInquiryEventArgs also carries the inquiry result DataSet and finds its tables by the
 * table-name constants defined on StockBalanceByLocation.
 */
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation {
	public partial class FormStockBalanceByLocation : DevExpress.XtraEditors.XtraForm
	{
        public class FormEventArgs
        {
            private FormStockBalanceByLocation myForm;
            private StockBalanceByLocationHelper myCommand;

            public FormEventArgs(FormStockBalanceByLocation form, StockBalanceByLocationHelper cmd)
            {
                myForm = form;
                myCommand = cmd;
            }

            public StockBalanceByLocationHelper Command { get { return myCommand; } }
            /// <summary>
            /// Read from the form's field on each access rather than copied in the constructor, so
            /// a later change on the form is visible here.
            /// </summary>
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
            public DevExpress.XtraEditors.PanelControl PanelCriteriaBasic { get { return myForm.pnCriteriaBasic; } }
            public DevExpress.XtraEditors.PanelControl PanelCriteriaAdvance { get { return myForm.pnCriteriaAdvanced; } }
            public DevExpress.XtraEditors.PanelControl PanelButtons { get { return myForm.pnBottom; } }
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.tabControl1; } }
        }


        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockBalanceByLocation form, StockBalanceByLocationHelper cmd) : base(form, cmd) { }
        }

        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataSet myResultDataSet;

            public FormInquiryEventArgs(FormStockBalanceByLocation form, DataSet resultDataSet, StockBalanceByLocationHelper cmd) : base(form, cmd)
            {
                myResultDataSet = resultDataSet;
            }

            public DataSet ResultDataSet { get { return myResultDataSet; } }
            /// <summary>
            /// Looked up by name on every access; the DataTableCollection name indexer returns null
            /// when the result set has no table with that name.
            /// </summary>
            public DataTable ResultTable { get { return myResultDataSet.Tables[StockBalanceByLocation.MASTERTABLENAME]; } }
            /// <summary>
            /// Holds the serial numbers that Inquire relates to the master rows by ItemCode and
            /// BatchNo.
            /// </summary>
            public DataTable ItemSerialNoTable { get { return myResultDataSet.Tables[StockBalanceByLocation.DETAILSERIALNOTABLENAME]; } }
        }
	}
}
