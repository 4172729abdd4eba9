using System.ComponentModel.Composition;
using BriraLin.Framework.Factories;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;

namespace BriraLin.RAC.ModelCheck.Impl
{
    /// <summary>
    /// The model-check rules exported with their check item code (CodeExport).
    /// </summary>
    [Export(typeof(IModelCheckerFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ModelCheckerFactory : FactoryWithOneKey<IModelChecker, string>, IModelCheckerFactory
    {
    }
}
