using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using WrappedObject = Autodesk.Revit.DB.Plumbing.PipeFittingAndAccessoryData;
using TResult = BriraLin.RvtWrapper.Core.DB.Plumbing.IPipeFittingAndAccessoryConnectorData;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    /// <summary>
    /// Translate Autodesk.Revit.DB.Plumbing.PipeFittingAndAccessoryData objects into IPipeFittingAndAccessoryData objects.
    /// </summary>
    public class PipeFittingAndAccessoryData : Core.DB.Plumbing.IPipeFittingAndAccessoryData, System.IDisposable
    {
        /// <summary>
        /// Holds the Revit object that every member reads from on each call, so values are never
        /// cached and always reflect the current state of that object.
        /// </summary>
        private WrappedObject value;
        internal WrappedObject GetRevitObject() => value;
        /// <summary>
        /// Internal so that only this assembly can wrap a Revit object; the reference is stored as
        /// given and is not checked for null here.
        /// </summary>
        internal PipeFittingAndAccessoryData(WrappedObject value) => this.value = value;

        /// <summary>
        /// Pipe fitting and accessory behavior type
        /// </summary>
        public int BehaviorType => (int)GetRevitObject().BehaviorType;

        /// <summary>
        /// Get fluid density
        /// </summary>
        public double FluidDensity => GetRevitObject().FluidDensity;

        /// <summary>
        /// Get fluid viscosity
        /// </summary>
        public double FluidViscosity => GetRevitObject().FluidViscosity;

        /// <summary>
        /// Indicates whether this data is a valid object
        /// </summary>
        public bool IsValidObject => GetRevitObject().IsValidObject;

        /// <summary>
        /// Get origin
        /// </summary>
        public Core.DB.XYZ Origin => GetRevitObject().Origin.ToXYZ();

        /// <summary>
        /// Pipe fitting and accessory part type
        /// </summary>
        public Core.DB.PartType PartType => (Core.DB.PartType)GetRevitObject().PartType;

        /// <summary>
        /// Server GUID
        /// </summary>
        public System.Guid ServerGUID => GetRevitObject().ServerGUID;

        /// <summary>
        /// Get system classification
        /// </summary>
        public Core.DB.MEPSystemClassification SystemClassification => (Core.DB.MEPSystemClassification)GetRevitObject().SystemClassification;

        /// <summary>
        /// Get all connector data.
        /// </summary>
        public IList<TResult> GetAllConnectorData() => GetRevitObject().GetAllConnectorData().Select(d => (TResult)new PipeFittingAndAccessoryConnectorData(d)).ToList();

        /// <summary>
        /// Get an entity.
        /// </summary>
        public Core.DB.ExtensibleStorage.IEntity GetEntity() => new ExtensibleStorage.Entity(GetRevitObject().GetEntity());

        /// <summary>
        /// A direct related id to a family instance.
        /// </summary>
        public IElementId GetFamilyInstanceId() => ElementId.New(GetRevitObject().GetFamilyInstanceId());

        /// <summary>
        /// Disposes the wrapped Revit object itself, so any other wrapper or caller sharing that
        /// same object must not use it afterwards.
        /// </summary>
        public void Dispose()
        {
            // The null check lets a wrapper built around null be disposed without throwing,
            // although its other members would still fail.
            GetRevitObject()?.Dispose();
        }
    }
}
