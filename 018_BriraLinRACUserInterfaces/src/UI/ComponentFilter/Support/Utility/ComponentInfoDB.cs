namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The component info of the transferred elements by level. It is kept in memory only: this
    /// product has no component info database to save to.
    /// </summary>
    public class ComponentInfoDB
    {
        private readonly TransferCollection<ComponentStageTemplate> _elements = new TransferCollection<ComponentStageTemplate>();

        public TransferCollection<ComponentStageTemplate> Elements
        {
            get { return _elements; }
        }

        public void SaveAllChanges()
        {
        }
    }
}
