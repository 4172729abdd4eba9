namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// A selectable tree node that carries a content object (a picker's tree node and the item it
    /// stands for).
    /// </summary>
    public class SelectableContentNode<T> : SelectableTreeNode
    {
        public T Content { get; set; }
    }
}
