/*
 * Extends BaseDeductionCalculator with a public helper that totals the area of the planar faces in
 * a face list. Derived calculators can call it on faces taken from a solid or element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    public class BaseLouTiDeductionCalculator:BaseDeductionCalculator
    {
        public double GetTheAreaFromFaceCollection(IList<IFace> arr)
        {
            // Only faces that also implement IPlanarFace are counted, and other faces are dropped.
            // For example, planar faces of 2.0 and 3.5 plus a curved face of 1.0 give 5.5. An
            // empty list gives 0, and a null list throws from Where.
            return arr.Where(pf => pf is IPlanarFace).Sum(face => face.Area);
        }

        private ISolid sur(IList<IFace> arr, double tk)
        {
            ISolid resultSolid = null;

            resultSolid = arr[0].ExtrudeAlongNormal(tk);
            
            return resultSolid;
        }

        /// <summary>
        /// 组合栏杆扶手和楼梯
        /// </summary>
        public void UnionMonolithicStair(BriraLin.RAC.Core.Calculate.PropertyAdapter.CalculatorOptions model, ISolid item,
            IList<IFace> arr, InterResult interResult)
        {
            throw new ApplicationException();
        }
         
    }
}
