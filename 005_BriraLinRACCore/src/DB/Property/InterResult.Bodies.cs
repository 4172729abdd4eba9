using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Utils;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        private static readonly ComponentType[] FaceTypes =
        {
            ComponentType.DiMian, ComponentType.TianPeng, ComponentType.TiJiao, ComponentType.QiangQun,
            ComponentType.QiangMian, ComponentType.QiTaMian, ComponentType.WuMian, ComponentType.ZiDingYiMian
        };

        /// <summary>Whether the result was deducted from.</summary>
        public bool IsDedeuction { get; set; }

        /// <summary>
        /// The element's body becomes the one given; the result loses what the body lost: its face's area
        /// (mm², the volume lost over the body's thickness) for a finish, else its volume (mm³).
        /// </summary>
        public void ChangeMineGeometryModel(Solid body, CreateElement element)
        {
            var before = element.Solid == null ? null : element.Solid.Geometry;
            var after = body == null ? null : body.Geometry;
            element.Solid = body;
            if (before == null)
            {
                return;
            }
            var lost = before.Volume - (after == null ? 0.0 : after.Volume);
            if (lost <= 0.0)
            {
                return;
            }
            const double mm = 304.8;
            double amount;
            if (FaceTypes.Contains(element.Component.ComponentType))
            {
                var faceArea = before.Faces.Cast<IFace>().Select(f => f.Area).DefaultIfEmpty(0.0).Max();
                amount = faceArea <= 0.0 ? 0.0 : lost / (before.Volume / faceArea) * mm * mm;
            }
            else
            {
                amount = lost * mm * mm * mm;
            }
            Value -= amount;
            DeductMode = BriraLin.RAC.Core.DB.Enum.DeductMode.Deduction;
        }
    }
}
