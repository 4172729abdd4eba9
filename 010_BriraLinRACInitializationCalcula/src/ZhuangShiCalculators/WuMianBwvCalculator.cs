/*
 * Measures a wall-surface finish exported under the BWV key, but only when the instance's type is
 * NeiFangMianZhuangShi or WaiFangMianZhuangShi; any other type gets an empty result. The solids
 * that intercept the instance under keys 50053 and 50033 are gathered and passed to the volume,
 * first-floor and length calls. Calculate stores the rounded volume and length, then parses two
 * minimum thresholds. It runs the area step before the inherited perimeter step. The area step may
 * replace an area already in the result with the largest bounded area of the dependent rooms,
 * split over the intercepted solids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面装饰计算(面装饰)
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.WuMianZhuangShi, "BWV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class WuMianBwvCalculator : BaseCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BriraLin.RAC.Core.DB.Property.InterResult Calculate(BriraLin.RAC.Core.Calculate.PropertyAdapter.CalculatorOptions calculatorOptions)
        {
            //新建一个结果的实体
            BriraLin.RAC.Core.DB.Property.InterResult result = new BriraLin.RAC.Core.DB.Property.InterResult();
            // The dictionary is created before the type check, so the early return still gives
            // back an empty, non-null dictionary.
            result.PropertyValues = new Dictionary<string, double>();
            #region 获取附加属性中的参数

            //选择装饰类型
            ComponentType koudingtype = calculatorOptions.ModelInstance.ComponentType;

            // The instance's own type is tested here, not the WuMianZhuangShi key that the class
            // is exported under.
            if (koudingtype != ComponentType.NeiFangMianZhuangShi &&
                koudingtype != ComponentType.WaiFangMianZhuangShi)
            {
                return result;
            }

            #endregion

            #region 从底层墙上减去装饰面
            Dictionary<int, ISolid> wallDic = this.GetHijackedSolids(calculatorOptions.ModelInstance);//获取被符合类型的构件截取的集合
            List<ISolid> hijackedList = new List<ISolid>();
            // nums counts the kept solids. It sizes the array below and later divides the room
            // area. A count of zero leaves the area untouched.
            int nums = 0;
            foreach (var item in wallDic)
            {
                if (item.Key == 50053 || item.Key == 50033)
                {
                    nums++;
                    hijackedList.Add(item.Value);
                }
            }
            // The array holds exactly nums entries, in the dictionary's enumeration order. If no
            // key matches, an empty array is passed on.
            ISolid[] minusSolids = new ISolid[nums];
            hijackedList.CopyTo(minusSolids);//将截取的几何实体，赋值到临时数组里

            IGeometryCalculator g = base.GetGeometryCalculator(calculatorOptions.ModelInstance, GeometrySolidType.NoOpening) as IGeometryCalculator;

            #endregion

            #region 体积方向计算

            double tiji = 0.0;
            // Rounded to six decimals, so 1.23456789 is stored as 1.234568.
            tiji = Math.Round(g.GetVolume(minusSolids), 6);//去掉截取构件之后的体积 

            #endregion
            //体积写入结果中
            result.PropertyValues.Add(ModelStatics.Volume, tiji);

            #region 长度方向的计算
            //在面装饰中，用户只需要手动输入的是面积，程序计算的是体积，长度，周长等属性
            #region 使用数据
            //如果被斩断，需要取“首层底几何、有扣减净的”实体 
            ISolid solid = g.GetFirstFloorSolid(minusSolids);//floorSolid1被截取之后的实体
            //墙的方向
            CoordinateSystem coordinate = g.CoordinateCalculator.GetFirstFloorCoordinate();
            #endregion

            double chang = 0.0;
            // Length has two sources. When the first-floor solid and its coordinate system both
            // exist, ProjectDownToPlane returns the length through its out argument while
            // projecting onto the plane at coordinate.MinZ. Otherwise GetLength measures it over
            // minusSolids.
            if (solid != null && coordinate != null)
            {
                //使用垂直方向投影，得到一个床剪纸
                ISolid projectDownToPlaneSolid = solid.ProjectDownToPlane(coordinate.MinZ, out chang);
            }
            else
            {
                chang = g.GetLength(minusSolids);
            }
            //长度写入结果中
            result.PropertyValues.Add(ModelStatics.ChangDu, Math.Round(chang, 6));
            #endregion

            #region 量纲
            //量纲
            double minMianji = 0.0;
            double minZhouchang = 0.0;
            // A threshold whose text does not parse as a double falls back to 0. For example,
            // "0.5" gives 0.5, but empty or non-numeric text gives 0. With a threshold of 0, only
            // a negative area would be replaced.
            bool checkMianji = Double.TryParse(calculatorOptions.GetParameterValue(ParameterBuiltIn.CBM_MIN_MIANJI), out _);
            bool checkZhouchang = Double.TryParse(calculatorOptions.GetParameterValue(ParameterBuiltIn.CBM_MIN_ZHOUCHANG), out _);
            if (checkMianji == false)
            {
                minMianji = 0;
            }
            else
            {
                minMianji = double.Parse(calculatorOptions.GetParameterValue(ParameterBuiltIn.CBM_MIN_MIANJI));
            }
            if (checkZhouchang == false)
            {
                minZhouchang = 0;
            }
            else
            {
                minZhouchang = double.Parse(calculatorOptions.GetParameterValue(ParameterBuiltIn.CBM_MIN_ZHOUCHANG));
            }


            //面积标志位：属性中的面积没有赋值的时候为false
            bool mianjiflag = SquareLicenForSurface(calculatorOptions, result, minMianji, nums);
            //计算周长满足标志位：属性中的周长没有赋值的时候为false
            bool zhouchangflag = PerimeterLicenForLine(calculatorOptions, result, minZhouchang);
            
            #endregion
            return result;
        }

        #region 获取量纲所有逻辑：获取载入参数的值、获取它对应的房间集合依赖实体、进行逻辑判断
        /// <summary>
        /// 获取量纲所有逻辑：获取载入参数的值、获取它对应的房间集合依赖实体、进行逻辑判断
        /// </summary>
        /// <param name="calculatorOptions"></param>
        /// <param name="result"></param>
        /// <param name="minMianji"></param>
        /// <param name="nums"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SquareLicenForSurface(CalculatorOptions calculatorOptions, InterResult result, double minMianji, int nums)
        {
            // Dependency definition for this component type, taken from the loaded factors.
            // Without a Room entry the area is never touched.
            GeneralLdByFactorDefinition generalDic = this.GetFactorsMin(calculatorOptions.ComponentType, calculatorOptions.FactorDictionary);//从载入的参数中获取依赖属性
            if (generalDic.Room != null)
            {
                double mianji;
                // Only replaces an area that is already in result and below minMianji, and only
                // when there is at least one intercepted solid. That condition also keeps the
                // division below from dividing by zero.
                if (nums > 0 && result.PropertyValues.TryGetValue(ModelStatics.MianJi, out mianji) && mianji < minMianji)
                {
                    // For example, a largest room area of 12.5 with nums 2 stores 6.25.
                    result.PropertyValues[ModelStatics.MianJi] = Math.Round(GetMaxRoomBoundedArea(calculatorOptions, generalDic) / nums, 6);
                }
            }
            
            // Returns false on every path, whether or not the area was replaced.
            return false;
        }
        #endregion

        #region 获取房间的最大边界，依据的房间具体实体
        /// <summary>
        /// 获取房间的最大边界，依据的房间具体实体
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
                // Each room adds two values, its total bounded area and its largest bounded area.
                // Both are taken from the midpoint of the level range up to its top, e.g. from
                // 1500 to 3000 for a range of 0 to 3000.
                var totalBoundedInZRange = firstFloorSolid.GetTotalBoundedInZRange((minMaxZ.Min + minMaxZ.Max) / 2, minMaxZ.Max);
                areas.Add(totalBoundedInZRange);
                totalBoundedInZRange = firstFloorSolid.GetMaxBoundedInZRange((minMaxZ.Min + minMaxZ.Max) / 2, minMaxZ.Max);
                areas.Add(totalBoundedInZRange);
            }
            // Returns the largest value over all rooms. With no dependent rooms the list is empty
            // and Enumerable.Max throws InvalidOperationException.
            return areas.Max();
        }
        #endregion
    }
}
