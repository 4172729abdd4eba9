/*
 * Describes read-only connector data for a pipe fitting or accessory: sizes, angle, flow, velocity
 * pressure, profile, placement transform, an index pair and a validity flag. It is disposable, so
 * whoever holds an instance releases it when done.
 */
using System;
using ARDB = Autodesk.Revit.DB;
using ARPL = Autodesk.Revit.DB.Plumbing;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing
{
    /// <summary>
    /// Interface for Autodesk.Revit.DB.Plumbing.PipeFittingAndAccessoryConnectorData
    /// </summary>
    public interface IPipeFittingAndAccessoryConnectorData : IDisposable
    {
        double Angle { get; }
        ITransform Coordination { get; }
        double Diameter { get; }
        double Flow { get; }
        FlowDirectionType FlowDirection { get; }
        double Height { get; }
        int Index { get; }
        bool IsValidObject { get; }
        int LinkIndex { get; }
        ConnectorProfileType Profile { get; }
        double VelocityPressure { get; }
        double Width { get; }
    }
}
