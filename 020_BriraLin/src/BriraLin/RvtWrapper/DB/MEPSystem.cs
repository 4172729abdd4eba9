/*
 * Wraps a host MEP system element behind IMEPSystem and forwards every member to the held object.
 * Host results that are objects pass through Utils.Wrap and come back as wrapper interfaces. Plain
 * values such as flags, counts and pressure loss are returned unchanged. Wrapper arguments go the
 * other way, through Convert.getRevitObject, before the host call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host MEPSystem and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.MEPSystem), typeof(IMEPSystem), typeof(MEPSystem))]
    public class MEPSystem : Element, IMEPSystem
    {
        public MEPSystem(DB.MEPSystem mEPSystem)
            : base(mEPSystem)
        {
        }

        /// <summary>
        /// Passes a null host element, so members that read RvtMEPSystem get null and throw
        /// NullReferenceException. The cast fixes the argument's static type for overload
        /// resolution.
        /// </summary>
        protected MEPSystem()
            : base((DB.Element)null)
        {
        }

        /// <summary>
        /// Explicit cast of the held element; it throws InvalidCastException if that element is not
        /// a host MEPSystem.
        /// </summary>
        public DB.MEPSystem RvtMEPSystem => (DB.MEPSystem)RvtElement;

        public IFamilyInstance BaseEquipment => Utils.Wrap<IFamilyInstance>(RvtMEPSystem.BaseEquipment);

        public IConnector BaseEquipmentConnector => Utils.Wrap<IConnector>(RvtMEPSystem.BaseEquipmentConnector);

        public IConnectorManager ConnectorManager => Utils.Wrap<IConnectorManager>(RvtMEPSystem.ConnectorManager);

        public IElementSet Elements => Utils.Wrap<IElementSet>(RvtMEPSystem.Elements);

        public bool IsEmpty => RvtMEPSystem.IsEmpty;

        public bool IsMultipleNetwork => RvtMEPSystem.IsMultipleNetwork;

        public bool IsValid => RvtMEPSystem.IsValid;

        public double PressureLossOfCriticalPath => RvtMEPSystem.PressureLossOfCriticalPath;

        public int SectionsCount => RvtMEPSystem.SectionsCount;

        /// <summary>
        /// The document is converted with an as cast, so an object of another type reaches the host
        /// as null. The host ids come back as a new list of wrapped ids.
        /// </summary>
        public ICollection<IElementId> DivideSystem(IDocument document) => RvtMEPSystem.DivideSystem(Convert.getRevitObject(document) as DB.Document).Select(x => Utils.Wrap<IElementId>(x)).ToList();

        public IList<int> GetCriticalPathSectionNumbers() => RvtMEPSystem.GetCriticalPathSectionNumbers();

        public int GetPhysicalNetworksNumber() => RvtMEPSystem.GetPhysicalNetworksNumber();

        public bool IsSystemDividable() => RvtMEPSystem.IsSystemDividable();

        /// <summary>
        /// Each id is converted before the call. A null collection makes Select throw
        /// ArgumentNullException.
        /// </summary>
        public void Remove(ICollection<IElementId> elementIds) => RvtMEPSystem.Remove(elementIds.Select(x => Convert.getRevitObject(x) as DB.ElementId).ToList());
    }
}
