/*
 * Wraps a Revit fluid temperature record. The public constructor builds a new Revit object from
 * the three values in the order given, and the internal one adopts an existing object. Every
 * property reads or writes that single object directly.
 */
using BriraLin.RvtWrapper.Core.DB.Plumbing;

namespace BriraLin.RvtWrapper.DB.Plumbing
{  
    public class FluidTemperature : IFluidTemperature
    {
        internal Autodesk.Revit.DB.Plumbing.FluidTemperature RevitFluidTemperature { get; private set; }

        /// <summary>
        /// Another name for the same wrapped object, not a copy.
        /// </summary>
        internal Autodesk.Revit.DB.Plumbing.FluidTemperature NativeFluidTemperature => RevitFluidTemperature;
       
        public FluidTemperature(double rho, double temp, double vis)
        {
            RevitFluidTemperature = new Autodesk.Revit.DB.Plumbing.FluidTemperature(rho, temp, vis);
        }

        internal FluidTemperature(Autodesk.Revit.DB.Plumbing.FluidTemperature fluidTemperature)
        {
            RevitFluidTemperature = fluidTemperature;
        }

        public double Density
        {
            get { return RevitFluidTemperature.Density; }
            set { RevitFluidTemperature.Density = value; }
        }

        public bool IsValidObject { get { return RevitFluidTemperature.IsValidObject; } }

        public double Temperature
        {
            get { return RevitFluidTemperature.Temperature; }
            set { RevitFluidTemperature.Temperature = value; }
        }

        public double Viscosity
        {
            get { return RevitFluidTemperature.Viscosity; }
            set { RevitFluidTemperature.Viscosity = value; }
        }
        
        /// <summary>
        /// Disposes the wrapped Revit object, which both internal properties still reference
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            RevitFluidTemperature.Dispose();
        }
    }
}
