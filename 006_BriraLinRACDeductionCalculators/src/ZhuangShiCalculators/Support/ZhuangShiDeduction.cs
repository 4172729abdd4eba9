using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Quantity;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// A wall-face finish deduction seen through its options: the openings in the finished wall
    /// face (the components to deduct), the project's deduction setting.
    /// </summary>
    public class ZhuangShiDeduction
    {
        private readonly CalculatorOptions _options;

        public ZhuangShiDeduction(CalculatorOptions options)
        {
            _options = options;
        }

        /// <summary>The components deducted from the finish: those handed, else the openings in it.</summary>
        public IList<ModelInstance> Components
        {
            get
            {
                if (_options.DeductComponent != null)
                {
                    return new List<ModelInstance> { _options.DeductComponent };
                }
                return CurrentModel.GetIntersectComponents(_options.BaseComponent).Where(IsOpening).ToList();
            }
        }

        /// <summary>The project's deduction setting.</summary>
        public ProjectDeduction ProjectDeduct
        {
            get { return new ProjectDeduction(_options); }
        }

        /// <summary>The setting the selection is made under.</summary>
        public object ProperData { get; private set; }

        public void SetProperData(object data)
        {
            ProperData = data;
        }

        /// <summary>The components to deduct (see Components).</summary>
        public IList<ModelInstance> SelectDeductModelInstances()
        {
            return Components;
        }

        private static bool IsOpening(ModelInstance component)
        {
            switch (component.ComponentType)
            {
                case Core.DB.Component.Types.ComponentType.Men:
                case Core.DB.Component.Types.ComponentType.Chuang:
                case Core.DB.Component.Types.ComponentType.MenLianChuang:
                case Core.DB.Component.Types.ComponentType.DaiXingChuang:
                case Core.DB.Component.Types.ComponentType.DaiXingDong:
                case Core.DB.Component.Types.ComponentType.PiaoChuang:
                case Core.DB.Component.Types.ComponentType.LaoHuChuang:
                case Core.DB.Component.Types.ComponentType.QiangDong:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>The project's deduction setting: how deductions are calculated (the rule's bill value).</summary>
    public class ProjectDeduction
    {
        public ProjectDeduction(CalculatorOptions options)
        {
            CalculateType = options.DeductionRuleItem == null ? 0 : options.DeductionRuleItem.BillRuleVal;
        }

        public int CalculateType { get; private set; }
    }

    /// <summary>
    /// A wall-face finish result by its parts: the finish area deducted (taken off the value), the
    /// beam-side area, and the length and area of the trims, indoors and outdoors (named values).
    /// </summary>
    public class ZhuangShiInterResult
    {
        private readonly InterResult _result;

        public ZhuangShiInterResult(InterResult result)
        {
            _result = result;
        }

        public double IndoorDeductZhuangShiMianJi
        {
            get { return Get("IndoorDeductZhuangShiMianJi"); }
            set { SetDeducted("IndoorDeductZhuangShiMianJi", value); }
        }

        public double OutdoorDeductZhuangShiMianJi
        {
            get { return Get("OutdoorDeductZhuangShiMianJi"); }
            set { SetDeducted("OutdoorDeductZhuangShiMianJi", value); }
        }

        public double IndoorDeductLiangChaoMianJi
        {
            get { return Get("IndoorDeductLiangChaoMianJi"); }
            set { _result["IndoorDeductLiangChaoMianJi"] = value; }
        }

        public double OutdoorDeductLiangChaoMianJi
        {
            get { return Get("OutdoorDeductLiangChaoMianJi"); }
            set { _result["OutdoorDeductLiangChaoMianJi"] = value; }
        }

        public double IndoorDeductRunShiLength
        {
            get { return Get("IndoorDeductRunShiLength"); }
            set { _result["IndoorDeductRunShiLength"] = value; }
        }

        public double OutdoorDeductRunShiLength
        {
            get { return Get("OutdoorDeductRunShiLength"); }
            set { _result["OutdoorDeductRunShiLength"] = value; }
        }

        public double IndoorDeductRunShiArea
        {
            get { return Get("IndoorDeductRunShiArea"); }
            set { _result["IndoorDeductRunShiArea"] = value; }
        }

        public double OutdoorDeductRunShiArea
        {
            get { return Get("OutdoorDeductRunShiArea"); }
            set { _result["OutdoorDeductRunShiArea"] = value; }
        }

        private double Get(string name)
        {
            return _result[name] as double? ?? 0.0;
        }

        private void SetDeducted(string name, double value)
        {
            var delta = value - Get(name);
            _result[name] = value;
            if (delta != 0.0)
            {
                _result.Value -= delta;
                _result.DeductMode = DeductMode.Deduction;
            }
        }
    }

    /// <summary>
    /// The quantities a wall-face finish loses to an opening (from the opening's size, in mm and
    /// mm²): the finish area (width x height), the area under the beam or lintel above it (width x
    /// depth), the reveal's length (width + 2 heights) and area (that length x depth).
    /// </summary>
    public static class QmqdNumHelper
    {
        public static double CalQmqdbsKgvKKzhuangShiMJFun(ModelInstance item) { return Width(item) * Height(item); }
        public static double CalQmqdbsKglvKKzhuangShiMJFun(ModelInstance item) { return Width(item) * Height(item); }
        public static double CalQmqdbsKzvKKzhuangShiMJFun(ModelInstance item) { return Width(item) * Height(item); }

        public static double CalQmqdbsKgvLiangCMJFun(ModelInstance item) { return Width(item) * Depth(item); }
        public static double CalQmqdbsKglvLiangCMJFun(ModelInstance item) { return Width(item) * Depth(item); }
        public static double CalQmqdbsKzvLiangCMJFun(ModelInstance item) { return Width(item) * Depth(item); }

        public static double CalQmqdbsKgvChangDu(ModelInstance item) { return RevealLength(item); }
        public static double CalQmqdbsKglvChangDu(ModelInstance item) { return RevealLength(item); }
        public static double CalQmqdbsKzvChangDu(ModelInstance item) { return RevealLength(item); }

        public static double CalQmqdbsKgvRunShiMian(ModelInstance item) { return RevealLength(item) * Depth(item); }
        public static double CalQmqdbsKglvRunShiMian(ModelInstance item) { return RevealLength(item) * Depth(item); }
        public static double CalQmqdbsKzvRunShiMian(ModelInstance item) { return RevealLength(item) * Depth(item); }

        /// <summary>The trim round the opening (its reveal's length).</summary>
        public static double BsKjcFun(ModelInstance item)
        {
            return RevealLength(item);
        }

        /// <summary>The setting for all wall faces: the calculation type as given.</summary>
        public static object CalSuoYouQiangMianBsKjc(int calculateType)
        {
            return calculateType;
        }

        private static double Width(ModelInstance item)
        {
            return item.CalculateQuantity(QuantityType.Length);
        }

        private static double Depth(ModelInstance item)
        {
            return item.CalculateQuantity(QuantityType.Width);
        }

        private static double Height(ModelInstance item)
        {
            return item.CalculateQuantity(QuantityType.Height);
        }

        private static double RevealLength(ModelInstance item)
        {
            return Width(item) + 2.0 * Height(item);
        }
    }
}
