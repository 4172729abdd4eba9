using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.BaseComponent
{
    /// <summary>
    /// The ids of the element parameters the checks read.
    /// </summary>
    public static class ConfigInfo
    {
        /// <summary>
        /// The parameter that puts a component's element on its layer (storey): its level.
        /// </summary>
        public const BuiltInParameter COMPONENTLAYERPARAID = BuiltInParameter.LEVEL_PARAM;
    }
}
