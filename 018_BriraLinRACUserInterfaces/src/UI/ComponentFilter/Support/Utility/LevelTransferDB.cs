namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The levels and elements transferred by level. Nothing in this product fills it (it has no
    /// level transfer), so it stays empty; it is kept in memory only.
    /// </summary>
    public class LevelTransferDB
    {
        private readonly TransferCollection<TransferLevel> _levels = new TransferCollection<TransferLevel>();
        private readonly TransferCollection<IRevitElement> _elements = new TransferCollection<IRevitElement>();

        public TransferCollection<TransferLevel> Levels
        {
            get { return _levels; }
        }

        public TransferCollection<IRevitElement> Elements
        {
            get { return _elements; }
        }

        public void SaveAllChanges()
        {
        }
    }
}
