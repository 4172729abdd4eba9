/*
 * Wraps a host ReferenceArray as IReferenceArray and keeps a list of Reference wrappers beside the
 * host array. The wrappers are built once in the constructor, after which Append and Clear change
 * both lists while Size and IsEmpty read the host array. With no TypeMatcher, the naming rule in
 * BimTypesAndRevitTypesMatcher pairs the class with the host ReferenceArray and IReferenceArray.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BriraLin.RvtWrapper.Core.Exceptions;

namespace BriraLin.RvtWrapper.DB
{
    internal class ReferenceArray : APIObject, BriraLin.RvtWrapper.Core.DB.IReferenceArray
    {
        /// <summary>
        /// Indexing and enumeration read this list, not the host array, so they return the same
        /// wrapper objects every time.
        /// </summary>
        private readonly IList<BriraLin.RvtWrapper.Core.DB.IReference> _objects;

        public Autodesk.Revit.DB.ReferenceArray RvtReferenceArray
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Autodesk.Revit.DB.ReferenceArray)RvtAPIObject;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReferenceArray(Autodesk.Revit.DB.ReferenceArray referenceArray)
            : base(referenceArray)
        {
            _objects = new List<BriraLin.RvtWrapper.Core.DB.IReference>();

            foreach (object item in RvtReferenceArray)
            {
                _objects.Add(new Reference((Autodesk.Revit.DB.Reference)item));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        public bool IsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtReferenceArray.IsEmpty;
            }
        }

        public int Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtReferenceArray.Size;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BriraLin.RvtWrapper.Core.DB.IReference GetItem(int index)
        {
            // An out-of-range index raises ArgumentOutOfRangeException from the list.
            return _objects[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Append(BriraLin.RvtWrapper.Core.DB.IReference reference)
        {
            _objects.Add(reference);
            // The argument must be this assembly's Reference wrapper, and the host array receives
            // the host reference it holds.
            RvtReferenceArray.Append(((Reference)reference).RvtReference);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            _objects.Clear();
            RvtReferenceArray.Clear();
        }
    }
}
