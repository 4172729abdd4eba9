namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// A quantity row of another product's work package; this product has no work packages.
    /// </summary>
    public class WorkPackageDataRow
    {
    }
}
