/*
 * Wraps a native fluid type element and forwards temperature edits and lookups to it, converting
 * between wrapper and native objects on each call. Temperatures come back in new FluidTemperature
 * wrappers, whether they are read through the LINQ enumerator, the set iterator or a lookup. The
 * static factories unwrap the document, call the native API and wrap the result through
 * Utils.Wrap.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ARDB = Autodesk.Revit.DB;

using BriraLin.RvtWrapper.Core.DB.Plumbing;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    /// <summary>
    /// This is a class that wraps Autodesk.Revit.DB.Plumbing.FluidType
    /// </summary>
    [Mappings.WrapperMapping(typeof(ARDB.Plumbing.FluidType), typeof(IFluidType), typeof(FluidType))]
    public class FluidType : ElementType, IFluidType
    {
        /// <summary>
        /// Null when the wrapped object is not a native FluidType, and the instance members below
        /// then throw when they dereference it.
        /// </summary>
        internal new ARDB.Plumbing.FluidType NativeFluidType { get { return this.o as ARDB.Plumbing.FluidType; } }

        public void AddTemperature(IFluidTemperature target)
        {
            // The argument must be the concrete FluidTemperature wrapper, because any other
            // IFluidTemperature implementation makes this cast throw.
            this.NativeFluidType.AddTemperature(((FluidTemperature)target).NativeFluidTemperature);
        }

        public void ClearAllTemperatures()
        {
            this.NativeFluidType.ClearAllTemperatures();
        }

        public new System.Collections.Generic.IEnumerator<IFluidTemperature> GetEnumerator()
        {
            // Select is deferred, so each native temperature is wrapped only when the enumerator
            // reaches it.
            return this.NativeFluidType.Select(ee => new FluidTemperature(ee)).GetEnumerator();
        }

        public IFluidTemperatureSetIterator GetFluidTemperatureSetIterator()
        {
            return new FluidTemperatureSetIterator(this.NativeFluidType.GetFluidTemperatureSetIterator());
        }

        public IFluidTemperature GetTemperature(double target)
        {
            return new FluidTemperature(this.NativeFluidType.GetTemperature(target));
        }

        public void RemoveTemperature(double target)
        {
            this.NativeFluidType.RemoveTemperature(target);
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public static IFluidType Create(BriraLin.RvtWrapper.Core.DB.IDocument document, string fluidTypeName) =>
            Utils.Wrap<IFluidType>(ARDB.Plumbing.FluidType.Create(document.ToRvtDb_Document(), fluidTypeName));

        /// <summary>
        /// If unwrapping basedOnFluidType does not produce a native FluidType, the as-cast passes
        /// null to the native call.
        /// </summary>
        public static IFluidType Create(BriraLin.RvtWrapper.Core.DB.IDocument document, string fluidTypeName, IFluidType basedOnFluidType) =>
            Utils.Wrap<IFluidType>(ARDB.Plumbing.FluidType.Create(document.ToRvtDb_Document(), fluidTypeName, Convert.getRevitObject(basedOnFluidType) as ARDB.Plumbing.FluidType));

        public static bool IsFluidInUse(BriraLin.RvtWrapper.Core.DB.IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId fluidId) =>
            ARDB.Plumbing.FluidType.IsFluidInUse(document.ToRvtDb_Document(), fluidId.ToRvtDb_ElementId());
    }
}
