/*
 * Adapts a native fluid temperature set iterator to the wrapper's enumerator interface. Moves,
 * resets and completion checks go straight to the native cursor, and each current item is wrapped
 * in a FluidTemperature. Both Current properties and GetCurrent build a fresh wrapper on every
 * read, so two reads at one position give distinct objects.
 */
using System.Collections.Generic;

using BriraLin.RvtWrapper.Core.DB.Plumbing;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    /// <summary>
    /// This is a class that wraps Autodesk.Revit.DB.Plumbing.FluidTemperatureSetIterator
    /// </summary>
    public class FluidTemperatureSetIterator : IFluidTemperatureSetIterator
    {
        internal Autodesk.Revit.DB.Plumbing.FluidTemperatureSetIterator NativeIterator;

        internal FluidTemperatureSetIterator(Autodesk.Revit.DB.Plumbing.FluidTemperatureSetIterator iterator) { NativeIterator = iterator; }

        /// <summary>
        /// Only checks that a native iterator reference was supplied; it does not ask the native
        /// object whether it is still valid.
        /// </summary>
        public bool IsValidObject { get { return this.NativeIterator != null; } }

        public IFluidTemperature GetCurrent()
        {
            return new FluidTemperature(this.NativeIterator.Current);
        }

        public bool IsDone()
        {
            return this.NativeIterator.IsDone();
        }
        
        public IFluidTemperature Current
        {
            get { return new FluidTemperature(this.NativeIterator.Current); }
        }

        public void Dispose()
        {
            return;
        }

        public bool MoveNext()
        {
            return this.NativeIterator.MoveNext();
        }

        public void Reset()
        {
            this.NativeIterator.Reset();
        }

        object System.Collections.IEnumerator.Current
        {
            get { return new FluidTemperature(this.NativeIterator.Current); }
        }
    }
}
