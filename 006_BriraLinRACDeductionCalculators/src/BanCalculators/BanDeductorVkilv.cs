/*
 * Gathers the instances to deduct for one ban by sending a protective-liner command to an external
 * script host through a window handle, then loading each comma-separated ID in the reply via
 * CompFactory. Unparseable tokens and exceptions inside the try become warnings on i.ResultBase.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    ///【扣减构】： 玻璃纤维织物外围体积（V5629 - V5627 ）
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VKILV")]
    public class BanDeductorVkilv : BaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Mmebers

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
          
            List<ModelInstance> deductInstances = new List<ModelInstance>();

            // Created before the try, so a failure building the handle reaches the caller instead
            // of becoming a warning.
            Win32HwndObj hwd = new Win32HwndObj(this.Option.HwndPtr);

            try
            {
                // The request carries the project and ban IDs; project 12 and ban 5 give "=12&=5".
                var res = rac_net.CommunicationWithRhinoScript.SendCommandGetResult
                    (hwd, (uint)RacCommand.R_MENU_PROTECTIVE_LINER, "=" + this.Option.ProjectID + "&=" + this.Option.Ban.ID, false);

                string errorMsg = string.Empty;

                //deductIds :墙体和保护层构件的集合
                string[] deductIds = res.Split(new char[] { ',' });
                foreach (var s in deductIds)
                {
                    int deductId = 0;

                    // An empty reply, or the empty middle token of "3,,7", fails here and adds a
                    // warning, not an instance.
                    if (int.TryParse(s, out deductId))
                    {
                        deductInstances.Add(CompFactory.GetModel(this.Option.ProjectID, deductId));
                    }
                    else
                    {
                        //错误信息，deductId不能转成int
                        i.ResultBase.SetError(CalErrorType.Warning, "GetDeductComponents", s);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, but instances added before it stay in the returned
                // list.
                i.ResultBase.SetError(CalErrorType.Warning, "GetDeductComponents", ex.Message);
            }

            return deductInstances;
        }

        #endregion
    }
}
