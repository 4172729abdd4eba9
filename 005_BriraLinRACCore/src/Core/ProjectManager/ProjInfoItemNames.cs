namespace BriraLin.RAC.Core.Core.ProjectManager
{
    /// <summary>
    /// The names of the project attributes the strata follow.
    /// </summary>
    public static class ProjInfoItemNames
    {
        /// <summary>The spacing between the strata's layers.</summary>
        public const string ATTR_LAYERSPACE = "层间距";

        /// <summary>The thickness of a stratum's layer.</summary>
        public const string ATTR_STIRRUP_LAYER_THICKNESS = "层厚度";
    }
}
