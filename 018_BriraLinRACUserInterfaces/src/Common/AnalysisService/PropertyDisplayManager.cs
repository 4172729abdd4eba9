/*
 * Produces display text for one ComponentProperty of a component instance through an
 * AnalysisExpressionService built on the same instance and converter. Statistics properties go
 * through AnalysisStatisticsExpression. Other properties return null when Result is null, use
 * AnalysisExpression when there are no ComplexEnums, and otherwise yield one item per InterResult
 * built by GetResult. GetExpressionItems also records the instance's stored item for the property
 * in _providedPropertyValue.
 */
using BriraLin.RAC.UserInterfaces.Common.Converters;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;


namespace BriraLin.RAC.UserInterfaces.Common.AnalysisService
{
    public partial class PropertyDisplayManager
    {
        private readonly ComponentInstance _instance;
        private readonly ComponentProperty _property;
        /// <summary>
        /// Filled through TryGetPropertyItem only by GetExpressionItems in its single-item paths.
        /// GetExpression never sets it.
        /// </summary>
        private PropertyItem _providedPropertyValue;
        private UnitDisplayConverter _convert;
        /// <summary>
        /// Set only by the four-argument constructor, otherwise null. It is used only by the
        /// private AnalysisExpression; the public methods pass "" instead.
        /// </summary>
        private string _roundFormat;
        private readonly AnalysisExpressionService _analysisExpService;

        public PropertyDisplayManager(UnitDisplayConverter convert,ComponentInstance instance, ComponentProperty property)
        {
            _property = property;
            _instance = instance;
            _convert = convert;
            _analysisExpService = new AnalysisExpressionService(instance,convert);
        }

        public PropertyDisplayManager(UnitDisplayConverter convert, ComponentInstance instance, ComponentProperty property,string roundFormat)
        {
            _property = property;
            _instance = instance;
            _convert = convert;
            _roundFormat = roundFormat;
            _analysisExpService = new AnalysisExpressionService(instance, convert);
        }

        public IList<ExpressionItemDetail> GetExpressionItems(bool itemIsLink)
        {
            //处理聚合值
            if (_property is StatisticsProperty)
            {
                double statisticCalculater;
                // An empty format makes each number use the default ToString format. Statistics
                // properties skip the Result check below.
                string finalStatisticValue = _analysisExpService.AnalysisStatisticsExpression(_property.GetExpression(), false,"",out statisticCalculater);

                _instance.Properties.TryGetPropertyItem(_property.Name, out this._providedPropertyValue);

                return new List<ExpressionItemDetail>() { new ExpressionItemDetail() { ExpressionItemText = finalStatisticValue } };
            }

            var providedInterResult = _property.Result;

            // A null Result yields null rather than an empty list, and this check comes before the
            // ComplexEnums test.
            if (providedInterResult == null) return null;

            if (_property.ComplexEnums == null)
            {
                double numberCalculater;
                string calculatedValue = _analysisExpService.AnalysisExpression(_property.GetExpression(), false, "", out numberCalculater);

                _instance.Properties.TryGetPropertyItem(_property.Name, out this._providedPropertyValue);

                return new List<ExpressionItemDetail>() { new ExpressionItemDetail() { ExpressionItemText = calculatedValue } };
            }

            // Each InterResult is paired with the property item of the same name and turned into
            // one item by GetResult.
            return (from t in providedInterResult
                    select GetResult(_property.GetPropertyItem(t.Property.Name), t)).ToList();
        }



        public string GetExpression(bool itemIsLink)
        {
            double numberCalculater;
            if(_property is StatisticsProperty)
            {
                return _analysisExpService.AnalysisStatisticsExpression(_property.GetExpression(), false, "", out numberCalculater);
            }

            var providedInterResult = _property.Result;
            if (providedInterResult == null) return null;
            if (_property.ComplexEnums == null)
            {
                return _analysisExpService.AnalysisExpression(_property.GetExpression(), false, "", out numberCalculater);
            }

            // Each part is prefixed with a space, so parts "A" and "B" give " A B", and no parts
            // give "".
            string resultFinalString = "";
            var itemsList = (from t in providedInterResult
                             select GetResult(_property.GetPropertyItem(t.Property.Name), t)).ToList();

            foreach (var item in itemsList)
            {
                resultFinalString += " " + item.ExpressionItemText;
            }

            return resultFinalString;
        }

        /// <summary>
        /// Uses the rule item's expression when one is given, otherwise the default expression of
        /// the InterResult's property, and formats numbers with _roundFormat.
        /// </summary>
        private string AnalysisExpression(InterResult interResult, DeductionRuleItem detail)
        {
            double numberCalculater;
            string finalResult;
            if (detail != null)
            {
                finalResult = _analysisExpService.AnalysisExpression(detail.GetExpression(), false, _roundFormat, out numberCalculater);
            }
            else
            {
                finalResult = _analysisExpService.AnalysisExpression(interResult.Property.GetDefaultExpression(), false, _roundFormat, out numberCalculater);
            }
            return finalResult;
        }
    }
}
