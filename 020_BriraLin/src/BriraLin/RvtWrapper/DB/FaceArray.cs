/*
 * Wraps a host face array as a wrapper-layer face collection. Faces are unwrapped on the way in
 * and wrapped on the way out, so callers only ever handle IFace values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FaceArray and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FaceArray), typeof(IFaceArray), typeof(FaceArray))]
    public class FaceArray : APIObject, IFaceArray
    {
        public FaceArray(DB.FaceArray faceArray)
            : base(faceArray)
        {
        }

        /// <summary>
        /// Creates a new, empty host array and wraps it, so a collection can be built without an
        /// existing host object.
        /// </summary>
        public FaceArray()
            : this(new DB.FaceArray())
        {
        }

        public DB.FaceArray RvtFaceArray => (DB.FaceArray)RvtAPIObject;

        public bool IsEmpty => RvtFaceArray.IsEmpty;

        public int Size => RvtFaceArray.Size;

        /// <summary>
        /// The face goes through Convert.getRevitObject and an as cast, so anything that is not a
        /// DB.Face reaches the host as null.
        /// </summary>
        public void Append(IFace face) => RvtFaceArray.Append(Convert.getRevitObject(face) as DB.Face);

        public IFace get_Item(int index) => Utils.Wrap<IFace>(RvtFaceArray.get_Item(index));

        public void Clear() => RvtFaceArray.Clear();

        /// <summary>
        /// The host array is non-generic, hence Cast&lt;object&gt;. Each face is wrapped by
        /// Utils.Wrap only when enumeration reaches it.
        /// </summary>
        public IEnumerator<IFace> GetEnumerator() => RvtFaceArray.Cast<object>().Select(x => Utils.Wrap<IFace>(x)).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
