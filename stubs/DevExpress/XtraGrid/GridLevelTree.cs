// Stand-in for DevExpress GridLevelTree: root of a grid's master-detail levels (its template is the main view).
namespace DevExpress.XtraGrid
{
    public class GridLevelTree : GridLevelNode
    {

        /// <summary>The template views of every level below the root (detail views), depth first.</summary>
        public System.Collections.ICollection GetTemplates()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            AddTemplates(this, list);
            return list;
        }

        private static void AddTemplates(GridLevelNode node, System.Collections.ArrayList list)
        {
            foreach (GridLevelNode child in node.Nodes)
            {
                if (child.LevelTemplate != null) list.Add(child.LevelTemplate);
                AddTemplates(child, list);
            }
        }
    }
}
