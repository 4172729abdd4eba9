using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators.ZhuCalculators;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    /// <summary>The names of the stair deductions' values on a result.</summary>
    public static class DeductionResultFields
    {
        public const string SUM = "SUM";
        public const string SBDBBS = "SBDBBS";
        public const string SBDBBSBD = "SBDBBSBD";
        public const string SBDBBSBDBLS = "SBDBBSBDBLS";
        public const string SBDBBSBDBLSBD = "SBDBBSBDBLSBD";
        public const string STBLSD = "STBLSD";
        public const string STBLTS = "STBLTS";
        public const string STBLTSBD = "STBLTSBD";
        public const string STBLTSBDBLSD = "STBLTSBDBLSD";
    }

    /// <summary>A component meeting the stair, with the plaster volume it carries (its named value HuashuiVolume).</summary>
    public abstract class StairComponentData
    {
        internal abstract ComponentType Kind { get; }

        internal ModelInstance Component { get; set; }

        public double HuashuiVolume
        {
            get { return Component.GetNamedNumber("HuashuiVolume"); }
        }
    }

    public class FloorData : StairComponentData
    {
        internal override ComponentType Kind { get { return ComponentType.DiMian; } }

        /// <summary>Whether the floor slopes (its named value IsSlope is not 0).</summary>
        public bool isSlopeType
        {
            get { return Component.GetNamedNumber("IsSlope") != 0.0; }
        }
    }

    public class CeilingData : StairComponentData
    {
        internal override ComponentType Kind { get { return ComponentType.TianPeng; } }
    }

    public class WallData : StairComponentData
    {
        internal override ComponentType Kind { get { return ComponentType.Qiang; } }
    }

    /// <summary>The stair deductions' values on a result and the components meeting its instance.</summary>
    public static class StairResultData
    {
        /// <summary>The value recorded on the result under the name; false when there is none.</summary>
        public static bool TryGetSum(this InterResult result, string name, out double value)
        {
            var recorded = result[name] as double?;
            value = recorded ?? 0.0;
            return recorded.HasValue;
        }

        public static void SetDeductionData(this InterResult result, string name, double value)
        {
            result[name] = value;
        }

        /// <summary>The components of T's kind meeting the result's instance.</summary>
        public static IList<T> GetComponentDatas<T>(this InterResult result) where T : StairComponentData, new()
        {
            var kind = new T().Kind;
            return CurrentModel.GetIntersectComponents(result.Instance).Where(c => c.ComponentType == kind)
                .Select(c => new T { Component = c }).ToList();
        }
    }

    /// <summary>Logs a stair deduction's failures.</summary>
    public static class Logger
    {
        public static void LogError(Exception exception, string source)
        {
            AlbezaLogger.Error(exception, source);
        }
    }
}
