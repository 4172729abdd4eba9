/*
 * Computes a bottom area for a door instance. It takes the solid of options.ModelInstance and
 * keeps only its planar faces. It then asks FaceUtil for an area with
 * FaceFinderOrientation.Buttom, rescales that area by GlobalConstants.toSquareMeter, and stores
 * the result on the rule item.
 */
using System;
using System.Linq;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.ParameterCalculators.MenChuangCalculators
{
    /// <summary>
    ///  计算门窗构件的底面积
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Men,  "DMJFF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MenDmjffCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// 获取构件对象，并计算相应参数
        /// </summary>
        /// <param name="projectParameterRuleItem"></param>
        /// <param name="interResult"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public bool Calculate(ProjectParameterRuleItem projectParameterRuleItem, InterResult interResult, CalculatorOptions options)
        {
            ModelInstance modelInstance = options.ModelInstance;
            double modelVolume = options.ModelVolume;
            double modelSolidH = options.ModelSolidH;
            System.Guid modelId = options.ModelID;

            // The faces of the door's or window's solid (none without a solid).
            var faces = modelInstance.GetSolid().Faces;
            // The FaceUtil area is multiplied by this reciprocal, which amounts to dividing it by
            // GlobalConstants.toSquareMeter before it is stored.
            double conversion = 1/GlobalConstants.toSquareMeter;
            // Curved faces are filtered out before the search, so they never contribute. If the
            // solid has no planar face, FaceUtil receives an empty list and the result depends on
            // how it handles that.
            double buttomFaceArea = FaceUtil.GetFaceMaxComponentCountourMaxLoopArea(faces.Where(m => m is IPlanarFace).ToList(), FaceFinderOrientation.Buttom);  //门窗所有面中最底部面的面积
            projectParameterRuleItem.RuleParaValue = buttomFaceArea * conversion;
            // True is returned for every door that gets this far. An exception from GetSolid or
            // FaceUtil propagates to the caller instead of producing false.
            return true;
        }
    }
}
