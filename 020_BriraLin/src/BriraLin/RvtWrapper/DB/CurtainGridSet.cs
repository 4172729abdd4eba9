/*
 * Adapts a host CurtainGridSet to ICurtainGridSet, storing it in the APIObject base and exposing
 * it again through RvtCurtainGridSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host CurtainGridSet and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.CurtainGridSet), typeof(ICurtainGridSet), typeof(CurtainGridSet))]
    public class CurtainGridSet : APIObject, ICurtainGridSet
    {
        public CurtainGridSet(DB.CurtainGridSet curtainGridSet)
            : base(curtainGridSet)
        {
        }

        protected CurtainGridSet()
            : base((DB.APIObject)null)
        {
        }

        public DB.CurtainGridSet RvtCurtainGridSet => (DB.CurtainGridSet)RvtAPIObject;

        /// <summary>
        /// Enumeration is lazy: each host item is cast to object and passed through
        /// Convert.getWrapperObject, which calls BimTypesAndRevitTypesMatcher.NewObject, so callers
        /// get wrapper objects. An empty host set yields an empty enumerator.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() => RvtCurtainGridSet.Cast<object>().Select(x => Convert.getWrapperObject(x)).GetEnumerator();
    }
}
