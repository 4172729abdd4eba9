/*
 * Filters NSACALCD deduction candidates and sets their count. GetDeductComponents takes the base
 * list and drops GroupInstance entries whose Resource is not marked IsForParts. DedcutCompoent
 * writes One, or the relative data's Rkdx value, and skips Rkdx and Rkdg parameter objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.NSACALCD, "NSACALCD")]
    public class QiangNsacalcdCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        #region 扣构件
        /// <summary>
        /// 基础扣减所有构件(每个模型必实现)
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var modelList = base.GetDeductComponents(i);
            var models = new List<ModelInstance>();
            foreach (ModelInstance m in modelList)
            {
                // The exact full-name match means a subclass of GroupInstance is not filtered and
                // is kept like any other model.
                if (m.GetType().FullName.Equals("BriraLin.RAC.Core.DB.Component.Instances.GroupInstance"))
                {
                    // Only groups with IsForParts true pass, and the new list keeps the base
                    // list's order.
                    if (((object)m as GroupInstance).Resource.IsForParts == true)
                        models.Add(m);
                }
                else
                    models.Add(m);
            }
            return models;
        }
        #endregion

        #region 扣工程量
        /// <summary>
        /// 基础扣减所有构件(每个模型必实现)
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Rkdx and Rkdg parameter objects return early and leave o.Value as the caller set it.
            if (i.OperationObject != null && i.OperationObject.ParameterSource != null && (i.OperationObject.ParameterSource.Attribute == Constants.GeometryProperty.Rkdx || i.OperationObject.ParameterSource.Attribute == Constants.GeometryProperty.Rkdg))
                return;
            //基材数量
            o.Value = Constants.Numerical.One;
            if (i.Component.Relative != null)
            {
                var data = i.ModelSource.GetRelativeData(i.Component, i.Component.Relative.Id);
                if (data != null)
                {
                    var find = data.DataDetails.FirstOrDefault(d => d.Attribute == Constants.GeometryProperty.Rkdx);
                    // With a relative whose data has a non-null Rkdx entry, the first such value
                    // replaces One; for example, Rkdx "3" gives 3.
                    if (find != null && find.Value != null)
                        o.Value = Convert.ToDouble(find.Value);
                }
            }
        }
        #endregion
    }
    #endregion
}
