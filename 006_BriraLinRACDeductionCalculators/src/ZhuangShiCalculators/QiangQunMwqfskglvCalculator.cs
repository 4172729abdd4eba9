/*
 * Defines a family of wall-group (QiangQun) deduction calculators. Each one is exported through
 * MEF as an IDeductionCalculator under its own code string, so the host can pick a calculator by
 * component type and code. Most share one sequence: if the inherited CanDeduct check passes, they
 * build a DeductionInfo with the deduct component as target and the base component as the deducted
 * component. They then pass that record, with a one-item code list, to the inherited
 * ExecuteDeduction. The rest either leave DedcutCompoent empty or add nothing beyond their key.
 * Every export uses NonShared creation, so each import gets a fresh instance.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;
using BriraLin.RAC.Geometry;
#region Comment
/***************************************************
 * 墙群门窗扣减墙抹灰砂浆量
 * 砂浆类别高于装饰层时：
 * （墙宽+装饰砂浆层厚度1+装饰砂浆层厚度2）*墙高*2
**************************************************/
#endregion  

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes the container build a new instance for each import. The export key reads
    /// this class's own private ZhuangShiBaseKou constant, so changing that string changes the code
    /// this calculator is registered under.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMwqfskglvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region Methods

        /// <summary>
        /// Serves as both the export key above and the sole entry of the code list handed to
        /// ExecuteDeduction, so the registration and the deduction always use the same code.
        /// </summary>
        private const string ZhuangShiBaseKou = @"MWQFSKGLV";

        /// <summary>
        /// Does anything only when the inherited CanDeduct accepts i and o; otherwise this method
        /// leaves o untouched.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (CanDeduct(i, o))
            {
                // Number and name come from inherited members, so the record's label is set by the
                // base class, not by this calculator's code.
                DeductionInfo info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                // The as casts yield null instead of throwing when a component is not a
                // ModelInstance, and that null is what the info then receives.
                info.SetCalTarget(i.DeductComponent as ModelInstance);
                // The base component is added as the deducted one, while the deduct component was
                // set as the calculation target just above.
                info.AddDeductedComponent(i.BaseComponent as ModelInstance);
                // Built anew on every call, so ExecuteDeduction always receives a list holding
                // exactly this calculator's code.
                IList<string> codes = new List<string> { ZhuangShiBaseKou };

                // SecondMaterialRatio is paired with SecondParaType in both parameter-type slots,
                // so the second material's settings are what this call hands over.
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, codes);
            }
        }

        #endregion Methods

    }


    /// <summary>
    /// Uses the same registration scheme under its own constant. The class name and key differ from
    /// the previous class by a single letter, so take care when editing either one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMwqfskqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region Methods

        private const string ZhuangShiBaseKou = @"MWQFSKQLV";
        /// <summary>
        /// Follows the identical CanDeduct, DeductionInfo, ExecuteDeduction sequence; only the code
        /// in the list differs.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (CanDeduct(i, o))
            {
                DeductionInfo info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                info.SetCalTarget(i.DeductComponent as ModelInstance);
                info.AddDeductedComponent(i.BaseComponent as ModelInstance);
                IList<string> codes = new List<string> { ZhuangShiBaseKou };
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, codes);
            }
        }


        #endregion Methods

    }


    /****************************釉面砖*********************************/
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMwqfskazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region Methods

        /// <summary>
        /// Key for this calculator. The constant is private per class, so each class's attribute
        /// resolves to its own value even though all the constants share one name.
        /// </summary>
        private const string ZhuangShiBaseKou = @"MWQFSKAZV";

        /// <summary>
        /// The body is a copy of the shared decoration pattern, so a change to that pattern must be
        /// repeated in every class that carries it.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (CanDeduct(i, o))
            {
                DeductionInfo info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                info.SetCalTarget(i.DeductComponent as ModelInstance);
                info.AddDeductedComponent(i.BaseComponent as ModelInstance);
                IList<string> codes = new List<string> { ZhuangShiBaseKou };
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, codes);
            }
        }

        #endregion Methods
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
     public class QiangQunMnqfskqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
     {
        #region Methods

        /// <summary>
        /// Uses the MNQ prefix rather than the MWQ prefix of the first three classes while keeping
        /// the same deduction sequence.
        /// </summary>
        private const string ZhuangShiBaseKou = @"MNQFSKQDVE";

        /// <summary>
        /// The same guarded sequence as above, keyed by this class's code.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (CanDeduct(i, o))
            {
                DeductionInfo info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                info.SetCalTarget(i.DeductComponent as ModelInstance);
                info.AddDeductedComponent(i.BaseComponent as ModelInstance);
                IList<string> codes = new List<string> { ZhuangShiBaseKou };
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, codes);
            }
        }

        #endregion Methods

     }
    /****************************个性幕墙*********************************/
    /****墙面抹灰砂浆23mm*******/
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMnqfskdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region Methods

        private const string ZhuangShiBaseKou = @"MNQFSKDVE";

        /// <summary>
        /// Repeats the shared pattern; if CanDeduct rejects the inputs, nothing is recorded for
        /// this code.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (CanDeduct(i, o))
            {
                DeductionInfo info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                info.SetCalTarget(i.DeductComponent as ModelInstance);
                info.AddDeductedComponent(i.BaseComponent as ModelInstance);
                IList<string> codes = new List<string> { ZhuangShiBaseKou };
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, codes);
            }
        }

        #endregion Methods

    }

    /****墙面抹灰砂浆24mm*******/    
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
     public class QiangQunMnqfskmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
     {
        #region Methods

        private const string ZhuangShiBaseKou = @"MNQFSKMCVE";

        /// <summary>
        /// Repeats the shared pattern with this class's code as the only entry in the list.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (CanDeduct(i, o))
            {
                DeductionInfo info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                info.SetCalTarget(i.DeductComponent as ModelInstance);
                info.AddDeductedComponent(i.BaseComponent as ModelInstance);
                IList<string> codes = new List<string> { ZhuangShiBaseKou };
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, codes);
            }
        }

        #endregion Methods

     }
    /****墙面抹灰砂浆20mm*******/
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMnqfskcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region Methods

        private const string ZhuangShiBaseKou = @"MNQFSKCVE";

        /// <summary>
        /// Repeats the shared pattern; the target and deducted component come from i exactly as in
        /// the other classes.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (CanDeduct(i, o))
            {
                DeductionInfo info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                info.SetCalTarget(i.DeductComponent as ModelInstance);
                info.AddDeductedComponent(i.BaseComponent as ModelInstance);
                IList<string> codes = new List<string> { ZhuangShiBaseKou };
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, codes);
            }
        }

        #endregion Methods

     }
    /****墙面抹灰砂浆3mm*******/
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
     public class QiangQunMnqfsktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
     {
        #region Methods

        private const string ZhuangShiBaseKou = @"MNQFSKTCV";

        /// <summary>
        /// Repeats the shared pattern with this class's code.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (CanDeduct(i, o))
            {
                DeductionInfo info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                info.SetCalTarget(i.DeductComponent as ModelInstance);
                info.AddDeductedComponent(i.BaseComponent as ModelInstance);
                IList<string> codes = new List<string> { ZhuangShiBaseKou };
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, codes);
            }
        }

        #endregion Methods

     }


    /********墙面批金刚砂面层防滑饰面*********/
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMnqfskjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
     {
        #region Methods

        private const string ZhuangShiBaseKou = @"MNQFSKJCBS";

        /// <summary>
        /// Empty override: this calculator never writes to o, whatever CanDeduct would return.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
        /// <summary>
        /// Returns null rather than an empty list, so any caller of GetDeductComponents for this
        /// code must handle a null result.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return null;//没有运用到墙布一体的构件这里不处理。
        }
        #endregion Methods

    }


    /*****墙面抹灰砂浆13mm****/
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMnqfsktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
     {
        #region Methods

        /// <summary>
        /// Declares only its key and inherits every deduction step from
        /// BaseZhuangShiDeductionCalculator, so its behaviour follows that base class unchanged.
        /// </summary>
        private const string ZhuangShiBaseKou = @"MNQFSKTLV";

        #endregion Methods

    }


    /************墙面涂料*************/
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMnqfskbvCalculator : BaseDeductionCalculator, IDeductionCalculator
     {
        #region Methods

        /// <summary>
        /// The key is its only member, so this code runs BaseDeductionCalculator's own behaviour.
        /// </summary>
        private const string ZhuangShiBaseKou = @"MNQFSKBV";

        #endregion Methods

    }

    /*****墙裙砂浆13mm*****/
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMnqfskltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        #region Methods

        private const string ZhuangShiBaseKou = @"MNQFSKLTV";

        /// <summary>
        /// No-op override: the code stays registered for QiangQun, but resolving it yields a
        /// calculator that records no deduction.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }

        #endregion Methods

    }


    /*********墙裙涂料**********/
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMnqfskxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        #region Methods

        /// <summary>
        /// Like the other key-only classes, this relies on BaseDeductionCalculator for all of its
        /// behaviour.
        /// </summary>
        private const string ZhuangShiBaseKou = @"MNQFSKXBV";

        #endregion Methods

    }


    /***************墙裙饰面***************/
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, ZhuangShiBaseKou)]
    public class QiangQunMnqfsktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region Methods

        private const string ZhuangShiBaseKou = @"MNQFSKTQV";

        /// <summary>
        /// The same guarded sequence as the first classes in the file, keyed by this class's code.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (CanDeduct(i, o))
            {
                DeductionInfo info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                info.SetCalTarget(i.DeductComponent as ModelInstance);
                info.AddDeductedComponent(i.BaseComponent as ModelInstance);
                IList<string> codes = new List<string> { ZhuangShiBaseKou };
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, codes);
            }
        }

        #endregion Methods
    }
}
