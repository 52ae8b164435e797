// Stand-in for DevExpress BarManagerCategoryCollection: the categories of a BarManager.
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    public class BarManagerCategoryCollection : List<BarManagerCategory>
    {
        public void AddRange(BarManagerCategory[] categories)
        {
            base.AddRange(categories);
        }
    }
}
