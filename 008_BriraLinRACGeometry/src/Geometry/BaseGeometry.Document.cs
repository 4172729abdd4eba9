using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry
{
    public abstract partial class BaseGeometry
    {
        /// <summary>The element the geometry is analysed from (the instance's).</summary>
        protected IElement MainForm
        {
            get { return Instance; }
        }

        /// <summary>The geometry document the analyses read.</summary>
        public DB.Document GeometryDocument
        {
            get { return new DB.Document(); }
        }
    }
}
