using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.CalculateEngine;

namespace BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures.ViewModels
{
    /// <summary>
    /// The failure window's model: the components' solids whose Boolean operation failed in the
    /// last calculation, as the failed-solid manager keeps them.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class FailuresViewModel
    {
        private readonly IBooleanFailedSolidManager booleanFailedSolidManager;

        [ImportingConstructor]
        public FailuresViewModel(IBooleanFailedSolidManager bfsManager)
        {
            booleanFailedSolidManager = bfsManager;
            FailureItems = new List<FailureItemViewModel>();
        }

        /// <summary>
        /// One row per failed solid, to export.
        /// </summary>
        public IList<FailureItemViewModel> FailureItems { get; private set; }

        /// <summary>
        /// Rebuilds the rows from the manager's list of failed solids (its Initialize makes it): the
        /// file a solid exports to is named after its component, in the manager's export format
        /// (SAT); the operation is the one recorded for the solid (Difference, Intersect, Union).
        /// </summary>
        public void UpdateFailedSolids()
        {
            FailureItems.Clear();
            foreach (var failed in booleanFailedSolidManager.PrefferedElementSolidFailed)
            {
                var operation = booleanFailedSolidManager.BooleanOperationsInfos.Values
                    .FirstOrDefault(info => ReferenceEquals(info.Current, failed.BooleanFailedSolid.Volume));
                FailureItems.Add(new FailureItemViewModel
                {
                    FileName = failed.ModelInstance.Name + "." + FileFormat.Sat.ToString().ToLowerInvariant(),
                    BooleanType = operation == null ? string.Empty : operation.Type.ToString()
                });
            }
        }
    }
}
