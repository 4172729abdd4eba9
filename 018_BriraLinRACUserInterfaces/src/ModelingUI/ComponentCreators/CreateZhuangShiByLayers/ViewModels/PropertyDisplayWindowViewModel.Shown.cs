namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels
{
    /// <summary>
    /// The thing a property panel shows (the tree node of a define).
    /// </summary>
    public class DisplayedObject
    {
        public object Data { get; set; }
    }

    /// <summary>
    /// The other half of a define's property panel: what it shows.
    /// </summary>
    public partial class PropertyDisplayWindowViewModel
    {
        private DisplayedObject objectInfo = new DisplayedObject();

        public DisplayedObject ObjectInfo
        {
            get { return objectInfo; }
            set
            {
                objectInfo = value;
                RaisePropertyChanged(() => ObjectInfo);
            }
        }
    }
}
