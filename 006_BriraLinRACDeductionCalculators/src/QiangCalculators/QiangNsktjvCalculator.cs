/*
 * Narrows the NSKTJV deduction candidates from BaseDeductionCalculator. Plain model instances pass
 * through, and GroupInstance entries stay only when their Resource has IsForParts set to true.
 * Quantity calculation is inherited unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

using System.Collections;
using BriraLin.RvtWrapper;
using Autodesk.Revit;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region 构造
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.NSKTJV, "NSKTJV")]
    public class QiangNsktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        #region 扣构件
        /// <summary>
        /// 基础扣减所有构件(每个模型必实现)
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            IList<ModelInstance> modelList = base.GetDeductComponents(i);

            var models = new List<ModelInstance>();
            foreach(ModelInstance m in modelList)
            {
                // Matching on the exact full type name lets subclasses of GroupInstance skip the
                // IsForParts check.
                if(m.GetType().FullName.Equals("BriraLin.RAC.Core.DB.Component.Instances.GroupInstance"))
                {
                    if (((object)m as GroupInstance).Resource.IsForParts == true)
                        models.Add(m);
                }
                else
                    models.Add(m);
            }
            // The result is a new list in the base list's order; the base list itself is not
            // modified here.
            return models;
        }
        #endregion
    }
    #endregion
}
