// Stand-in for DevExpress GridLevelNodeCollection: child levels of a GridLevelNode.
using System.Collections;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridLevelNodeCollection : CollectionBase
    {
        private readonly GridLevelNode myOwner;

        public GridLevelNodeCollection(GridLevelNode owner)
        {
            myOwner = owner;
        }

        public GridLevelNode this[int index]
        {
            get { return (GridLevelNode)List[index]; }
        }

        public GridLevelNode this[string relationName]
        {
            get
            {
                foreach (GridLevelNode n in List) if (n.RelationName == relationName) return n;
                return null;
            }
        }

        public int Add(GridLevelNode node)
        {
            node.Parent = myOwner;
            return List.Add(node);
        }

        public GridLevelNode Add(string relationName, BaseView template)
        {
            GridLevelNode node = new GridLevelNode();
            node.RelationName = relationName;
            node.LevelTemplate = template;
            Add(node);
            return node;
        }

        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (GridLevelNode n in nodes) Add(n);
        }

        public void Remove(GridLevelNode node)
        {
            List.Remove(node);
        }
    }
}
