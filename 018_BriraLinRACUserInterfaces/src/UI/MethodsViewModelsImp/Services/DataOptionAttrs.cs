namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services
{
    /// <summary>
    /// One stored value of a define's attribute (DataProvider.List_DataOptionAttrs).
    /// </summary>
    public class DataOptionAttrs
    {
        public string Value { get; set; }
    }
}
