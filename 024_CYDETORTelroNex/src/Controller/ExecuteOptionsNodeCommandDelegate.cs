/*
 * Declares a callback that takes a parent node id and a child node id.
 */
namespace CYDETOR.TelroNex.Controller
{
    #region ExecuteOptionsNodeCommandDelegate
    public delegate void ExecuteOptionsNodeCommandDelegate(ParentNodesId initParentNode, ChildNodesId initChildNode);
    #endregion
}
