namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.Models
{
    /// <summary>
    /// Null is a real member meaning no feature page.
    /// </summary>
    public enum ProjectFeatureType
    {
        CalculateDefine,
        ProjectOverView,
        EarthWorkDefine,
        Null
    }
}
