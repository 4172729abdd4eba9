/*
 * Carries one displayed part of an evaluated expression: its text, a related component type and an
 * optional number. PropertyDisplayManager creates these with only ExpressionItemText set.
 */
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Common.AnalysisService
{
    public class ExpressionItemDetail
    {
        private string _expressionItemText;

        public string ExpressionItemText
        {
            get { return _expressionItemText; }
            set { _expressionItemText = value; }
        }


        private ComponentType _relatedComponentType;

        public ComponentType RelatedComponentType
        {
            get { return _relatedComponentType; }
            set { _relatedComponentType = value; }
        }

        /// <summary>
        /// Null means no number was stored for this item.
        /// </summary>
        private double? _doubleValue;

        public double? DoubleValue
        {
            get { return _doubleValue; }
            set { _doubleValue = value; }
        }

 
    }
}
