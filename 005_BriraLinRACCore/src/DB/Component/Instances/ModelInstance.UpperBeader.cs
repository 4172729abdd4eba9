namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>
        /// The upper bead of the instance (the strip on its top edge), read from its parameters.
        /// </summary>
        public UpperBeader UpperBeader
        {
            get { return new UpperBeader((int)GetNamedNumber("UpperBeader")); }
        }
    }

    /// <summary>
    /// An upper bead: its product kind (3: glass; 0 where the instance names none).
    /// </summary>
    public class UpperBeader
    {
        public UpperBeader(int type)
        {
            this.type = type;
        }

        public int type { get; private set; }
    }
}
