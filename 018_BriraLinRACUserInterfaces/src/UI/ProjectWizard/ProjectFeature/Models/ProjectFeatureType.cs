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
        Null,

        // The feature pages the wizard's feature page lists: 方案计算, 工料费, 款式集, 土方计算, 地质及边线,
        // 总图填列, 土建专业 and 工程量表.
        ConstructionCal,
        LabourCost,
        StyleSet,
        EarthWorkCal,
        GeoEdge,
        GeneralMap,
        CivilSpecialties,
        Quantities
    }
}
