using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.ConfigManager
{
    /// <summary>
    /// The parameter mapping of a new model. This product keeps how the model's parameters map to its
    /// components in the model's mapping data, which the project file stores, so nothing of it is
    /// written into the document.
    /// </summary>
    public static class ParameterMappingService
    {
        public static void WriteParaMappingToSpecificModel(IDocument doc)
        {
        }
    }
}
