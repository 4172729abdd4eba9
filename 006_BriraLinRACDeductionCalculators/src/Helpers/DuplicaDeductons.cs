/*
 * Builds a host's deduction list from the components the current model's intersect manager reports
 * for it, skipping nulls, the host itself and anything matching a component already kept. The four
 * public entry points all delegate to one routine, so they return the same list for the same
 * options. The model is looked up through the MEF container on every call.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Framework
{
    /// <summary>
    /// 空格（房间）地面的扣减构件：与地面相交的构件，去掉重复的（同一构件，或同一 Revit 图元
    /// 映射出的多个构件只留第一个），使一处不被扣两次。
    /// </summary>
    public static class DuplicaDeductons
    {
        /// <summary>
        /// None of the four wrappers adds filtering of its own.
        /// </summary>
        public static IList<ModelInstance> RemoveKmktqvDuplicatedData(CalculatorOptions i)
        {
            return RemoveDuplicatedData(i);
        }

        public static IList<ModelInstance> RemoveKmkqvDuplicatedData(CalculatorOptions i)
        {
            return RemoveDuplicatedData(i);
        }

        public static IList<ModelInstance> RemoveKmktcqvDuplicatedData(CalculatorOptions i)
        {
            return RemoveDuplicatedData(i);
        }

        public static IList<ModelInstance> RemoveKmkbjqvDuplicatedData(CalculatorOptions i)
        {
            return RemoveDuplicatedData(i);
        }

        private static IList<ModelInstance> RemoveDuplicatedData(CalculatorOptions i)
        {
            var host = i == null ? null : i.BaseComponent;
            // Any link in the chain from container to intersect manager may be null, and a missing
            // link gives an empty list rather than an exception.
            var modelManager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = modelManager == null ? null : modelManager.CurrentModel;
            var manager = model == null ? null : model.IntersectComponentManager;
            var result = new List<ModelInstance>();
            if (host == null || manager == null)
            {
                return result;
            }
            foreach (var component in manager.GetIntersectComponents(host) ?? new List<ModelInstance>())
            {
                // The first occurrence is kept and later matches are dropped, so input order
                // decides which duplicate survives. Each check rescans the result, so the cost
                // grows with the square of the count.
                if (component == null || component.Id == host.Id || result.Any(c => IsSame(c, component)))
                {
                    continue;
                }
                result.Add(component);
            }
            return result;
        }

        private static bool IsSame(ModelInstance a, ModelInstance b)
        {
            // Components match on equal Id, on a shared RvtId that is not empty, or when both wrap
            // Revit elements with the same integer id. For example, two instances mapped from
            // element 1201 count as one. The emptiness test stops components without an RvtId from
            // all matching each other.
            return a.Id == b.Id
                   || (!string.IsNullOrEmpty(a.RvtId) && a.RvtId == b.RvtId)
                   || (a.Instance != null && b.Instance != null && a.Instance.Id.IntegerValue == b.Instance.Id.IntegerValue);
        }
    }
}
