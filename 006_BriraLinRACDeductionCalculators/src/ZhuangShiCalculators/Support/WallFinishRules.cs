using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Rules;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The names under which the wall-finish deductions record what they take off.
    /// </summary>
    public static class CalType
    {
        public const string QM_KC_MBWFQQ = "QM_KC_MBWFQQ";
        public const string QM_KC_KCTJXJG = "QM_KC_KCTJXJG";
        public const string QM_KCTZMMSDSB = "QM_KCTZMMSDSB";
        public const string QM_INNER_KCTZMMSDSB = "QM_INNER_KCTZMMSDSB";
        public const string QM_DXWFTJX_TJXTJ = "QM_DXWFTJX_TJXTJ";
        public const string QM_MNWF_GZ = "QM_MNWF_GZ";
        public const string KWQM_KCTZMMSDSB = "KWQM_KCTZMMSDSB";
        public const string MN_KQMAZ = "MN_KQMAZ";
        public const string MN_KQMLV = "MN_KQMLV";
    }

    /// <summary>
    /// A component seen as one kind of part (a wall, a wall finish, a skirting ...): it fits the
    /// components of that kind and reads their measures.
    /// </summary>
    public abstract class ComponentView
    {
        public ModelInstance Instance { get; internal set; }

        /// <summary>Whether the component is of this view's kind.</summary>
        protected internal abstract bool Fits(ModelInstance instance);
    }

    /// <summary>A wall.</summary>
    public class WallInstance : ComponentView
    {
        /// <summary>The kind of the wall (its component type).</summary>
        public ComponentType WallType
        {
            get { return Instance.ComponentType; }
        }

        protected internal override bool Fits(ModelInstance instance)
        {
            return instance.ComponentType == ComponentType.Qiang;
        }
    }

    /// <summary>A wall finish: its height inside the room and the thickness of its layers, in mm.</summary>
    public class QiangMianWfInstance : ComponentView
    {
        /// <summary>The height of the finish (the vertical extent of its face).</summary>
        public double InteriorHeight
        {
            get { return Instance.FaceHeight; }
        }

        /// <summary>The thickness of the first layer (its named value ThicknessLayer1).</summary>
        public double ThicknessLayer1
        {
            get { return Instance.GetNamedNumber("ThicknessLayer1"); }
        }

        /// <summary>The thickness of the second layer (its named value ThicknessLayer2).</summary>
        public double ThicknessLayer2
        {
            get { return Instance.GetNamedNumber("ThicknessLayer2"); }
        }

        /// <summary>The thickness of the finish.</summary>
        public double Thickness
        {
            get { return Instance.Thickness; }
        }

        protected internal override bool Fits(ModelInstance instance)
        {
            return instance.ComponentType == ComponentType.QiangMian;
        }
    }

    /// <summary>A skirting: its height in mm.</summary>
    public class TiJiaoXianInstance : ComponentView
    {
        public double Height
        {
            get { return Instance.Height; }
        }

        protected internal override bool Fits(ModelInstance instance)
        {
            return instance.ComponentType == ComponentType.TiJiao;
        }
    }

    /// <summary>A wall finish and the finish area deducted from it (its named value XDeductedZhuangShiArea).</summary>
    public class ZhuangShiQiangMianInstance : ComponentView
    {
        public double XDeductedZhuangShiArea
        {
            get { return Instance.GetNamedNumber("XDeductedZhuangShiArea"); }
        }

        protected internal override bool Fits(ModelInstance instance)
        {
            return instance.ComponentType == ComponentType.QiangMian;
        }
    }

    /// <summary>A wall finish of the green (render-and-paint) kind: the same measures as any wall finish.</summary>
    public class ZhuangShiQiangMianLvCzfcInstance : ZhuangShiQiangMianInstance
    {
    }

    /// <summary>
    /// The kinds of part a component is, the finish on it, and the deductions recorded on a result.
    /// </summary>
    public static class WallFinishExtensions
    {
        /// <summary>The component as a view of kind T: one view when it is of that kind, none else.</summary>
        public static IEnumerable<T> GetByType<T>(this ModelInstance instance) where T : ComponentView, new()
        {
            var view = new T { Instance = instance };
            if (instance != null && view.Fits(instance))
            {
                yield return view;
            }
        }

        /// <summary>
        /// The component type (as a number) of the finish of the component: a finish is its own,
        /// any other component the type of the first wall finish meeting it (0 without one).
        /// </summary>
        public static int GetFinishComponentType(this ModelInstance instance)
        {
            if (instance == null)
            {
                return 0;
            }
            if (WallLayerPropertyInfo.GetComponentTypes().Contains(instance.ComponentType))
            {
                return (int)instance.ComponentType;
            }
            var finish = CurrentModel.GetIntersectComponents(instance)
                .FirstOrDefault(c => WallLayerPropertyInfo.GetComponentTypes().Contains(c.ComponentType));
            return finish == null ? 0 : (int)finish.ComponentType;
        }

        /// <summary>
        /// The component type (as a number) of the skirting deducted from the finish: a skirting
        /// meeting it (0 without one).
        /// </summary>
        public static int GetKcTjxComponentType(this ModelInstance instance)
        {
            var skirting = CurrentModel.GetIntersectComponents(instance).FirstOrDefault(c => c.ComponentType == ComponentType.TiJiao);
            return skirting == null ? 0 : (int)skirting.ComponentType;
        }

        /// <summary>Takes the amount off the result and adds it to what is recorded under the name.</summary>
        public static void AppendDeduct(this InterResult result, string name, double value)
        {
            if (result == null)
            {
                return;
            }
            result.Value -= value;
            result.DeductMode = DeductMode.Deduction;
            result[name] = result.Data[name] + value;
        }

        /// <summary>
        /// Takes the amount off the result as the share of the part keyed by key (an opening's
        /// area), recorded under the name and under the name with the key.
        /// </summary>
        public static void AppendDeduct(this InterResult result, string name, double key, double value)
        {
            if (result == null)
            {
                return;
            }
            result.AppendDeduct(name, value);
            var keyed = name + "_" + key;
            result[keyed] = result.Data[keyed] + value;
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Rules
{
    /// <summary>
    /// The component types of the finish layers of a wall.
    /// </summary>
    public static class WallLayerPropertyInfo
    {
        private static readonly ComponentType[] Types = { ComponentType.QiangMian, ComponentType.QiangQun, ComponentType.TiJiao };

        public static IList<ComponentType> GetComponentTypes()
        {
            return Types.ToList();
        }
    }

    /// <summary>
    /// Whether a wall is finished: by a finish component on it, or by a finish layer of its type.
    /// </summary>
    public static class WallPropertyHelps
    {
        /// <summary>A wall finish meets the wall.</summary>
        public static bool HasFinishByWall(ModelInstance wall)
        {
            return CurrentModel.GetIntersectComponents(wall).Any(c => c.ComponentType == ComponentType.QiangMian);
        }

        /// <summary>The wall's type has a finish layer (a layer of the Finish1 or Finish2 function).</summary>
        public static bool HasFinishByFinishLayer(ModelInstance wall)
        {
            var type = wall == null || wall.IWall == null ? null : wall.IWall.WallType;
            var structure = type == null ? null : type.GetCompoundStructure();
            return structure != null && structure.GetLayers().Any(l =>
                l.Function == MaterialFunctionAssignment.Finish1 || l.Function == MaterialFunctionAssignment.Finish2);
        }
    }
}
