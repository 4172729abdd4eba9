using WrappedObject = Autodesk.Revit.DB.Plumbing.PipeFittingAndAccessoryPressureDropItem;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    /// <summary>
    /// Translate Autodesk.Revit.DB.Plumbing.PipeFittingAndAccessoryPressureDropItem objects into IPipeFittingAndAccessoryPressureDropItem objects.
    /// </summary>
    public class PipeFittingAndAccessoryPressureDropItem : Core.DB.Plumbing.IPipeFittingAndAccessoryPressureDropItem, System.IDisposable
    {
        /// <summary>
        /// Reads and writes go straight to this Revit item, so a change made through Coefficient
        /// lands on the Revit object and not on a copy.
        /// </summary>
        private WrappedObject value;
        internal WrappedObject GetRevitObject() => value;
        /// <summary>
        /// Created inside this assembly, for example when a pressure drop data wrapper converts its
        /// item list.
        /// </summary>
        internal PipeFittingAndAccessoryPressureDropItem(WrappedObject value) => this.value = value;

        /// <summary>
        /// Begin connector index of this pressure drop item.
        /// </summary>
        public int BeginConnectorIndex => GetRevitObject().BeginConnectorIndex;

        /// <summary>
        /// Coefficient of this pressure drop item.
        /// </summary>
        public double Coefficient { get => GetRevitObject().Coefficient; set => GetRevitObject().Coefficient = value; }

        /// <summary>
        /// End connector index of this pressure drop item.
        /// </summary>
        public int EndConnectorIndex => GetRevitObject().EndConnectorIndex;

        /// <summary>
        /// Indicates whether this pressure drop item is a valid object.
        /// </summary>
        public bool IsValidObject => GetRevitObject().IsValidObject;

        /// <summary>
        /// Velocity pressure of this pressure drop item.
        /// </summary>
        public double VelocityPressure => GetRevitObject().VelocityPressure;

        /// <summary>
        /// After this call the wrapped item is disposed, so later reads such as Coefficient or
        /// VelocityPressure on this wrapper should not be relied on.
        /// </summary>
        public void Dispose()
        {
            // A wrapper holding null can be disposed without an exception.
            GetRevitObject()?.Dispose();
        }
    }
}
