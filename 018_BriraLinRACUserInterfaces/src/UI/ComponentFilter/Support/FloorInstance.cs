namespace BriraLin.RAC.Core.DB.Component.Instances.Floors
{
    public class FloorInstance : ModelInstance
    {
        /// <summary>A slope arrow drawn in a floor's sketch (no floor of its own).</summary>
        public bool IsSlopeArrow { get; set; }
    }
}
