// Stand-in for DevExpress StyleFormatConditionCollection: the format conditions of a GridView.
using System.Collections;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class StyleFormatConditionCollection : CollectionBase
    {
        private readonly BaseView myView;

        public StyleFormatConditionCollection(BaseView view)
        {
            myView = view;
        }

        public StyleFormatCondition this[int index]
        {
            get { return (StyleFormatCondition)List[index]; }
        }

        public int Add(StyleFormatCondition condition)
        {
            return List.Add(condition);
        }

        public void AddRange(StyleFormatCondition[] conditions)
        {
            foreach (StyleFormatCondition c in conditions) Add(c);
        }

        public void Remove(StyleFormatCondition condition)
        {
            List.Remove(condition);
        }

        protected override void OnInsertComplete(int index, object value) { if (myView != null) myView.Invalidate(); }
        protected override void OnRemoveComplete(int index, object value) { if (myView != null) myView.Invalidate(); }
    }
}
