/*
 * Registers deduction calculators through MEF, each exported as IDeductionCalculator under a
 * component type (Curtain_Wall_Door or Tiaoyantiangou) and a key string, with NonShared creation
 * so every import gets its own instance. Classes with no members take all their behaviour from
 * BaseDeductionCalculator, so only their export key sets them apart. Some override
 * GetDeductComponents to pick the model instances to deduct through MajorCalculatorHelper for one
 * MajorComponentType. Two override DedcutCompoent to accumulate a Revit parameter over the current
 * model instance's elements in a OneProp and write the result into the InterResult's Length
 * properties.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    #region 幕墙门类算法

    /// <summary>
    /// Declares no members, so every deduction step comes from BaseDeductionCalculator; the export
    /// key is what the container uses to select it.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Curtain_Wall_Door, "VKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVkgzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 幕墙门-玻璃
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Curtain_Wall_Door, "VKGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVkglv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减构件
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Hands the document operator and the current component instance to the helper, which
            // returns the Glass-type model instances found for that component as the ones to
            // deduct.
            return MajorCalculatorHelper.GetModelTypesBySpatialComponent(i.RvtDocOperator, i.CurrentComponentInstance, MajorComponentType.Glass);
        }
    }

    /// <summary>
    /// 幕墙门-门
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Curtain_Wall_Door, "VKQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVkqlv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减构件
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Same lookup as the glass calculator, but the helper is asked for Door-type model
            // instances.
            return MajorCalculatorHelper.GetModelTypesBySpatialComponent(i.RvtDocOperator, i.CurrentComponentInstance, MajorComponentType.Door);
        }
    }

    /// <summary>
    /// Another member-less export; its behaviour is entirely the base class's, selected by its own
    /// key.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Curtain_Wall_Door, "VKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVkazv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 幕墙门-板
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Curtain_Wall_Door, "VKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVkxbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 幕墙门-栏板
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Curtain_Wall_Door, "VKXLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVkxlv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减构件
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Viewing the current model instance as a curtain wall instance gives access to
            // Model.ModelType, which decides below whether any length is written.
            var instance = i.CurrentModelInstance as ICurtainWallModelInstance;
            // Only vertical mullions produce a length; for every other curtain wall model type the
            // result is left untouched.
            if (instance.Model.ModelType == CurtainWallModelType.Vertical_Mullion)
            {
                // OneProp, tagged with MajorComponentType.Length, gathers one value per Revit
                // element through AddValue, and GetValue later yields the accumulated figure.
                var csd = new OneProp(MajorComponentType.Length);
                foreach (var item in instance.RvtElements)
                {
                    // CURVE_ELEM_LENGTH is Revit's curve length parameter; AsDouble returns it in
                    // Revit internal units, and no conversion happens here.
                    var csdd = (item as RvtElement).GetProperty(BuiltInParameter.CURVE_ELEM_LENGTH).AsDouble();
                    csd.AddValue(csdd);
                }
                // s is only another reference to the same OneProp, not a copy.
                var s = csd;

                // A fresh Length property is built over the result's property collection and the
                // application options, then given the accumulated mullion length, unlike the
                // gutter calculator, which adds to Length properties already present.
                var prop = new BaseDoubleProp(o.Props,ModelProperty.Length,i.AppOptions);
                prop.SetValue(s.GetValue());
            }
        }
    }

    /// <summary>
    /// Overrides only the choice of deduction targets, leaving the deduction itself to the base
    /// class.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Curtain_Wall_Door, "VKYXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVkyxv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减构件
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Asks the helper for Curtain_Wall_Door instances, so the component's deduction
            // targets are curtain wall doors.
            return MajorCalculatorHelper.GetModelTypesBySpatialComponent(i.RvtDocOperator, i.CurrentComponentInstance, MajorComponentType.Curtain_Wall_Door);
        }

    }

    /// <summary>
    /// 幕墙门-吊顶
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Curtain_Wall_Door, "VKYDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVkydv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减构件
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Uses the same target type as the previous calculator; only the export key differs.
            return MajorCalculatorHelper.GetModelTypesBySpatialComponent(i.RvtDocOperator, i.CurrentComponentInstance, MajorComponentType.Curtain_Wall_Door);
        }
    }
    #endregion

    #region 挑檐天沟构件类
    /// <summary>
    /// 挑檐天沟构件-扣板
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Tiaoyantiangou, "SKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKBV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 挑檐天沟构件-扣梁
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Tiaoyantiangou, "SKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKLV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Totals a parameter over the current model instance's elements and adds it onto existing
    /// Length properties instead of creating one.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Tiaoyantiangou, "SKTQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKTQLV : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减算法
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The accumulator is tagged ShuoLiang; its collected value is what gets added to the
            // Length properties.
            var csd = new OneProp(MajorComponentType.ShuoLiang);
            // Every element of the current model instance contributes, with no filter on element
            // type.
            foreach (var item in i.CurrentModelInstance.RvtElements)
            {
                // Each element's TOP_CURVE_IS_REFLINE_DONTCARE parameter is read as a double and
                // fed to the accumulator.
                var csdd = (item as RvtElement).GetProperty(BuiltInParameter.TOP_CURVE_IS_REFLINE_DONTCARE).AsDouble();
                csd.AddValue(csdd);
            }

            // The accumulated value is added to each Length property in the result; if there are
            // none it is dropped, and if there are several each receives it.
            foreach (var item in o.Props)
            {
                // Matching is by PropertyId alone, and the matched property is treated as a
                // BaseDoubleProp so AddValue can increase it.
                if (item.PropertyId == ModelProperty.Length)
                {
                    (item as BaseDoubleProp).AddValue(csd.GetValue());
                }
            }
        }
       
    }

    /// <summary>
    /// 挑檐天沟构件-扣檐板
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Tiaoyantiangou, "SKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKGZV : BaseDeductionCalculator, IDeductionCalculator
    {

    }

    /// <summary>
    /// 挑檐天沟构件-扣水斗
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Tiaoyantiangou, "SKSXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKSXV : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    /// <summary>
    /// 挑檐天沟构件-扣落水管
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Tiaoyantiangou, "SKLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKLBV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 挑檐天沟构件-扣支座
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Tiaoyantiangou, "SKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKZV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 挑檐天沟构件-扣墙
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Tiaoyantiangou, "SKQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKQV : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
}
