// The old item maintenance window's script event arguments, which exist nowhere in the tree:
// written from their callers (each hands the form and the item being maintained), on the
// pattern of the other stock maintenance windows' event arguments.
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormItemMaintenance
    {
        public class FormEventArgs
        {
            private FormItemMaintenance myForm;
            private StockItemMaintenance myItemMaint;

            public FormEventArgs(FormItemMaintenance form, StockItemMaintenance itemMaint)
            {
                myForm = form;
                myItemMaint = itemMaint;
            }

            public FormItemMaintenance Form { get { return myForm; } }

            public StockItemMaintenance ItemMaintenance { get { return myItemMaint; } }

            public DataSet ItemDataSet { get { return myItemMaint.ItemDataSet; } }

            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormItemMaintenance form, StockItemMaintenance itemMaint) : base(form, itemMaint) { }
        }

        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormItemMaintenance form, StockItemMaintenance itemMaint) : base(form, itemMaint) { }
        }

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormItemMaintenance form, StockItemMaintenance itemMaint) : base(form, itemMaint) { }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormItemMaintenance form, StockItemMaintenance itemMaint) : base(form, itemMaint) { }
        }

        /// <summary>After the navigator moved to another item, before the form is bound to it.</summary>
        public class FormNavigateEventArgs : FormEventArgs
        {
            public FormNavigateEventArgs(FormItemMaintenance form, StockItemMaintenance itemMaint) : base(form, itemMaint) { }
        }
    }
}
