// Stand-in for DevExpress EditorButtonCollection: the buttons of a ButtonEdit-style editor.
using System.Collections;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonCollection : CollectionBase
    {
        public EditorButton this[int index]
        {
            get { return (EditorButton)List[index]; }
        }

        public int Add(EditorButton button)
        {
            return List.Add(button);
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton b in buttons) Add(b);
        }

        public void Insert(int index, EditorButton button)
        {
            List.Insert(index, button);
        }

        public void Remove(EditorButton button)
        {
            List.Remove(button);
        }

        public int IndexOf(EditorButton button)
        {
            return List.IndexOf(button);
        }

        public int VisibleCount
        {
            get
            {
                int n = 0;
                foreach (EditorButton b in List) if (b.Visible) n++;
                return n;
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((EditorButton)value).Collection = this;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((EditorButton)value).Collection = null;
        }
    }
}
