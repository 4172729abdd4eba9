namespace BriraLin.RAC.Core.DataContract.AutoLayoutDataContract
{
    /// <summary>
    /// The values (mm) of one ring-beam rule as the layout screen confirms them.
    /// </summary>
    public class WallThickData
    {
        public double DataOne { get; set; }

        public double DataTwo { get; set; }
    }
}
