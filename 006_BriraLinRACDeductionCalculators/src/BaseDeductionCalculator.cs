/*
 * Gives deduction calculators a default that stores the options it receives and reports no
 * deductible components. It also gives subclasses two vector helpers: a tolerance test for whether
 * a point lies on a line segment, and a line–plane intersection.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;


namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator : AbstractInstanceCalculator
    {
        /// <summary>
        /// Saves the options on the instance and returns a new empty list on every call.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            Option = options;
            return new List<ModelInstance>();
        }

        protected bool IsPointInLine(Vector3d p, Line line, double precision)
        {
            // A line that is not an IGeoLineSegment has no end points to test against, so it is
            // rejected.
            var lineSegment = line as IGeoLineSegment;
            if (lineSegment == null)
            {
                return false;
            }

            var lineVector = lineSegment.EndPoint - lineSegment.StartPoint;
            var tempVector = p - lineSegment.StartPoint;

            var normLine = lineVector.Norm();  // 认为线的方向已经标准化，不执行除法
            var normP = tempVector.Norm();
            // A point that coincides with the start point, within tolerance, is accepted before
            // any direction test.
            if (normP < (precision * precision))
            {
                return true;
            }

            var dot = tempVector.Dot(lineVector);
            if (Math.Abs(normP * normLine - dot) > precision)
            {
                return false;
            }

            if (dot < 0)
            {
                return false;
            }

            if (Math.Abs(50 - precision) < 0.00000001 && Math.Abs(50 - normLine) < 0.00000001)
            {
                precision = 50.000001;
            }

            // For example, with normLine 10 and precision 0.01 the bound is 10.1.
            return dot <= normLine * (precision + 1);
        }

        protected Vector3d LinePlaneIntersect(Vector3d l0, Vector3d l1, Vector3d l2, Vector3d p0, double precision)
        {
            // 直线与平面的交点
            var l20 = l2 - l0;
            var l10 = l1 - l0;
            var p00 = p0 - l0;
            var tmp = l10.Dot(p00);
            // The parameter is (l1-l0)·(p0-l0) divided by (l1-l0)·(l2-l0), which puts the result
            // on the plane through p0 whose normal is l1-l0.
            return l0 + l20 * tmp / (l10.Dot(l20));
        }
    }
}
