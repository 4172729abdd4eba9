/*
 * Extends the MEP system wrapper with host piping system members. These are static factories,
 * flow, fixture units, static pressure, connectivity, the piping network and two server checks.
 * The factories convert the document and type id with the extension helpers and wrap the new host
 * system as IPipingSystem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host PipingSystem and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Plumbing.PipingSystem), typeof(Core.DB.Plumbing.IPipingSystem), typeof(PipingSystem))]
    public class PipingSystem : BriraLin.RvtWrapper.DB.MEPSystem, Core.DB.Plumbing.IPipingSystem
    {
        public PipingSystem(Autodesk.Revit.DB.Plumbing.PipingSystem pipingSystem)
            : base(pipingSystem)
        {
        }

        protected PipingSystem()
            : base((DB.MEPSystem)null)
        {
        }

        public Autodesk.Revit.DB.Plumbing.PipingSystem RvtPipingSystem => (Autodesk.Revit.DB.Plumbing.PipingSystem)RvtElement;

        /// <summary>
        /// Both overloads convert the document and id the same way; the second also passes a name
        /// string to the host unchanged.
        /// </summary>
        public static Core.DB.Plumbing.IPipingSystem Create(IDocument document, IElementId typeId) =>
            Utils.Wrap<Core.DB.Plumbing.IPipingSystem>(Autodesk.Revit.DB.Plumbing.PipingSystem.Create(document.ToRvtDb_Document(), typeId.ToRvtDb_ElementId()));

        public static Core.DB.Plumbing.IPipingSystem Create(IDocument document, IElementId typeId, string name) =>
            Utils.Wrap<Core.DB.Plumbing.IPipingSystem>(Autodesk.Revit.DB.Plumbing.PipingSystem.Create(document.ToRvtDb_Document(), typeId.ToRvtDb_ElementId(), name));

        public double FixtureUnits => RvtPipingSystem.FixtureUnits;

        public double Flow => RvtPipingSystem.Flow;

        public bool IsWellConnected => RvtPipingSystem.IsWellConnected;

        public IElementSet PipingNetwork => Utils.Wrap<IElementSet>(RvtPipingSystem.PipingNetwork);

        public double StaticPressure => RvtPipingSystem.StaticPressure;

        /// <summary>
        /// Numeric enum cast: the host value's underlying number is kept, whether or not the
        /// wrapper enum defines it.
        /// </summary>
        public Core.DB.Plumbing.PipeSystemType SystemType => (Core.DB.Plumbing.PipeSystemType)RvtPipingSystem.SystemType;

        /// <summary>
        /// Forwards the host flow-server check, which sits alongside the pressure-drop check that
        /// MechanicalSystem also exposes.
        /// </summary>
        public bool IsFlowServerMissing() => RvtPipingSystem.IsFlowServerMissing();

        public bool IsPressureDropServerMissing() => RvtPipingSystem.IsPressureDropServerMissing();
    }
}
