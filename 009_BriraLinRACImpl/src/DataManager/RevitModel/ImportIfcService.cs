namespace BriraLin.RAC.Impl.DataManager.RevitModel
{
    /// <summary>
    /// The two view models an IFC file is linked into a project as (its "IfcToProject" links); the link
    /// type of each is named after its member. This product imports no IFC file, so no link type of a
    /// model it opens has these names unless the model was made so elsewhere.
    /// </summary>
    public enum ImportIfcService
    {
        ifcPortalViewModel,
        ifcStructureViewModel
    }
}
