namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The elements the filter hands on (to the data summary).
    /// </summary>
    public class ModelTransferDB
    {
        private readonly TransferCollection<IRevitElement> _elements = new TransferCollection<IRevitElement>();

        public TransferCollection<IRevitElement> Elements
        {
            get { return _elements; }
        }
    }
}
