/*
 * Wraps a host element type on top of Element, adding renaming, duplication and the lookup of
 * similar types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ElementType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ElementType), typeof(IElementType), typeof(ElementType))]
    public class ElementType : Element, IElementType
    {
        public ElementType(DB.ElementType elementType)
            : base(elementType)
        {
        }

        protected ElementType()
            : base((DB.Element)null)
        {
        }

        public DB.ElementType RvtElementType => (DB.ElementType)RvtElement;

        public DB.ElementType ARvtElementType => RvtElementType;

        public string TypeName
        {
            // This is set-only: it writes the host element's Name, and no getter is declared here.
            set { RvtElementType.Name = value; }
        }

        /// <summary>
        /// The host creates the copy under the given name and returns it, and the copy is then
        /// wrapped as an IElementType.
        /// </summary>
        public IElementType Duplicate(string name) => Utils.Wrap<IElementType>(RvtElementType.Duplicate(name));

        public ICollection<IElementId> GetSimilarTypes() => RvtElementType.GetSimilarTypes().Select(x => Utils.Wrap<IElementId>(x)).ToList();
    }
}
