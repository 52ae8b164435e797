// Stand-in for DevExpress GridLevelNode: a master-detail level: the relation name and the template view for its detail rows.
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        private readonly GridLevelNodeCollection myNodes;

        public GridLevelNode()
        {
            myNodes = new GridLevelNodeCollection(this);
        }

        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNode Parent { get; internal set; }

        public GridLevelNodeCollection Nodes
        {
            get { return myNodes; }
        }
    }
}
