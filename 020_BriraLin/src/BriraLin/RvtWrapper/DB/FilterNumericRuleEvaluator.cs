using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterNumericRuleEvaluator and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterNumericRuleEvaluator), typeof(IFilterNumericRuleEvaluator), typeof(FilterNumericRuleEvaluator))]
    public class FilterNumericRuleEvaluator : APIObject, IFilterNumericRuleEvaluator
    {
        public FilterNumericRuleEvaluator(DB.FilterNumericRuleEvaluator filterNumericRuleEvaluator)
            : base(filterNumericRuleEvaluator)
        {
        }

        protected FilterNumericRuleEvaluator()
            : base((DB.APIObject)null)
        {
        }

        public DB.FilterNumericRuleEvaluator RvtFilterNumericRuleEvaluator => (DB.FilterNumericRuleEvaluator)RvtAPIObject;

        public bool IsValidObject => RvtFilterNumericRuleEvaluator.IsValidObject;

        public bool Evaluate(int p0, int p1) => RvtFilterNumericRuleEvaluator.Evaluate(p0, p1);

        public bool Evaluate(double p0, double p1, double p2) => RvtFilterNumericRuleEvaluator.Evaluate(p0, p1, p2);
    }
}
