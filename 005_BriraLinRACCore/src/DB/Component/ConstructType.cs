using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>
    /// Plain data holder; no field is validated or defaulted here.
    /// </summary>
    public class ConstructType
    {
        public ConstructTypeID TypeId { get; set; }
        public ComponentType ComponentId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public SysType SysType { get; set; }

        /// <summary>
        /// The construct type's parameter expressions by property code; null for a code without one.
        /// </summary>
        public System.Collections.Specialized.StringDictionary ParameterExpr { get; } = new System.Collections.Specialized.StringDictionary();

        /// <summary>The foundation kinds (独基, 筏板, 坑基, 条基) a bedding is laid under.</summary>
        public static readonly ConstructType IsIndependentFoundation = new ConstructType { ComponentId = ComponentType.DuJiChengTai, Name = "独基" };
        public static readonly ConstructType IsSlab = new ConstructType { ComponentId = ComponentType.FaBan, Name = "筏板" };
        public static readonly ConstructType IsPitFoundation = new ConstructType { ComponentId = ComponentType.KengJi, Name = "坑基" };
        public static readonly ConstructType IsStripFooting = new ConstructType { ComponentId = ComponentType.TiaoJiJiChuLiang, Name = "条基" };

        public override string ToString()
        {
            return Name;
        }
    }
}
