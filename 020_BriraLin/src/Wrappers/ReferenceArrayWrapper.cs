/*
 * Keeps core references in a list on the wrapper side and builds a Revit ReferenceArray from it on
 * demand; Append, Clear, GetItem and enumeration act on the list alone.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.Collections;
using BriraLin.RvtWrapper.DB;
using RA = Autodesk.Revit.DB;
using Core = BriraLin.RvtWrapper.Core;

namespace Wrappers
{
    class ReferenceArrayWrapper : BriraLin.RvtWrapper.DB.APIObject, Core.DB.IReferenceArray
    {
        public RA.ReferenceArray RvtReferenceArray
        {
            get
            {
                // Each read builds a new array, so changes to it never reach referenceList.
                RA.ReferenceArray refArray = new RA.ReferenceArray();
                
                foreach (Core.DB.IReference Ref in referenceList)
	            {
                    // Every item must be the concrete Reference wrapper, or the cast throws
                    // InvalidCastException.
                    refArray.Append( ((BriraLin.RvtWrapper.DB.Reference)Ref).Reference_ );
	            }

                return refArray;
            }
        }

        public bool IsEmpty
        {
            get { return referenceList.Count == 0; }
        }

        public int Size
        {
            get { return referenceList.Count; }
        }

        private readonly IList<Core.DB.IReference> referenceList;

        public Core.DB.IReference GetItem(int c)
        {
            // The index goes straight to the list, so an out-of-range value throws from there.
            return referenceList[c];
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return referenceList.GetEnumerator();
        }

        public void Append(Core.DB.IReference c)
        {
            referenceList.Add(c);
        }

        public void Clear()
        {
            referenceList.Clear();
        }
    }
}
