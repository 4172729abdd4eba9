/*
 * Measures a wall finish exported under the NJXC key from the instance's own no-opening geometry.
 * Calculate stores the rounded volume, then the length, then parses two minimum thresholds that
 * drive the area step and the inherited perimeter step, in that order. The area step has two
 * routes. With a Wall dependency, an existing area below the minimum is replaced by the largest
 * bounded area found in the dependent walls. Without one, the dependent rooms are measured the
 * same way. Both routes sample first-floor solids between the midpoint and the top of the level
 * range and keep the single largest figure.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Geometry.Core;
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面装饰计算（内装修）
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.WuMianZhuangShi, "NJXC")]
    public class WuMianNjxcCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Every instance is measured, whatever its type. Each value this method writes is rounded
        /// to six decimals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BriraLin.RAC.Core.DB.Property.InterResult Calculate(BriraLin.RAC.Core.Calculate.PropertyAdapter.CalculatorOptions calculatorOptions)
        {
            //新建一个结果的实体
            BriraLin.RAC.Core.DB.Property.InterResult result = new BriraLin.RAC.Core.DB.Property.InterResult();
            result.PropertyValues = new Dictionary<string, double>();
            #region 获取附加属性中的参数
            ComponentType koudingtype = calculatorOptions.ModelInstance.ComponentType;
            #endregion

            #region 获取被构建几何实体
            IGeometryCalculator g = base.GetGeometryCalculator(calculatorOptions.ModelInstance, GeometrySolidType.NoOpening) as IGeometryCalculator;
            #endregion
            #region 体积方向计算
            double tiji = 0.0;
            // GetVolume gets no solids to take away. The result is rounded, e.g. 2.71828183
            // becomes 2.718282.
            tiji = Math.Round(g.GetVolume(), 6);//去掉截取构件之后的体积 
            #endregion
            //体积写入结果中
            result.PropertyValues.Add(ModelStatics.Volume, tiji);

            #region 长度方向的计算
            //在面装饰中，用户只需要手动输入的是面积，程序计算的是体积，长度，周长等属性
            #region 使用数据
            //如果被斩断，需要取“首层底几何、有扣减净的”实体 
            ISolid solid = g.GetFirstFloorSolid();//floorSolid1被截取之后的实体
            //墙的方向
            CoordinateSystem coordinate = g.CoordinateCalculator.GetFirstFloorCoordinate();
            #endregion

            double chang = 0.0;
            // The projection route needs both the first-floor solid and its coordinate system. It
            // fills chang through the out argument at coordinate.MinZ. If either is null,
            // GetLength is used instead.
            if (solid != null && coordinate != null)
            {
                //使用垂直方向投影，得到一个床剪纸
                ISolid projectDownToPlaneSolid = solid.ProjectDownToPlane(coordinate.MinZ, out chang);
            }
            else
            {
                chang = g.GetLength();
            }
            //长度写入结果中
            result.PropertyValues.Add(ModelStatics.ChangDu, Math.Round(chang, 6));
            #endregion

            #region 量纲
            //量纲
            double minMianji = 0.0;
            double minZhouchang = 0.0;
            // Each threshold is 0 unless its text parses as a double, e.g. "3" gives 3 and ""
            // gives 0. With a threshold of 0, no non-negative area is ever replaced.
            if (Double.TryParse(calculatorOptions.GetParameterValue(ParameterBuiltIn.CBM_MIN_MIANJI), out _) == false)
            {
                minMianji = 0;
            }
            else
            {
                minMianji = double.Parse(calculatorOptions.GetParameterValue(ParameterBuiltIn.CBM_MIN_MIANJI));
            }

            if (Double.TryParse(calculatorOptions.GetParameterValue(ParameterBuiltIn.CBM_MIN_ZHOUCHANG), out _) == false)
            {
                minZhouchang = 0;
            }
            else
            {
                minZhouchang = double.Parse(calculatorOptions.GetParameterValue(ParameterBuiltIn.CBM_MIN_ZHOUCHANG));
            }

            //面积标志位：属性中的面积没有赋值的时候为false
            bool mianjiflag = SquareLicenForSurface(calculatorOptions, result, minMianji);
            //计算周长满足标志位：属性中的周长没有赋值的时候为false
            bool zhouchangflag = PerimeterLicenForLine(calculatorOptions, result, minZhouchang);

            #endregion
            return result;
        }

        #region 量纲
        /// <summary>
        /// 计算最大面积、周长（内装修）
        /// </summary>
        /// <param name="calculatorOptions"></param>
        /// <param name="generalDic"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SquareLicenForSurface(CalculatorOptions calculatorOptions, InterResult result, double minMianji)
        {
            ComponentType koudingtype = calculatorOptions.ModelInstance.ComponentType;
            // The Wall entry of this factor definition decides which of the two branches below
            // runs.
            GeneralLdByFactorDefinition generalDic = this.GetFactorsMin(calculatorOptions.ComponentType, calculatorOptions.FactorDictionary);//从载入的参数中获取依赖属性
            if (generalDic.Wall != null)
            {
                // Both branches change only an area that is already present in result and below
                // minMianji.
                if (result.PropertyValues.TryGetValue(ModelStatics.MianJi, out double mianji) && mianji < minMianji)
                {
                    result.PropertyValues[ModelStatics.MianJi] = Math.Round((this.GetMaxWallArea(calculatorOptions, generalDic)), 6);
                }
            }
            else
            {
                // Without a Wall entry, the dependent rooms supply the replacement area instead.
                if (result.PropertyValues.TryGetValue(ModelStatics.MianJi, out double mianji) && mianji < minMianji)
                {
                    result.PropertyValues[ModelStatics.MianJi] = Math.Round(GetMaxRoomBoundedArea(calculatorOptions, generalDic), 6);
                }
            }
            // Returns false on both branches, whether or not the area changed.
            return false;
        }
        #endregion

        #region 获取周长最大值和房间的最大边界
        /// <summary>
        /// 获取墙的面积，最大值
        /// </summary>
        /// <param name="calculatorOptions"></param>
        /// <param name="generalDic"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetMaxWallArea(CalculatorOptions calculatorOptions, GeneralLdByFactorDefinition generalDic)
        {
            IList<ModelInstance> walls = calculatorOptions.GetDependencyInstances(generalDic.Wall.Id);
            // The level range sets the Z band. Each wall is measured from the band's midpoint to
            // its top, e.g. from 1500 to 3000 for a range of 0 to 3000.
            var minMaxZ = calculatorOptions.GetLevelRange();
            List<double> areas = new List<double>();
            for (int i = 0; i < walls.Count; i++)
            {
                IGeometryCalculator geometryCalculator = base.GetGeometryCalculator(walls[i], GeometrySolidType.NoOpening) as IGeometryCalculator;
                ISolid firstFloorSolid = geometryCalculator.GetFirstFloorSolid(); 
                // Each wall adds two candidates: the total bounded area in the band and the
                // largest single bounded area in it. Only the overall maximum survives.
                var totalBoundedInZRange = firstFloorSolid.GetTotalBoundedInZRange((minMaxZ.Min + minMaxZ.Max) / 2, minMaxZ.Max);
                areas.Add(totalBoundedInZRange);
                totalBoundedInZRange = firstFloorSolid.GetMaxBoundedInZRange((minMaxZ.Min + minMaxZ.Max) / 2, minMaxZ.Max);
                areas.Add(totalBoundedInZRange);
            }
            // With no dependent walls the list is empty and Enumerable.Max throws
            // InvalidOperationException.
            return areas.Max();
        }

        /// <summary>
        /// 计算房间最大边界
        /// </summary>
        /// <param name="calculatorOptions"></param>
        /// <param name="generalDic"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetMaxRoomBoundedArea(CalculatorOptions calculatorOptions, GeneralLdByFactorDefinition generalDic)
        {
            IList<ModelInstance> rooms = calculatorOptions.GetDependencyInstances(generalDic.Room.Id);
            var minMaxZ = calculatorOptions.GetLevelRange();
            List<double> areas = new List<double>();
            for (int i = 0; i < rooms.Count; i++)
            {
                IGeometryCalculator state = base.GetGeometryCalculator(rooms[i], GeometrySolidType.NoOpening) as IGeometryCalculator;
                ISolid firstFloorSolid = state.GetFirstFloorSolid();
                // Uses the same two-candidates-per-item scheme as for walls, applied to the
                // first-floor solids of the dependent rooms over the same half-band.
                var totalBoundedInZRange = firstFloorSolid.GetTotalBoundedInZRange((minMaxZ.Min + minMaxZ.Max) / 2, minMaxZ.Max);
                areas.Add(totalBoundedInZRange);
                totalBoundedInZRange = firstFloorSolid.GetMaxBoundedInZRange((minMaxZ.Min + minMaxZ.Max) / 2, minMaxZ.Max);
                areas.Add(totalBoundedInZRange);
            }
            // With no dependent rooms, Enumerable.Max on the empty list throws
            // InvalidOperationException.
            return areas.Max();
        }
        #endregion

    }
}
