/*
 * Builds the detail view of one output combination item for one model instance. The constructor
 * creates an InstanceCalculationDetail and computes the expression text and numeric value once;
 * OutputDetails then builds a new three-part list of expression lines, wrapped expression and
 * value on every read. SectionArea, VolumeMinusHDJ, VolumeMinusHDJCover and RuleMinusHDJ take
 * their text and value from InstanceCalculationDetail. Every other feature asks the model instance
 * for its OperatorCalcuData and uses the solid's result text and value. The same feature switch
 * appears in _getExpressionString, _getExpressionResult and _getDisplayValue, so a feature handled
 * in one must be handled alike in the others.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common.Converters;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// 输出组合中的每一项
    /// </summary>
    public class OutputItemDetail
    {
        /// <summary>
        /// 模型实体
        /// </summary>
        private readonly ModelInstance _modelInstance;

        /// <summary>
        /// 输出组合
        /// </summary>
        private readonly QuantitiesCombinationItem _outputItem;

        /// <summary>
        /// 构件实例的计算结果
        /// </summary>
        private readonly InstanceCalculationDetail _details;

        /// <summary>
        ///  单位转换
        /// </summary>
        private readonly UnitDisplayConverter _valueConverter;

        /// <summary>
        /// 是否是清单模式
        /// </summary>
        private readonly bool _isQdMode;

        /// <summary>
        /// 表达式
        /// </summary>
        private readonly string _expressionString;

        /// <summary>
        /// 计算表达式
        /// </summary>
        private string _expressionResult;

        /// <summary>
        /// 计算式的结果
        /// </summary>
        private double _displayValue;

        /// <summary>
        /// 计算式的结果
        /// </summary>
        public string ExpressionResult
        {
            get { return _expressionResult; }
            private set { _expressionResult = value; }
        }

        /// <summary>
        /// 计算式
        /// </summary>
        public string ExpressionLiteral
        {
            // Fixed at construction; it is empty when the default branch finds no operator data
            // for this item.
            get { return _expressionString; }
        }

        /// <summary>
        /// 输出组合总值
        /// </summary>
        public double DisplayValue { get { return _displayValue; } }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="combinationItem"></param>
        /// <param name="modeIsqd"></param>
        /// <param name="converter"></param>
        public OutputItemDetail(ModelInstance instance, QuantitiesCombinationItem combinationItem, bool modeIsqd, UnitDisplayConverter converter)
        {
            this._modelInstance = instance;
            this._outputItem = combinationItem;
            this._valueConverter = converter;
            this._isQdMode = modeIsqd;
            // _details must exist before the two calls below, since both read it for the four
            // dedicated features.
            this._details = new InstanceCalculationDetail(instance, combinationItem);
            this._expressionString = _getExpressionString(combinationItem);
            this._displayValue = _getDisplayValue();
        }

        /// <summary>
        /// 计算式，设置为列表形式
        /// </summary>
        /// <param name="calculateItem">计算式节点</param>
        /// <returns>结果字符串</returns>
        private string _getExpressionString(QuantitiesCombinationItem calculateItem)
        {
            string result = string.Empty;
            // NetArea selects SectionCalculateDetail and NetVolume passes true; any other property
            // type takes the whole-section text or passes false. The switch reads the parameter's
            // FeatureName but _outputItem's PropertyType, which are the same item when called from
            // the constructor.
            switch (calculateItem.FeatureName)
            {
                case FeatureName.SectionArea:
                    if (this._outputItem.PropertyType == PropertyMode.NetArea)
                        result = this._details.SectionCalculateDetail;
                    else
                        result = this._details.WholeSectionCalculateDetail;
                    break;
                case FeatureName.VolumeMinusHDJ:
                    if (this._outputItem.PropertyType == PropertyMode.NetVolume)
                    {
                        result = this._details.GetHdjVolumeCalculationDetail(true);
                    }
                    else
                    {
                        result = this._details.GetHdjVolumeCalculationDetail(false);
                    }
                    break;
                case FeatureName.VolumeMinusHDJCover:
                    result = this._details.GetHdjCoverVolumeCalculationDetail();
                    break;
                case FeatureName.RuleMinusHDJ:
                    result = this._details.GetHdjVolumeCalculationDetailForRule(this._outputItem.CalculateRule);
                    break;
                default:
                    // Without operator data for this item the expression stays empty, which later
                    // sends _getShowDetailString down its plain branch.
                    OperatorCalcuData calcuData = this._modelInstance.GetOperatorCalcuData(calculateItem);
                    if (calcuData != null)
                    {
                        result = calcuData.Solid.CalculationResult;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// 输出详细列表
        /// </summary>
        public IList<object> OutputDetails
        {
            // Rebuilt on each get from fresh ExpressionLine objects, so the padding applied in
            // _getShowDetailString never piles up across reads.
            get { return this._getShowDetailString(); }
        }

        /// <summary>
        /// 以列表表示的输出详细信息
        /// </summary>
        /// <returns></returns>
        private IList<object> _getShowDetailString()
        {
            // With no expression text the list holds the unpadded lines, the empty text and the
            // value as a double. Otherwise it holds the aligned lines, the wrapped expression and
            // the value formatted as a string.
            if (string.IsNullOrEmpty(this._expressionString))
                return new List<object>() { this._getExpressionResult(), this._expressionString, this._getDisplayValue() };
            else
            {
                IList<ExpressionLine> list = _getExpressionResult();
                int xgs = 0;
                if (list.Count > 0)
                {
                    // xgs is the length of the longest line text, used to pad every line so its
                    // '=' falls at the same column.
                    xgs = list.Max(a => a.Variable.Length);
                    // Read from the indexes as _getExpressionResult returns them, all 0, before
                    // the loop renumbers them.
                    int igs = list.Max(a => a.Index.ToString().Length);
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Pads to xgs + 1 characters ending in '='. For example, with xgs 5 the
                        // text "L" becomes "L    =" and a 5-character text gets just "=", so both
                        // lines are 6 characters long.
                        list[i].Variable += "=".PadLeft(xgs - list[i].Variable.Length + 1);
                        // Lines are numbered from 1 and prefixed as "n:", with the number padded
                        // to igs characters, e.g. "1:L    =".
                        list[i].Index = i + 1;
                        list[i].Variable = list[i].Index.ToString().PadLeft(igs) + ":" + list[i].Variable;
                    }
                }
                // With no lines xgs is 0 and the prefix is just "= ". Otherwise the prefix is
                // padded to xgs + 6 characters, e.g. 11 with xgs 5, before the wrapped expression
                // is appended.
                string expression_string = "= ".PadLeft((xgs == 0 ? 0 : xgs + 6));

                expression_string += this._getTabbedExpressionString();
                return new List<object>() { list, expression_string, this._getDisplayValueString() };
            }
        }

        private string _getTabbedExpressionString()
        {
            // Splits the expression at every '+' and packs the terms into lines, starting a new
            // line once adding the next raw term with its '+' would reach 31 characters. Each kept
            // term loses its outer parentheses and its {...} condition.
            string[] expresses = this._expressionString.Split('+');
            List<string> exlist = new List<string>();
            string temp2 = string.Empty;
            foreach (var ex in expresses)
            {
                if ((temp2 + "+" + ex).Length < 31)
                {
                    // The first term on a line gets no leading '+'.
                    if (temp2 == "")
                    {
                        temp2 += this._getNoConditionString(ex.Trim('(', ')'));
                    }
                    else
                    {
                        temp2 += "+";
                        temp2 += this._getNoConditionString(ex.Trim('(', ')'));
                    }
                }
                else
                {
                    // The full line is stored and the current term starts the next one.
                    exlist.Add(temp2);
                    temp2 = string.Empty;
                    temp2 += this._getNoConditionString(ex.Trim('(', ')'));
                }
            }
            // The last line, still open when the loop ends, is added here.
            exlist.Add(temp2);
            // Joining with a line break and " + " puts the '+' removed at each wrap at the start
            // of the continuation line.
            return string.Join("\r\n + ", exlist);
        }

        /// <summary>
        /// 表达式字符串
        /// </summary>
        /// <returns></returns>
        private string _getDisplayValueString()
        {
            // The value is shown with four decimals and the output item's unit.
            return string.Format("= {0:F4} {1}", _displayValue, this._outputItem.Unit);
        }

        /// <summary>
        /// 获取分割完后部分的计算结果
        /// </summary>
        /// <returns>结果字符串</returns>
        private IList<ExpressionLine> _getExpressionResult()
        {
            // Returns the same text as _getExpressionString, split into lines. Each dedicated
            // feature gives one line holding the whole detail text. The default splits the solid's
            // result at CRLF, dropping empty entries, and gives an empty list when there is no
            // operator data. Every Index is 0 here.
            switch (this._outputItem.FeatureName)
            {
                case FeatureName.SectionArea:
                    if (this._outputItem.PropertyType == PropertyMode.NetArea)
                        return new List<ExpressionLine>() { new ExpressionLine() { Variable = this._details.SectionCalculateDetail, Index = 0 } };
                    else
                        return new List<ExpressionLine>() { new ExpressionLine() { Variable = this._details.WholeSectionCalculateDetail, Index = 0 } };

                case FeatureName.VolumeMinusHDJ:
                    if (this._outputItem.PropertyType == PropertyMode.NetVolume)
                    {
                        return new List<ExpressionLine>() { new ExpressionLine() { Variable = this._details.GetHdjVolumeCalculationDetail(true), Index = 0 } };
                    }
                    else
                    {
                        return new List<ExpressionLine>() { new ExpressionLine() { Variable = this._details.GetHdjVolumeCalculationDetail(false), Index = 0 } };
                    }

                case FeatureName.VolumeMinusHDJCover:
                    return new List<ExpressionLine>() { new ExpressionLine() { Variable = this._details.GetHdjCoverVolumeCalculationDetail(), Index = 0 } };

                case FeatureName.RuleMinusHDJ:
                    return new List<ExpressionLine>() { new ExpressionLine() { Variable = this._details.GetHdjVolumeCalculationDetailForRule(this._outputItem.CalculateRule), Index = 0 } };

                default:
                    OperatorCalcuData calcuData = this._modelInstance.GetOperatorCalcuData(this._outputItem);

                    if (calcuData != null)
                    {
                        return calcuData.Solid.CalculationResult.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries)
                            .Select(a => new ExpressionLine() { Variable = a, Index = 0 }).ToList();
                    }
                    else
                        return new List<ExpressionLine>();
            }
        }

        /// <summary>
        /// 获取数值
        /// </summary>
        /// <returns></returns>
        private double _getDisplayValue()
        {
            // Stays 0 when the default branch finds no operator data for this item.
            double roundValue = 0.0d;
            // Rounding applies only to the default branch; the dedicated feature cases return the
            // instance's result values unchanged.
            bool needRoundRule = RoundValue.NeedRoundRule(_isQdMode);
            switch (this._outputItem.FeatureName)
            {
                case FeatureName.SectionArea:
                    if (this._outputItem.PropertyType == PropertyMode.NetArea)
                        roundValue = this._details.RoundedSectionArea;
                    else
                        roundValue = this._details.WholeSectionArea;
                    break;
                case FeatureName.VolumeMinusHDJ:
                    if (this._outputItem.PropertyType == PropertyMode.NetVolume)
                    {
                        roundValue = this._details.GetHdjVolume(true);
                    }
                    else
                    {
                        roundValue = this._details.GetHdjVolume(false);
                    }
                    break;
                case FeatureName.VolumeMinusHDJCover:
                    roundValue = this._details.GetHdjCoverVolume();
                    break;
                case FeatureName.RuleMinusHDJ:
                    roundValue = this._details.GetHdjVolumeForRule(this._outputItem.CalculateRule);
                    break;
                default:
                    // When NeedRoundRule is true for the current mode, CalculateValue goes through
                    // DoubleToZero with 4 as its first argument; otherwise it is used as is.
                    OperatorCalcuData calcuData = this._modelInstance.GetOperatorCalcuData(this._outputItem);
                    if (calcuData != null)
                        roundValue = needRoundRule ? RoundValue.DoubleToZero(4, calcuData.Solid.CalculateValue) : calcuData.Solid.CalculateValue;
                    break;
            }

            return roundValue;
        }

        /// <summary>
        /// 去掉条件的内容
        /// </summary>
        private string _getNoConditionString(string str)
        {
            // Removes everything from the character before the first '{' through the fourth
            // character after the last '}'. For example, with '{' at 3 and '}' at 5 in an
            // 11-character string, indices 2 to 9 are removed. A string is returned unchanged if
            // it has no such block, starts with '{', or ends within four characters after '}'.
            int start_index = str.IndexOf('{');
            int last_index = str.LastIndexOf('}');
            if (start_index > 0 && last_index > -1 && last_index + 4 < str.Length)
            {
                return str.Remove(start_index - 1, last_index - start_index + 6);
            }
            else
            {
                return str;
            }
        }
    }

    /// <summary>
    /// Mutable line record: _getShowDetailString pads and prefixes Variable in place and replaces
    /// Index with the 1-based line number.
    /// </summary>
    internal class ExpressionLine
    {
        private string _variable;
        private int _index;
        internal string Variable
        {
            get
            {
                return this._variable;
            }
            set
            {
                this._variable = value;
            }
        }
        internal int Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }
    }
}
