/*
 * Registers MEF-exported deduction calculators for QiTaMian under string keys, with NonShared
 * creation so each import gets a new instance. None of the classes holds state. Most of them only
 * override DedcutCompoent to pass a chosen SqlDefind constant and the flag true to the shared base
 * overload. Classes with an empty body use BaseZhuangShiDeductionCalculator unchanged. The
 * MWOFSKJCBS calculator is the one that also overrides GetDeductComponents: it limits the
 * candidate deduct components to the wall-plaster model instance and calls the base overload
 * without the flag.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Enums;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 扣墙面空洞的面积-墙面抹灰
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "MWOFSKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofskqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 扣墙面空洞的面积-0201020201MBMRWFL-墙面抹灰墩布
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "MWOFSKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofskdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Override for the MWOFSKDVE key; the inputs pass through untouched.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            // Selects the Mbmrwdlve column constant for the base deduction.
            base.DedcutCompoent(i, o, SqlDefind.Solution_Opening_Deduct_Column_For_Wall_Mbmrwdlve, true);
        }

        #endregion
    }

    /// <summary>
    /// 扣墙面空洞的面积-0201020203MBMRWFL-墙面抹灰棉垫层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "MWOFSKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofskmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Override for the MWOFSKMCVE key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            // Selects the Mbmrwmdcve column constant, with the flag true as in the other
            // overrides.
            base.DedcutCompoent(i, o, SqlDefind.Solution_Opening_Deduct_Column_For_Wall_Mbmrwmdcve, true);
        }

        #endregion
    }

    /// <summary>
    /// 扣墙面空洞的面积-0201020204MBMRWFL-墙面抹灰垫层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "MWOFSKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofskcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Override for the MWOFSKCVE key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            // Selects the Mbmrwdcve column constant.
            base.DedcutCompoent(i, o, SqlDefind.Solution_Opening_Deduct_Column_For_Wall_Mbmrwdcve, true);
        }

        #endregion
    }

    /// <summary>
    /// 扣墙面空洞的面积-0201020206MBMRWFL-墙面抹灰头层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "MWOFSKTCV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofsktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Override for the MWOFSKTCV key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            // Selects the Mbmrwtcve column constant.
            base.DedcutCompoent(i, o, SqlDefind.Solution_Opening_Deduct_Column_For_Wall_Mbmrwtcve, true);
        }

        #endregion
    }

    /// <summary>
    /// 扣墙面空洞的面积-墙面抹灰
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "MWOFSKBTCB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofskbtcbCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 扣墙面空洞的面积-0201020205MBMRWFL-墙面抹灰墩布
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "MWOFSKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofskjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Override for the MWOFSKJCBS key; it works together with GetDeductComponents below, which
        /// supplies the only component set this calculator deducts from.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Unlike its siblings, this call omits the boolean argument, so whatever the base
            // overload does without it applies here.
            base.DedcutCompoent(i, o, SqlDefind.Solution_Opening_Deduct_Column_For_Wall_By_Mon_Deduct);//抹灰扣除0906，父墙面不要抹灰
        }

        /// <summary>
        /// Replaces the base choice of deduct components with a list built from the project's
        /// database client.
        /// </summary>
        public override IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // A new list is built on each call, so callers never share or mutate a cached
            // collection.
            IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> modelList = new List<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance>();
            // Fetches the JianZhu_QiangMianMoHui model instance for the current project ID and
            // adds it as is. The list therefore always has exactly one entry, whatever the lookup
            // returns.
            modelList.Add(i.ProjectEntity.DBClient.GetModelInstance(ComponentType.JianZhu_QiangMianMoHui, i.ProjectEntity.ProjectID));
            // Returns the single-entry list, which limits the deduction to the wall-plaster
            // component type.
            return modelList;
        }

        #endregion
    }

    /// <summary>
    /// 扣除墙面空洞面积-0201020208MBMRWFL-墙面抹灰贴玻璃
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "MWOFSKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofsktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
