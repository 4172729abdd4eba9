using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    /// <summary>
    /// Collects model and tool solid pairs from boolean operations, keyed by string, so they can be
    /// exported for inspection.
    /// </summary>
    public interface IBooleanFailedSolidManager
    {
        IDictionary<string, BooleanOperationsInfo> BooleanOperationsInfos { get; }

        void Clear();

        /// <summary>
        /// The instances whose solids failed in a boolean operation, with the solids that failed.
        /// </summary>
        IDictionary<ModelInstance, IList<ISolid>> Solids { get; }

        void AddBooleanOperationsInfo(ISolid model, ISolid tool, BooleanOperationsType operation);

        /// <summary>
        /// The failed solids of the components (Solids), one entry each, as Initialize last made them.
        /// </summary>
        IList<WrapperMap> PrefferedElementSolidFailed { get; }

        /// <summary>
        /// Makes PrefferedElementSolidFailed from the failed solids, each shown.
        /// </summary>
        void Initialize();

        void ExportSolid(string filePath, FileFormat fileFormat=FileFormat.Sat);

        /// <summary>
        /// numberInPage defaults to -1, and the Sat format is used unless another is given.
        /// </summary>
        void ExportSolids(int numberInPage=-1,FileFormat fileFormat=FileFormat.Sat);
    }
}
