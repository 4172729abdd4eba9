/*
 * Gives the modelling screens one shared ModelingServices, built once by a static initializer;
 * every read of the property returns that same instance.
 */
using BriraLin.RAC.Modeling.Core.Services;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.Common.Helpers
{
    /// <summary>
    /// The services the modelling screens share.
    /// </summary>
    public static class ModelingUIApplication
    {
        private static readonly ModelingServices modelingServices = new ModelingServices();

        public static ModelingServices ModelingServices
        {
            get { return modelingServices; }
        }
    }
}
