// Stand-in for DevExpress AddingMRUItemEventArgs: the entry an MRU editor is about to add; Cancel stops it.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public class AddingMRUItemEventArgs : CancelEventArgs
    {
        public AddingMRUItemEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; set; }
    }
}
