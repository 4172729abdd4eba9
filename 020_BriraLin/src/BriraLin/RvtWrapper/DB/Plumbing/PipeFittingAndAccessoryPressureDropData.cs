using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using WrappedObject = Autodesk.Revit.DB.Plumbing.PipeFittingAndAccessoryPressureDropData;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    /// <summary>
    /// Translate Autodesk.Revit.DB.Plumbing.PipeFittingAndAccessoryPressureDropData objects into IPipeFittingAndAccessoryPressureDropData objects.
    /// </summary>
    public class PipeFittingAndAccessoryPressureDropData : Core.DB.Plumbing.IPipeFittingAndAccessoryPressureDropData, System.IDisposable
    {
        /// <summary>
        /// Every member goes through this reference, so a null value makes each property and method
        /// throw except Dispose.
        /// </summary>
        private WrappedObject value;
        internal WrappedObject GetRevitObject() => value;
        /// <summary>
        /// Only code in this assembly creates these wrappers, normally from Revit objects it
        /// receives.
        /// </summary>
        internal PipeFittingAndAccessoryPressureDropData(WrappedObject value) => this.value = value;

        /// <summary>
        /// Calculation type for additional pressure drop on top of pipe fitting losses
        /// </summary>
        public int CalculationType => (int)GetRevitObject().CalculationType;

        /// <summary>
        /// Indicates whether this pressure drop is a valid object
        /// </summary>
        public bool IsValidObject => GetRevitObject().IsValidObject;

        /// <summary>
        /// Pipe fitting and accessory and connectors information for additional pressure drop calculation.
        /// </summary>
        public Core.DB.Plumbing.IPipeFittingAndAccessoryData GetPipeFittingAndAccessoryData() => new Plumbing.PipeFittingAndAccessoryData(GetRevitObject().GetPipeFittingAndAccessoryData());

        /// <summary>
        /// Get pressure drop items.
        /// </summary>
        public IList<Core.DB.Plumbing.IPipeFittingAndAccessoryPressureDropItem> GetPresureDropItems() => GetRevitObject().GetPresureDropItems()
                .Select(d => (Core.DB.Plumbing.IPipeFittingAndAccessoryPressureDropItem)new PipeFittingAndAccessoryPressureDropItem(d)).ToList();

        /// <summary>
        /// Set default entity.
        /// </summary>
        public void SetDefaultEntity(Core.DB.ExtensibleStorage.IEntity entity) => GetRevitObject().SetDefaultEntity(entity.ToApi());

        /// <summary>
        /// Disposing releases the wrapped Revit data; wrappers returned earlier by
        /// GetPipeFittingAndAccessoryData or GetPresureDropItems hold their own Revit objects and
        /// are disposed separately.
        /// </summary>
        public void Dispose()
        {
            // With the null-conditional call, disposing a wrapper around null does nothing.
            GetRevitObject()?.Dispose();
        }
    }
}
