using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Instances.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The wall-skirt parameter deductions: the names of the parameters they read and write, the
    /// parameter adapters of the components of a kind around the finish.
    /// </summary>
    public partial class BaseZhuangShiDeductionCalculator
    {
        protected const string DEDUCT_JCBS_PARAM = "DEDUCT_JCBS_PARAM";
        protected const string DEDUCT_PERIMETER = "DEDUCT_PERIMETER";
        protected const string DEDUCT_VOLUME = "DEDUCT_VOLUME";
        protected const string DKDJ = "DKDJ";
        protected const string DKHJTJC = "DKHJTJC";
        protected const string GDL = "GDL";
        protected const string JCBS = "JCBS";
        protected const string KJYTJ = "KJYTJ";
        protected const string KJ_LENGTH = "KJ_LENGTH";
        protected const string KJ_PERIMETER = "KJ_PERIMETER";
        protected const string KJ_WIDTH = "KJ_WIDTH";
        protected const string KWQKODJTJC = "KWQKODJTJC";
        protected const string LJ = "LJ";
        protected const string MJTJ = "MJTJ";
        protected const string PCCID = "PCCID";
        protected const string QTYDJ = "QTYDJ";
        protected const string SHEJIGD = "SHEJIGD";
        protected const string SHEJIHD = "SHEJIHD";
        protected const string UNIT_DK_COUNT = "UNIT_DK_COUNT";

        /// <summary>The parameter adapters of the components of the kind that meet the instance.</summary>
        protected IEnumerable<DirectParamsAdapter> FindAdapters(int componentType, ModelInstance instance)
        {
            return CurrentModel.GetIntersectComponents(instance).Where(c => (int)c.ComponentType == componentType)
                .Select(c => new DirectParamsAdapter(c));
        }

        /// <summary>The adapter of the first component of the kind that meets the instance (an empty one without).</summary>
        protected DirectParamsAdapter FindAdapterAndConversion(int componentType, ModelInstance instance)
        {
            return FindAdapters(componentType, instance).FirstOrDefault() ?? new DirectParamsAdapter(null);
        }

        /// <summary>How many skirt parts around the finish have a parent (a PCCID).</summary>
        protected int CountPccidJcbsWithJY()
        {
            return SkirtParts().Count(HasParent);
        }

        /// <summary>How many skirt parts around the finish have no parent (no PCCID).</summary>
        protected int CountNoPccidJcbsWithoutJY(double area)
        {
            return SkirtParts().Count(a => !HasParent(a));
        }

        private IEnumerable<DirectParamsAdapter> SkirtParts()
        {
            var host = Option == null ? null : Option.BaseComponent;
            return FindAdapters(Core.DB.Database.ComponentType.SJ_ZQN, host).ToList();
        }

        private static bool HasParent(DirectParamsAdapter adapter)
        {
            string ccid;
            return adapter.TryGetProperty(PCCID, out ccid) && !string.IsNullOrEmpty(ccid);
        }
    }
}

namespace BriraLin.RAC.Core.DB
{
    /// <summary>
    /// The component kinds as the project database numbers them.
    /// </summary>
    public static class Database
    {
        public static class ComponentType
        {
            /// <summary>The designed wall skirt (墙裙).</summary>
            public const int SJ_ZQN = (int)Component.Types.ComponentType.QiangQun;
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances.PropertyAdapter
{
    /// <summary>
    /// A component's parameters read directly: its named values (calculated results, else its
    /// element's parameters).
    /// </summary>
    public class DirectParamsAdapter
    {
        private readonly ModelInstance _instance;

        public DirectParamsAdapter(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The named parameter as T; false when absent or not convertible.</summary>
        public bool TryGetProperty<T>(string name, out T value)
        {
            value = default(T);
            var raw = _instance == null ? null : _instance.GetNamedValue(name);
            if (raw == null)
            {
                return false;
            }
            try
            {
                value = raw is T ? (T)raw : (T)System.Convert.ChangeType(raw, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch (System.Exception e) when (e is System.InvalidCastException || e is System.FormatException || e is System.OverflowException)
            {
                return false;
            }
        }
    }

    public static class DirectParamsAdapterExtensions
    {
        /// <summary>The instance's parameter adapter.</summary>
        public static object GetAdapter(this ModelInstance instance)
        {
            return new DirectParamsAdapter(instance);
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Types.Property
{
    /// <summary>The names of the parameters every calculation reads.</summary>
    public static class CommonCalculateParamNames
    {
        public const string COMMON_PARAM_KJYTJ = "KJYTJ";
    }
}
