/*
 * Wraps native pipe fitting and accessory connector data. Each size, flow and index property is
 * read straight from the native object, and the enums and the transform are converted into wrapper
 * types. Dispose disposes the native object this wrapper was given, so any read made afterwards
 * goes to a disposed native object.
 */
using System;
using ARDB = Autodesk.Revit.DB;
using ARPL = Autodesk.Revit.DB.Plumbing;

using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Plumbing;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    /// <summary>
    /// PipeFittingAndAccessoryConnectorData wrapper
    /// </summary>
    public class PipeFittingAndAccessoryConnectorData : IPipeFittingAndAccessoryConnectorData
    {
        private ARPL.PipeFittingAndAccessoryConnectorData nativeConnectorData;

        internal ARPL.PipeFittingAndAccessoryConnectorData NativeConnectorData { get { return this.nativeConnectorData; } private set { this.nativeConnectorData = value; } }

        internal PipeFittingAndAccessoryConnectorData(ARPL.PipeFittingAndAccessoryConnectorData connectorData) { this.nativeConnectorData = connectorData; }

        public double Angle { get { return this.nativeConnectorData.Angle; } }

        /// <summary>
        /// Each read wraps the native transform in a new Transform.
        /// </summary>
        public ITransform Coordination { get { return new Transform(this.nativeConnectorData.Coordination); } }

        public double Diameter { get { return this.nativeConnectorData.Diameter; } }

        public double Flow { get { return this.nativeConnectorData.Flow; } }

        /// <summary>
        /// FlowDirection and Profile are cast by number, so the wrapper enums must keep the native
        /// underlying values.
        /// </summary>
        public FlowDirectionType FlowDirection { get { return (FlowDirectionType)this.nativeConnectorData.FlowDirection; } }

        public double Height { get { return this.nativeConnectorData.Height; } }

        public int Index { get { return this.nativeConnectorData.Index; } }

        public bool IsValidObject { get { return this.nativeConnectorData.IsValidObject; } }

        public int LinkIndex { get { return this.nativeConnectorData.LinkIndex; } }

        public ConnectorProfileType Profile { get { return (ConnectorProfileType)this.nativeConnectorData.Profile; } }

        public double VelocityPressure { get { return this.nativeConnectorData.VelocityPressure; } }

        public double Width { get { return this.nativeConnectorData.Width; } }

        public void Dispose()
        {
            // The null check lets Dispose run on a wrapper built without native data without
            // throwing.
            if (this.nativeConnectorData != null)
                this.nativeConnectorData.Dispose();
        }
    }
}
