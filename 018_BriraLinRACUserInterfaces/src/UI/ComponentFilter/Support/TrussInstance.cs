namespace BriraLin.RAC.Core.DB.Component.Instances.Trusses
{
    public class TrussInstance : ModelInstance
    {
        /// <summary>A truss member that is a beam (left out of a truss's values).</summary>
        public bool IsTrussBeam { get; set; }
    }
}
