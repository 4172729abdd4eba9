/*
 * Computes initialization property values for components of type BanDong, one property code per
 * nested calculator class. Each class is exported through ComponentExport under
 * IInitializationCalculator with its code, and NonShared creation gives every request a new
 * instance. Each Calculate method (except SSBH and SGCL) fetches the instance's geometry from
 * GeometryManager, casts it to IHoleBaseGeometry, and reads the hole faces, side faces or solids.
 * It falls back to 0.0, an empty string or an unset Text when those are absent. The Sm, SC and Vm
 * calculators also overwrite options.CurrentSolid, so whichever of them runs last decides that
 * shared value.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
    /// <summary>
    /// Container only: it has no members of its own, and each nested public class is found through
    /// its export attribute.
    /// </summary>
    internal class BanDongCalculators
    {
        /// <summary>
        /// 计算洞口形状
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "JMXZ")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongJmxzCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                // Only the property name is set here; Text is assigned only when hole faces exist,
                // so otherwise the InterResult keeps its default Text.
                var result = new InterResult(CnPropertyName.JMXZ);
                // The as-cast yields null for geometry that is not hole geometry, which skips all
                // face work and returns the bare result.
                var geoHoles = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geoHoles != null)
                {
                    var holeFaces = geoHoles.GetHoleFaces();
                    if (holeFaces != null && holeFaces.Count > 0)
                    {
                        // The shape is taken from the first hole face alone, using the base
                        // class's GetFaceShape rather than FaceShapeHelper, which the R calculator
                        // uses.
                        result.Text = GetFaceShape(holeFaces[0]);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 计算洞口宽度B
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "B")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongBCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                var width = 0.0;
                var geoHoles = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geoHoles != null)
                {
                    var holeFaces = geoHoles.GetHoleFaces();
                    if (holeFaces != null && holeFaces.Count > 0)
                    {
                        // Width is measured on the first hole face only; with no geometry or no
                        // faces the result stays 0.0.
                        width = FaceUtils.GetWidth(holeFaces[0]);
                    }
                }
                return new InterResult(CnPropertyName.宽度, width);
            }
        }

        /// <summary>
        /// 计算洞口高度H
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "H")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongHCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                var height = 0.0;
                var geoHoles = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geoHoles != null)
                {
                    var holeFaces = geoHoles.GetHoleFaces();
                    if (holeFaces != null && holeFaces.Count > 0)
                    {
                        // Height is measured on the first hole face only and stays 0.0 when there
                        // are no faces.
                        height = FaceUtils.GetHeight(holeFaces[0]);
                    }
                }
                return new InterResult(CnPropertyName.高度, height);
            }
        }

        /// <summary>
        /// 计算洞口半径R
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "R")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongRCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                var radius = 0.0;
                var geoHoles = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geoHoles != null)
                {
                    var holeFaces = geoHoles.GetHoleFaces();
                    if (holeFaces != null && holeFaces.Count > 0)
                    {
                        // The radius is computed only when the first face is classified as
                        // ShapeType.Circle; every other shape returns 0.0.
                        var shape = FaceShapeHelper.GetFaceShape(holeFaces[0]);
                        if (shape == ShapeType.Circle)
                        {
                            var holeBoxUv = holeFaces[0].GetBoundingBox();
                            // Radius is half the face's V extent in its UV bounding box after ToMm
                            // conversion with argument 10. For example, if the converted extent is
                            // 600, the radius is 300.
                            radius = FeetUtils.ToMm(holeBoxUv.Max.V - holeBoxUv.Min.V, 10) / 2;
                        }
                    }
                }
                return new InterResult(CnPropertyName.半径, radius);
            }
        }

        /// <summary>
        /// 计算洞口延伸面
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "YXMS")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongYxmsCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                // Starts as an empty string so a missing geometry or empty face list still returns
                // a string value.
                var ccms = string.Empty;
                var geoHoles = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geoHoles != null)
                {
                    var holeFaces = geoHoles.GetHoleFaces();
                    if (holeFaces != null && holeFaces.Count > 0)
                    {
                        // Delegates to the base GetCcms with the first hole face only.
                        ccms = GetCcms(holeFaces[0]);
                    }
                }
                return new InterResult(CnPropertyName.延伸面, ccms);
            }
        }


        /// <summary>
        /// 计算洞口周长
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "U")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongUCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                var perimeter = 0.0;
                var geoHoles = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geoHoles != null)
                {
                    var holeFaces = geoHoles.GetHoleFaces();
                    // There is no Count check here: an empty list sums to 0, so the perimeter is
                    // 0.0 rather than skipped.
                    if (holeFaces != null)
                    {
                        // The perimeters of all hole faces are summed and halved. For example, two
                        // faces of perimeter 12 each give 24 / 2 = 12.
                        perimeter = holeFaces.Sum(i => FaceUtils.GetFacePerimeter(i)) / 2;
                    }

                }
                return new InterResult(CnPropertyName.U, perimeter);
            }
        }

        /// <summary>
        /// Computes the Sm area from the hole faces and also replaces options.CurrentSolid with the
        /// union of the hole solids.
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "Sm")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongSmCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                var area = 0.0;
                var geoHoles = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geoHoles != null)
                {
                    var holeFaces = geoHoles.GetHoleFaces();
                    if (holeFaces != null)
                    {
                        // This sets the shared solid even though the area below is computed from
                        // faces, not from this solid.
                        options.CurrentSolid =
                            SolidOperationUtils.UnionSolids(geoHoles.GetHoleSolids());
                        // Face areas are summed, halved, then converted with ToMm2 and argument
                        // 10. For example, faces of area 3 and 3 give 6 / 2 = 3 before conversion.
                        area = FeetUtils.ToMm2(holeFaces.Sum(i => i.Area)/2, 10);
                    }
                }
                return new InterResult(CnPropertyName.Sm, area);
            }
        }

        /// <summary>
        /// 计算洞口侧面积
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "SC")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongScCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                var area = 0.0;
                var geoHoles = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geoHoles != null)
                {
                    // This calculator uses side faces rather than the hole faces that the other
                    // calculators read.
                    var holeFaces = geoHoles.GetHoleSideFaces();
                    if (holeFaces.Count > 0)
                    {
                        // The shared solid is rebuilt from the side faces via FaceToSolid with the
                        // given constant, overwriting any solid set earlier.
                        options.CurrentSolid = FaceUtils.FaceToSolid(holeFaces, 0.00328083989501312);
                        // Unlike Sm, the side-face areas are summed without halving before the
                        // ToMm2 conversion with argument 10.
                        area = FeetUtils.ToMm2(holeFaces.Sum(face => face.Area), 10);
                    }
                }
                return new InterResult(CnPropertyName.SC, area);
            }
        }

        /// <summary>
        /// 计算洞口体积
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "Vm")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongVmCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                var volume = 0.0;
                var geoHoles = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geoHoles != null)
                {
                    var holeSolid = geoHoles.GetHoleSolids();
                    if (holeSolid != null)
                    {
                        // The hole solids are combined first, and the volume is read from that
                        // single combined solid, not summed per solid.
                        options.CurrentSolid = SolidOperationUtils.UnionSolids(holeSolid);
                        // ToMm3 is called here with argument 8, whereas the area conversions use
                        // 10.
                        volume = FeetUtils.ToMm3(options.CurrentSolid.Volume, 8);
                    }
                }
                return new InterResult(CnPropertyName.Vm, volume);
            }
        }

        /// <summary>
        /// Returns the 所属部位 value taken directly from the current instance through the base
        /// GetSsbh, without any geometry lookup.
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "SSBH")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongSsbhCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                // The value depends only on options.CurrentInstance, so this calculator neither
                // reads nor sets CurrentSolid.
                return new InterResult(CnPropertyName.所属部位, GetSsbh(options.CurrentInstance));
            }
        }
        
        /// <summary>
        /// Returns the 施工措施 value from the base GetSgcl for the current instance, again without
        /// touching geometry or CurrentSolid.
        /// </summary>
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.BanDong, "SGCL")]
        [PartCreationPolicy(CreationPolicy.NonShared)]
        public class BanDongSgclCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions options)
            {
                return new InterResult(CnPropertyName.施工措施, GetSgcl(options.CurrentInstance));
            }
        }
    }
}
