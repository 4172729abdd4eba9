using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    /// <summary>
    /// A bay window property: the component's value (parameter or result) of its name.
    /// </summary>
    public class PropertyItemType
    {
        public PropertyItemType(string propName)
        {
            PropName = propName;
        }

        public string PropName { get; private set; }

        public override string ToString()
        {
            return PropName;
        }
    }

    /// <summary>
    /// InheritAlways takes a parent's value where the component has none; DifferenceInherit only the component's.
    /// </summary>
    public enum enCoverMode
    {
        InheritAlways,
        DifferenceInherit
    }

    /// <summary>
    /// The bay window's properties, by part; PropertyTypeResult names the same ones as written to a result.
    /// </summary>
    public class PropertyType
    {
        public PropertyType()
        {
        }

        private static PropertyItemType P(string name)
        {
            return new PropertyItemType(name);
        }

        /// <summary>Whether net sizes are worked out (JCSXJCCC), and whether that is set (JCSXJCCCHJG).</summary>
        public static readonly PropertyItemType JCSXJCCC = P("JCSXJCCC");
        public static readonly PropertyItemType JCSXJCCCHJG = P("JCSXJCCCHJG");

        /// <summary>The frame kind.</summary>
        public static readonly PropertyItemType Gzfl = P("Gzfl");

        /// <summary>The layer height the part stands on.</summary>
        public static readonly PropertyItemType Cgst = P("Cgst");

        /// <summary>The frame position.</summary>
        public static readonly PropertyItemType Gzwz = P("Gzwz");

        public static class PiaoChuangQt
        {
            public static readonly PropertyItemType QtCpqh = P("QtCpqh");
            public static readonly PropertyItemType QtCc = P("QtCc");
        }

        public static class PiaoChuangVb
        {
            public static readonly PropertyItemType VbKd = P("VbKd");
            public static readonly PropertyItemType VbGd = P("VbGd");
            public static readonly PropertyItemType VbType = P("VbType");
            public static readonly PropertyItemType VbPbghd = P("VbPbghd");
            public static readonly PropertyItemType VbCxfs = P("VbCxfs");
            public static readonly PropertyItemType VbLoubanKd = P("VbLoubanKd");
            public static readonly PropertyItemType VbLoubanHd = P("VbLoubanHd");
            public static readonly PropertyItemType VbLoubanGd = P("VbLoubanGd");

            public static class VbInnerlIntObject
            {
                public static readonly PropertyItemType DesignApp = P("VbDesignApp");
            }
        }

        public static class PiaoChuangUds
        {
            public static readonly PropertyItemType UdsKd = P("UdsKd");
            public static readonly PropertyItemType UdsGd = P("UdsGd");
            public static readonly PropertyItemType UdsType = P("UdsType");
            public static readonly PropertyItemType UdsCxfs = P("UdsCxfs");
            public static readonly PropertyItemType UdsLoubanKd = P("UdsLoubanKd");
            public static readonly PropertyItemType UdsLoubanGd = P("UdsLoubanGd");
            public static readonly PropertyItemType UdsLoubanHd = P("UdsLoubanHd");
            public static readonly PropertyItemType UdsYdgd = P("UdsYdgd");

            public static class UdsInnerlIntObject
            {
                public static readonly PropertyItemType DesignApp = P("UdsDesignApp");
            }
        }

        public static class PiaoChuangDk
        {
            public static readonly PropertyItemType DkKd = P("DkKd");
            public static readonly PropertyItemType DkGd = P("DkGd");
            public static readonly PropertyItemType DkCxfs = P("DkCxfs");
            public static readonly PropertyItemType DkType = P("DkType");
            public static readonly PropertyItemType DkNumType = P("DkNumType");
            public static readonly PropertyItemType DkMinmj = P("DkMinmj");
            public static readonly PropertyItemType DkHdmjltgs = P("DkHdmjltgs");

            public static class DkInnerlIntObject
            {
                public static readonly PropertyItemType DesignApp = P("DkDesignApp");
            }
        }

        public static class PiaoChuangPbg
        {
            public static readonly PropertyItemType PbgHdgc = P("PbgHdgc");
            public static readonly PropertyItemType PbgZzgc = P("PbgZzgc");
            public static readonly PropertyItemType PbgXkjz = P("PbgXkjz");
            public static readonly PropertyItemType PbgZkjz = P("PbgZkjz");
            public static readonly PropertyItemType PbgHdmj = P("PbgHdmj");
            public static readonly PropertyItemType PbgHdhblx = P("PbgHdhblx");
            public static readonly PropertyItemType PbgHdcasxz = P("PbgHdcasxz");
            public static readonly PropertyItemType PbgHdcldhdg = P("PbgHdcldhdg");
            public static readonly PropertyItemType PbgHdcldhd = P("PbgHdcldhd");
            public static readonly PropertyItemType PbgHdcljkd = P("PbgHdcljkd");
            public static readonly PropertyItemType PbgHdcljgd = P("PbgHdcljgd");

            public static class PbgInnerlIntObject
            {
                public static readonly PropertyItemType DesignApp = P("PbgDesignApp");
            }
        }

        public static class PiaoChuangDk3
        {
            public static readonly PropertyItemType Uid = P("Dk3Uid");
        }

        public static class PiaoChuangSscm
        {
            public static readonly PropertyItemType SscmPzfs = P("SscmPzfs");

            public static class SscmInnerlIntObject
            {
                public static readonly PropertyItemType DesignApp = P("SscmDesignApp");
            }
        }

        public static class PiaoChuangSxcm
        {
            public static readonly PropertyItemType SxcmPzfs = P("SxcmPzfs");

            public static class SxcmInnerlIntObject
            {
                public static readonly PropertyItemType DesignApp = P("SxcmDesignApp");
            }
        }
    }

    public class PropertyTypeResult : PropertyType
    {
    }

    /// <summary>
    /// Reading a bay window's properties and writing them to a result.
    /// </summary>
    public static class PiaoChuangPropertyExtensions
    {
        /// <summary>
        /// The component's value of the property (its parent's, up the chain, when it has none and the mode inherits);
        /// null when none has it.
        /// </summary>
        public static object GetPropertyValue(this CalculatorOptions c, PropertyItemType item, enCoverMode mode = enCoverMode.InheritAlways)
        {
            for (var instance = c.Component; instance != null; instance = mode == enCoverMode.InheritAlways ? instance.Parent : null)
            {
                var value = instance.GetNamedValue(item.PropName);
                if (value != null)
                {
                    return value;
                }
            }
            return null;
        }

        /// <summary>
        /// The property's value as the result holds it, else the component's.
        /// </summary>
        public static object GetPropertyValue(this CalculatorOptions c, PropertyItemType item, InterResult result)
        {
            return result[item.PropName] ?? c.GetPropertyValue(item);
        }

        public static void AppendDynamicProp(this InterResult result, PropertyItemType item, object value)
        {
            result[item.PropName] = value;
        }

        /// <summary>
        /// Records a property every bay window part has (frame kind, position, height) in the result.
        /// </summary>
        public static void AppendFixedProp(this InterResult result, PropertyItemType item, object value)
        {
            result[item.PropName] = value;
        }

        /// <summary>
        /// Takes over the other result's values.
        /// </summary>
        public static void Update(this InterResult result, InterResult other)
        {
            foreach (var pair in other)
            {
                result[pair.Key] = pair.Value;
            }
        }
    }
}
