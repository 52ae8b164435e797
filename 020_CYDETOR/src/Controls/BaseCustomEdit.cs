using System.Windows.Forms;

namespace CYDETOR.Controls
{
    /// <summary>
    /// Common base of the library's own composite editors (MemoEdit, ExternalLinkBox), so a form
    /// can lock or unlock any of them through one ReadOnly property.
    /// </summary>
    public class BaseCustomEdit : UserControl
    {
        private bool myReadOnly;

        /// <summary>
        /// Raises ReadOnlyChanged only when the value really changes; editors apply it to their
        /// inner controls in OnReadOnlyChanged.
        /// </summary>
        public virtual bool ReadOnly
        {
            get { return myReadOnly; }
            set
            {
                if (myReadOnly == value)
                    return;
                myReadOnly = value;
                OnReadOnlyChanged();
            }
        }

        protected virtual void OnReadOnlyChanged()
        {
        }

        /// <summary>
        /// Writes the value of every binding on propertyName back to its data source at once, so
        /// a change made with the editor's own buttons reaches the row even if focus never leaves
        /// the editor.
        /// </summary>
        protected void WriteBindings(string propertyName)
        {
            foreach (Binding b in DataBindings)
            {
                if (string.Compare(b.PropertyName, propertyName, true) == 0)
                    b.WriteValue();
            }
        }
    }
}
