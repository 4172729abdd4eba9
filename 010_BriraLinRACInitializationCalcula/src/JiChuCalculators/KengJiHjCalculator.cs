/*
 * Supplies initial quantity values for the parts of a pit foundation, with one calculator per part
 * key. Each calculator is exported as an IInitializationCalculator for ComponentType.KengJi and is
 * created fresh for each request. Each Calculate takes CalculatorOptions and returns an
 * InterResult keyed by C constants. The Hj, U and Sd calculators return fixed zeros and a
 * placeholder range string. The AK, BK, UK and HA calculators share one procedure: they read the
 * perimeter, area and top-face Z from the pit geometry, then scan the host's non-vertical edges
 * for the highest midpoint above that Z to derive a height, and they differ only in which extra
 * keys and constants they add.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core.JiChuGeometries;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// 坑基挖深计算程序
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.KengJi, "Hj")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    //坑基基础
    public class KengJiHjCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Ignores its options, so the result never depends on the model.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            // HS is a text value in the same "start-end m" form as DJ in the U calculator, while q
            // and H start at zero.
            return new InterResult()
            {
                 {C.q, 0},
                 {C.H, 0},//挖深
                 {C.HS, "0.000-0.000m"},//挖深说明文字
            };
        }
    }


    /// <summary>
    /// 坑基垫层计算程序
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.KengJi, "U")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    //坑基垫层层
    public class KengJiUCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Like the Hj calculator, this reads nothing from c and returns the same values every
        /// time.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return new InterResult()
            {
                 { C.b, 0},
                 { C.H, 0 },
                 { C.DJ, "0.000-0.000m"},
            };
        }

    }

    /// <summary>
    /// 坑基防水计算程序
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.KengJi, "AK")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    //坑基防水层
    public class KengJiAkCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Perimeter goes out under S, area under S2 and the derived height under S1.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            #region 传入参数
            // The same geometry accessor serves the AK, BK, UK and HA calculators, so all four
            // report identical perimeter, area and height for one pit.
            var geometry = c.KengJiAkGeometry();
            #endregion

            #region 输出参数
            //通过坑基几何体计算算坑基周长
            var perimeter = geometry.GetTopPerimeter();
            //面积
            var area = geometry.GetTopArea();

            //计算防水层高度
            //获取顶底面
            var topFace = geometry.GetTopFaceGeometry();
            //坑基底面Z坐标
            double lowZ = topFace.GetPosition().Z;
            // Stays 0 when no scanned edge lies above lowZ, so S1 is 0 in that case.
            double height = 0;

            //所有坑基侧边边
            var edges = c.Container.Instance.Host.EdgeRep.GetAllFiltered(e => !(e is IVertical));
            // The filter keeps only edges that are not IVertical, so only the host's horizontal or
            // sloped edges are considered.
            foreach (var kengjiedge in edges)
            {
                // The midpoint Z is used rather than the endpoints, so a sloped edge counts at its
                // mean height.
                double kengjiedgeZ = kengjiedge.MidPoint.Z;
                //比底面Z坐标大，防止底面有坑边圈作为外墙在坑基的边作为计算外墙防水层高度的依据
                if (kengjiedgeZ > lowZ)
                {
                    //所有的坑基侧边中z坐标最大值减去坑基底面z坐标即为防水层高度
                    if (kengjiedgeZ - lowZ > height)
                    {
                        // Math.Round with no mode rounds halves to even. The check above compares
                        // the unrounded difference against the rounded running value. For example,
                        // differences of 1.26 then 1.28 first store 1.3; then 1.28 > 1.3 is false,
                        // so 1.3 stays. Differences of 1.24 then 1.22 store 1.2; the second still
                        // passes and writes 1.2 again.
                        height = Math.Round(kengjiedgeZ - lowZ, 1);
                    }
                }
            }
            #endregion
            // Xfb and Ywd start at 0; only S, S2 and S1 carry computed values.
            return new InterResult()
            {
                { C.S, perimeter },
                { C.S2, area },
                { C.S1,height },
                {C.Xfb,0},
                {C.Ywd,0},
            };
        }
    }


    /// <summary>
    /// 坑基保温板计算程序
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.KengJi, "BK")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    //坑基保温板层
    public class KengJiBkCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Follows the same steps as the AK calculator; only the extra zeroed keys Jrb, Jtb and Bhb
        /// differ.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            #region 传入参数
            var geometry = c.KengJiAkGeometry();
            #endregion

            #region 输出参数
            //通过坑基几何体计算算坑基周长
            var perimeter = geometry.GetTopPerimeter();
            //面积
            var area = geometry.GetTopArea();

            //计算防水层高度
            //获取顶底面
            var topFace = geometry.GetTopFaceGeometry();
            //坑基底面Z坐标
            double lowZ = topFace.GetPosition().Z;
            // This default is returned when no edge sits above lowZ.
            double height = 0;

            //所有坑基侧边边
            var edges = c.Container.Instance.Host.EdgeRep.GetAllFiltered(e => !(e is IVertical));
            // Uses the same filter as the AK calculator, so IVertical edges are left out.
            foreach (var kengjiedge in edges)
            {
                double kengjiedgeZ = kengjiedge.MidPoint.Z;
                //比底面Z坐标大，防止底面有坑边圈作为外墙在坑基的边作为计算外墙防水层高度的依据
                if (kengjiedgeZ > lowZ)
                {
                    //所有的坑基侧边中z坐标最大值减去坑基底面z坐标即为防水层高度
                    if (kengjiedgeZ - lowZ > height)
                    {
                        // Rounded to one decimal in the same way as the AK calculator, including
                        // the same comparison against the rounded running value.
                        height = Math.Round(kengjiedgeZ - lowZ, 1);
                    }
                }
            }
            #endregion
            // S, S2 and S1 match the waterproofing result for the same pit.
            return new InterResult()
            {
                { C.S, perimeter },
                { C.S2, area },
                { C.S1,height },
                {C.Jrb,0},
                {C.Jtb,0},
                {C.Bhb,0},
            };
        }
    }


    /// <summary>
    /// 坑基侧模板计算程序
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.KengJi, "UK")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    //坑基侧模板层
    public class KengJiUkCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Repeats the shared perimeter, area and height computation; unlike BK, it adds a nonzero
        /// Pmb constant.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            #region 传入参数
            var geometry = c.KengJiAkGeometry();
            #endregion
            #region 输出参数
            //通过坑基几何体计算算坑基周长
            var perimeter = geometry.GetTopPerimeter();
            //面积
            var area = geometry.GetTopArea();

            //计算防水层高度
            //获取顶底面
            var topFace = geometry.GetTopFaceGeometry();
            //坑基底面Z坐标
            double lowZ = topFace.GetPosition().Z;
            double height = 0;

            //所有坑基侧边边
            var edges = c.Container.Instance.Host.EdgeRep.GetAllFiltered(e => !(e is IVertical));
            // Only edges whose midpoint lies above lowZ can raise the height.
            foreach (var kengjiedge in edges)
            {
                double kengjiedgeZ = kengjiedge.MidPoint.Z;
                //比底面Z坐标大，防止底面有坑边圈作为外墙在坑基的边作为计算外墙防水层高度的依据
                if (kengjiedgeZ > lowZ)
                {
                    //所有的坑基侧边中z坐标最大值减去坑基底面z坐标即为防水层高度
                    if (kengjiedgeZ - lowZ > height)
                    {
                        height = Math.Round(kengjiedgeZ - lowZ, 1);
                    }
                }
            }

            #endregion

            // Pmb is fixed at 4 whatever the geometry.
            return new InterResult()
            {
                { C.S, perimeter },
                { C.S2, area },
                { C.S1, height },
                { C.Pmb,4 },
            };
        }
    }

    /// <summary>
    /// 坑基模板计算程序
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.KengJi, "HA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    //坑基模板
    public class KengJiHaCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Uses the same perimeter and height computation as the other geometry-based calculators,
        /// but the result here has no S2 key.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            #region 传入参数
            var geometry = c.KengJiAkGeometry();
            #endregion

            #region 输出参数

            //通过坑基几何体计算算坑基周长
            var perimeter = geometry.GetTopPerimeter();
            //面积
            var area = geometry.GetTopArea();

            //计算防水层高度
            //获取顶底面
            var topFace = geometry.GetTopFaceGeometry();


            //坑基底面Z坐标
            double lowZ = topFace.GetPosition().Z;
            double height = 0;

            //所有坑基侧边边
            var edges = c.Container.Instance.Host.EdgeRep.GetAllFiltered(e => !(e is IVertical));
            // If the host has no non-vertical edges, the loop body never runs and S1 is 0.
            foreach (var kengjiedge in edges)
            {
                double kengjiedgeZ = kengjiedge.MidPoint.Z;
                //比底面Z坐标大，防止底面有坑边圈作为外墙在坑基的边作为计算外墙防水层高度的依据
                if (kengjiedgeZ > lowZ)
                {
                    //所有的坑基侧边中z坐标最大值减去坑基底面z坐标即为防水层高度
                    if (kengjiedgeZ - lowZ > height)
                    {
                        height = Math.Round(kengjiedgeZ - lowZ, 1);
                    }
                }
            }

            #endregion

            // Pm is set to the constant 9, independent of the pit.
            return new InterResult()
            {
                { C.S, perimeter },
                {C.S1, height},
                {C.Pm,9},
            };
        }
    }

    /// <summary>
    /// 坑基锚杆计算程序
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.KengJi, "Sd")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    //坑基锚杆
    public class KengJiSdCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Reads nothing from c; every key starts at zero.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            // Ddj, Ddx, L, L1 and n are all numeric zeros, and no text key is included.
            return new InterResult()
            {
                { C.Ddj, 0 },
                { C.Ddx, 0 },
                { C.L, 0 },
                { C.L1, 0 },
                { C.n, 0 },
            };
        }
    }
}
