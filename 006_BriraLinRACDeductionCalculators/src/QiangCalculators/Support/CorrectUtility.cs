using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>Which side of the walls a correction is for.</summary>
    public enum CorrectionTarget
    {
        NeiQiang,
        WaiQiang
    }

    /// <summary>The finish layers of a wall: on its inner side, on its outer side.</summary>
    public enum InterType
    {
        NeiHouZhuangShi,
        WaiHouZhuangShi
    }

    /// <summary>The names of the wall's finish layers and their materials.</summary>
    public static class TypeInName
    {
        public const string 内侧抹灰 = "内侧抹灰";
        public const string 外侧抹灰 = "外侧抹灰";
        public const string 内侧腻子 = "内侧腻子";
        public const string 内侧涂料 = "内侧涂料";
        public const string M20水泥砂浆 = "M20水泥砂浆";
        public const string 耐水腻子 = "耐水腻子";
        public const string PPG水晶白防水涂料 = "PPG水晶白防水涂料";
    }

    /// <summary>The walls a column's finish corrections go over.</summary>
    public static partial class CorrectUtility
    {
        /// <summary>
        /// The walls of the kind meeting the component being calculated (the branches the correction
        /// for the target side goes over); when the options name the wall being deducted, that one.
        /// </summary>
        public static IList<ModelInstance> GetFenzhiInstances(CorrectionTarget target, ComponentType type, CalculatorOptions i)
        {
            var walls = i.DeductComponent != null ? new List<ModelInstance> { i.DeductComponent } : CurrentModel.GetIntersectComponents(i.BaseComponent);
            return walls.Where(c => c.ComponentType == type).ToList();
        }

        /// <summary>Whether the wall has a finish on its outer side (its WaiHouZhuangShi value is not 0).</summary>
        public static bool IsExsitWaiHouZhuangShi(ModelInstance wall)
        {
            return wall.GetNamedNumber("WaiHouZhuangShi") != 0.0;
        }
    }

    public partial class BaseQiangCalculator
    {
        /// <summary>
        /// The result less what the wall takes out of the result's component, recorded under the
        /// wall's finish layer on that side and its material.
        /// </summary>
        protected void DedcutCompoent(ModelInstance wall, InterType side, string layerName, string materialName, InterResult o)
        {
            var host = o == null ? null : o.Instance;
            if (host == null || wall == null)
            {
                return;
            }
            DeductionDicVal(side + "/" + layerName + "/" + materialName, GetDeductVolume(host, wall), o);
        }
    }
}
