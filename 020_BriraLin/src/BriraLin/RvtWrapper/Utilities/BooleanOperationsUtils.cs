using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Rvt = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.Utilities
{
    /// <summary>
    /// Boolean operations of solids through the host. A failed operation raises
    /// BooleanOperationsFailed and then throws, or gives null when RemoveBooleanFailure is set;
    /// with IsRememberFailed a pair of solids that failed once is not tried again. One instance
    /// serves the container, so every caller's failures reach whoever listens (the calculation
    /// engine records them).
    /// </summary>
    [Export(typeof(IBooleanOperationsUtils))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class BooleanOperationsUtils : IBooleanOperationsUtils
    {
        private readonly HashSet<Tuple<object, object, BooleanOperationsType>> failed = new HashSet<Tuple<object, object, BooleanOperationsType>>();

        public event Action<ISolid, ISolid, BooleanOperationsType> BooleanOperationsFailed;

        public bool RemoveBooleanFailure { get; set; }

        public bool IsRememberFailed { get; set; }

        public ISolid ExecuteBooleanOperation(ISolid solid1, ISolid solid2, BooleanOperationsType type)
        {
            return Execute(solid1, solid2, type, (a, b) => Utils.Wrap<ISolid>(Rvt.BooleanOperationsUtils.ExecuteBooleanOperation(a, b, (Rvt.BooleanOperationsType)type)));
        }

        public void ExecuteBooleanOperationModifyingOriginalSolid(ISolid solid1, ISolid solid2, BooleanOperationsType type)
        {
            Execute(solid1, solid2, type, (a, b) =>
            {
                Rvt.BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(a, b, (Rvt.BooleanOperationsType)type);
                return solid1;
            });
        }

        private ISolid Execute(ISolid solid1, ISolid solid2, BooleanOperationsType type, Func<Rvt.Solid, Rvt.Solid, ISolid> operation)
        {
            var rvtSolid1 = (Rvt.Solid)Convert.getRevitObject(solid1);
            var rvtSolid2 = (Rvt.Solid)Convert.getRevitObject(solid2);
            var key = Tuple.Create((object)rvtSolid1, (object)rvtSolid2, type);
            try
            {
                if (IsRememberFailed && failed.Contains(key))
                {
                    throw new Autodesk.Revit.Exceptions.InvalidOperationException("The Boolean operation failed before.");
                }
                return operation(rvtSolid1, rvtSolid2);
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException)
            {
                if (IsRememberFailed)
                {
                    failed.Add(key);
                }
                BooleanOperationsFailed?.Invoke(solid1, solid2, type);
                if (RemoveBooleanFailure)
                {
                    return null;
                }
                throw;
            }
        }
    }
}
