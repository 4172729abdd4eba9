/*
 * Exported as "WFEKYDV" and overriding only GetDeductComponents. It returns null unless a room
 * instance with a non-null boundary is supplied. Otherwise it returns first-ghost-group instances
 * sharing this instance's main type code, with a different Id and a "DWQHD" of exactly 35.
 * Instances carrying the default outer-wall category are left out.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Categories;
using BriraLin.RAC.Core.DB.Model;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MRRNMC, "WFEKYDV")]
    public class QiangMianWfekydvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            ModelInstance modelInstance = i.DebectInstance;
            ModelInstance roomInstance = i.RoomInstance;

            //千万不能每个墙都相同了
            if (roomInstance != null && roomInstance.Boundary.Value != null)
            {
                var customExternalInstances =
                    modelInstance.RecentGhostCompoents.Values[0].Where(tmp =>
                        //包含被扣减底模
                        tmp.Categories.Contains(modelInstance.MainType.Code) &&
                        //不同id
                        tmp.Id != modelInstance.Id
                        && tmp.Properties.Get<double>("DWQHD") == 35
                        &&
                        //墙体构件以外的墙体
                        !tmp.Categories.Contains(GeomechanicsUtilities.DefaultOuterWallCategoryOfFloorDeduct));

                return customExternalInstances.ToList();
            }
            return null;
        }
    }
}
