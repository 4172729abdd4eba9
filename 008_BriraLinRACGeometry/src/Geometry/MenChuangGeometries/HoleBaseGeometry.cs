/*
 * Abstract base that runs the base analysis and then fills two private fields through two abstract
 * hooks: the hole solids first, then a HoleSolidFaces object. The three getters only return those
 * stored results, so AnalysisGeometryItself must run before them; otherwise GetHoleSolids returns
 * null and the face getters dereference a null faces object.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;

namespace BriraLin.RAC.Geometry.Geometry.MenChuangGeometries
{
    public abstract class HoleBaseGeometry : BaseGeometry, IHoleBaseGeometry
    {

        public override void AnalysisGeometryItself()
        {
            base.AnalysisGeometryItself();
            // The solids are stored before the faces hook runs, so an AnalysisHoleSolidFaces
            // override can read them through GetHoleSolids.
            this.holeSolids = this.AnalysisHoleSolids();
            this.holeSolidFaces = this.AnalysisHoleSolidFaces();
        }

        public IList<ISolid> GetHoleSolids()
        {
            return this.holeSolids;
        }

        public IList<IFace> GetHoleSideFaces()
        {
            return this.holeSolidFaces.SideFaces;
        }

        public IList<IFace> GetHoleFaces()
        {
            return this.holeSolidFaces.HoleFaces;
        }

        private IList<ISolid> holeSolids;
        private HoleSolidFaces holeSolidFaces;

        protected abstract IList<ISolid> AnalysisHoleSolids();

        protected abstract HoleSolidFaces AnalysisHoleSolidFaces();
    }
}
