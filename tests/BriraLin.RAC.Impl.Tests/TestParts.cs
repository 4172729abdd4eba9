using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;
using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.ApplicationServices;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Impl.Tests
{
    /// <summary>
    /// What the calculators of one container saw: the instances in the order they were calculated.
    /// </summary>
    [Export]
    public class CalculationLog
    {
        public ConcurrentQueue<string> Calculated { get; } = new ConcurrentQueue<string>();

        /// <summary>
        /// The instance whose first calculation fails a boolean operation (recorded, no result).
        /// </summary>
        public string FailBooleanOnce { get; set; }

        /// <summary>
        /// The instance whose every calculation fails a boolean operation (recorded, result kept).
        /// </summary>
        public string FailBooleanAlways { get; set; }

        /// <summary>
        /// The instance at which the calculator cancels the calculation.
        /// </summary>
        public string CancelAt { get; set; }

        public int Count(string name) => Calculated.Count(n => n == name);
    }

    /// <summary>
    /// The length of an instance: 1 more each time it is calculated; stands for the wall, column
    /// and slab calculators, which read the instance's geometry.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "L")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LengthCalculator : IInitializationCalculator
    {
        [Import] internal CalculationLog Log { get; set; }
        [Import] internal IBooleanFailedSolidManager BooleanFailedSolidManager { get; set; }
        [Import] internal ICalculationManager CalculationManager { get; set; }

        public InterResult Calculate(CalculatorOptions args)
        {
            var name = args.ModelInstance.Name;
            Log.Calculated.Enqueue(name);
            if (name == Log.CancelAt)
                CalculationManager.Cancel();
            if (name == Log.FailBooleanAlways || (name == Log.FailBooleanOnce && Log.Count(name) == 1))
            {
                BooleanFailedSolidManager.Solids[args.ModelInstance] = new List<ISolid>();
                if (name == Log.FailBooleanOnce)
                    throw new InvalidOperationException("boolean failed");
            }
            return new InterResult(Log.Count(name));
        }
    }

    /// <summary>
    /// The openings in the wall take 0.25 off the length, times the deduction rule's factor.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "KL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class OpeningDeductionCalculator : IDeductionCalculator
    {
        public IList<ModelInstance> GetDeductComponents(CalculatorOptions args) => new List<ModelInstance>();

        public void DedcutCompoent(CalculatorOptions args, InterResult interResult) => interResult.Value -= 0.25 * args.DeductionRuleItem.RationRuleVal;
    }

    /// <summary>
    /// Puts the instance named "first" before the others of its type.
    /// </summary>
    [Export(typeof(IPriorityJudger))]
    public class NamePriorityJudger : IPriorityJudger
    {
        public PriorityEnum Priority => PriorityEnum.First;

        public int Judge(ModelInstance modelInstance1, ModelInstance modelInstance2)
            => modelInstance1.Name == "first" ? 1 : modelInstance2.Name == "first" ? -1 : 0;
    }

    /// <summary>
    /// Pile table: volume = count x length x width x thickness of the table's values.
    /// </summary>
    [ComponentExport(typeof(ITableCalculator), ComponentType.ZhuangJi, "V")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PileVolumeCalculator : ITableCalculator
    {
        public AnalysisProperty Calculate(TableInstance tableInstance, CalculatorOptions args)
            => new AnalysisProperty { Value = tableInstance.TableCount * 10 * 0.5 * 0.5 };
    }

    /// <summary>
    /// Instances without elements have no solids.
    /// </summary>
    [Export(typeof(IGeometryManager))]
    public class NoSolidGeometryManager : IGeometryManager
    {
        public bool IsCanceled { get; set; }
        public IDictionary<Guid, IList<AnalysisPropertyInterSolids>> SolidsForIntersection { get; } = new Dictionary<Guid, IList<AnalysisPropertyInterSolids>>();
        public IList<ISolid> GetSolidsSetForIntersection(ModelInstance modelInstance) => new List<ISolid>();
        public IBaseGeometry GetGeometry(ModelInstance modelInstance) => null;
        public void RemoveGeometry(ModelInstance modelInstance) { }
        public bool AnalysisGeometryWithProgress(IDictionary<ComponentType, IList<ModelInstance>> modelInstances, Action<int, int, string, string> action = null, Timers timers = null) => true;
        public void Clear() => SolidsForIntersection.Clear();
        public IList<ISolid> GetModelInstanceSolids(Guid modelInstanceId, IRevitModel revitModel) => new List<ISolid>();
        public IList<IFace> GetModelInstanceFaces(Guid modelInstanceId, IRevitModel revitModel) => new List<IFace>();
        public string GetSsbh(ModelInstance modelInstance) => throw new NotSupportedException();
        public string GetSgwz(ModelInstance modelInstance) => throw new NotSupportedException();
        public string GetSgcl(ModelInstance modelInstance) => throw new NotSupportedException();
        public double GetSsqh(ModelInstance modelInstance) => throw new NotSupportedException();
        public string GetCcms(IFace face) => throw new NotSupportedException();
        public string GetFaceShape(IFace face) => throw new NotSupportedException();
        public bool IsConcrete(ModelInstance modelInstance) => throw new NotSupportedException();
        public bool IsKuangJiaLiang(ModelInstance modelInstance) => throw new NotSupportedException();
        public double GetLength(IEdge edge) => throw new NotSupportedException();
    }
}
