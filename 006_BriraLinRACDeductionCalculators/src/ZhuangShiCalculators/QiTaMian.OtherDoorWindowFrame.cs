/*
 * Registers deduction calculators for the other door and window frame component type. Each one is
 * exported through MEF as an IDeductionCalculator under its own code string, and NonShared gives
 * every import a fresh instance. The calculators that override DedcutCompoent only append
 * deduction detail records to the output's ModelRunRelationDetailList and never clear it, so
 * records pile up after any already there. Most overrides pass this.FacePictureModel to a helper's
 * DeductionDependMother and add what it returns. Classes with empty bodies take all their
 * behaviour from their base class.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Diagnostics;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 其他门(OFSBLBSC)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "OFSBLBSC")]
    public class QiTaMianOfsseblbscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Reads the DeductionDetail collections that the wall, wall surface, floor surface, door
        /// and window helpers already hold, without passing FacePictureModel. Whatever those
        /// helpers contain at call time is appended, in exactly that order.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 扣减关系表代码及相应构件工程量

            //扣减所有的墙
            o.ModelRunRelationDetailList.AddRange(MWall.DeductionDetail);
            //扣减所有的墙面
            o.ModelRunRelationDetailList.AddRange(MWallSurface.DeductionDetail);
            //扣减所有的板面
            o.ModelRunRelationDetailList.AddRange(MFloorSurface.DeductionDetail);
            //扣减所有的门
            o.ModelRunRelationDetailList.AddRange(MDoor.DeductionDetail);
            //扣减所有的窗
            o.ModelRunRelationDetailList.AddRange(MWindow.DeductionDetail);

            #endregion
        }
    }

    /// <summary>
    /// 楣框上下部扣减(OFSKSXV)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "OFSKSXV")]
    public class QiTaMianOfsseksxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }


    /// <summary>
    /// 窗上下部(OFSKTGV)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "OFSKTGV")]
    public class QiTaMianOfssektgvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {


    }

    /// <summary>
    /// 窗侧腰线(OFSKTEVA)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "OFSKTEVA")]
    public class QiTaMianOfssektevaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {


    }

    /// <summary>
    /// 套门侧壁(OFSKPDVA)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "OFSKPDVA")]
    public class QiTaMianOfssekpdvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {


    }

    /// <summary>
    /// 碳化玻化砖(地砖)(KWOFSKBTCB)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "KWOFSKBTCB")]
    public class QiTaMianKwofskbtcbCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The backfill and floor helpers each compute their deductions against the current face
        /// model. The backfill records land in the list ahead of the floor records.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 扣减关系表代码及相应构件工程量
            //地面垫层工程量
            o.ModelRunRelationDetailList.AddRange(MBackfillDeduct.DeductionDependMother(this.FacePictureModel));
            //地板工程量
            o.ModelRunRelationDetailList.AddRange(MFloorDeduct.DeductionDependMother(this.FacePictureModel));

            #endregion
        }
    }


    /// <summary>
    /// 砌块(墙)(KWOFSKQDVE)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "KWOFSKQDVE")]
    public class QiTaMianKwofskqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The wall deductions are appended first and the wall surface deductions second, both
        /// computed for the same face model.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 扣减关系表代码及相应构件工程量

            o.ModelRunRelationDetailList.AddRange(MWallDeduct.DeductionDependMother(this.FacePictureModel)); //元素5对元素3扣减的工程量
            o.ModelRunRelationDetailList.AddRange(MWallSurfaceDeduct.DeductionDependMother(this.FacePictureModel));//元素5对元素4扣减的工程量

            #endregion
        }
    }

    /// <summary>
    /// 防火堵缝(KWOFSKDVE)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "KWOFSKDVE")]
    public class QiTaMianKwofskdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Only wall deductions apply to this code, so a single helper call fills the output.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 扣减关系表代码及相应构件工程量

            o.ModelRunRelationDetailList.AddRange(MWallDeduct.DeductionDependMother(this.FacePictureModel));

            #endregion
        }
    }
    /// <summary>
    /// 磨平(混凝土)(KWOFSKMCVE)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "KWOFSKMCVE")]
    public class QiTaMianKwofskmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Produces the same single wall deduction as the calculator above, but under a different
        /// export code.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 扣减关系表代码及相应构件工程量

            o.ModelRunRelationDetailList.AddRange(MWallDeduct.DeductionDependMother(this.FacePictureModel));

            #endregion
        }
    }
    /// <summary>
    /// 磨平(砖)(KWOFSKCVE)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "KWOFSKCVE")]
    public class QiTaMianKwofskcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Also limited to wall deductions for the face model, under its own export code.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 扣减关系表代码及相应构件工程量

            o.ModelRunRelationDetailList.AddRange(MWallDeduct.DeductionDependMother(this.FacePictureModel));

            #endregion
        }
    }

    /// <summary>
    /// 石材挑檐(KWOFSKTCV)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "KWOFSKTCV")]
    public class QiTaMianKwofsktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Only the wall-roof helper contributes here, computed against the face model.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 扣减关系表代码及相应构件工程量
            o.ModelRunRelationDetailList.AddRange(MWallRoof.DeductionDependMother(this.FacePictureModel));
            #endregion
        }
    }


    /// <summary>
    /// 脚线(KWOFSKJCBS)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "KWOFSKJCBS")]
    public class QiTaMianKwofskjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Unlike the other overrides, this one builds its own MWallBaseboard rather than using a
        /// shared helper. It attaches the face model, runs the parameterless DeductionDependMother,
        /// and then copies the resulting DeductionDetail into the output.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 扣减关系表代码及相应构件工程量

            //从建模表中获取模型构件实例
            MWallBaseboard MBaseboard = new MWallBaseboard();
            // The model must be attached before the call below, because DeductionDependMother
            // takes no argument here. DeductionDetail is read only after that call.
            MBaseboard.CurrentMInstance = this.FacePictureModel;
            //通过扣减工程量关系表处理扣减关系
            MBaseboard.DeductionDependMother();

            //将要扣减的工程量添加到程序运行结果里
            o.ModelRunRelationDetailList.AddRange(MBaseboard.DeductionDetail);

            #endregion
        }

        /// <summary>
        /// Chooses which components this calculator deducts against. It keeps the direct children
        /// of the input building element whose type is either floor or wall.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // A new list is built on every call, so callers never share or see earlier results.
            List<ModelInstance> list = new List<ModelInstance>();

            #region 被扣减构件：地板，墙


            // Debug.Assert runs only in DEBUG builds. In a release build, input that is not a
            // building element is not rejected and its Children are scanned anyway.
            Debug.Assert(i.BuildingElement.CompType == RAC.Core.DB.Component.Types.ComponentType.UBuildingElement, "wrong building element");

            // Only direct children are examined; grandchildren are not visited. The children's
            // order is kept in the result.
            foreach (ModelInstance item in i.BuildingElement.Children)
            {
                // For example, children [wall, door, floor, window] give [wall, floor]. Any type
                // other than these two is skipped.
                if (item.CompType == RAC.Core.DB.Component.Types.ComponentType.RACFloor ||
                    item.CompType == RAC.Core.DB.Component.Types.ComponentType.RACWall)
                {
                    // No de-duplication is done, so a child that appears twice in Children is
                    // added twice.
                    list.Add(item);
                }
            }

            #endregion

            // If no child is a floor or wall, an empty list is returned rather than null.
            return list;
        }
    }


    /// <summary>
    /// 石材，大理石等踢脚(KWOFSKTLV)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "KWOFSKTLV")]
    public class QiTaMianKwofsktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {

    }


    /// <summary>
    /// 变形缝(KWOFSKBV)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "KWOFSKBV")]
    public class QiTaMianKwofskbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }

    /// <summary>
    /// 踢脚线扣减计算器(KWOFSKLTV)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RACOtherDoorWindowFrame, "KWOFSKLTV")]
    public class QiTaMianKwofskltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }
}
