/*
 * Wraps a Revit roof, exposing the typed Revit object plus a roof type and slab shape editor that
 * are held only in this wrapper's fields.
 */
using Autodesk.Revit.DB;
using System.ComponentModel.Composition;
using RvtOut = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    [Mappings.WrapperMapping(typeof(RvtOut.RoofBase), typeof(Core.DB.IRoofBase), typeof(RoofBase))]
    public class RoofBase : HostObject, Core.DB.IRoofBase
    {
        public RoofBase(Autodesk.Revit.DB.RoofBase roofBase)
            : base(roofBase)
        {
        }

        protected RoofBase()
        {
        }

        RoofType m_roofType = null;
        SlabShapeEditor m_slabShapeEditor = null;

        public RvtOut.RoofBase RevitRoofBase { get { return I as RvtOut.RoofBase; } }

        /// <summary>
        /// The setter uses as, so a value of another class stores null rather than throwing.
        /// </summary>
        public Core.DB.IRoofType RoofType { get { return m_roofType;} set { m_roofType = value as RoofType; } }

        public Core.DB.ISlabShapeEditor SlabShapeEditor { get { return m_slabShapeEditor; } }
    }
}
